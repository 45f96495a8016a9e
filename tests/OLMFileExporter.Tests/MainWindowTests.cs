/*
 * Opens MainForm on the sample archive through Ui.Open and checks what the window shows. This
 * covers the title, the log link, the licence state, the folder tree and its filters, the grid for
 * each folder kind, the preview, the layout switch and the menus. Each test creates a Dialogs so
 * that the startup BrowseForm and any message box are answered, and it hides the form at the end.
 * Program's static fields, such as OLMFile, objMainForm, LogPATH and licFileName, are read and set
 * across tests, which is why the assembly runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OLMFileExporter.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Returns the texts of the direct children only, in tree order.
        /// </summary>
        static string[] Children(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void Start_ShowsTrialTitleAndNamesTheLogFile()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                Assert.Equal("OLM Converter - Trial Version 8.0", form.Text);
                Assert.Equal(Program.LogPATH, Ui.Get<LinkLabel>(form, "linkLog").Text);
                // The log file named by the link starts with the "Start Logs" line.
                Assert.StartsWith("Start Logs", File.ReadAllText(Program.LogPATH));
                // The button for activating a new feature stays hidden while the title shows the
                // trial.
                Assert.False(Ui.Get<ToolStripButton>(form, "btnActivateNewFeature").Visible);
                form.Hide();
            }
        }

        [Fact]
        public void Start_SkipsLicenceLinesThatDoNotDecrypt_AndStaysATrial()
        {
            string config = Ui.NewFolder();
            // The licence file lives under XDG_CONFIG_HOME, so it is pointed at a fresh folder and
            // restored in finally for later tests.
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                Directory.CreateDirectory(Path.Combine(config, "_softlic"));
                // One line is not base64 and the other is; the test expects neither to become a
                // purchased licence and no error to stop the start.
                File.WriteAllLines(Path.Combine(config, "_softlic", "lic.db"), new[] { "not a licence line", Convert.ToBase64String(new byte[48]) });
                using (var dialogs = new Dialogs())
                {
                    var form = Ui.Open(dialogs, TestOlm.Sample());
                    // licFileName may use backslashes, so they are turned into '/' before
                    // comparing.
                    Assert.Equal(Path.Combine(config, "_softlic", "lic.db"), Program.licFileName.Replace('\\', '/'));
                    Assert.Empty(Program.arrPurchasedLicense);
                    Assert.Equal("OLM Converter - Trial Version 8.0", form.Text);
                    form.Hide();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        [Fact]
        public void OpenThroughStartupDialog_ShowsTheFolderTree()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var tree = Ui.Get<TreeView>(form, "treeViewLeftMenu");
                // tree.Nodes[0] is the "OLM File" root; the empty Archive folder only appears once
                // chkShowAllFolders is ticked, as the rebuild test below shows.
                Assert.Equal(new[] { "Inbox", "Contacts", "Calendar", "Tasks", "Notes", "Drafts" }, Children(tree.Nodes[0].Nodes));
                Assert.Equal(new[] { "Projects" }, Children(Ui.Node(tree, "Inbox").Nodes));
                // Image index 1 marks a contacts folder.
                Assert.Equal(1, Ui.Node(tree, "Contacts").ImageIndex);
                // The tag holds the folder's path from the root's child downward, joined with
                // backslashes.
                Assert.Equal("Inbox\\Projects", ((FolderNodeTag)Ui.Node(tree, "Inbox\\Projects").Tag).Path);
                Assert.Equal("Ready", Ui.Get<TextBox>(form, "lblMess").Text);
                form.Hide();
            }
        }

        [Fact]
        public void AddButton_OpensAnotherFileInANewWindow()
        {
            using (var dialogs = new Dialogs())
            {
                var first = Ui.Open(dialogs, TestOlm.Sample());
                // A second archive with only a Sent Items mail, so its tree differs from the
                // sample's.
                string other = TestOlm.Write(new System.Collections.Generic.Dictionary<string, string> { { "Sent Items/m.xml", TestOlm.Mail("Sent", "a@example.com", "b@example.com", "x") } });
                // Queues the answer for the BrowseForm that the add button opens for the new
                // window.
                dialogs.ChooseFile(other);
                Ui.Get<ToolStripButton>(first, "btnAddFile").PerformClick();
                // Program.objMainForm now refers to the new window, and the old one is hidden.
                var second = Program.objMainForm;
                Assert.NotSame(first, second);
                Assert.False(first.Visible);
                var tree = Ui.Get<TreeView>(second, "treeViewLeftMenu");
                // The new window loads its tree in the background, so the test pumps until its
                // root appears.
                Ui.Pump(() => tree.Nodes.Count > 0 && tree.Nodes[0].Text == "OLM File");
                Assert.Equal(new[] { "Sent Items" }, Children(tree.Nodes[0].Nodes));
                second.Hide();
            }
        }

        [Fact]
        public void UnreadableFile_SaysCannotOpen()
        {
            string notOlm = Path.GetTempFileName();
            File.WriteAllText(notOlm, "not a zip archive");
            using (var dialogs = new Dialogs())
            {
                // With OLMFile empty, the form asks for a file when shown; the chosen file is not
                // a ZIP, so the open fails with a message box.
                Program.OLMFile = string.Empty;
                var form = new MainForm();
                dialogs.ChooseFile(notOlm);
                form.Show();
                Ui.Pump(() => dialogs.Messages.Count > 0);
                Assert.StartsWith("Cannot open OLM file|The file could not be opened.", dialogs.Messages[0]);
                form.Hide();
            }
        }

        [Fact]
        public void ShowSubfoldersAndShowAllFolders_RebuildTheTree()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var tree = Ui.Get<TreeView>(form, "treeViewLeftMenu");
                // Unticking chkShowSubfolders rebuilds the tree with top-level folders only, so
                // Inbox loses Projects.
                Ui.Get<CheckBox>(form, "chkShowSubfolders").Checked = false;
                Assert.Empty(Ui.Node(tree, "Inbox").Nodes);
                Ui.Get<CheckBox>(form, "chkShowAllFolders").Checked = true;
                Assert.Contains("Archive", Children(tree.Nodes[0].Nodes));
                form.Hide();
            }
        }

        [Fact]
        public void ExpandAllAndCollapseAll()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var tree = Ui.Get<TreeView>(form, "treeViewLeftMenu");
                // Collapse all leaves the root expanded and closes the folders under it.
                Ui.Get<ToolStripMenuItem>(form, "mnuCollapseAll").PerformClick();
                Assert.True(tree.Nodes[0].IsExpanded);
                Assert.False(Ui.Node(tree, "Inbox").IsExpanded);
                Ui.Get<ToolStripMenuItem>(form, "mnuExpandAll").PerformClick();
                Assert.True(Ui.Node(tree, "Inbox").IsExpanded);
                // The tree's context menu is the one holding these items.
                Assert.Same(Ui.Get<ContextMenuStrip>(form, "contextMenuStripTree"), tree.ContextMenuStrip);
                form.Hide();
            }
        }

        [Fact]
        public void NavFilterButtons_KeepOnlyThatKindOfFolder()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var tree = Ui.Get<TreeView>(form, "treeViewLeftMenu");
                var contacts = Ui.Get<Button>(form, "btnNavContacts");
                // A nav button keeps only the folders of its kind and sets its own font to bold.
                // Mail keeps Inbox and the empty Drafts, and All brings back all six folders and
                // the plain font.
                contacts.PerformClick();
                Assert.Equal(new[] { "Contacts" }, Children(tree.Nodes[0].Nodes));
                Assert.Equal(AppTheme.UIFontBold, contacts.Font);
                Ui.Get<Button>(form, "btnNavMail").PerformClick();
                Assert.Equal(new[] { "Inbox", "Drafts" }, Children(tree.Nodes[0].Nodes));
                Ui.Get<Button>(form, "btnNavAll").PerformClick();
                Assert.Equal(6, tree.Nodes[0].Nodes.Count);
                Assert.Equal(AppTheme.UIFont, contacts.Font);
                form.Hide();
            }
        }

        /// <summary>
        /// The grid lists all twelve Inbox mails, unlike the exports. Contact addresses are joined
        /// as shown, and a task's EndDate comes from its due time.
        /// </summary>
        [Theory]
        [InlineData("Inbox", 12, "Subject", "Inbox mail 0", "From", "alice@example.com")]
        [InlineData("Inbox\\Projects", 1, "Subject", "Project mail", "To", "bob@example.com")]
        [InlineData("Contacts", 2, "FullName", "Dan Smith", "Email", "dan@example.com  , dan@home.example")]
        [InlineData("Calendar", 1, "Subject", "Meeting", "Body", "Agenda")]
        [InlineData("Tasks", 1, "Subject", "Do it", "EndDate", "2024-03-05 09:00")]
        [InlineData("Notes", 1, "Subject", "Remember", "Body", "milk")]
        public void SelectingAFolder_ListsItsItems(string folder, int rows, string column, string value, string column2, string value2)
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var grid = Ui.SelectFolder(form, folder);
                Assert.Equal(rows, grid.Rows.Count);
                Assert.Equal(value, grid.Rows[0].Cells[column].Value);
                // Dates are compared as parsed values because the grid's text depends on the
                // current culture.
                if (column2.EndsWith("Date"))
                    Assert.Equal(DateTime.Parse(value2, System.Globalization.CultureInfo.InvariantCulture), DateTime.Parse((string)grid.Rows[0].Cells[column2].Value));
                else
                    Assert.Equal(value2, grid.Rows[0].Cells[column2].Value);
                form.Hide();
            }
        }

        [Fact]
        public void SelectingARow_PreviewsThatRow()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var grid = Ui.SelectFolder(form, "Inbox");
                // Setting CurrentCell selects the row, and the preview field takes that mail's
                // body.
                grid.CurrentCell = grid.Rows[3].Cells["Subject"];
                Assert.Equal("Body 3", Ui.Get<string>(form, "MPreview"));
                grid = Ui.SelectFolder(form, "Contacts");
                grid.CurrentCell = grid.Rows[1].Cells["FullName"];
                // A contact's preview label is prefixed with "Display Name:- ".
                Assert.Equal("Display Name:- Eve Jones", Ui.Get<Label>(form, "lblEmail").Text);
                // Sorting descending puts the contact with a company second, and its Company cell
                // stays with that row.
                grid.Sort(grid.Columns["FullName"], ListSortDirection.Descending);
                Assert.Equal("Acme", grid.Rows[1].Cells["Company"].Value);
                form.Hide();

                // The body is escaped in the XML, so it reaches the form as HTML with a script
                // element and an onerror attribute. The preview keeps the paragraph and the image
                // source and drops both of those.
                string active = TestOlm.Write(new Dictionary<string, string> { { "Inbox/m.xml", TestOlm.Mail("Active", "a@example.com", "b@example.com",
                    "&lt;p&gt;Hi&lt;/p&gt;&lt;script&gt;alert(1)&lt;/script&gt;&lt;img src=\"x\" onerror=\"alert(2)\"&gt;") } });
                form = Ui.Open(dialogs, active);
                grid = Ui.SelectFolder(form, "Inbox");
                grid.CurrentCell = grid.Rows[0].Cells["Subject"];
                Assert.Equal("<p>Hi</p><img src=\"x\">", Ui.Get<string>(form, "MPreview"));
                form.Hide();
            }
        }

        [Fact]
        public void LayoutToggleAndViewMenu_SwitchTheListAndPreview()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                var split = Ui.Get<SplitContainer>(form, "splitContainer2");
                var toggle = Ui.Get<ToolStripButton>(form, "btnLayoutToggle");
                // The list and preview start stacked. Each click of the toggle switches the
                // orientation, and its text and the View menu check marks follow.
                Assert.Equal(Orientation.Horizontal, split.Orientation);
                toggle.PerformClick();
                Assert.Equal(Orientation.Vertical, split.Orientation);
                Assert.Equal("Layout: Left/Right", toggle.Text);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "layoutVerticalToolStripMenuItem").Checked);
                Ui.Get<ToolStripMenuItem>(form, "layoutHorizontalToolStripMenuItem").PerformClick();
                Assert.Equal(Orientation.Horizontal, split.Orientation);
                Assert.Equal("Layout: Top/Bottom", toggle.Text);
                form.Hide();
            }
        }

        [Fact]
        public void AboutUs_OpensTheAboutDialog()
        {
            using (var dialogs = new Dialogs())
            {
                var form = Ui.Open(dialogs, TestOlm.Sample());
                bool shown = false;
                // The handler runs on a timer tick inside the dialog's own loop and closes the
                // dialog, so PerformClick returns with the flag already set.
                dialogs.On<About>(a => { shown = true; a.Close(); return true; });
                Ui.Get<ToolStripMenuItem>(form, "aboutUsToolStripMenuItem").PerformClick();
                Assert.True(shown);
                form.Hide();
            }
        }
    }
}
