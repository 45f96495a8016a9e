// Stand-in for Aspose.Email: turns the items of an .olm archive into MapiMessages.
// An item file is XML: its root holds items, each <email>, <contact>, <appointment>, <task> or <note>, whose
// child elements are named OPFMessageCopy..., OPFContactCopy..., OPFCalendarEventCopy..., OPFTaskCopy... and
// OPFNoteCopy.... Addresses are <emailAddress OPFContactEmailAddressAddress=".." OPFContactEmailAddressName=".."/>;
// an attachment is <messageAttachment OPFAttachmentName=".." OPFAttachmentURL=".."/>, the URL naming its file in
// the archive (from the archive's root, or from the item's folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage
{
    internal static class OpfReader
    {
        internal static bool IsAttachmentFolder(string name)
        {
            return name.StartsWith("com.microsoft.__Attachments", StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsItemFile(string name)
        {
            return name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
        }

        internal static IEnumerable<MapiMessage> Read(ZipArchiveEntry entry, ZipArchive archive, string folderPrefix)
        {
            XDocument doc;
            using (Stream s = entry.Open()) doc = XDocument.Load(s);
            var items = new List<MapiMessage>();
            foreach (XElement e in doc.Root.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "email": items.Add(ReadEmail(e, archive, folderPrefix)); break;
                    case "contact": items.Add(ReadContact(e)); break;
                    case "appointment": items.Add(ReadAppointment(e)); break;
                    case "task": items.Add(ReadTask(e)); break;
                    case "note": items.Add(ReadNote(e)); break;
                }
            }
            return items;
        }

        static string Text(XElement e, string name)
        {
            XElement child = e.Element(name);
            return child == null ? null : child.Value;
        }

        static DateTime Date(XElement e, string name)
        {
            string text = Text(e, name);
            return string.IsNullOrEmpty(text) ? default(DateTime) : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        static IEnumerable<MailAddress> Addresses(XElement e, string name)
        {
            XElement list = e.Element(name);
            if (list == null) return Enumerable.Empty<MailAddress>();
            return list.Elements().Select(a => new MailAddress((string)a.Attribute("OPFContactEmailAddressAddress"), (string)a.Attribute("OPFContactEmailAddressName")));
        }

        static MapiMessage ReadEmail(XElement e, ZipArchive archive, string folderPrefix)
        {
            var msg = new MapiMessage("IPM.Note")
            {
                Subject = Text(e, "OPFMessageCopySubject"),
                Body = Text(e, "OPFMessageCopyBody"),
                BodyHtml = Text(e, "OPFMessageCopyHTMLBody"),
                ClientSubmitTime = Date(e, "OPFMessageCopySentTime"),
                DeliveryTime = Date(e, "OPFMessageCopyReceivedTime"),
            };
            MailAddress sender = Addresses(e, "OPFMessageCopySenderAddress").FirstOrDefault();
            if (sender != null)
            {
                msg.SenderName = sender.DisplayName;
                msg.SenderEmailAddress = sender.Address;
                msg.SenderSmtpAddress = sender.Address;
            }
            msg.To.AddRange(Addresses(e, "OPFMessageCopyToAddresses"));
            msg.CC.AddRange(Addresses(e, "OPFMessageCopyCCAddresses"));
            XElement list = e.Element("OPFMessageCopyAttachmentList");
            if (list != null)
            {
                foreach (XElement a in list.Elements())
                {
                    string url = (string)a.Attribute("OPFAttachmentURL") ?? string.Empty;
                    ZipArchiveEntry file = archive.GetEntry(url) ?? archive.GetEntry(folderPrefix + url);
                    if (file == null) continue;
                    var data = new MemoryStream();
                    using (Stream s = file.Open()) s.CopyTo(data);
                    msg.Attachments.Add(new MapiAttachment((string)a.Attribute("OPFAttachmentName") ?? file.Name, data.ToArray()));
                }
            }
            return msg;
        }

        static MapiMessage ReadContact(XElement e)
        {
            var c = new MapiContact();
            c.NameInfo.DisplayName = Text(e, "OPFContactCopyDisplayName");
            c.NameInfo.GivenName = Text(e, "OPFContactCopyFirstName");
            c.NameInfo.Surname = Text(e, "OPFContactCopyLastName");
            c.ProfessionalInfo.CompanyName = Text(e, "OPFContactCopyBusinessCompany");
            c.ProfessionalInfo.Title = Text(e, "OPFContactCopyBusinessTitle");
            c.ProfessionalInfo.DepartmentName = Text(e, "OPFContactCopyBusinessDepartment");
            c.PersonalInfo.BusinessHomePage = Text(e, "OPFContactCopyBusinessHomePage");
            MailAddress[] emails = Addresses(e, "OPFContactCopyEmailAddressList").ToArray();
            MapiContactElectronicAddress[] slots = { c.ElectronicAddresses.Email1, c.ElectronicAddresses.Email2, c.ElectronicAddresses.Email3 };
            for (int i = 0; i < emails.Length && i < slots.Length; i++) slots[i].EmailAddress = emails[i].Address;
            c.ElectronicAddresses.BusinessFax.FaxNumber = Text(e, "OPFContactCopyBusinessFax");
            c.ElectronicAddresses.HomeFax.FaxNumber = Text(e, "OPFContactCopyHomeFax");
            c.Telephones.BusinessTelephoneNumber = Text(e, "OPFContactCopyBusinessPhone");
            c.Telephones.Business2TelephoneNumber = Text(e, "OPFContactCopyBusinessPhone2");
            c.Telephones.HomeTelephoneNumber = Text(e, "OPFContactCopyHomePhone");
            c.Telephones.Home2TelephoneNumber = Text(e, "OPFContactCopyHomePhone2");
            c.Telephones.MobileTelephoneNumber = Text(e, "OPFContactCopyCellPhone");
            ReadAddress(e, "Business", c.PhysicalAddresses.WorkAddress);
            ReadAddress(e, "Home", c.PhysicalAddresses.HomeAddress);
            c.Subject = c.NameInfo.DisplayName;
            c.Body = Text(e, "OPFContactCopyNotes");
            MapiMessage msg = Wrap(c, default(DateTime));
            msg.SenderName = c.NameInfo.DisplayName;
            msg.SenderEmailAddress = c.ElectronicAddresses.Email1.EmailAddress;
            return msg;
        }

        /// <summary>The MapiMessage that holds a contact, appointment, task or note, dated as the item is.</summary>
        static MapiMessage Wrap(MapiMessageItemBase item, DateTime date)
        {
            return new MapiMessage(item.MessageClass) { Subject = item.Subject, Body = item.Body, BodyHtml = item.BodyHtml, DeliveryTime = date, ClientSubmitTime = date, Item = item };
        }

        static void ReadAddress(XElement e, string kind, MapiContactPhysicalAddress address)
        {
            address.Street = Text(e, "OPFContactCopy" + kind + "StreetAddress");
            address.City = Text(e, "OPFContactCopy" + kind + "City");
            address.StateOrProvince = Text(e, "OPFContactCopy" + kind + "State");
            address.PostalCode = Text(e, "OPFContactCopy" + kind + "Zip");
            address.Country = Text(e, "OPFContactCopy" + kind + "Country");
        }

        static MapiMessage ReadAppointment(XElement e)
        {
            var c = new MapiCalendar
            {
                Subject = Text(e, "OPFCalendarEventCopySummary"),
                Body = Text(e, "OPFCalendarEventCopyDescriptionPlain"),
                BodyHtml = Text(e, "OPFCalendarEventCopyDescription"),
                StartDate = Date(e, "OPFCalendarEventCopyStartTime"),
                EndDate = Date(e, "OPFCalendarEventCopyEndTime"),
                Location = Text(e, "OPFCalendarEventCopyLocation"),
                IsAllDay = Text(e, "OPFCalendarEventCopyIsAllDayEvent") == "1",
            };
            c.Attendees.AddRange(Addresses(e, "OPFCalendarEventCopyAttendeeList"));
            MailAddress organizer = Addresses(e, "OPFCalendarEventCopyOrganizer").FirstOrDefault();
            MapiMessage msg = Wrap(c, c.StartDate);
            if (organizer != null)
            {
                msg.SenderName = organizer.DisplayName;
                msg.SenderEmailAddress = organizer.Address;
            }
            msg.To.AddRange(c.Attendees);
            return msg;
        }

        static MapiMessage ReadTask(XElement e)
        {
            var t = new MapiTask
            {
                Subject = Text(e, "OPFTaskCopyName"),
                Body = Text(e, "OPFTaskCopyNotePlain"),
                BodyHtml = Text(e, "OPFTaskCopyNote"),
                StartDate = Date(e, "OPFTaskCopyStartDateTime"),
                DueDate = Date(e, "OPFTaskCopyDueDateTime"),
            };
            return Wrap(t, t.StartDate);
        }

        static MapiMessage ReadNote(XElement e)
        {
            var n = new MapiNote
            {
                Subject = Text(e, "OPFNoteCopySubject"),
                Body = Text(e, "OPFNoteCopyBody"),
                BodyHtml = Text(e, "OPFNoteCopyHTMLBody"),
                CreationDate = Date(e, "OPFNoteCopyCreationDate"),
            };
            return Wrap(n, n.CreationDate);
        }
    }
}
