/*
 * Declares the main window's controls as fields of a partial Form class, along with two constants
 * and a set of per-message header values. The control fields cover a top menu and toolbar, a left
 * folder tree with navigation buttons, a message grid with search and filter controls, and a
 * tabbed detail view. The only behaviour here is the Dispose override. It releases the components
 * container only on an explicit dispose when that container exists, and in every case it then
 * passes control to the base Form.
 */
using System.IO;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Provides main form
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Because this is a const, the compiler inlines the string at each place that reads it, so
        /// changing it requires recompiling those callers.
        /// </summary>
        private const string LoadingPlaceholder = "Loading...";
        /// <summary>
        /// Fixed at 100 at compile time and, like any const, it cannot be changed at runtime.
        /// </summary>
        private const int MessagePageSize = 100;

        /// <summary>
        /// Top menu strip (File / View / Help).
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// menuStrip1 is declared as a MenuStrip, which is a different control type from the
        /// ToolStrip in toolStrip1 above, although MenuStrip derives from ToolStrip.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

        /// <summary>
        /// Toolbar commands.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnAddFile;
        /// <summary>
        /// A SplitContainer always has exactly two panels (Panel1 and Panel2), so splitContainer1
        /// divides its area into two resizable regions.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// A panel and two checkboxes for subfolder display; each CheckBox keeps its own Checked
        /// state, so the two options can be on at the same time.
        /// </summary>
        private System.Windows.Forms.Panel pnlSubfoldersOption;
        private System.Windows.Forms.CheckBox chkShowSubfolders;
        private System.Windows.Forms.CheckBox chkShowAllFolders;

        /// <summary>
        /// Left panel: folder tree + top navigation (Mail, Calendar, etc.).
        /// </summary>
        private System.Windows.Forms.Panel pnlFileLoading;
        /// <summary>
        /// A progress bar paired with a percent label for file loading; the ProgressBar Value must
        /// stay between its Minimum and Maximum, or setting it throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarFile;
        private System.Windows.Forms.Label lblFileLoadPercent;
        private System.Windows.Forms.Panel pnlNavFilter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutNav;
        /// <summary>
        /// Eight plain Button controls for navigation (All, Mail, Calendar, Contacts, Tasks, Notes,
        /// Journal, Options), declared individually rather than as a collection.
        /// </summary>
        private System.Windows.Forms.Button btnNavAll;
        private System.Windows.Forms.Button btnNavMail;
        private System.Windows.Forms.Button btnNavCalendar;
        private System.Windows.Forms.Button btnNavContacts;
        private System.Windows.Forms.Button btnNavTasks;
        private System.Windows.Forms.Button btnNavNotes;
        private System.Windows.Forms.Button btnNavJournal;
        private System.Windows.Forms.Button btnNavOptions;
        /// <summary>
        /// Tree context menu with Expand all and Collapse all items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem mnuExpandAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCollapseAll;
        /// <summary>
        /// A single ToolTip component can supply tips for many controls, so one instance is enough
        /// for every navigation button.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipNav;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView treeViewLeftMenu;

        /// <summary>
        /// Toolbar buttons / export actions.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnBuyNow;
        private System.Windows.Forms.ToolStripButton btnSupport;
        private System.Windows.Forms.ToolStripButton btnSave;

        /// <summary>
        /// File / folder selection dialogs.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Main right-side panels (bottom + message detail splitter).
        /// </summary>
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// Four toolbar separators; separators 6, Layout and 1 are declared further down.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        /// <summary>
        /// All five Timer fields (timer1 to timer5) are System.Windows.Forms.Timer, which raises
        /// Tick on the UI thread, so their handlers can update controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// A FolderBrowserDialog sits next to three separate SaveFileDialog fields below, so each
        /// save dialog keeps its own last filter and file name between uses.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem buyNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveChatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuHTML;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem menuICS;
        private System.Windows.Forms.ToolStripMenuItem toolMhtml;
        /// <summary>
        /// A label and a link label for the log.
        /// </summary>
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.LinkLabel linkLog;
        private System.Windows.Forms.Panel pnlCenterToolbar;
        private System.Windows.Forms.TableLayoutPanel tlpCenterToolbar;
        /// <summary>
        /// Search box and attachment filter for the centre grid.
        /// </summary>
        private System.Windows.Forms.TextBox txtCenterSearch;
        private System.Windows.Forms.Label lblCenterSearch;
        private System.Windows.Forms.ComboBox cmbAttachmentFilter;
        /// <summary>
        /// btnLoadMore has the same name stem as MessagePageSize but is not connected to it in this
        /// file.
        /// </summary>
        private System.Windows.Forms.Button btnLoadMore;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.Panel pnlLoading;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// The message grid's columns are declared below as image and text columns: MessageC
        /// through ATTM, plus dataGridViewImageColumn1.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ImageList imgListAtt;
        private System.Windows.Forms.ImageList imgListMsg;
        private System.Windows.Forms.SplitContainer splitContainer3;
        /// <summary>
        /// The detail TabControl owns six pages: Message, PlainText, InternetHeaders,
        /// RawProperties, Attachments and HtmlSource.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlDetail;
        private System.Windows.Forms.TabPage tabPageMessage;
        private System.Windows.Forms.TabPage tabPagePlainText;
        private System.Windows.Forms.TabPage tabPageInternetHeaders;
        private System.Windows.Forms.TabPage tabPageRawProperties;
        private System.Windows.Forms.TabPage tabPageAttachments;
        private System.Windows.Forms.TabPage tabPageHtmlSource;
        private System.Windows.Forms.TextBox txtPlainText;
        private System.Windows.Forms.TextBox txtInternetHeaders;
        private System.Windows.Forms.TextBox txtRawProperties;
        /// <summary>
        /// The attachment list declares two columns, name and size, and has a context menu with
        /// Open and Save As.
        /// </summary>
        private System.Windows.Forms.ListView listViewAttachments;
        private System.Windows.Forms.ColumnHeader colAttachmentName;
        private System.Windows.Forms.ColumnHeader colAttachmentSize;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttachments;
        private System.Windows.Forms.ToolStripMenuItem mnuAttachmentOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuAttachmentSaveAs;
        private System.Windows.Forms.TextBox txtHtmlSource;
        /// <summary>
        /// WebBrowser hosts the Internet Explorer engine, so it renders with that engine's HTML and
        /// script support.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.PictureBox picAvatar;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.PictureBox picAttachment;
        private System.Windows.Forms.LinkLabel linkViewFullHeader;
        private System.Windows.Forms.Label lblAttachment;
        private System.Windows.Forms.Label lblBCC;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.DataGridViewImageColumn MessageC;
        private System.Windows.Forms.DataGridViewImageColumn AttachmentC;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubjectC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ToC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SentC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceivedC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SizeC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Body;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCM;
        private System.Windows.Forms.DataGridViewTextBoxColumn BCCM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ATTM;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// Despite its name, lblMess is declared as a TextBox, not a Label.
        /// </summary>
        private System.Windows.Forms.TextBox lblMess;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorLayout;
        /// <summary>
        /// Layout toggle button; the View menu items for horizontal and vertical layout are
        /// declared below.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnLayoutToggle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnActivateNewFeature;
        private System.Windows.Forms.ToolStripMenuItem viewLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem layoutHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem layoutVerticalToolStripMenuItem;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Timer timer5;
        private System.Windows.Forms.Panel pnlAtt;

        /// <summary>
        /// Header values stored as strings, one for each displayed header field; as string fields
        /// they start out null until assigned.
        /// </summary>
        private string _currentHeaderFrom;
        private string _currentHeaderTo;
        private string _currentHeaderCC;
        private string _currentHeaderBCC;
        private string _currentHeaderSubject;
        private string _currentHeaderDate;
        private string _currentHeaderAttachments;
        /// <summary>
        /// A bool field defaults to false until code sets it.
        /// </summary>
        private bool _messageBodyJustLoaded;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // A disposing value of false means the call came from a finalizer, when managed
            // objects must not be touched; the null check skips the call when no components
            // container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs on both paths, so the Form's own cleanup, including its window handle and
            // child controls, still happens.
            base.Dispose(disposing);
        }
    }
}
