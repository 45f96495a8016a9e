/*
 * Runs the exporter end to end for each output type through Ui.Export. Ui.Export opens the sample
 * archive from TestOlm.Sample, unticks Notes, answers Export Options and waits for the export
 * thread. Each test then reads the written output back with MimeKit, OpenMcdf or plain file reads.
 * The assertions expect at most ten items from any folder, so the sample's twelve Inbox mails give
 * ten outputs, and they expect a trial notice among the collected message boxes. The last test
 * drives ConvertForm on its own to check the messages shown before any export thread starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using OpenMcdf;
using Xunit;

namespace OLMFileExporter.Tests
{
    public class ExportTests
    {
        [Fact]
        public void Pst_ListsEachFolderWithTenItemsAtMostAndTheTrialMessage()
        {
            // The PST choice takes a file path, which Ui.Export stores in Program.ToPST rather
            // than in the folder setting.
            string pst = Path.Combine(Ui.NewFolder(), "out.pst");
            var dialogs = Ui.Export("rdPST", pst);
            string[] lines = File.ReadAllLines(pst);
            Assert.Contains("Folder: Inbox [IPF.Note]", lines);
            Assert.Contains("  IPM.Note: Inbox mail 9", lines);
            // Inbox holds mails 0 to 11; listing 0 to 9 but not 10 is the ten-item cap at work.
            Assert.DoesNotContain("  IPM.Note: Inbox mail 10", lines);
            Assert.Contains("Folder: Inbox\\Projects [IPF.Note]", lines);
            Assert.Contains("Folder: Contacts [IPF.Contact]", lines);
            Assert.Contains("  IPM.Contact: Dan Smith", lines);
            Assert.Contains("Folder: Calendar [IPF.Appointment]", lines);
            Assert.Contains("  IPM.Appointment: Meeting", lines);
            Assert.Contains("  IPM.Task: Do it", lines);
            Assert.DoesNotContain("Folder: Notes [IPF.StickyNote]", lines);
            // Each entry is the caption, a bar, then the text, so the single box here has an empty
            // caption and the demo text.
            Assert.Equal(new[] { "|" + Program.demoMSG }, dialogs.Messages);
        }

        [Fact]
        public void Eml_WritesAMimeFilePerMessageInAFolderPerFolder()
        {
            string dir = Ui.NewFolder();
            Ui.Export("rdEML", dir);
            // The sample has twelve mails here but only ten files are written, as in the PST
            // listing.
            Assert.Equal(10, Directory.GetFiles(Path.Combine(dir, "Inbox"), "*.eml").Length);
            // The file name is the subject followed by "_1" and the extension.
            var msg = MimeMessage.Load(Path.Combine(dir, "Inbox", "Inbox mail 0_1.eml"));
            Assert.Equal("Inbox mail 0", msg.Subject);
            Assert.Equal("alice@example.com", msg.From.Mailboxes.Single().Address);
            Assert.Equal("bob@example.com", msg.To.Mailboxes.Single().Address);
            Assert.Equal("Body 0", msg.TextBody.Trim());
            // DecodeTo undoes the transfer encoding, so the bytes compared are the archive entry's
            // own content.
            var pdf = msg.Attachments.OfType<MimePart>().Single(a => a.FileName == "report.pdf");
            var content = new MemoryStream();
            pdf.Content.DecodeTo(content);
            Assert.Equal("%PDF-1.4 report", System.Text.Encoding.ASCII.GetString(content.ToArray()));
            Assert.Equal(2, msg.Attachments.Count());
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "Inbox", "Projects")));
            // Notes is unticked by Ui.Export, and the empty Drafts folder gets no directory while
            // chkIgnoreEmpty keeps its starting state.
            Assert.False(Directory.Exists(Path.Combine(dir, "Notes")));
            Assert.False(Directory.Exists(Path.Combine(dir, "Drafts")));
        }

        [Fact]
        public void Emlx_WritesTheLengthTheMessageAndItsPropertyList()
        {
            string dir = Ui.NewFolder();
            Ui.Export("rdEMLx", dir);
            string file = Directory.GetFiles(Path.Combine(dir, "Inbox", "Projects")).Single();
            Assert.StartsWith("Project mail_", Path.GetFileName(file));
            Assert.EndsWith(".emlx", file);
            byte[] data = File.ReadAllBytes(file);
            // The layout is an ASCII decimal byte count, a newline, that many bytes of MIME
            // message, then an XML property list. For a first line of "345", the message is the
            // 345 bytes after the newline and the plist starts right after them.
            int newLine = Array.IndexOf(data, (byte)'\n');
            int length = int.Parse(System.Text.Encoding.ASCII.GetString(data, 0, newLine));
            Assert.Equal("Project mail", MimeMessage.Load(new MemoryStream(data, newLine + 1, length)).Subject);
            Assert.StartsWith("<?xml", System.Text.Encoding.ASCII.GetString(data, newLine + 1 + length, data.Length - newLine - 1 - length));
        }

        /// <summary>
        /// Reads one property of a compound-file .msg. The stream is named "__substg1.0_" plus the
        /// tag, e.g. "__substg1.0_0037001F", and its UTF-16LE text is returned without trailing
        /// NULs.
        /// </summary>
        static string Property(RootStorage msg, string tag)
        {
            using (var stream = msg.OpenStream("__substg1.0_" + tag))
            {
                var data = new MemoryStream();
                stream.CopyTo(data);
                return System.Text.Encoding.Unicode.GetString(data.ToArray()).TrimEnd('\0');
            }
        }

        [Fact]
        public void Msg_WritesAnOutlookMessage()
        {
            string dir = Ui.NewFolder();
            Ui.Export("rdMSG", dir);
            using (var msg = RootStorage.OpenRead(Path.Combine(dir, "Inbox", "Inbox mail 0_1.msg")))
            {
                // The two tags read here must hold the mail's subject and its plain body.
                Assert.Equal("Inbox mail 0", Property(msg, "0037001F"));
                Assert.Equal("Body 0", Property(msg, "1000001F"));
            }
        }

        [Fact]
        public void MboxSingleFile_HoldsEveryExportedItemInMboxrdForm()
        {
            string mbox = Path.Combine(Ui.NewFolder(), "all.mbox");
            // The extra action clicks rdSingle after rdMBox, which makes Ui.Export put the output
            // path in Program.MBoxSingleFile.
            Ui.Export("rdMBox", mbox, cf => Ui.Get<RadioButton>(cf, "rdSingle").PerformClick());
            string text = File.ReadAllText(mbox);
            // Fifteen separator lines: ten Inbox mails, one in Projects, two contacts, one
            // appointment and one task, with Notes unticked.
            Assert.Equal(15, text.Split('\n').Count(l => l.StartsWith("From ")));
            // The Projects body has a line starting "From the team". mboxrd quotes it with ">", so
            // it is not counted above as a separator.
            Assert.Contains("\n>From the team", text);
            var parser = new MimeParser(File.OpenRead(mbox), MimeFormat.Mbox);
            Assert.Equal("Inbox mail 0", parser.ParseMessage().Subject);
        }

        [Fact]
        public void MboxMultiple_WritesAFilePerFolder()
        {
            string dir = Ui.NewFolder();
            Ui.Export("rdMBox", dir);
            string[] files = Directory.GetFiles(dir, "*.mbox", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
            // One file is written for each folder that had items exported: Inbox, Projects,
            // Contacts, Calendar and Tasks.
            Assert.Equal(5, files.Length);
            string inbox = Directory.GetFiles(dir, "Inbox_*.mbox").Single();
            Assert.Equal(10, File.ReadAllLines(inbox).Count(l => l.StartsWith("From ")));
        }

        [Fact]
        public void ExtractAttachments_KeepsTheFilterDialogsExtensionAndFolderChoice()
        {
            string dir = Ui.NewFolder();
            // The filter dialog opens during the export, so its answer is queued before Convert
            // Now. Clicking OK unchanged keeps every extension and a folder per source folder.
            Ui.Export("rdExtractAttachment", dir, prepare: (d, f) => d.On<AttachmentFilter>(af => { Ui.Get<Button>(af, "btnOK").PerformClick(); return true; }));
            Assert.True(File.Exists(Path.Combine(dir, "Inbox", "report.pdf")));
            Assert.True(File.Exists(Path.Combine(dir, "Inbox", "photo.png")));

            string single = Ui.NewFolder();
            var seen = Ui.Export("rdExtractAttachment", single, prepare: (d, f) => d.On<AttachmentFilter>(af =>
            {
                Ui.Get<RadioButton>(af, "rdExtension").Checked = true;
                Ui.Get<TextBox>(af, "txtExtension").Text = "pdf";
                Ui.Get<CheckBox>(af, "chkSingleFolder").Checked = true;
                Ui.Get<Button>(af, "btnOK").PerformClick();
                return true;
            }));
            // Only the first two Inbox mails carry report.pdf, so the extension filter and the
            // single folder leave exactly two .pdf files.
            Assert.Equal(new[] { ".pdf", ".pdf" }, Directory.GetFiles(single).Select(Path.GetExtension).ToArray());
            Assert.Equal("|Top 10 Attachment Extracted in trial version" + Environment.NewLine + "Click on Buy button to purchase the full version", seen.Messages.Single());
        }

        [Fact]
        public void IgnoreEmptyFoldersUnticked_KeepsEmptyFolders_AndARebuiltTreeExportsEachFolderOnce()
        {
            string dir = Ui.NewFolder();
            // The first action unticks chkIgnoreEmpty on Export Options. The second ticks
            // chkShowAllFolders on the main window, which rebuilds the tree so that Archive is in
            // it.
            Ui.Export("rdEML", dir, cf => Ui.Get<CheckBox>(cf, "chkIgnoreEmpty").Checked = false,
                (d, f) => Ui.Get<CheckBox>(f, "chkShowAllFolders").Checked = true);
            Assert.True(Directory.Exists(Path.Combine(dir, "Drafts")));
            Assert.True(Directory.Exists(Path.Combine(dir, "Archive")));
            // Projects must still hold one file even though the tree was rebuilt before the
            // export.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "Inbox", "Projects")));
        }

        [Fact]
        public void ChecksBeforeExport_AndTheTrialDateFilter()
        {
            using (var dialogs = new Dialogs())
            {
                var cf = new ConvertForm();
                cf.Show();
                // Clicking with no type chosen gives the first message.
                Ui.Get<Button>(cf, "btnConvertNow").PerformClick();
                Ui.Pump(() => dialogs.Messages.Count == 1);
                Ui.Get<RadioButton>(cf, "rdPST").PerformClick();
                // The path typed while PST is chosen does not count once EML is picked, so the
                // next click gives the output-location message.
                Ui.Get<TextBox>(cf, "txtOutput").Text = Path.Combine(Ui.NewFolder(), "out.pst");
                Ui.Get<RadioButton>(cf, "rdEML").PerformClick();
                Ui.Get<Button>(cf, "btnConvertNow").PerformClick();
                Ui.Pump(() => dialogs.Messages.Count == 2);
                var dateFilter = Ui.Get<CheckBox>(cf, "chkDateFilter");
                // CheckBox has no public PerformClick, so its protected OnClick is called by
                // reflection.
                Ui.Call(dateFilter, "OnClick", EventArgs.Empty);
                Ui.Pump(() => dialogs.Messages.Count == 3);
                Assert.Equal(new[] { "|Please select export type", "|Please select output location.",
                    "|This feature is not available in trial version." + Environment.NewLine + "To activate this feature, kindly purchase the full version" }, dialogs.Messages);
                Assert.False(dateFilter.Checked);
                // No export thread is made while these checks fail.
                Assert.Null(Ui.Get<Thread>(cf, "thALL"));
                cf.Close();
            }
        }
    }
}
