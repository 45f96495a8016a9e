// Stand-in for Aspose.Email (a paid library that no registry here serves): the MAPI items that the program
// reads from an OLM archive and writes out. EML and EMLX are written with MimeKit, MSG with MsgKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Email.Tools;

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem
    {
        string MessageClass { get; }
        string Subject { get; }
    }

    public enum BodyContentType { PlainText, Html }

    public enum OutlookMessageFormat { Unicode }

    public class MapiConversionOptions
    {
        public bool PreserveEmbeddedMessageFormat { get; set; }
        public OutlookMessageFormat Format { get; set; }
    }

    public abstract class MapiMessageItemBase : IMapiMessageItem
    {
        protected MapiMessageItemBase(string messageClass) { MessageClass = messageClass; }

        public string MessageClass { get; internal set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }

        public void SetBodyContent(string content, BodyContentType contentType)
        {
            if (contentType == BodyContentType.Html) BodyHtml = content;
            else Body = content;
        }
    }

    public class MapiAttachment
    {
        internal MapiAttachment(string fileName, byte[] data)
        {
            LongFileName = fileName;
            FileName = fileName;
            Data = data;
        }

        public string FileName { get; private set; }
        public string LongFileName { get; private set; }
        public string Extension { get { return Path.GetExtension(FileName); } }
        internal byte[] Data { get; private set; }

        public void Save(string fileName) { File.WriteAllBytes(fileName, Data); }
        public void Save(Stream stream) { stream.Write(Data, 0, Data.Length); }
    }

    public class MapiAttachmentCollection : List<MapiAttachment> { }

    public class MapiMessage : MapiMessageItemBase
    {
        internal MapiMessage(string messageClass) : base(messageClass) { }

        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderSmtpAddress { get; set; }
        public string SentRepresentingEmailAddress { get; set; }
        public DateTime DeliveryTime { get; set; }
        public DateTime ClientSubmitTime { get; set; }
        public MapiAttachmentCollection Attachments { get; private set; } = new MapiAttachmentCollection();
        internal MailAddressCollection To { get; private set; } = new MailAddressCollection();
        internal MailAddressCollection CC { get; private set; } = new MailAddressCollection();
        /// <summary>The contact, appointment, task or note that this message holds; null for a mail.</summary>
        internal IMapiMessageItem Item { get; set; }

        public string DisplayTo
        {
            get { return string.Join("; ", To.ConvertAll(a => a.DisplayName.Length > 0 ? a.DisplayName : a.Address)); }
        }

        public IMapiMessageItem ToMapiMessageItem() { return Item ?? this; }

        public MapiMessage Clone()
        {
            var copy = (MapiMessage)MemberwiseClone();
            copy.Attachments = new MapiAttachmentCollection();
            copy.Attachments.AddRange(Attachments);
            copy.To = new MailAddressCollection();
            copy.To.AddRange(To);
            copy.CC = new MailAddressCollection();
            copy.CC.AddRange(CC);
            return copy;
        }

        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            var sender = new MailAddress(SenderEmailAddress, SenderName);
            var mail = new MailMessage { Subject = Subject, Body = Body ?? string.Empty, HtmlBody = BodyHtml ?? string.Empty, From = sender, Sender = sender, Date = ClientSubmitTime };
            mail.To.AddRange(To);
            mail.CC.AddRange(CC);
            foreach (MapiAttachment att in Attachments)
                mail.Attachments.Add(new Attachment(new MemoryStream(att.Data), att.LongFileName));
            return mail;
        }

        public static MapiMessage FromMailMessage(MailMessage mail, MapiConversionOptions options)
        {
            var msg = new MapiMessage("IPM.Note") { Subject = mail.Subject, Body = mail.Body, BodyHtml = mail.HtmlBody };
            if (mail.From != null)
            {
                msg.SenderName = mail.From.DisplayName;
                msg.SenderEmailAddress = mail.From.Address;
                msg.SenderSmtpAddress = mail.From.Address;
            }
            msg.DeliveryTime = mail.Date;
            msg.ClientSubmitTime = mail.Date;
            msg.To.AddRange(mail.To);
            msg.CC.AddRange(mail.CC);
            foreach (Attachment att in mail.Attachments)
                msg.Attachments.Add(new MapiAttachment(att.Name, att.Content));
            return msg;
        }

        public void Save(string fileName, SaveOptions options)
        {
            if (options.Format == SaveFormat.Eml)
            {
                MimeBuilder.ToMime(ToMailMessage(new MailConversionOptions())).WriteTo(fileName);
                return;
            }
            if (options.Format == SaveFormat.Emlx)
            {
                // Apple Mail's .emlx: the message's length in bytes on the first line, the message with Unix line
                // ends, then a property list of its flags.
                byte[] mime = MimeBuilder.ToUnixBytes(ToMailMessage(new MailConversionOptions()));
                using (var file = File.Create(fileName))
                {
                    byte[] length = Encoding.ASCII.GetBytes(mime.Length + "\n");
                    byte[] plist = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n\t<key>flags</key>\n\t<integer>0</integer>\n</dict>\n</plist>\n");
                    file.Write(length, 0, length.Length);
                    file.Write(mime, 0, mime.Length);
                    file.Write(plist, 0, plist.Length);
                }
                return;
            }
            // Every format other than EML and EMLX is written here as an Outlook MSG file through
            // MsgKit, whereas Aspose.Email writes each of its save formats, such as HTML or MHTML,
            // in that format.
            using (var email = new MsgKit.Email(new MsgKit.Sender(SenderEmailAddress ?? string.Empty, SenderName ?? string.Empty), Subject ?? string.Empty))
            {
                foreach (MailAddress to in To) email.Recipients.AddTo(to.Address, to.DisplayName);
                foreach (MailAddress cc in CC) email.Recipients.AddCc(cc.Address, cc.DisplayName);
                email.BodyText = Body;
                email.BodyHtml = BodyHtml;
                if (ClientSubmitTime != default(DateTime)) email.SentOn = ClientSubmitTime;
                if (DeliveryTime != default(DateTime)) email.ReceivedOn = DeliveryTime;
                foreach (MapiAttachment att in Attachments) email.Attachments.Add(new MemoryStream(att.Data), att.LongFileName);
                email.Save(fileName);
            }
        }
    }

    public class MapiContactNameInfo
    {
        public string DisplayName { get; set; }
        public string DisplayNamePrefix { get; set; }
        public string GivenName { get; set; }
        public string Initials { get; set; }
        public string MiddleName { get; set; }
        public string Nickname { get; set; }
        public string Surname { get; set; }
    }

    public class MapiContactProfessionalInfo
    {
        public string Assistant { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string Title { get; set; }
    }

    public class MapiContactPersonalInfo
    {
        public string BusinessHomePage { get; set; }
        public string Gender { get; set; }
        public string GovernmentIdNumber { get; set; }
        public string Hobbies { get; set; }
        public string Location { get; set; }
        public string Notes { get; set; }
        public string PersonalHomePage { get; set; }
        public string SpouseName { get; set; }
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddresses
    {
        public string DefaultEmailAddress { get; set; }
        public MapiContactElectronicAddress Email1 { get; set; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email2 { get; set; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email3 { get; set; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress BusinessFax { get; set; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress HomeFax { get; set; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress PrimaryFax { get; set; } = new MapiContactElectronicAddress();
    }

    public class MapiContactPhysicalAddress
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        /// <summary>The whole address on one line, from the parts that are set.</summary>
        public string Address
        {
            get { return string.Join(", ", Array.FindAll(new[] { Street, City, StateOrProvince, PostalCode, Country }, p => !string.IsNullOrEmpty(p))); }
        }
    }

    public class MapiContactPhysicalAddresses
    {
        public MapiContactPhysicalAddress WorkAddress { get; set; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress HomeAddress { get; set; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress OtherAddress { get; set; } = new MapiContactPhysicalAddress();
    }

    public class MapiContactTelephones
    {
        public string AssistantTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string DefaultTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
    }

    public class MapiContact : MapiMessageItemBase
    {
        public MapiContact() : base("IPM.Contact") { }

        public MapiContactNameInfo NameInfo { get; } = new MapiContactNameInfo();
        public MapiContactProfessionalInfo ProfessionalInfo { get; } = new MapiContactProfessionalInfo();
        public MapiContactPersonalInfo PersonalInfo { get; } = new MapiContactPersonalInfo();
        public MapiContactElectronicAddresses ElectronicAddresses { get; } = new MapiContactElectronicAddresses();
        public MapiContactPhysicalAddresses PhysicalAddresses { get; } = new MapiContactPhysicalAddresses();
        public MapiContactTelephones Telephones { get; } = new MapiContactTelephones();
        public string[] Companies { get; set; }
    }

    public class MapiCalendarTimeZone
    {
        public MapiCalendarTimeZone(TimeZoneInfo timeZone) { TimeZone = timeZone; }

        public TimeZoneInfo TimeZone { get; private set; }
    }

    public class MapiCalendar : MapiMessageItemBase
    {
        public MapiCalendar() : base("IPM.Appointment") { }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Location { get; set; }
        public bool IsAllDay { get; set; }
        public MailAddressCollection Attendees { get; set; } = new MailAddressCollection();
        public MapiCalendarTimeZone StartDateTimeZone { get; set; }
        public MapiCalendarTimeZone EndDateTimeZone { get; set; }
    }

    public class MapiTask : MapiMessageItemBase
    {
        public MapiTask() : base("IPM.Task") { }

        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class MapiNote : MapiMessageItemBase
    {
        public MapiNote() : base("IPM.StickyNote") { }

        public DateTime CreationDate { get; set; }
    }
}
