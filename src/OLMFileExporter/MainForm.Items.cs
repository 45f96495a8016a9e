/*
 * Lets the user browse one folder of an OLM mailbox at a time, using Aspose.Email's OlmStorage, in
 * a shared grid with a preview browser beside it. ReadTreeViewItem disposes any open storage,
 * aborts the previous reader thread and starts CorePartForReadFile on a new thread. That worker
 * splits Program.selectedPath into the arr list, finds the top folder by name, and lets
 * getOlmFolder walk down one segment per call until it sets finalFolder. It then sorts each
 * message by MessageClass into a contact, calendar, task, note or mail record, and the matching
 * BindGrid method moves it onto the UI thread with Invoke. The first item of a folder sends a
 * record whose Incr is -11, which clears the grid and builds the columns for that item kind; later
 * records become rows, and the first row added while isPreview is false is shown through
 * SetMapiProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Olm;


namespace OLMFileExporter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// fill tree View
        /// </summary>
        /// <param name="subFolder"></param>
        /// <param name="node"></param>
        private void FillTreeView(OlmFolder subFolder, TreeNode node)
        {
            // Builds the tree recursively: each child folder becomes a child node whose text is
            // the folder name, and the same method is called again on that folder so the nodes
            // keep the shape of the OLM folder hierarchy at any depth.
            foreach (var subsubfolder in subFolder.SubFolders)
            {
                var subnode = node.Nodes.Add(subsubfolder.Name);
                // A bold font marks folders that hold messages, so empty container folders stand
                // out as plain text; the font is built from the tree's own font, so it keeps its
                // size.
                if (subsubfolder.HasMessages)
                    subnode.NodeFont = new Font(treeViewLeftMenu.Font, FontStyle.Bold);

                // Recursion only happens for folders that have children; for a leaf folder the
                // loop would run zero times anyway.
                if (subsubfolder.SubFolders.Count > 0)
                {
                    FillTreeView(subsubfolder, subnode);
                }
            }

        }
        /// <summary>
        /// Reading treeView items
        /// </summary>
        void ReadTreeViewItem(string path)
        {

            // Releases the storage from any earlier read before a new worker opens its own. If the
            // call throws, for example because no storage has been opened yet, the empty catch
            // ignores it.
            try
            {
                Gstorage.Dispose();
            }
            catch
            {
            }
            // Stops the previous reader so that two workers never append rows to the same grid at
            // once. If MainThread is still null the call throws and the catch ignores it.
            try
            {
                MainThread.Abort();
            }
            catch
            {
            }
            try
            {
                // The read runs off the UI thread so the window stays responsive on large files;
                // every grid and preview update from this thread goes through the Invoke branches
                // of the BindGrid and DisplayMessageDetails methods.
                MainThread = new System.Threading.Thread(() => CorePartForReadFile());
                MainThread.Start();
            }
            catch
            {
            }




        }

        /// <summary>
        /// Worker body: resolves Program.selectedPath to one OLM folder, then turns every message
        /// in it into a grid row. Any exception outside the per-item handler ends the read
        /// silently, and the grid then keeps whatever it already held.
        /// </summary>
        private void CorePartForReadFile()
        {
            try
            {
                // An empty file path means no OLM file has been chosen, so the method returns
                // before anything is opened or cleared.
                if (Program.OLMFile == string.Empty)
                    return;

                // A fresh storage is opened for every read; it is disposed after the message loop,
                // and ReadTreeViewItem and btnSave_Click also dispose whatever is left open.
                this.Gstorage = new Aspose.Email.Storage.Olm.OlmStorage(Program.OLMFile);
                OlmFolder topFolder = null;
                // These fields carry state between this method and the recursive getOlmFolder, so
                // they are reset on every read to stop a match from an earlier selection from
                // leaking into this one.
                finalFolder = null;
                tempFolder = null;
                arr.Clear();
                // Set to 2 because arr[0] names the top folder and arr[1] is handed to
                // getOlmFolder as the first name to look for; the next segment it reads is arr[2].
                arrIndex = 2;
                // A path such as OLM File\Top\Inbox splits into three segments. The loop starts at
                // index 1, so the first segment is dropped and arr holds Top and Inbox, each
                // trimmed of spaces.
                var array = Program.selectedPath.Split('\\');
                for (int k = 1; k < array.Length; k++)
                {
                    arr.Add(array[k].Trim());
                }

                // With a one-segment path, arr stays empty and there is no folder to show.
                if (arr.Count == 0)
                    return;

                // Names are compared after ToLower, so the match ignores case. The first top-level
                // folder that matches wins, and if none matches, topFolder stays null.
                foreach (var folder in Gstorage.FolderHierarchy)
                {
                    if (arr[0].ToString().ToLower() == folder.Name.ToLower())
                    {
                        topFolder = folder;
                        break;
                    }
                }

                // With more than one segment the search must go deeper: folderToSearch and
                // tempSearchFolder start at the second segment, and firstFolder holds the top
                // folder's name so that getOlmFolder's first match builds a path like Top\Inbox.
                if (arr.Count > 1)
                {
                    nFolder = topFolder.Name;
                    folderToSearch = arr[1].ToString();
                    tempSearchFolder = arr[1].ToString();
                    firstFolder = topFolder.Name;

                    // getOlmFolder returns nothing; its result arrives through the finalFolder
                    // field, which is checked just below.
                    getOlmFolder(topFolder);

                }
                else
                    finalFolder = topFolder;

                // If the path could not be resolved, the worker returns here and the grid keeps
                // its previous contents.
                if (finalFolder == null)
                    return;

                // Only the first item of the folder sends the Incr -11 reset record, so the grid's
                // columns are chosen by the class of that first item.
                bool showData = false;
                // EnumerateMessages yields one MapiMessage per item stored directly in
                // finalFolder; items in its subfolders are not included.
                foreach (MapiMessage Item in Gstorage.EnumerateMessages(finalFolder))
                {
                    // Each item has its own handler, so an item that fails to convert is skipped
                    // and the loop moves on to the next one.
                    try
                    {
                        // MessageClass is compared for exact equality, so a derived class such as
                        // one with a further dotted suffix does not match here and falls through
                        // to the mail branch at the end.
                        if (Item.MessageClass == "IPM.Contact")
                        {
                            if (!showData)
                            {
                                showData = true;
                                // Incr -11 is the value that BindGridContacts treats as "clear the
                                // grid and build contact columns"; this record adds no row of its
                                // own.
                                ContactsClass resetRow = new ContactsClass();
                                resetRow.Incr = -11;
                                BindGridContacts(resetRow);
                            }

                            MapiContact contact = null;
                            try
                            {
                                // If the conversion to a contact fails, contact stays null, the
                                // first member read below throws, and the per-item catch skips
                                // this contact.
                                contact = (MapiContact)Item.ToMapiMessageItem();
                            }
                            catch { }

                            ContactsClass obj = new ContactsClass();
                            string SNAME = contact.NameInfo.DisplayName;
                            string Company = contact.ProfessionalInfo.CompanyName;
                            string EmailAdd = string.Empty;
                            // Each address is normalised from null to empty just below, so the
                            // combining branches can test every address against string.Empty
                            // alone.
                            string Email1 = Convert.ToString(contact.ElectronicAddresses.Email1.EmailAddress);
                            string Email2 = Convert.ToString(contact.ElectronicAddresses.Email2.EmailAddress);
                            string Email3 = Convert.ToString(contact.ElectronicAddresses.Email3.EmailAddress);
                            if (Email1 == null)
                                Email1 = string.Empty;
                            if (Email2 == null)
                                Email2 = string.Empty;
                            if (Email3 == null)
                                Email3 = string.Empty;
                            // Joins the non-empty addresses in the order 1, 2, 3. For example,
                            // Email1 "a", Email2 empty and Email3 "c" reaches the third branch and
                            // gives "a  , c"; when all three are set, the second separator has its
                            // extra space after the comma instead of before it.
                            if (Email1 != string.Empty && Email2 != string.Empty && Email3 != string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email1.EmailAddress) + "  , " + Convert.ToString(contact.ElectronicAddresses.Email2.EmailAddress) + " ,  " + Convert.ToString(contact.ElectronicAddresses.Email3.EmailAddress);
                            }
                            else if (Email1 != string.Empty && Email2 != string.Empty && Email3 == string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email1.EmailAddress) + "  , " + Convert.ToString(contact.ElectronicAddresses.Email2.EmailAddress);
                            }
                            else if (Email1 != string.Empty && Email2 == string.Empty && Email3 != string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email1.EmailAddress) + "  , " + Convert.ToString(contact.ElectronicAddresses.Email3.EmailAddress);
                            }
                            else if (Email1 == string.Empty && Email2 != string.Empty && Email3 != string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email2.EmailAddress) + "  , " + Convert.ToString(contact.ElectronicAddresses.Email3.EmailAddress);
                            }
                            else if (Email1 != string.Empty && Email2 == string.Empty && Email3 == string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email1.EmailAddress);
                            }
                            else if (Email1 == string.Empty && Email2 != string.Empty && Email3 == string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email2.EmailAddress);
                            }
                            else if (Email1 == string.Empty && Email2 == string.Empty && Email3 != string.Empty)
                            {
                                EmailAdd = Convert.ToString(contact.ElectronicAddresses.Email3.EmailAddress);
                            }
                            else if (Email1 == string.Empty && Email2 == string.Empty && Email3 == string.Empty)
                            {
                                // When no address is present, the Email cell is left empty rather
                                // than null.
                                EmailAdd = string.Empty;
                            }
                            string JobTitle = contact.ProfessionalInfo.Title;
                            string WebPageAddress = contact.PersonalInfo.BusinessHomePage;
                            string BusinessAddress = contact.PhysicalAddresses.WorkAddress.Address;
                            // Business phones follow the same scheme: both numbers give "p1 , p2",
                            // and one number gives just that number.
                            string BPhone1 = Convert.ToString(contact.Telephones.BusinessTelephoneNumber);
                            string BPhone2 = Convert.ToString(contact.Telephones.Business2TelephoneNumber);
                            string BPhone = string.Empty;
                            if (BPhone1 == null)
                                BPhone1 = string.Empty;
                            if (BPhone2 == null)
                                BPhone2 = string.Empty;
                            if (BPhone1 != string.Empty && BPhone2 != string.Empty)
                                BPhone = Convert.ToString(contact.Telephones.BusinessTelephoneNumber) + " , " + contact.Telephones.Business2TelephoneNumber;
                            else if (BPhone1 == string.Empty && BPhone2 != string.Empty)
                                BPhone = Convert.ToString(contact.Telephones.Business2TelephoneNumber);
                            // This is a separate if rather than an else-if, but it can only fire
                            // when the second number is empty, so it never overrides the joined
                            // value set above.
                            if (BPhone1 != string.Empty && BPhone2 == string.Empty)
                                BPhone = Convert.ToString(contact.Telephones.BusinessTelephoneNumber);
                            // Home phones are combined the same way; if both are empty, HPhone
                            // stays empty.
                            string HPhone1 = contact.Telephones.HomeTelephoneNumber;
                            string HPhone2 = contact.Telephones.Home2TelephoneNumber;
                            if (HPhone1 == null)
                                HPhone1 = string.Empty;
                            if (HPhone2 == null)
                                HPhone2 = string.Empty;
                            string HPhone = string.Empty;
                            if (HPhone1 != string.Empty && HPhone2 != string.Empty)
                                HPhone = Convert.ToString(contact.Telephones.HomeTelephoneNumber) + " , " + Convert.ToString(contact.Telephones.Home2TelephoneNumber);
                            else
                                if (HPhone1 != string.Empty && HPhone2 == string.Empty)
                                HPhone = Convert.ToString(contact.Telephones.HomeTelephoneNumber);
                            else
                                    if (HPhone1 == string.Empty && HPhone2 != string.Empty)
                                HPhone = Convert.ToString(contact.Telephones.Home2TelephoneNumber);
                            // Fax, mobile and home address are taken as they are, so a null here
                            // reaches the record and later the grid cell as null.
                            string BFaxNo = contact.ElectronicAddresses.BusinessFax.FaxNumber;
                            string Mobile = contact.Telephones.MobileTelephoneNumber;
                            string Home = contact.PhysicalAddresses.HomeAddress.Address;

                            // Each field is copied in its own try so that one failure, such as
                            // Trim on a null display name, leaves only that field unset while the
                            // rest are still copied.
                            try
                            {
                                obj.FullName = SNAME.Trim();
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.Company = Company.Trim();
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.Email = EmailAdd;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.JobTitle = JobTitle;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WebPageAddress = WebPageAddress;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.BusinessAddress = BusinessAddress;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.BusinessPhoneNo = BPhone;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomePhoneNo = HPhone;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.BusinessFaxNo = BFaxNo;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.BusinessFaxNo = BFaxNo;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.MobilePhoneNo = Mobile;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress = Home;
                            }
                            catch
                            {
                            }
                            try
                            {
                                // The work and home address parts are read straight from the
                                // contact's physical addresses, separately from the combined
                                // BusinessAddress and HomeAddress strings above.
                                obj.WorkAddress_City = contact.PhysicalAddresses.WorkAddress.City;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WorkAddress_Address = contact.PhysicalAddresses.WorkAddress.Address;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WorkAddress_Country = contact.PhysicalAddresses.WorkAddress.Country;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WorkAddress_PostalCode = contact.PhysicalAddresses.WorkAddress.PostalCode;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WorkAddress_StateOrProvince = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.WorkAddress_Street = contact.PhysicalAddresses.WorkAddress.Street;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.DepartmentName = contact.ProfessionalInfo.DepartmentName;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress_City = contact.PhysicalAddresses.HomeAddress.City;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress_Country = contact.PhysicalAddresses.HomeAddress.Country;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress_PostalCode = contact.PhysicalAddresses.HomeAddress.PostalCode;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress_StateOrProvince = contact.PhysicalAddresses.HomeAddress.StateOrProvince;
                            }
                            catch
                            {
                            }
                            try
                            {
                                obj.HomeAddress_Street = contact.PhysicalAddresses.HomeAddress.Street;
                            }
                            catch
                            {
                            }

                            try
                            {
                                obj.HomeFax = contact.ElectronicAddresses.HomeFax.FaxNumber;
                            }
                            catch { }
                            // Passes the finished record to BindGridContacts, which adds it as a
                            // row on the UI thread.
                            BindGridContacts(obj);
                        }
                        else if (Item.MessageClass == "IPM.Appointment")
                        {
                            // Same reset pattern as for contacts, but the grid is rebuilt with
                            // calendar columns.
                            if (!showData)
                            {
                                showData = true;
                                CalendarClass resetRow = new CalendarClass();
                                resetRow.Incr = -11;
                                BindGridCalendar(resetRow);
                            }

                            MapiCalendar calendar = null;
                            try
                            {
                                // A failed conversion leaves calendar null; reading its Subject
                                // below then throws and the item is skipped.
                                calendar = (MapiCalendar)Item.ToMapiMessageItem();
                            }
                            catch { }


                            CalendarClass obj = new CalendarClass();
                            // The sender falls back from the display name to the sender's email
                            // address, and then to an empty string, so the cell is never null.
                            string SenderName = Item.SenderName;
                            string Subject = calendar.Subject;
                            if (SenderName == null)
                                SenderName = Item.SenderEmailAddress;
                            if (SenderName == null)
                                SenderName = string.Empty;
                            if (Subject == null)
                                Subject = string.Empty;
                            obj.SenderName = SenderName;
                            obj.Subject = Subject;
                            try
                            {
                                // Prefers the plain-text body and falls back to the HTML body only
                                // when the plain one is null or empty.
                                obj.Body = calendar.Body;
                            }
                            catch { }
                            try
                            {
                                if (obj.Body == string.Empty || obj.Body == null)
                                    obj.Body = calendar.BodyHtml;
                            }
                            catch { }
                            try
                            {
                                // Dates are stored as ToString text, so their format follows the
                                // current culture, and the grid sorts these columns as strings.
                                obj.StartDate = calendar.StartDate.ToString();
                            }
                            catch { }
                            try
                            {
                                obj.EndDate = calendar.EndDate.ToString();
                            }
                            catch { }
                            BindGridCalendar(obj);
                        }
                        else if (Item.MessageClass == "IPM.Task")
                        {
                            // Same reset pattern as above, rebuilding the grid with task columns.
                            if (!showData)
                            {
                                showData = true;
                                TasksClass resetRow = new TasksClass();
                                resetRow.Incr = -11;
                                BindGridTasks(resetRow);
                            }

                            MapiTask task = null;
                            try
                            {
                                task = (MapiTask)Item.ToMapiMessageItem();
                            }
                            catch { }

                            // The values start empty and each read sits in its own try, so a null
                            // sender name, whose Trim would throw, leaves an empty string instead
                            // of stopping the item.
                            string SenderName = string.Empty;
                            string DisplayTo = string.Empty;
                            string Subject = string.Empty;
                            try { SenderName = Item.SenderName.Trim(); }
                            catch { }
                            try { DisplayTo = Item.DisplayTo; }
                            catch { }
                            try { Subject = task.Subject.Trim(); }
                            catch { }
                            if (SenderName == null)
                                SenderName = string.Empty;
                            if (DisplayTo == null)
                                DisplayTo = string.Empty;
                            if (Subject == string.Empty)
                                Subject = string.Empty;

                            TasksClass obj = new TasksClass();
                            obj.SenderName = SenderName;
                            obj.Subject = Subject;
                            try
                            {
                                // Plain-text body first, with the HTML body used when the plain
                                // one is null or empty, as for appointments.
                                obj.Body = task.Body;
                            }
                            catch { }

                            try
                            {
                                if (obj.Body == null || obj.Body == string.Empty)
                                    obj.Body = task.BodyHtml;
                            }
                            catch { }
                            try
                            {
                                obj.StartDate = task.StartDate.ToString();
                            }
                            catch { }
                            try
                            {
                                // A task has no end date of its own, so its due date fills the
                                // EndDate column.
                                obj.EndDate = task.DueDate.ToString();
                            }
                            catch { }
                            BindGridTasks(obj);
                        }
                        else if (Item.MessageClass == "IPM.StickyNote")
                        {// IPM.StickyNote
                            // Same reset pattern as above, rebuilding the grid with note columns.
                            if (!showData)
                            {
                                showData = true;
                                NotesClass resetRow = new NotesClass();
                                resetRow.Incr = -11;
                                BindGridNotes(resetRow);
                            }

                            MapiNote notes = null;
                            try
                            {
                                notes = (MapiNote)Item.ToMapiMessageItem();
                            }
                            catch { }

                            NotesClass obj = new NotesClass();
                            // The null check covers a failed conversion, so the subject becomes
                            // empty and the body reads below fail inside their own handlers
                            // instead of skipping the note.
                            string Subject = notes != null ? notes.Subject : null;
                            if (Subject == null)
                                Subject = string.Empty;
                            obj.Subject = Subject;
                            try
                            {
                                obj.Body = notes.Body;
                            }
                            catch { }

                            try
                            {
                                if (obj.Body == string.Empty || obj.Body == null)
                                    obj.Body = notes.BodyHtml;
                            }
                            catch { }

                            try
                            {
                                // CreationDate is also turned into culture-formatted text.
                                obj.CreationDate = notes.CreationDate.ToString();
                            }
                            catch { }
                            BindGridNotes(obj);
                        }
                        else
                        {
                            // Any class not matched above, including ordinary mail and derived
                            // classes of the kinds above, is shown with the mail columns To, From,
                            // Subject and Body.
                            if (!showData)
                            {
                                showData = true;
                                InBoxJournalClass resetRow = new InBoxJournalClass();
                                resetRow.Incr = -11;
                                BindGridInboxJournal(resetRow);
                            }

                            // The item is converted with default MailConversionOptions. This call
                            // sits outside the field handlers, so if it fails, the whole item is
                            // skipped.
                            MailMessage msg = Item.ToMailMessage(new MailConversionOptions());
                            InBoxJournalClass obj = new InBoxJournalClass();
                            try
                            {
                                obj.Subject = msg.Subject;
                            }
                            catch { }
                            try
                            {
                                // The HTML body is preferred; the plain-text body is used only
                                // when the HTML body is blank after trimming.
                                obj.Body = msg.HtmlBody;
                            }
                            catch { }
                            try
                            {
                                if (obj.Body.Trim() == string.Empty)
                                {
                                    obj.Body = msg.Body;
                                }
                            }
                            catch { }

                            try
                            {
                                // The sender falls back from Sender.Address to From.Address, and
                                // then to the Sender's original address string when the value is
                                // still an empty string.
                                obj.From = msg.Sender.Address;
                            }
                            catch { }
                            try
                            {
                                if (string.IsNullOrEmpty(obj.From))
                                {
                                    obj.From = msg.From.Address;
                                }
                            }
                            catch { }
                            try
                            {
                                if (obj.From == string.Empty)
                                {
                                    obj.From = msg.Sender.OriginalAddressString;
                                }
                            }
                            catch { }
                            try
                            {
                                // Only the first recipient is shown; with no recipients, To[0]
                                // throws, the catch runs, and the To cell stays unset.
                                obj.To = msg.To[0].Address;
                            }
                            catch { }

                            BindGridInboxJournal(obj);
                        }
                    }
                    catch { }
                }
                // The storage is released once every item has been listed; the early returns above
                // skip this line.
                Gstorage.Dispose();

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Walks down one path segment per call. For arr = Top, Inbox, Sub: the first call on Top
        /// matches Inbox and builds Top\Inbox; that differs from the path, so folderToSearch
        /// becomes arr[2] = Sub and the call repeats on Inbox, which matches Sub, builds
        /// Top\Inbox\Sub, and sets finalFolder. When a segment has no match, the built path stops
        /// growing, so the comparison never succeeds; the walk goes on until arr runs out, the
        /// out-of-range read throws, the catch ends the walk, and finalFolder stays null.
        /// </summary>
        void getOlmFolder(OlmFolder subFolder)
        {

            try
            {
                foreach (var subsubfolder in subFolder.SubFolders)
                {

                    // Folder names are matched without regard to case; the first matching
                    // subfolder is taken and the scan stops.
                    if (subsubfolder.Name.ToLower() == folderToSearch.ToLower())
                    {
                        tempFolder = subsubfolder;
                        // firstFolder is non-empty only for the first match, which starts the
                        // built path from the top folder's name; later matches only append to it.
                        if (firstFolder != string.Empty)
                        {
                            tempSearchFolder = firstFolder + "\\" + subsubfolder.Name;
                            firstFolder = string.Empty;
                        }
                        else
                            tempSearchFolder = tempSearchFolder + "\\" + subsubfolder.Name;
                        break;
                    }


                }
            }
            catch (Exception ex)
            {
            }
            try
            {
                // The built path is compared, lowercased, with the selected path after its
                // lowercase olm file\ prefix is removed. A match means the walk has reached the
                // selected folder.
                if (tempSearchFolder.ToLower() == Program.selectedPath.ToLower().Replace("olm file\\", string.Empty))
                {
                    finalFolder = tempFolder;
                    return;
                }


                // The post-increment reads the current segment and advances arrIndex, so the next
                // call looks one level deeper.
                folderToSearch = arr[arrIndex++].ToString();
                getOlmFolder(tempFolder);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// CellEnter fires whenever the current cell changes, by mouse or by keyboard, so the
        /// preview follows the selected row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DisplayMessageDetails(e.RowIndex);
            }
            catch
            {

            }
        }

        private delegate void _DisplayMessageDetails(int Index);
        /// <summary>
        /// Runs SetMapiProperties on the UI thread. When called from the reader thread it
        /// re-invokes itself through Invoke, which blocks that thread until the preview has been
        /// drawn.
        /// </summary>
        private void DisplayMessageDetails(int Index)
        {
            try
            {
                if (lblTextBody.InvokeRequired)
                {
                    _DisplayMessageDetails d = new _DisplayMessageDetails(DisplayMessageDetails);
                    this.Invoke(d, new object[] { Index });
                }
                else
                {
                    SetMapiProperties(Index);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Fills the header labels and the browser for one grid row. Only MakeContactDatatable
        /// builds more than 10 columns (it adds 25, while the others add 3 to 5), so the column
        /// count picks between the contact layout and the message layout.
        /// </summary>
        private void SetMapiProperties(int RowIndex)
        {
            try
            {
                // An out-of-range row index throws here, and the outer catch leaves the preview as
                // it was.
                DataGridViewRow dgr = dataGridView1.Rows[RowIndex];
                // The attachment icon and label are hidden for every row; neither branch below
                // turns them back on.
                picAttachment.Visible = false;
                lblAttachment.Visible = false;
                if (dataGridView1.Columns.Count > 10)
                {
                    lblDate.Text = string.Empty;
                    lblAttachment.Visible = false;
                    picAttachment.Visible = false;
                    lblTo.Text = string.Empty;
                    // In contact mode the header labels are reused: the email label shows the
                    // display name, and the subject label shows the address in angle brackets.
                    lblEmail.Text = "Display Name:- " + Convert.ToString(dgr.Cells["FullName"].Value);
                    lblSubject.Text = "Email Address:- <" + Convert.ToString(dgr.Cells["Email"].Value) + ">";
                    StringBuilder sb = new StringBuilder();
                    // Builds an HTML table with one row for each non-empty contact field, in a
                    // fixed order, so fields with no value do not appear in the preview.
                    sb.Append("<body style=\"background-color:#FFFFFF; font-size:small;\"><table border=1 cellpadding=5 cellspacing=5 width=\"100%\" style=\"font-family:arial;\" >");
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["FullName"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("FullName:- " + Convert.ToString(dgr.Cells["FullName"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["Company"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Company:- " + Convert.ToString(dgr.Cells["Company"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["Email"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Email:- " + Convert.ToString(dgr.Cells["Email"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["JobTitle"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Job Title:- " + Convert.ToString(dgr.Cells["JobTitle"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WebPageAddress"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Web Page Address:- " + Convert.ToString(dgr.Cells["WebPageAddress"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["BusinessAddress"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Business Address:- " + Convert.ToString(dgr.Cells["BusinessAddress"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["BusinessPhoneNo"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Business Phone No:- " + Convert.ToString(dgr.Cells["BusinessPhoneNo"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomePhoneNo"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("HomePhoneNo:- " + Convert.ToString(dgr.Cells["HomePhoneNo"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["BusinessFaxNo"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("BusinessFaxNo:- " + Convert.ToString(dgr.Cells["BusinessFaxNo"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["MobilePhoneNo"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("MobilePhoneNo:- " + Convert.ToString(dgr.Cells["MobilePhoneNo"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("HomeAddress:- " + Convert.ToString(dgr.Cells["HomeAddress"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_City"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address City:- " + Convert.ToString(dgr.Cells["WorkAddress_City"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_Address"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address:- " + Convert.ToString(dgr.Cells["WorkAddress_Address"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_Country"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address Country:- " + Convert.ToString(dgr.Cells["WorkAddress_Country"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_PostalCode"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address Postal Code:- " + Convert.ToString(dgr.Cells["WorkAddress_PostalCode"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_StateOrProvince"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address State:- " + Convert.ToString(dgr.Cells["WorkAddress_StateOrProvince"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["WorkAddress_Street"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Work Address Street:- " + Convert.ToString(dgr.Cells["WorkAddress_Street"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["DepartmentName"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Department:- " + Convert.ToString(dgr.Cells["DepartmentName"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress_City"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Address City:- " + Convert.ToString(dgr.Cells["HomeAddress_City"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress_Country"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Address Country:- " + Convert.ToString(dgr.Cells["HomeAddress_Country"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress_PostalCode"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Address Postal Code:- " + Convert.ToString(dgr.Cells["HomeAddress_PostalCode"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress_StateOrProvince"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Address State:- " + Convert.ToString(dgr.Cells["HomeAddress_StateOrProvince"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeAddress_Street"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Address Street:- " + Convert.ToString(dgr.Cells["HomeAddress_Street"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(dgr.Cells["HomeFax"].Value)) == false)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append("Home Fax:- " + Convert.ToString(dgr.Cells["HomeFax"].Value));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    sb.Append("</table></body>");
                    // The browser is sent to a blank page and a new document is opened on it, so
                    // the generated markup is written in directly instead of being loaded from a
                    // file.
                    lblTextBody.Navigate("about:blank");
                    lblTextBody.Document.OpenNew(false);
                    lblTextBody.Document.Write(sb.ToString());
                    lblTextBody.Refresh();
                }
                else
                {
                    // Each cell is read in its own try, so a column that the current grid lacks,
                    // or a null value, leaves that string empty instead of stopping the preview.
                    string Body = string.Empty;
                    try
                    {
                        Body = dataGridView1.Rows[RowIndex].Cells["Body"].Value.ToString();
                    }
                    catch { }
                    string msg = string.Empty;
                    try
                    {
                        msg = dataGridView1.Rows[RowIndex].Cells["Subject"].Value.ToString();
                    }
                    catch { }

                    string date = string.Empty;

                    try
                    {
                        date = dataGridView1.Rows[RowIndex].Cells["DDate"].Value.ToString();
                    }
                    catch { }

                    string toAddress = string.Empty;
                    try
                    {
                        toAddress = dataGridView1.Rows[RowIndex].Cells["To"].Value.ToString();
                    }
                    catch { }

                    string fromAddress = string.Empty;
                    try
                    {
                        fromAddress = dataGridView1.Rows[RowIndex].Cells["From"].Value.ToString();
                    }
                    catch { }
                    // HtmlSanitizer strips markup it does not allow, such as scripts, before the
                    // body reaches the browser. The sanitized copy is also kept in MPreview.
                    Body = new Ganss.Xss.HtmlSanitizer().Sanitize(Body);
                    MPreview = Body;

                    lblTextBody.Navigate("about:blank");
                    lblTextBody.Document.OpenNew(false);
                    lblTextBody.Document.Write(Body);
                    lblTextBody.Refresh();
                    try
                    {
                        lblDate.Text = date;
                    }
                    catch { }
                    try
                    {
                        // The To label is moved to a fixed point in the header each time, whatever
                        // position it had before.
                        lblTo.Text = "To:-" + toAddress;
                        lblTo.Location = new Point(23, 95);
                    }
                    catch { }
                    try
                    {
                        // The sender label is changed only when the row has a sender, so a row
                        // without one keeps the previous row's value.
                        if (string.IsNullOrEmpty(Convert.ToString(fromAddress)) == false)
                            lblEmail.Text = Convert.ToString(fromAddress);
                    }
                    catch { }

                    try
                    {
                        lblSubject.Text = "Sub:- " + msg;
                    }
                    catch { }

                }
            }
            catch (Exception ex)
            {
            }
        }

        #region "Events"
        /// <summary>
        /// timer1 is enabled at design time, so this runs shortly after the form appears. It is
        /// turned off before the modal dialog opens, because ShowDialog keeps pumping messages and
        /// the timer would otherwise fire again and open a second dialog.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!show)
                {
                    timer1.Enabled = false;
                    timer2.Enabled = true;
                    BrowseForm obj = new BrowseForm(this);
                    obj.ShowDialog();
                    // show becomes true only after the dialog closes, and timer2 waits for this
                    // flag before it reads the file.
                    show = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Polls until a file has been chosen and the dialog has closed, then turns itself off so
        /// that ReadOLMFile runs only once.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Program.OLMFile != string.Empty && show)
                {
                    timer2.Enabled = false;
                    ReadOLMFile();

                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// After a sort, renumbers the row headers from 1 upward in the new display order.
        /// </summary>
        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            int k = 1;
            foreach (DataGridViewRow dgr in dataGridView1.Rows)
            {
                dgr.HeaderCell.Value = k.ToString();
                k++;
            }
        }

        private delegate void _BindGridContacts(ContactsClass obj);

        /// <summary>
        /// Binding item
        /// </summary>
        /// <param name="obj"></param>
        private void BindGridContacts(ContactsClass obj)
        {
            try
            {
                // The reader thread calls this method, so it re-invokes itself on the UI thread;
                // Invoke is synchronous, so the worker waits until the row exists before it reads
                // the next item.
                if (dataGridView1.InvokeRequired)
                {
                    _BindGridContacts d = new _BindGridContacts(BindGridContacts);
                    this.Invoke(d, new object[] { obj });
                }
                else
                {
                    // The -11 reset record empties the grid and rebuilds the contact columns; the
                    // return means this record adds no row.
                    if (obj.Incr == -11)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        MakeContactDatatable();
                        return;
                    }

                    if (obj != null)
                    {
                        // AllowUserToAddRows is off, so there is no placeholder row at the end,
                        // and Count - 1 is the index of the row just added.
                        dataGridView1.Rows.Add();
                        int k = dataGridView1.Rows.Count;
                        // FolderType is the one column filled with a constant rather than with a
                        // record field.
                        dataGridView1.Rows[k - 1].Cells["FolderType"].Value = "Contacts";
                        dataGridView1.Rows[k - 1].Cells["FullName"].Value = obj.FullName;
                        dataGridView1.Rows[k - 1].Cells["Company"].Value = obj.Company;
                        dataGridView1.Rows[k - 1].Cells["Email"].Value = obj.Email;
                        dataGridView1.Rows[k - 1].Cells["JobTitle"].Value = obj.JobTitle;
                        dataGridView1.Rows[k - 1].Cells["WebPageAddress"].Value = obj.WebPageAddress;
                        dataGridView1.Rows[k - 1].Cells["BusinessAddress"].Value = obj.BusinessAddress;
                        dataGridView1.Rows[k - 1].Cells["BusinessPhoneNo"].Value = obj.BusinessPhoneNo;
                        dataGridView1.Rows[k - 1].Cells["HomePhoneNo"].Value = obj.HomePhoneNo;
                        dataGridView1.Rows[k - 1].Cells["BusinessFaxNo"].Value = obj.BusinessFaxNo;
                        dataGridView1.Rows[k - 1].Cells["MobilePhoneNo"].Value = obj.MobilePhoneNo;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress"].Value = obj.HomeAddress;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_City"].Value = obj.WorkAddress_City;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_Address"].Value = obj.WorkAddress_Address;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_Country"].Value = obj.WorkAddress_Country;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_PostalCode"].Value = obj.WorkAddress_PostalCode;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_StateOrProvince"].Value = obj.WorkAddress_StateOrProvince;
                        dataGridView1.Rows[k - 1].Cells["WorkAddress_Street"].Value = obj.WorkAddress_Street;
                        dataGridView1.Rows[k - 1].Cells["DepartmentName"].Value = obj.DepartmentName;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress_City"].Value = obj.HomeAddress_City;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress_Country"].Value = obj.HomeAddress_Country;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress_PostalCode"].Value = obj.HomeAddress_PostalCode;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress_StateOrProvince"].Value = obj.HomeAddress_StateOrProvince;
                        dataGridView1.Rows[k - 1].Cells["HomeAddress_Street"].Value = obj.HomeAddress_Street;
                        dataGridView1.Rows[k - 1].Cells["HomeFax"].Value = obj.HomeFax;

                        try
                        {
                            // Only the first row added while isPreview is false is previewed, so
                            // the browser is not redrawn for every item during a long load; the
                            // call already runs on the UI thread.
                            if (isPreview == false)
                            {
                                DisplayMessageDetails(0);
                                isPreview = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same delegate-and-Invoke pattern as BindGridContacts, for mail rows.
        /// </summary>
        private delegate void _BindGridInboxJournal(InBoxJournalClass obj);
        private void BindGridInboxJournal(InBoxJournalClass obj)
        {
            try
            {
                if (dataGridView1.InvokeRequired)
                {
                    _BindGridInboxJournal d = new _BindGridInboxJournal(BindGridInboxJournal);
                    this.Invoke(d, new object[] { obj });
                }
                else
                {
                    // The reset record rebuilds the grid with the mail columns, whose hidden Body
                    // cell feeds the preview.
                    if (obj.Incr == -11)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        MakeInboxDatatable();
                        return;
                    }

                    if (obj != null)
                    {
                        dataGridView1.Rows.Add();
                        int k = dataGridView1.Rows.Count;
                        dataGridView1.Rows[k - 1].Cells["To"].Value = obj.To;
                        dataGridView1.Rows[k - 1].Cells["Subject"].Value = obj.Subject;
                        dataGridView1.Rows[k - 1].Cells["From"].Value = obj.From;
                        dataGridView1.Rows[k - 1].Cells["Body"].Value = obj.Body;
                        try
                        {
                            if (isPreview == false)
                            {
                                DisplayMessageDetails(0);
                                isPreview = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern for appointment rows. It writes SenderName, Subject, Body and the two date
        /// columns that MakeCalendarDatatable creates.
        /// </summary>
        private delegate void _BindGridCalendar(CalendarClass obj);
        private void BindGridCalendar(CalendarClass obj)
        {
            try
            {
                if (dataGridView1.InvokeRequired)
                {
                    _BindGridCalendar d = new _BindGridCalendar(BindGridCalendar);
                    this.Invoke(d, new object[] { obj });
                }
                else
                {
                    if (obj.Incr == -11)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        MakeCalendarDatatable();
                        return;
                    }


                    if (obj != null)
                    {
                        dataGridView1.Rows.Add();
                        int k = dataGridView1.Rows.Count;

                        dataGridView1.Rows[k - 1].Cells["SenderName"].Value = obj.SenderName;
                        dataGridView1.Rows[k - 1].Cells["Subject"].Value = obj.Subject;
                        dataGridView1.Rows[k - 1].Cells["Body"].Value = obj.Body;
                        dataGridView1.Rows[k - 1].Cells["StartDate"].Value = obj.StartDate;
                        dataGridView1.Rows[k - 1].Cells["EndDate"].Value = obj.EndDate;
                        try
                        {
                            if (isPreview == false)
                            {
                                DisplayMessageDetails(0);
                                isPreview = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern for task rows; the EndDate cell receives the due date set by the reader.
        /// </summary>
        private delegate void _BindGridTasks(TasksClass obj);
        private void BindGridTasks(TasksClass obj)
        {
            try
            {
                if (dataGridView1.InvokeRequired)
                {
                    _BindGridTasks d = new _BindGridTasks(BindGridTasks);
                    this.Invoke(d, new object[] { obj });
                }
                else
                {
                    if (obj.Incr == -11)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        MakeTasksDatatable();
                        return;
                    }


                    if (obj != null)
                    {
                        dataGridView1.Rows.Add();
                        int k = dataGridView1.Rows.Count;
                        dataGridView1.Rows[k - 1].Cells["SenderName"].Value = obj.SenderName;
                        dataGridView1.Rows[k - 1].Cells["Subject"].Value = obj.Subject;
                        dataGridView1.Rows[k - 1].Cells["Body"].Value = obj.Body;
                        dataGridView1.Rows[k - 1].Cells["StartDate"].Value = obj.StartDate;
                        dataGridView1.Rows[k - 1].Cells["EndDate"].Value = obj.EndDate;
                        try
                        {
                            if (isPreview == false)
                            {
                                DisplayMessageDetails(0);
                                isPreview = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern for note rows, with only Subject, Body and CreationDate.
        /// </summary>
        private delegate void _BindGridNotes(NotesClass obj);
        private void BindGridNotes(NotesClass obj)
        {
            try
            {
                if (dataGridView1.InvokeRequired)
                {
                    _BindGridNotes d = new _BindGridNotes(BindGridNotes);
                    this.Invoke(d, new object[] { obj });
                }
                else
                {
                    if (obj.Incr == -11)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        MakeNotesDatatable();
                        return;
                    }


                    if (obj != null)
                    {
                        dataGridView1.Rows.Add();
                        int k = dataGridView1.Rows.Count;
                        dataGridView1.Rows[k - 1].Cells["Subject"].Value = obj.Subject;
                        dataGridView1.Rows[k - 1].Cells["Body"].Value = obj.Body;
                        dataGridView1.Rows[k - 1].Cells["CreationDate"].Value = obj.CreationDate;
                        try
                        {
                            if (isPreview == false)
                            {
                                DisplayMessageDetails(0);
                                isPreview = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the About window modally; the main form waits until it closes.
                About obj = new About();
                obj.ShowDialog();
            }
            catch
            {
            }
        }

        private void buyNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Hands a web address to Process.Start, which opens it with the system's default
                // handler; any failure, for example when no handler is registered, is ignored.
                System.Diagnostics.Process.Start("https://www.dorlebex.example/software/order/olm-to-pst-converter.html");
            }
            catch
            { }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.dorlebex.example/software/olm-to-pst-converter.html");
            }
            catch
            {
            }
        }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Support and live chat open the same contact page.
                System.Diagnostics.Process.Start("https://www.dorlebex.example/contact-us.html");
            }
            catch
            {
            }
        }

        private void liveChatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.dorlebex.example/contact-us.html");
            }
            catch
            {
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Environment.Exit ends the whole process with exit code 0, including any reader
                // thread still at work.
                Environment.Exit(0);
            }
            catch
            {
            }
        }

        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.dorlebex.example/software/order/olm-to-pst-converter.html");
            }
            catch
            {
            }
        }

        private void btnSupport_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.dorlebex.example/contact-us.html");
            }
            catch
            {
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar button reuses the menu handler, so both open the same page.
                liveChatToolStripMenuItem_Click(sender, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exit Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                Environment.Exit(0);
            }
            catch
            {
            }
        }
        /// <summary>
        /// FormClosing Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing the window ends the process at once with Environment.Exit, so a running
                // reader thread or any open dialog form cannot keep the program alive.
                Environment.Exit(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Make Data table
        /// </summary>
        public void MakeContactDatatable()
        {
            // Builds the 25 contact columns in a fixed order; the Contains checks keep names
            // unique if the method runs twice. FolderType comes last, and the preview relies on
            // the count being above 10.
            try
            {
                if (dataGridView1.Columns.Contains("FullName") == false)
                    dataGridView1.Columns.Add("FullName", "FullName");
                if (dataGridView1.Columns.Contains("Company") == false)
                    dataGridView1.Columns.Add("Company", "Company");
                if (dataGridView1.Columns.Contains("Email") == false)
                    dataGridView1.Columns.Add("Email", "Email");
                if (dataGridView1.Columns.Contains("JobTitle") == false)
                    dataGridView1.Columns.Add("JobTitle", "JobTitle");
                if (dataGridView1.Columns.Contains("WebPageAddress") == false)
                    dataGridView1.Columns.Add("WebPageAddress", "WebPageAddress");
                if (dataGridView1.Columns.Contains("BusinessAddress") == false)
                    dataGridView1.Columns.Add("BusinessAddress", "BusinessAddress");
                if (dataGridView1.Columns.Contains("BusinessPhoneNo") == false)
                    dataGridView1.Columns.Add("BusinessPhoneNo", "BusinessPhoneNo");
                if (dataGridView1.Columns.Contains("HomePhoneNo") == false)
                    dataGridView1.Columns.Add("HomePhoneNo", "HomePhoneNo");
                if (dataGridView1.Columns.Contains("BusinessFaxNo") == false)
                    dataGridView1.Columns.Add("BusinessFaxNo", "BusinessFaxNo");
                if (dataGridView1.Columns.Contains("MobilePhoneNo") == false)
                    dataGridView1.Columns.Add("MobilePhoneNo", "MobilePhoneNo");
                if (dataGridView1.Columns.Contains("HomeAddress") == false)
                    dataGridView1.Columns.Add("HomeAddress", "HomeAddress");
                if (dataGridView1.Columns.Contains("WorkAddress_City") == false)
                    dataGridView1.Columns.Add("WorkAddress_City", "WorkAddress_City");
                if (dataGridView1.Columns.Contains("WorkAddress_Address") == false)
                    dataGridView1.Columns.Add("WorkAddress_Address", "WorkAddress_Address");
                if (dataGridView1.Columns.Contains("WorkAddress_Country") == false)
                    dataGridView1.Columns.Add("WorkAddress_Country", "WorkAddress_Country");
                if (dataGridView1.Columns.Contains("WorkAddress_PostalCode") == false)
                    dataGridView1.Columns.Add("WorkAddress_PostalCode", "WorkAddress_PostalCode");
                if (dataGridView1.Columns.Contains("WorkAddress_StateOrProvince") == false)
                    dataGridView1.Columns.Add("WorkAddress_StateOrProvince", "WorkAddress_StateOrProvince");
                if (dataGridView1.Columns.Contains("WorkAddress_Street") == false)
                    dataGridView1.Columns.Add("WorkAddress_Street", "WorkAddress_Street");
                if (dataGridView1.Columns.Contains("DepartmentName") == false)
                    dataGridView1.Columns.Add("DepartmentName", "DepartmentName");
                if (dataGridView1.Columns.Contains("HomeAddress_City") == false)
                    dataGridView1.Columns.Add("HomeAddress_City", "HomeAddress_City");
                if (dataGridView1.Columns.Contains("HomeAddress_Country") == false)
                    dataGridView1.Columns.Add("HomeAddress_Country", "HomeAddress_Country");
                if (dataGridView1.Columns.Contains("HomeAddress_PostalCode") == false)
                    dataGridView1.Columns.Add("HomeAddress_PostalCode", "HomeAddress_PostalCode");
                if (dataGridView1.Columns.Contains("HomeAddress_StateOrProvince") == false)
                    dataGridView1.Columns.Add("HomeAddress_StateOrProvince", "HomeAddress_StateOrProvince");
                if (dataGridView1.Columns.Contains("HomeAddress_Street") == false)
                    dataGridView1.Columns.Add("HomeAddress_Street", "HomeAddress_Street");
                if (dataGridView1.Columns.Contains("HomeFax") == false)
                    dataGridView1.Columns.Add("HomeFax", "HomeFax");
                if (dataGridView1.Columns.Contains("FolderType") == false)
                    dataGridView1.Columns.Add("FolderType", "FolderType");
                // Widths are set by index, so they fall on FullName, Company, Email and JobTitle
                // only as long as the order above stays the same.
                dataGridView1.Columns[0].Width = 200;
                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 200;
                dataGridView1.Columns[3].Width = 250;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Make Data table
        /// </summary>
        public void MakeInboxDatatable()
        {
            try
            {
                // Mail columns in the order To, From, Subject, Body. Body sits at index 3, where
                // the line below hides it; the preview can still read the hidden cell by name.
                if (dataGridView1.Columns.Contains("To") == false)
                    dataGridView1.Columns.Add("To", "To");

                if (dataGridView1.Columns.Contains("From") == false)
                    dataGridView1.Columns.Add("From", "From");

                if (dataGridView1.Columns.Contains("Subject") == false)
                    dataGridView1.Columns.Add("Subject", "Subject");

                if (dataGridView1.Columns.Contains("Body") == false)
                    dataGridView1.Columns.Add("Body", "Body");

                dataGridView1.Columns[0].Width = 200;
                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 200;
                dataGridView1.Columns[3].Visible = false;
            }
            catch
            { }

        }
        public void MakeCalendarDatatable()
        {
            try
            {
                // Calendar columns in the order Subject, StartDate, EndDate, SenderName, Body;
                // SenderName and Body, at indexes 3 and 4, are hidden.
                if (dataGridView1.Columns.Contains("Subject") == false)
                    dataGridView1.Columns.Add("Subject", "Subject");

                if (dataGridView1.Columns.Contains("StartDate") == false)
                    dataGridView1.Columns.Add("StartDate", "StartDate");

                if (dataGridView1.Columns.Contains("EndDate") == false)
                    dataGridView1.Columns.Add("EndDate", "EndDate");

                if (dataGridView1.Columns.Contains("SenderName") == false)
                    dataGridView1.Columns.Add("SenderName", "SenderName");
                if (dataGridView1.Columns.Contains("Body") == false)
                    dataGridView1.Columns.Add("Body", "Body");
                dataGridView1.Columns[0].Width = 200;
                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 200;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[4].Visible = false;
            }
            catch
            {
            }

        }
        public void MakeTasksDatatable()
        {
            try
            {
                // Task columns start with SenderName at index 0, so the widths skip index 0, and
                // both SenderName and Body (index 4) are hidden.
                if (dataGridView1.Columns.Contains("SenderName") == false)
                    dataGridView1.Columns.Add("SenderName", "SenderName");

                if (dataGridView1.Columns.Contains("Subject") == false)
                    dataGridView1.Columns.Add("Subject", "Subject");

                if (dataGridView1.Columns.Contains("StartDate") == false)
                    dataGridView1.Columns.Add("StartDate", "StartDate");

                if (dataGridView1.Columns.Contains("EndDate") == false)
                    dataGridView1.Columns.Add("EndDate", "EndDate");

                if (dataGridView1.Columns.Contains("Body") == false)
                    dataGridView1.Columns.Add("Body", "Body");

                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 200;
                dataGridView1.Columns[3].Width = 200;
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[0].Visible = false;
            }
            catch
            {
            }

        }
        public void MakeNotesDatatable()
        {
            try
            {
                // Note columns Subject, Body and CreationDate all stay visible at 200 pixels; Body
                // is not hidden here.
                if (dataGridView1.Columns.Contains("Subject") == false)
                    dataGridView1.Columns.Add("Subject", "Subject");

                if (dataGridView1.Columns.Contains("Body") == false)
                    dataGridView1.Columns.Add("Body", "Body");

                if (dataGridView1.Columns.Contains("CreationDate") == false)
                    dataGridView1.Columns.Add("CreationDate", "CreationDate");
                dataGridView1.Columns[0].Width = 200;
                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 200;
            }
            catch
            {
            }

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                // Releases the viewer's storage before the export starts; the catch ignores the
                // call if nothing is open.
                Gstorage.Dispose();
            }
            catch { }
            // The selected-folder list is emptied and then refilled from the tree's checked nodes
            // by AddCheckedFolders before the export window opens, so only the current checks are
            // used.
            Program.arrSelectedFolders.Clear();
            AddCheckedFolders(treeViewLeftMenu.Nodes);
            ConvertForm f = new ConvertForm();
            f.ShowDialog();
        }

        private void linkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the log location with the shell. This handler has no try, so a failure here is
            // not swallowed as it is in the other handlers.
            System.Diagnostics.Process.Start(Program.LogPATH);
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item reuses the toolbar handler; btnSave_Click never reads its sender or
            // event arguments, so passing null is enough.
            btnSave_Click(null, null);
        }



    }
}
