/*
 * Opens an OLM archive with Aspose.Email, builds the left-hand folder tree from it, and runs the
 * form's layout, logging, license and selection handlers. ReadOLMFile disposes any earlier
 * archive, records each top-level folder in arrParentNodes and Program.arrNodes, then calls
 * LoadOLM, which runs BuildFolderTree on the UI thread. Tree nodes carry FolderNodeTag objects
 * that hold live OlmFolder references, so storage and _olmFileStream must stay open while the tree
 * is in use. Subfolders are added when a node expands, and they are also appended to
 * Program.arrNodes at that point. Selecting a node sets Program.selectedPath and resets the paging
 * fields before ReadTreeViewItem loads that folder's messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Storage.Olm;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Storage;
using Aspose.Email;
using Aspose.Email.Tools;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace OLMFileExporter
{
    public partial class MainForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        List<MailMessage> lstMail = new List<MailMessage>();
        ArrayList arrFiles = new ArrayList();
        Thread MainThread = null;
        List<FolderInfoClass> lstFolderInfo = new List<FolderInfoClass>();

        private bool _listDetailLayoutVertical = false;
        /// <summary>
        /// Remembered splitter distances, one per layout. When the layout switches, the outgoing
        /// layout's distances are saved here and restored on the way back.
        /// _horizontalSplitterDistance and _detailHeaderWidth belong to the top/bottom layout; the
        /// other two belong to left/right.
        /// </summary>
        private int _horizontalSplitterDistance = 340;
        private int _verticalSplitterDistance = 450;
        private int _detailHeaderHeight = 130;
        private int _detailHeaderWidth = 320;
        /// <summary>
        /// BuildFolderTree reapplies this filter after every rebuild, so a checkbox change keeps
        /// the current navigation filter.
        /// </summary>
        private string _currentNavFilter = null;
        private List<string> _navPaneOrder = new List<string>() { "Mails", "Calendar", "Contacts", "Tasks", "Notes", "Journals" };
        private List<string> _navPaneVisible = new List<string>() { "Mails", "Calendar", "Contacts", "Tasks", "Notes", "Journals" };

        /// <summary>
        /// The archive that is currently open. BeforeExpand reads subfolders through the OlmFolder
        /// objects it returned, so it must not be disposed while the tree is shown.
        /// </summary>
        OlmStorage storage = null;
        /// <summary>
        /// The stream that storage reads from. ReadOLMFile, BuildFolderTree and btnAddFile_Click
        /// release it together with storage.
        /// </summary>
        FileStream _olmFileStream = null;
        ArrayList arrTree = new ArrayList();
        /// <summary>
        /// When false, no expand placeholders are added and BeforeExpand returns at once, so only
        /// top-level folders appear.
        /// </summary>
        private bool _showSubfolders = true;
        /// <summary>
        /// When true, ShouldShowFolder accepts every folder, including empty ones with non-standard
        /// names.
        /// </summary>
        private bool _showAllFolders = false;
        /// <summary>
        /// Paging state for the message list. AfterSelect resets both fields so that a newly
        /// selected folder starts from its first message instead of continuing the previous list.
        /// </summary>
        private int _messageSkip = 0;
        private bool _messageAppend = false;
        private bool _messageAppendMode = false;
        /// <summary>
        /// The "OLM File" root node. Its text is the prefix that AfterSelect adds to and strips
        /// from Program.selectedPath.
        /// </summary>
        TreeNode firstNode = null;
        string dst = string.Empty;
        Aspose.Email.Storage.Olm.OlmFolder finalFolder = null;
        ArrayList arr = new ArrayList();
        OlmStorage Gstorage = null;
        string nFolder = string.Empty;
        string folderToSearch = string.Empty;
        Aspose.Email.Storage.Olm.OlmFolder tempFolder = null;
        string firstFolder = string.Empty;
        string tempSearchFolder = string.Empty;
        int arrIndex = 2;
        string MHeader = string.Empty;
        string MPreview = string.Empty;
        bool show = false;
        Thread th = null;
        bool isPreview = false;
        
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the library license from a file named "Aspose.Email.lic", resolved against the
        /// working directory. Any failure is swallowed, so the form loads either way.
        /// </summary>
        void ReadEncodedLicenceRead()
        {
            try
            {
                Aspose.Email.License _lic = new Aspose.Email.License();

                _lic.SetLicense("Aspose.Email.lic");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Calls BuildFolderTree on the UI thread. From a worker thread it calls itself through
        /// Invoke, which is synchronous: the caller waits until the tree is built, and an exception
        /// from the build comes back to it through the rethrow.
        /// </summary>
        void LoadOLM()
        {
            try
            {
                if (treeViewLeftMenu.InvokeRequired == true)
                {
                    _LoadOLM objLoadOLMDelegate = new _LoadOLM(LoadOLM);

                    this.Invoke(objLoadOLMDelegate);
                }
                else
                {

                    BuildFolderTree();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the loading panel on top of other controls when val is 1 and hides it for any
        /// other value. Calls from other threads are marshalled with Invoke.
        /// </summary>
        void LoadPic(int val)
        {
            try
            {
                if (pnlLoading.InvokeRequired == true)
                {
                    _LoadPic objLoadPicDelegate = new _LoadPic(LoadPic);

                    this.Invoke(objLoadPicDelegate, val);
                }
                else
                {
                    if (val == 1)
                    {
                        pnlLoading.Visible = true;

                        pnlLoading.BringToFront();
                    }
                    else
                        pnlLoading.Visible = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows the file-load panel with the given percentage. The bar value is clamped to 0..100
        /// but the label uses the raw value, so 120 sets the bar to 100 and the label to "Loading
        /// file... 120%". Invoke is synchronous, so ReadOLMFile pauses at each update until the UI
        /// thread has applied it.
        /// </summary>
        private void ShowFileLoadProgress(int percent)
        {
            try
            {
                if (pnlFileLoading == null) return;
                if (this.InvokeRequired)
                {
                    this.Invoke(new _ShowFileLoadProgress(ShowFileLoadProgress), percent);
                    return;
                }
                pnlFileLoading.Visible = true;
                pnlFileLoading.BringToFront();
                if (progressBarFile != null) { progressBarFile.Value = Math.Min(100, Math.Max(0, percent)); }
                if (lblFileLoadPercent != null) lblFileLoadPercent.Text = "Loading file... " + percent + "%";
            }
            catch { }
        }

        /// <summary>
        /// Sets the bar to 100 and hides the panel. BeginInvoke queues this without blocking the
        /// calling thread, so the panel may still be visible briefly after the call returns.
        /// </summary>
        private void HideFileLoadProgress()
        {
            try
            {
                if (pnlFileLoading == null) return;
                if (this.InvokeRequired) { this.BeginInvoke(new MethodInvoker(HideFileLoadProgress)); return; }
                if (progressBarFile != null) progressBarFile.Value = 100;
                if (lblFileLoadPercent != null) lblFileLoadPercent.Text = "Loading file... 100%";
                pnlFileLoading.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// Writes a status text to lblMess, marshalling to the UI thread when needed. Exceptions
        /// are dropped.
        /// </summary>
        void LoadMess(string val)
        {
            try
            {
                if (lblMess.InvokeRequired == true)
                {
                    _LoadMess objLoadMessDelegate = new _LoadMess(LoadMess);

                    this.Invoke(objLoadMessDelegate, val);
                }
                else
                {
                    lblMess.Text = val;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Top-level folders from the last successful ReadOLMFile. BuildFolderTree builds the tree
        /// from this list, and the checkbox handlers rebuild only when it is non-empty.
        /// </summary>
        List<Aspose.Email.Storage.Olm.OlmFolder> arrParentNodes = new List<Aspose.Email.Storage.Olm.OlmFolder>();

        // Appends a line to log file if logging is enabled (for debugging preview/folder issues)
        private static void PreviewLog(string message)
        {
            try
            {
                // Logging is skipped until MainForm_Load sets LogPATH. Write failures are ignored so
                // that logging never breaks the UI.
                if (string.IsNullOrEmpty(Program.LogPATH)) return;
                // Millisecond timestamps make it possible to order entries written close together
                // from different threads.
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [Preview] " + (message ?? string.Empty) + Environment.NewLine;
                File.AppendAllText(Program.LogPATH, line);
            }
            catch { }
        }
        /// <summary>
        /// Same as PreviewLog(string), but adds the exception's ToString() output, including its
        /// stack trace, when ex is not null.
        /// </summary>
        private static void PreviewLog(string message, Exception ex)
        {
            try
            {
                if (string.IsNullOrEmpty(Program.LogPATH)) return;
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [Preview] " + (message ?? string.Empty) + (ex != null ? " | Exception: " + ex.ToString() : "") + Environment.NewLine;
                File.AppendAllText(Program.LogPATH, line);
            }
            catch { }
        }

        // Main Outlook for Mac folders
        private static bool IsMainFolder(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            // Names are trimmed and lower-cased before an exact comparison, so " Inbox " matches
            // but "Inbox 2" does not.
            var n = name.Trim().ToLower();
            return n == "inbox" || n == "sent items" || n == "sent" || n == "outbox" || n == "junk e-mail" || n == "junk"
                || n == "drafts" || n == "deleted items" || n == "deleted" || n == "rss feeds" || n == "news feed"
                || n == "notes" || n == "journal" || n == "tasks" || n == "task" || n == "calendar" || n == "calendars"
                || n == "address book" || n == "contacts" || n == "accounts" || n == "root-mailbox" || n == "root-public";
        }

        // Show if IsMainFolder, HasMessages, or has a subfolder that is shown (recursive)
        private bool ShouldShowFolder(Aspose.Email.Storage.Olm.OlmFolder folder)
        {
            if (folder == null) return false;
            // The cheap checks come first. The recursive subfolder walk runs only for non-standard
            // folders without messages. Example: an empty folder "Archive" whose child "2020" has
            // messages is shown because of that child.
            return _showAllFolders || IsMainFolder(folder.Name ?? string.Empty) || folder.HasMessages ||
                HasAnyVisibleSubfolder(folder);
        }

        /// <summary>
        /// Together with ShouldShowFolder, this walks the subtree depth-first and stops at the
        /// first visible descendant. A large tree of empty, non-standard folders is walked in full
        /// on every call.
        /// </summary>
        private bool HasAnyVisibleSubfolder(Aspose.Email.Storage.Olm.OlmFolder folder)
        {
            if (folder == null || folder.SubFolders == null) return false;
            foreach (var sub in folder.SubFolders)
            {
                if (ShouldShowFolder(sub)) return true;
            }
            return false;
        }

        /// <summary>
        /// Opens Program.OLMFile and loads its top-level folders, reporting progress from 0 to 100.
        /// Any earlier archive is disposed first, so only one stream stays open. On failure the
        /// stream and storage are released, and a message picked by exception type is logged, shown
        /// in the status bar and shown in a dialog.
        /// </summary>
        void ReadOLMFile()
        {
            string error = null;
            ShowFileLoadProgress(0);
            string file = Program.OLMFile;
            PreviewLog("ReadOLMFile: Opening file: " + (file ?? ""));
            try
            {
                if (_olmFileStream != null)
                {
                    try { _olmFileStream.Dispose(); } catch { }
                    _olmFileStream = null;
                }
                if (storage != null)
                {
                    try { storage.Dispose(); } catch { }
                    storage = null;
                }
                // Open file stream for OlmStorage
                _olmFileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                storage = new OlmStorage(_olmFileStream);
                PreviewLog("ReadOLMFile: File opened successfully.");
                ShowFileLoadProgress(15);
                arrParentNodes.Clear();
                // Both lists are cleared before refilling, so reopening a file does not keep
                // entries from the previous archive.
                Program.arrNodes.Clear();
                List<Aspose.Email.Storage.Olm.OlmFolder> folders = new List<Aspose.Email.Storage.Olm.OlmFolder>();
                // The hierarchy is copied into a list first so that its count is known for the
                // progress calculation.
                foreach (Aspose.Email.Storage.Olm.OlmFolder item in storage.FolderHierarchy) folders.Add(item);
                int total = folders.Count;
                // Only the division below uses total. The guard only protects that division; with
                // no folders the loop never runs.
                if (total == 0) total = 1;
                PreviewLog("ReadOLMFile: Top-level folder count: " + total);
                for (int i = 0; i < folders.Count; i++)
                {
                    var folder = folders[i];
                    arrParentNodes.Add(folder);
                    string path = NormalizeFolderPath(folder.Path);
                    var oc = new olmClass { folder = folder, path = path };
                    Program.arrNodes.Add(oc);
                    // Spreads progress across 15..85 by folder index. With 4 folders, i=0 gives
                    // 15+70/4=32 and i=3 gives 15+280/4=85. The 70L multiplier makes the product a
                    // long before the division.
                    int p = 15 + (int)((i + 1) * 70L / total);
                    if (p > 85) p = 85;
                    ShowFileLoadProgress(p);
                }
                ShowFileLoadProgress(90);
                LoadMess("Ready");
                PreviewLog("ReadOLMFile: Calling LoadOLM (building tree).");
                // Builds the tree synchronously on the UI thread. If the build throws,
                // BuildFolderTree has already disposed storage and the stream, and the exception
                // lands in the catch below.
                LoadOLM();
                ShowFileLoadProgress(100);
                HideFileLoadProgress();
                PreviewLog("ReadOLMFile: Completed successfully.");
            }
            catch (Exception ex)
            {
                if (_olmFileStream != null)
                {
                    try { _olmFileStream.Dispose(); } catch { }
                    _olmFileStream = null;
                }
                PreviewLog("ReadOLMFile: Failed to open file.", ex);
                // The message is chosen by exception type: FormatException,
                // ArgumentOutOfRangeException, or any other exception.
                if (ex is FormatException)
                    error = "The OLM file could not be read (invalid format). Very large files (e.g. 30GB+) or non-standard OLM may not be fully supported. Try a smaller export from Outlook for Mac or check if the file is corrupted.";
                else if (ex is ArgumentOutOfRangeException)
                    error = "The file may be corrupted, truncated, or not a valid OLM file. Ensure the file is complete and was exported correctly from Outlook for Mac. Do not use a copy that was interrupted or is 0 bytes.";
                else
                    error = "The file could not be opened. It may be in use, corrupted, or in an unsupported format. See log for details.";
                PreviewLog("ReadOLMFile: User tip: " + error);

                HideFileLoadProgress();
                string msgText = error ?? "The OLM file could not be opened. It may be corrupted, in an unsupported format, or too large for the reader. Check the log file (click the log path at the bottom) for the exact error.";
                try { LoadMess(msgText); } catch { }
                try { MessageBox.Show(msgText, "Cannot open OLM file", MessageBoxButtons.OK, MessageBoxIcon.Warning); } catch { }
                // Storage is disposed only after the dialog closes, so nothing is left pointing at
                // a half-read archive.
                if (storage != null)
                {
                    try { storage.Dispose(); } catch { }
                    storage = null;
                }
            }
        }

        /// <summary>
        /// Strips at most one leading and one trailing backslash, so "\Inbox\Sub\" becomes
        /// "Inbox\Sub". Null becomes an empty string.
        /// </summary>
        private static string NormalizeFolderPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return path ?? string.Empty;
            if (path.StartsWith("\\")) path = path.Substring(1, path.Length - 1);
            if (path.EndsWith("\\")) path = path.Substring(0, path.Length - 1);
            return path;
        }

        /// <summary>
        /// Adds the folder, then all its descendants depth-first, to Program.arrNodes. Child paths
        /// join names with backslashes, and an empty path yields the child name alone. An exception
        /// ends the walk for the rest of that branch without any report.
        /// </summary>
        void Read_OLM_Folder(Aspose.Email.Storage.Olm.OlmFolder folder, string path)
        {
            try
            {
                if (folder == null) return;

                var olc = new olmClass();
                olc.folder = folder;
                olc.path = path ?? string.Empty;
                Program.arrNodes.Add(olc);

                if (folder.SubFolders != null && folder.SubFolders.Count > 0)
                {
                    foreach (Aspose.Email.Storage.Olm.OlmFolder subFolder in folder.SubFolders)
                    {
                        string subFolderPath = string.IsNullOrEmpty(path) ? (subFolder.Name ?? string.Empty) : (path + "\\" + (subFolder.Name ?? string.Empty));
                        Read_OLM_Folder(subFolder, subFolderPath);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the tree from arrParentNodes under a root "OLM File" node. Only folders
        /// accepted by ShouldShowFolder are added. Folders with messages are bold, and folders with
        /// visible children get a placeholder child. On an exception, the archive and stream are
        /// released and the exception is rethrown.
        /// </summary>
        void BuildFolderTree()
        {

            try
            {
                dst = Program.OLMFile;
                PreviewLog("BuildFolderTree: Building tree. arrParentNodes.Count=" + (arrParentNodes != null ? arrParentNodes.Count.ToString() : "0"));
                treeViewLeftMenu.Nodes.Clear();
                arrTree.Clear();
                // The root text must stay "OLM File": AfterSelect builds and strips paths with
                // that exact prefix.
                firstNode = treeViewLeftMenu.Nodes.Add("OLM File");
                firstNode.ImageIndex = 6;
                firstNode.Checked = true;

                // Show top-level folders; their subfolders are loaded on expand
                if (arrParentNodes != null)
                {
                    for (int arrs = 0; arrs < arrParentNodes.Count; arrs++)
                    {
                        var folder = arrParentNodes[arrs];
                        if (!ShouldShowFolder(folder)) continue;
                        string path = NormalizeFolderPath(folder.Path);

                        var oNode = firstNode.Nodes.Add(folder.Name, folder.Name);
                        oNode.Checked = true;
                        oNode.ImageIndex = GetImageIndexFromName(folder.Name);
                        // The tag keeps the folder object and its normalized path. BeforeExpand
                        // and AfterSelect read paths from the tag instead of from the node text.
                        oNode.Tag = new FolderNodeTag { Folder = folder, Path = path };
                        if (folder.HasMessages) oNode.NodeFont = new Font(treeViewLeftMenu.Font, FontStyle.Bold);

                        // Lazy load: add placeholder so expand arrow shows; real children loaded when user expands
                        if (_showSubfolders && HasAnyVisibleSubfolder(folder))
                            oNode.Nodes.Add(LoadingPlaceholder);
                    }

                    if (treeViewLeftMenu.Nodes.Count > 0)
                    {
                        treeViewLeftMenu.Nodes[0].EnsureVisible();
                        // Expanding a node that holds the placeholder fires BeforeExpand, which
                        // adds that node's children and expands them in turn. These calls
                        // therefore load every visible descendant now, not when the user expands a
                        // node.
                        firstNode.Expand();
                        if (_showSubfolders)
                        {
                            for (int i = 0; i < firstNode.Nodes.Count; i++)
                                firstNode.Nodes[i].Expand();
                        }
                        treeViewLeftMenu.ExpandAll();
                    }

                    // The navigation filter is reapplied because the clear above discarded the
                    // filtered view.
                    if (!string.IsNullOrEmpty(_currentNavFilter)) ApplyNavFilter(_currentNavFilter);
                }
                PreviewLog("BuildFolderTree: Tree built. Nodes under root: " + (firstNode != null && firstNode.Nodes != null ? firstNode.Nodes.Count.ToString() : "0"));
            }
            catch (Exception ex)
            {
                PreviewLog("BuildFolderTree: Exception.", ex);
                try
                {
                    // storage.Dispose has no guard of its own here; the outer try catches any
                    // failure so that the original exception is still rethrown.
                    if (storage != null)
                    {
                        storage.Dispose();
                        storage = null;
                    }
                    if (_olmFileStream != null)
                    {
                        try { _olmFileStream.Dispose(); } catch { }
                        _olmFileStream = null;
                    }
                }
                catch
                {

                }
                throw;
            }
        }

        /// <summary>
        /// Adds every subfolder below node recursively, with no visibility filter and no
        /// placeholders, giving each child a FolderNodeTag with its backslash-joined path. Any
        /// exception stops the remaining additions without a report.
        /// </summary>
        void FillTreeViewWithPaths(Aspose.Email.Storage.Olm.OlmFolder folder, TreeNode node, string parentPath)
        {
            try
            {
                if (folder == null || folder.SubFolders == null) return;

                foreach (Aspose.Email.Storage.Olm.OlmFolder fol in folder.SubFolders)
                {
                    string path = string.IsNullOrEmpty(parentPath) ? (fol.Name ?? string.Empty) : (parentPath + "\\" + (fol.Name ?? string.Empty));
                    var oNode = node.Nodes.Add(fol.Name ?? string.Empty, fol.Name ?? string.Empty);
                    oNode.Checked = true;
                    oNode.ImageIndex = GetImageIndexFromName(fol.Name);
                    oNode.Tag = new FolderNodeTag { Folder = fol, Path = path };
                    if (fol.HasMessages) oNode.NodeFont = new Font(treeViewLeftMenu.Font, FontStyle.Bold);

                    if (fol.SubFolders != null && fol.SubFolders.Count > 0)
                        FillTreeViewWithPaths(fol, oNode, path);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the tree only once a file has been read, so toggling the checkbox before any
        /// file is open does nothing.
        /// </summary>
        private void chkShowSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowSubfolders == null) return;
                _showSubfolders = chkShowSubfolders.Checked;
                if (arrParentNodes != null && arrParentNodes.Count > 0)
                    LoadOLM();
            }
            catch { }
        }

        /// <summary>
        /// Same rule as the subfolder checkbox. The rebuild reruns ShouldShowFolder with the new
        /// flag.
        /// </summary>
        private void chkShowAllFolders_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowAllFolders == null) return;
                _showAllFolders = chkShowAllFolders.Checked;
                if (arrParentNodes != null && arrParentNodes.Count > 0)
                    LoadOLM();
            }
            catch { }
        }

        private void mnuExpandAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewLeftMenu.Nodes.Count > 0)
                {
                    LoadMess("Expanding folders...");
                    // DoEvents lets the status label repaint before ExpandAll, which can take a
                    // while because it fires BeforeExpand for every node that still has a
                    // placeholder.
                    Application.DoEvents();
                    treeViewLeftMenu.ExpandAll();
                    LoadMess("Ready");
                }
            }
            catch
            {
                LoadMess("Ready");
            }
        }

        private void mnuCollapseAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewLeftMenu.Nodes.Count > 0)
                {
                    // The root is expanded again so that the top-level folders remain visible
                    // after collapsing.
                    treeViewLeftMenu.CollapseAll();
                    treeViewLeftMenu.Nodes[0].Expand();
                }
            }
            catch
            {

            }
        }

        // Lazy load: when user expands a folder, load its sub-folders if not yet loaded
        private void treeViewLeftMenu_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // The placeholder test below requires exactly one child whose text is the placeholder.
            // A node that is already loaded, or has no children, passes through untouched.
            if (!_showSubfolders) return;
            if (e.Node == null || e.Node.Tag is FolderNodeTag == false) return;
            var tag = (FolderNodeTag)e.Node.Tag;
            if (tag.Folder == null) return;
            // Already loaded, or already has real children (no placeholder)
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Text != LoadingPlaceholder) return;

            // Once the placeholder is removed here, a null storage or null SubFolders leaves the
            // node with no children.
            e.Node.Nodes.Clear();
            var parentPath = tag.Path;
            if (storage == null) return;

            if (tag.Folder.SubFolders == null) return;
            foreach (var subFolder in tag.Folder.SubFolders)
            {
                if (!ShouldShowFolder(subFolder)) continue;
                // Paths are built the same way as in Read_OLM_Folder, so a path found here matches
                // one that recursive walk would produce.
                string subPath = string.IsNullOrEmpty(parentPath) ? subFolder.Name : (parentPath + "\\" + subFolder.Name);
                var subNode = new TreeNode(subFolder.Name);
                subNode.Checked = true;
                subNode.ImageIndex = GetImageIndexFromName(subFolder.Name);
                subNode.Tag = new FolderNodeTag { Folder = subFolder, Path = subPath };
                if (subFolder.HasMessages) subNode.NodeFont = new Font(treeViewLeftMenu.Font, FontStyle.Bold);

                // A placeholder is added only when a visible descendant exists, so the expand
                // arrow never leads to an empty node.
                if (_showSubfolders && HasAnyVisibleSubfolder(subFolder))
                    subNode.Nodes.Add(LoadingPlaceholder);

                e.Node.Nodes.Add(subNode);
                var oc = new olmClass { folder = subFolder, path = subPath };
                // A rebuilt tree loads the same subfolders again; the export must list each folder once.
                if (!Program.arrNodes.Exists(n => n.path == subPath))
                    Program.arrNodes.Add(oc);
            }
            // Expand the children that were just added
            for (int i = 0; i < e.Node.Nodes.Count; i++)
            {
                // Each Expand fires BeforeExpand for that child, which loads it and expands its
                // own children, so one expansion loads the whole visible subtree.
                e.Node.Nodes[i].Expand();
            }
        }

        /// <summary>
        /// A one-shot timer: it disables itself, then scrolls the root node into view.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Enabled = false;

            if(treeViewLeftMenu.Nodes.Count>0)
                treeViewLeftMenu.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Reads the license file from the user's application-data folder into
        /// Program.arrPurchasedLicense. Its path is stored in Program.licFileName even if the file
        /// does not exist. Each line is decrypted separately. Lines that fail to decrypt are
        /// skipped, and repeated results are stored once.
        /// </summary>
        void ReadLic()
        {
            Program.arrPurchasedLicense.Clear();

            string stPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string folderPATH = stPath + @"\_softlic";

            // Collapses doubled backslashes that would appear if the application-data path ended
            // with a separator.
            folderPATH = folderPATH.Replace(@"\\", @"\");

            bool isFolderExists = Directory.Exists(folderPATH);

            string licFileName = folderPATH + @"\lic.db";

            licFileName = licFileName.Replace(@"\\", @"\");

            Program.licFileName = licFileName;

            if (isFolderExists)
            {
                isFolderExists = File.Exists(licFileName);

                if (isFolderExists)
                {
                    string[] lines = File.ReadAllLines(licFileName);

                    if (lines.Length == 0)
                    {
                        isFolderExists = false;

                    }
                    else
                    {
                        isFolderExists = false;

                        foreach (string line in lines)
                        {
                            try
                            {
                                string strFinal = Program.DecryptString(Program.EncryptText, line);

                                if (!Program.arrPurchasedLicense.Contains(strFinal))
                                    Program.arrPurchasedLicense.Add(strFinal);

                                isFolderExists = true;
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets up the form: title by demo flag, a new log file in the temp folder, the library
        /// license, the top/bottom layout, and the stored licenses. Any exception is swallowed, so
        /// the form still opens.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetNavFilterButtonState(btnNavAll, true);
                this.MinimumSize = new System.Drawing.Size(800, 400);

                if (Program.isDemo)
                    this.Text = "OLM Converter - Trial Version 8.0";
                else
                    this.Text = "OLM Converter - Full Version 8.0";

                string folderPATH = Path.GetTempPath();

                // The name takes only three hex characters of a new GUID, so names repeat across
                // runs. When they do, the WriteAllText below overwrites the older log.
                Program.LogPATH = folderPATH + @"OLMLogFile" + Guid.NewGuid().ToString().Substring(0, 3) + ".txt";

                linkLog.Text = Program.LogPATH;

                try
                {
                    // LogPATH must be set before this point: PreviewLog writes nothing while it is
                    // empty.
                    File.WriteAllText(Program.LogPATH, "Start Logs" + Environment.NewLine);
                    PreviewLog("Preview log started.");
                }
                catch { }

                ReadEncodedLicenceRead();

                if (Program.isDemo)
                    btnActivateNewFeature.Visible = false;

                UpdateLayoutUI();
                ApplyListDetailLayout(false);

                ReadLic();
            }
            catch
            {

            }
        }

        /// <summary>Applies list/detail layout using the split-container pattern: outer splitContainer2 (list | header+body), inner splitContainer3 (header | body).</summary>
        private void ApplyListDetailLayout(bool vertical)
        {
            // The outer container gets the requested orientation and the inner one the opposite.
            // Each distance is clamped to the container size, with fallbacks when the size is
            // still 0 before the first layout. Example, top/bottom: a height of 400 gives min(340,
            // 250) = 250, and a height of 200 gives min(340, 50) = 50, raised to 100.
            if (splitContainer2 == null) return;
            _listDetailLayoutVertical = vertical;
            splitContainer2.Orientation = vertical ? Orientation.Vertical : Orientation.Horizontal;
            if (vertical)
            {
                int total = splitContainer2.Width > 0 ? splitContainer2.Width : 800;
                splitContainer2.SplitterDistance = Math.Max(200, Math.Min(_verticalSplitterDistance, total - 250));
            }
            else
            {
                int total = splitContainer2.Height > 0 ? splitContainer2.Height : 500;
                splitContainer2.SplitterDistance = Math.Max(100, Math.Min(_horizontalSplitterDistance, total - 150));
            }
            if (splitContainer3 != null)
            {
                if (vertical)
                {
                    splitContainer3.Orientation = Orientation.Horizontal;
                    int total = splitContainer3.Height > 0 ? splitContainer3.Height : 400;
                    splitContainer3.SplitterDistance = Math.Max(120, Math.Min(_detailHeaderHeight, total - 100));
                }
                else
                {
                    splitContainer3.Orientation = Orientation.Vertical;
                    int total = splitContainer3.Width > 0 ? splitContainer3.Width : 600;
                    splitContainer3.SplitterDistance = Math.Max(180, Math.Min(_detailHeaderWidth, total - 200));
                }
            }
            UpdateLayoutUI();
        }

        /// <summary>Keeps toggle button and menu items in sync with the current layout.</summary>
        private void UpdateLayoutUI()
        {
            if (btnLayoutToggle != null)
                btnLayoutToggle.Text = _listDetailLayoutVertical ? "Layout: Left/Right" : "Layout: Top/Bottom";
            if (layoutHorizontalToolStripMenuItem != null)
                layoutHorizontalToolStripMenuItem.Checked = !_listDetailLayoutVertical;
            if (layoutVerticalToolStripMenuItem != null)
                layoutVerticalToolStripMenuItem.Checked = _listDetailLayoutVertical;
        }

        /// <summary>
        /// Saves the current splitter distances into the fields for the layout being left, then
        /// switches, so each layout keeps its own sizes.
        /// </summary>
        private void btnLayoutToggle_Click(object sender, EventArgs e)
        {
            if (_listDetailLayoutVertical)
            {
                _verticalSplitterDistance = splitContainer2.SplitterDistance;
                if (splitContainer3 != null) _detailHeaderHeight = splitContainer3.SplitterDistance;
            }
            else
            {
                _horizontalSplitterDistance = splitContainer2.SplitterDistance;
                if (splitContainer3 != null) _detailHeaderWidth = splitContainer3.SplitterDistance;
            }
            ApplyListDetailLayout(!_listDetailLayoutVertical);
        }

        private void layoutHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The early return stops the current layout's distances from being saved into the
            // other layout's fields.
            if (!_listDetailLayoutVertical) return;
            _verticalSplitterDistance = splitContainer2.SplitterDistance;
            if (splitContainer3 != null) _detailHeaderHeight = splitContainer3.SplitterDistance;
            ApplyListDetailLayout(false);
        }

        private void layoutVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the horizontal handler: it saves only when actually leaving the top/bottom
            // layout.
            if (_listDetailLayoutVertical) return;
            _horizontalSplitterDistance = splitContainer2.SplitterDistance;
            if (splitContainer3 != null) _detailHeaderWidth = splitContainer3.SplitterDistance;
            ApplyListDetailLayout(true);
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a new form and hides the current one rather than closing it. Both stay in
                // memory; the hidden one lets go of its archive.
                if (storage != null) storage.Dispose();
                // The stream is disposed after storage, which reads from it.
                if (_olmFileStream != null) _olmFileStream.Dispose();
                Program.objMainForm = new MainForm();

                this.Hide();

                Program.objMainForm.Show();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the messages of the selected folder. The path comes from the node's FolderNodeTag,
        /// or from a string tag, or else from FullPath, and is stored with the "OLM File\" prefix.
        /// The prefix is then stripped again to get the folder path.
        /// </summary>
        private void treeViewLeftMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode selNode = e.Node;
                if (selNode == null) return;
                if (string.IsNullOrEmpty(Program.OLMFile)) return;  // no file loaded yet

                // Always resolve path from the actual node so we load the correct folder (path from tag or FullPath)
                string relativePath = null;
                try
                {
                    if (selNode.Tag is FolderNodeTag tagObj)
                    {
                        if (!string.IsNullOrEmpty(tagObj.Path)) relativePath = tagObj.Path;
                    }
                    else if (selNode.Tag is string tagStr)
                    {
                        if (!string.IsNullOrEmpty(tagStr)) relativePath = tagStr;
                    }
                    if (!string.IsNullOrEmpty(relativePath))
                        Program.selectedPath = "OLM File\\" + relativePath;
                    else
                        Program.selectedPath = selNode.FullPath; // fallback
                }
                catch { }

                // For the root node, FullPath is just "OLM File" with no backslash, so the replace
                // leaves it unchanged and the load still runs with that text.
                var pathForLoad = (Program.selectedPath ?? string.Empty).Replace("OLM File\\", string.Empty).Trim();
                if (string.IsNullOrEmpty(pathForLoad))
                {
                    PreviewLog("AfterSelect: pathForLoad empty. FullPath=" + (selNode != null ? (selNode.FullPath ?? "") : ""));
                    return;
                }

                // Paging and preview state are reset so the new folder's list starts from its
                // first message instead of extending the previous folder's list.
                isPreview = false;
                _messageSkip = 0;
                _messageAppend = false;
                ReadTreeViewItem(string.Empty); //load selected item message/email
            }
            catch
            {

            }
        }
    }
}
