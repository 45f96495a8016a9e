/*
 * Shared test plumbing. Ui reads private fields and calls private methods by reflection, and pumps
 * the message loop while a test waits. Dialogs answers forms and records message boxes from a
 * timer on the UI thread, and TestOlm writes the .olm ZIPs. A test usually makes a Dialogs, queues
 * answers with On or ChooseFile, opens MainForm with Ui.Open, acts on controls, then pumps until
 * the state it expects appears. The program keeps its state in static Program fields and every
 * form shares one UI thread, so the assembly attribute turns off parallel runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OLMFileExporter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OLMFileExporter.Tests
{
    /// <summary>Reaches the forms' private members, and runs their messages while a test waits.</summary>
    static class Ui
    {
        /// <summary>
        /// Covers public and private, instance and static members, so one lookup finds designer
        /// fields and statics alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Looks up fields only, not properties, on the runtime type. Private fields of a base
        /// class are not found, a missing name throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>
        /// Finds the method by name alone, so an overloaded name throws AmbiguousMatchException.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        /// <summary>
        /// Checks the condition first, then runs queued messages and sleeps 10 ms per round. It
        /// throws TimeoutException after the given number of seconds, 30 by default.
        /// </summary>
        public static void Pump(Func<bool> until, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.Now > end) throw new TimeoutException("the form did not get there in time");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Walks down from under the root one backslash-separated name at a time; for
        /// "Inbox\\Projects" it finds Inbox among the root's children, then Projects among Inbox's.
        /// If two nodes share a text, the last one wins, and null comes back as soon as a name is
        /// missing.
        /// </summary>
        public static TreeNode Node(TreeView tree, string path)
        {
            TreeNodeCollection nodes = tree.Nodes[0].Nodes;
            TreeNode found = null;
            foreach (string name in path.Split('\\'))
            {
                found = null;
                foreach (TreeNode n in nodes) if (n.Text == name) found = n;
                if (found == null) return null;
                nodes = found.Nodes;
            }
            return found;
        }

        /// <summary>Starts the main window as Program does and opens a file through its startup dialog.</summary>
        public static MainForm Open(Dialogs dialogs, string olmPath)
        {
            // Emptying OLMFile makes the form ask for a file through BrowseForm when shown, which
            // the queued ChooseFile answers.
            Program.OLMFile = string.Empty;
            var form = new MainForm();
            Program.objMainForm = form;
            dialogs.ChooseFile(olmPath);
            form.Show();
            var tree = Get<TreeView>(form, "treeViewLeftMenu");
            // The tree root reads "OLM File" once the archive is loaded, which happens after Show
            // returns.
            Pump(() => tree.Nodes.Count > 0 && tree.Nodes[0].Text == "OLM File");
            return form;
        }

        /// <summary>
        /// Opens the sample, unticks Notes, opens Export Options through Export, picks the type, sets the output as
        /// Browse does, and clicks Convert Now; returns the message boxes seen.
        /// </summary>
        public static Dialogs Export(string radio, string output, Action<ConvertForm> more = null, Action<Dialogs, MainForm> prepare = null)
        {
            // prepare runs on the open main window, before Notes is unticked and Export is
            // clicked, so any answer it queues is in place when the export opens that dialog.
            var dialogs = new Dialogs();
            var form = Open(dialogs, TestOlm.Sample());
            if (prepare != null) prepare(dialogs, form);
            Node(Get<TreeView>(form, "treeViewLeftMenu"), "Notes").Checked = false;
            bool started = false;
            dialogs.On<ConvertForm>(cf =>
            {
                // The first visit sets up and starts the export, then returns false so the handler
                // stays queued; later ticks only poll thALL.
                if (!started)
                {
                    started = true;
                    Get<RadioButton>(cf, radio).PerformClick();
                    if (more != null) more(cf);
                    // The path goes to the Program field that the form's Browse would set: ToPST
                    // for PST, MBoxSingleFile for single-file mbox, and AllOutputLocation for the
                    // rest.
                    if (radio == "rdPST") Program.ToPST = output;
                    else if (radio == "rdMBox" && Get<RadioButton>(cf, "rdSingle").Checked) Program.MBoxSingleFile = output;
                    else Program.AllOutputLocation = output;
                    Get<TextBox>(cf, "txtOutput").Text = output;
                    Get<Button>(cf, "btnConvertNow").PerformClick();
                    return false;
                }
                Thread export = Get<Thread>(cf, "thALL");
                // Until the export thread exists and has ended, the handler returns false and is
                // tried again on the next tick.
                if (export == null || export.IsAlive) return false;
                cf.Close();
                return true;
            });
            // Export opens Export Options, and this click returns once the handler above has
            // closed it.
            Get<ToolStripButton>(form, "btnSave").PerformClick();
            form.Hide();
            // Disposing stops only the timer; Messages stays readable for the caller.
            dialogs.Dispose();
            return dialogs;
        }

        public static string NewFolder()
        {
            // Makes a fresh directory per call, so tests never see each other's output.
            string dir = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static DataGridView SelectFolder(MainForm form, string path)
        {
            var tree = Get<TreeView>(form, "treeViewLeftMenu");
            var grid = Get<DataGridView>(form, "dataGridView1");
            // Clearing the columns empties Rows, so the wait below cannot pass on the previous
            // folder's rows; a folder that lists nothing times out.
            grid.Columns.Clear();
            tree.SelectedNode = Node(tree, path);
            // MainThread fills the grid; waiting for it to end as well keeps rows from arriving
            // after return.
            Pump(() => grid.Rows.Count > 0 && !Get<Thread>(form, "MainThread").IsAlive);
            return grid;
        }
    }

    /// <summary>
    /// Answers the dialogs that the program opens, from a timer that also ticks inside their modal loops.
    /// Message boxes are closed and their caption and text kept.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// A queued answer. Busy stops a second BeginInvoke of the same handler while its action is
        /// still running, e.g. inside a modal loop that the action opened.
        /// </summary>
        sealed class Handler
        {
            public Type Type;
            public Func<Form, bool> Act;
            public bool Busy;
        }

        /// <summary>
        /// Ticks every 50 ms. A WinForms timer ticks on the UI thread, including inside ShowDialog
        /// loops.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly List<Handler> handlers = new List<Handler>();
        /// <summary>
        /// A box stays listed until it closes, so this set makes sure each box is recorded once.
        /// </summary>
        readonly HashSet<Form> closed = new HashSet<Form>();
        /// <summary>
        /// Each entry is the caption, a bar, then the text.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Acts on the next form of type T, after the tick (so that a dialog it opens gets ticks too); the action
        /// returns true when it is done with the form.
        /// </summary>
        public void On<T>(Func<T, bool> act) where T : Form
        {
            handlers.Add(new Handler { Type = typeof(T), Act = f => act((T)f) });
        }

        public void ChooseFile(string olmPath)
        {
            On<BrowseForm>(b =>
            {
                Ui.Get<TextBox>(b, "txtFile").Text = olmPath;
                Ui.Get<Button>(b, "btnOK").PerformClick();
                return true;
            });
        }

        void Tick(object sender, EventArgs e)
        {
            // Mono lists a form in OpenForms once it is activated; a message box may
            // never be, so the modal dialogs that Mono keeps from ShowDialog on are looked at too.
            var forms = new ArrayList(Application.OpenForms);
            // Reads the runtime's private static list of modal dialogs by reflection and adds it
            // to the open forms; a message box found in both is still recorded once because of
            // closed.
            forms.AddRange((ArrayList)typeof(Form).GetField("modal_dialogs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            foreach (Form form in forms)
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // A box is taken only once its handle exists, so BeginInvoke has somewhere to
                    // post the close.
                    if (form.IsHandleCreated && closed.Add(form))
                    {
                        lock (Messages) Messages.Add(form.Text + "|" + Ui.Get<string>(form, "msgbox_text"));
                        // The close is posted rather than done here, so the tick returns before
                        // the box's modal loop ends.
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                    continue;
                }
                foreach (Handler h in handlers.ToArray())
                {
                    // Handlers are tried in the order queued; busy ones, handlers for other types
                    // and hidden forms are passed over.
                    if (h.Busy || !h.Type.IsInstanceOfType(form) || !form.Visible) continue;
                    h.Busy = true;
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        // An action that returns false stays queued and runs again on a later
                        // tick.
                        if (h.Act(form)) handlers.Remove(h);
                        h.Busy = false;
                    }));
                    // At most one handler acts on a form per tick.
                    break;
                }
            }
        }

        /// <summary>
        /// Handlers that were never used are dropped along with the timer; Messages keeps its
        /// entries.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>Writes .olm archives for the tests: a ZIP of item XML files, one folder a mail folder.</summary>
    static class TestOlm
    {
        /// <summary>
        /// Path of the sample archive, written once and reused by every later call.
        /// </summary>
        static string sample;

        /// <summary>
        /// Text is pasted into the XML unescaped, so a body holding markup must arrive already
        /// escaped. Each attachment name points into com.microsoft.__Attachments, which the archive
        /// must hold.
        /// </summary>
        public static string Mail(string subject, string from, string to, string body, params string[] attachments)
        {
            var list = new StringBuilder();
            foreach (string a in attachments)
                list.Append("<messageAttachment OPFAttachmentName=\"" + a + "\" OPFAttachmentURL=\"com.microsoft.__Attachments/" + a + "\"/>");
            return "<emails><email><OPFMessageCopySubject>" + subject + "</OPFMessageCopySubject>"
                + "<OPFMessageCopySenderAddress><emailAddress OPFContactEmailAddressAddress=\"" + from + "\" OPFContactEmailAddressName=\"Sender Name\"/></OPFMessageCopySenderAddress>"
                + "<OPFMessageCopyToAddresses><emailAddress OPFContactEmailAddressAddress=\"" + to + "\" OPFContactEmailAddressName=\"To Name\"/></OPFMessageCopyToAddresses>"
                + "<OPFMessageCopyBody>" + body + "</OPFMessageCopyBody><OPFMessageCopySentTime>2024-03-01T10:00:00</OPFMessageCopySentTime>"
                + "<OPFMessageCopyAttachmentList>" + list + "</OPFMessageCopyAttachmentList></email></emails>";
        }

        public static string Write(IDictionary<string, string> entries)
        {
            // A new temporary file is made per call.
            string path = Path.Combine(Path.GetTempPath(), "olmtest_" + Guid.NewGuid().ToString("N") + ".olm");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var e in entries)
                {
                    // A key ending in '/' gives a directory entry with no content, which Sample
                    // uses for empty folders.
                    using (var w = new StreamWriter(zip.CreateEntry(e.Key).Open()))
                        w.Write(e.Value);
                }
            }
            return path;
        }

        /// <summary>
        /// Inbox: 12 mails (the first two with report.pdf and photo.png), and Inbox\Projects with one; Contacts (2),
        /// Calendar, Tasks, Notes (1 each); Drafts and Archive empty.
        /// </summary>
        public static string Sample()
        {
            if (sample != null) return sample;
            var e = new Dictionary<string, string>();
            // Entries are message_00000 to message_00011; only i = 0 and 1 get the two
            // attachments.
            for (int i = 0; i < 12; i++)
                e["Inbox/message_" + i.ToString("00000") + ".xml"] = i < 2 ? Mail("Inbox mail " + i, "alice@example.com", "bob@example.com", "Body " + i, "report.pdf", "photo.png")
                    : Mail("Inbox mail " + i, "alice@example.com", "bob@example.com", "Body " + i);
            // The body has a line starting "From " so that the mbox export's quoting is exercised.
            e["Inbox/Projects/message_00000.xml"] = Mail("Project mail", "carol@example.com", "bob@example.com", "Project body\nFrom the team");
            e["com.microsoft.__Attachments/report.pdf"] = "%PDF-1.4 report";
            e["com.microsoft.__Attachments/photo.png"] = "PNG photo";
            e["Contacts/contact_00000.xml"] = "<contacts><contact><OPFContactCopyDisplayName>Dan Smith</OPFContactCopyDisplayName><OPFContactCopyBusinessCompany>Acme</OPFContactCopyBusinessCompany>"
                + "<OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"dan@example.com\"/><contactEmailAddress OPFContactEmailAddressAddress=\"dan@home.example\"/></OPFContactCopyEmailAddressList>"
                + "<OPFContactCopyBusinessCity>Paris</OPFContactCopyBusinessCity><OPFContactCopyCellPhone>555-1</OPFContactCopyCellPhone></contact></contacts>";
            e["Contacts/contact_00001.xml"] = "<contacts><contact><OPFContactCopyDisplayName>Eve Jones</OPFContactCopyDisplayName></contact></contacts>";
            e["Calendar/event_00000.xml"] = "<appointments><appointment><OPFCalendarEventCopySummary>Meeting</OPFCalendarEventCopySummary><OPFCalendarEventCopyStartTime>2024-03-02T09:00:00</OPFCalendarEventCopyStartTime>"
                + "<OPFCalendarEventCopyEndTime>2024-03-02T10:00:00</OPFCalendarEventCopyEndTime><OPFCalendarEventCopyDescriptionPlain>Agenda</OPFCalendarEventCopyDescriptionPlain></appointment></appointments>";
            e["Tasks/task_00000.xml"] = "<tasks><task><OPFTaskCopyName>Do it</OPFTaskCopyName><OPFTaskCopyStartDateTime>2024-03-03T09:00:00</OPFTaskCopyStartDateTime>"
                + "<OPFTaskCopyDueDateTime>2024-03-05T09:00:00</OPFTaskCopyDueDateTime></task></tasks>";
            e["Notes/note_00000.xml"] = "<notes><note><OPFNoteCopySubject>Remember</OPFNoteCopySubject><OPFNoteCopyBody>milk</OPFNoteCopyBody><OPFNoteCopyCreationDate>2024-03-04T09:00:00</OPFNoteCopyCreationDate></note></notes>";
            // Directory entries keep Drafts and Archive in the archive even though they hold no
            // items.
            e["Drafts/"] = string.Empty;
            e["Archive/"] = string.Empty;
            return sample = Write(e);
        }
    }
}
