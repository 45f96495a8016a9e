namespace OLMFileExporter
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("~MAPISP(internal)");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Common Views");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Drizzle");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Finder");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Calender");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Contacts");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Delete Items");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Drafts");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("EZ Anti-Spam");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Journal");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Junk E-Mail");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Notes");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Outbox");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Send Items");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Conflicts");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Local Failure");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Server Failure");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("SyncIssue", new System.Windows.Forms.TreeNode[] {
            treeNode15,
            treeNode16,
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Task");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("IPM_SUBTREE", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode18,
            treeNode19});
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Shortcuts");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Views");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Root-MailBox", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode20,
            treeNode21,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Root-Public");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Select OLM File", new System.Windows.Forms.TreeNode[] {
            treeNode23,
            treeNode24});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBuyNow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSupport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewLeftMenu = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.From = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Body = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpPreview = new System.Windows.Forms.GroupBox();
            this.grpAttachment = new System.Windows.Forms.GroupBox();
            this.lblTextBody = new System.Windows.Forms.WebBrowser();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.picAvatar = new System.Windows.Forms.PictureBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.picAttachment = new System.Windows.Forms.PictureBox();
            this.lblAttachment = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMhtml = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.linkLog = new System.Windows.Forms.LinkLabel();
            this.lblLog = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog3 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuICS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorLayout = new System.Windows.Forms.ToolStripSeparator();
            this.btnLayoutToggle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnActivateNewFeature = new System.Windows.Forms.ToolStripButton();
            this.viewLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutNav = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNavAll = new System.Windows.Forms.Button();
            this.btnNavMail = new System.Windows.Forms.Button();
            this.btnNavCalendar = new System.Windows.Forms.Button();
            this.btnNavContacts = new System.Windows.Forms.Button();
            this.btnNavTasks = new System.Windows.Forms.Button();
            this.btnNavNotes = new System.Windows.Forms.Button();
            this.btnNavJournal = new System.Windows.Forms.Button();
            this.chkShowSubfolders = new System.Windows.Forms.CheckBox();
            this.chkShowAllFolders = new System.Windows.Forms.CheckBox();
            this.pnlFileLoading = new System.Windows.Forms.Panel();
            this.progressBarFile = new System.Windows.Forms.ProgressBar();
            this.lblFileLoadPercent = new System.Windows.Forms.Label();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.lblMess = new System.Windows.Forms.TextBox();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.grpPreview.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAttachment)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.flowLayoutNav.SuspendLayout();
            this.pnlFileLoading.SuspendLayout();
            this.contextMenuStripTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(26, 28);
            this.toolStrip1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddFile,
            this.toolStripSeparator2,
            this.btnSave,
            this.toolStripSeparator3,
            this.btnBuyNow,
            this.toolStripSeparator4,
            this.btnSupport,
            this.toolStripSeparator5,
            this.toolStripButton3,
            this.toolStripSeparator7,
            this.btnExit,
            this.toolStripSeparatorLayout,
            this.btnLayoutToggle,
            this.toolStripSeparator1,
            this.btnActivateNewFeature});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1290, 35);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // btnAddFile
            // 
            this.btnAddFile.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFile.Image")));
            this.btnAddFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(59, 32);
            this.btnAddFile.Text = "Add";
            this.btnAddFile.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 32);
            this.btnSave.Text = "Export";
            this.btnSave.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator3.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // btnBuyNow
            // 
            this.btnBuyNow.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyNow.Image")));
            this.btnBuyNow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.Size = new System.Drawing.Size(57, 32);
            this.btnBuyNow.Text = "Buy";
            this.btnBuyNow.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator4.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // btnSupport
            // 
            this.btnSupport.Image = ((System.Drawing.Image)(resources.GetObject("btnSupport.Image")));
            this.btnSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(79, 32);
            this.btnSupport.Text = "Support";
            this.btnSupport.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator5.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(86, 32);
            this.toolStripButton3.Text = "Live Chat";
            this.toolStripButton3.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 35);
            this.toolStripSeparator7.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // btnExit
            // 
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 32);
            this.btnExit.Text = "Close";
            this.btnExit.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Gainsboro;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewLayoutToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1290, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buyNowToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // buyNowToolStripMenuItem
            // 
            this.buyNowToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buyNowToolStripMenuItem.Image")));
            this.buyNowToolStripMenuItem.Name = "buyNowToolStripMenuItem";
            this.buyNowToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.buyNowToolStripMenuItem.Text = "Buy now";
            this.buyNowToolStripMenuItem.Click += new System.EventHandler(this.buyNowToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supportToolStripMenuItem.Image")));
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportToolStripMenuItem.Image")));
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.liveChatToolStripMenuItem,
            this.aboutUsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // liveChatToolStripMenuItem
            // 
            this.liveChatToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("liveChatToolStripMenuItem.Image")));
            this.liveChatToolStripMenuItem.Name = "liveChatToolStripMenuItem";
            this.liveChatToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.liveChatToolStripMenuItem.Text = "Live Chat";
            this.liveChatToolStripMenuItem.Click += new System.EventHandler(this.liveChatToolStripMenuItem_Click);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutUsToolStripMenuItem.Image")));
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Maroon;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1290, 589);
            this.panel2.TabIndex = 7;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewLeftMenu);
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutNav);
            this.splitContainer1.Panel1.Controls.Add(this.pnlFileLoading);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1288, 587);
            this.splitContainer1.SplitterDistance = 263;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeViewLeftMenu
            // 
            this.treeViewLeftMenu.BackColor = System.Drawing.Color.White;
            this.treeViewLeftMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewLeftMenu.CheckBoxes = true;
            this.treeViewLeftMenu.ContextMenuStrip = this.contextMenuStripTree;
            this.treeViewLeftMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLeftMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.treeViewLeftMenu.ForeColor = System.Drawing.Color.Black;
            this.treeViewLeftMenu.FullRowSelect = true;
            this.treeViewLeftMenu.HideSelection = false;
            this.treeViewLeftMenu.HotTracking = true;
            this.treeViewLeftMenu.ImageIndex = 0;
            this.treeViewLeftMenu.ImageList = this.imageList1;
            this.treeViewLeftMenu.ImeMode = System.Windows.Forms.ImeMode.On;
            this.treeViewLeftMenu.Indent = 15;
            this.treeViewLeftMenu.Location = new System.Drawing.Point(0, 0);
            this.treeViewLeftMenu.Name = "treeViewLeftMenu";
            treeNode1.Name = "~MAPISP(internal)";
            treeNode1.Text = "~MAPISP(internal)";
            treeNode2.Name = "CommonViews";
            treeNode2.Text = "Common Views";
            treeNode3.Name = "Drizzle";
            treeNode3.Text = "Drizzle";
            treeNode4.Name = "Finder";
            treeNode4.Text = "Finder";
            treeNode5.Name = "Calender";
            treeNode5.Text = "Calender";
            treeNode6.Name = "Contacts";
            treeNode6.Text = "Contacts";
            treeNode7.Name = "DeleteItems";
            treeNode7.Text = "Delete Items";
            treeNode8.Name = "Drafts";
            treeNode8.Text = "Drafts";
            treeNode9.Name = "EZAnti-Spam";
            treeNode9.Text = "EZ Anti-Spam";
            treeNode10.Name = "Journal";
            treeNode10.Text = "Journal";
            treeNode11.Name = "JunkE-Mail";
            treeNode11.Text = "Junk E-Mail";
            treeNode12.Name = "Notes";
            treeNode12.Text = "Notes";
            treeNode13.Name = "Outbox";
            treeNode13.Text = "Outbox";
            treeNode14.Name = "SendItems";
            treeNode14.Text = "Send Items";
            treeNode15.Name = "Conflicts";
            treeNode15.Text = "Conflicts";
            treeNode16.Name = "LocalFailure";
            treeNode16.Text = "Local Failure";
            treeNode17.Name = "ServerFailure";
            treeNode17.Text = "Server Failure";
            treeNode18.Name = "SyncIssue";
            treeNode18.Text = "SyncIssue";
            treeNode19.Name = "Task";
            treeNode19.Text = "Task";
            treeNode20.Name = "IPM_SUBTREE";
            treeNode20.Text = "IPM_SUBTREE";
            treeNode21.Name = "Shortcuts";
            treeNode21.Text = "Shortcuts";
            treeNode22.Name = "Views";
            treeNode22.Text = "Views";
            treeNode23.Name = "RootMailBox";
            treeNode23.Text = "Root-MailBox";
            treeNode24.Name = "RootPublic";
            treeNode24.Text = "Root-Public";
            treeNode25.Name = "MainLabel";
            treeNode25.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode25.Text = "Select OLM File";
            this.treeViewLeftMenu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode25});
            this.treeViewLeftMenu.RightToLeftLayout = true;
            this.treeViewLeftMenu.SelectedImageIndex = 0;
            this.treeViewLeftMenu.Size = new System.Drawing.Size(261, 585);
            this.treeViewLeftMenu.TabIndex = 9;
            this.treeViewLeftMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLeftMenu_AfterSelect);
            this.treeViewLeftMenu.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewLeftMenu_BeforeExpand);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "browse.png");
            this.imageList1.Images.SetKeyName(1, "1454350782_contact-new.png");
            this.imageList1.Images.SetKeyName(2, "1454350808_calendar-clock.png");
            this.imageList1.Images.SetKeyName(3, "1454350864_tasks.png");
            this.imageList1.Images.SetKeyName(4, "journal.png");
            this.imageList1.Images.SetKeyName(5, "notes.png");
            this.imageList1.Images.SetKeyName(6, "rss.png");
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.grpPreview);
            this.splitContainer2.Panel2.Controls.Add(this.pnlHeader);
            this.splitContainer2.Size = new System.Drawing.Size(1021, 587);
            this.splitContainer2.SplitterDistance = 546;
            this.splitContainer2.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.To,
            this.From,
            this.Subject,
            this.Body});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(544, 583);
            this.dataGridView1.TabIndex = 38;
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            // 
            // To
            // 
            this.To.HeaderText = "To";
            this.To.Name = "To";
            this.To.ReadOnly = true;
            this.To.Width = 150;
            // 
            // From
            // 
            this.From.HeaderText = "From";
            this.From.Name = "From";
            this.From.ReadOnly = true;
            this.From.Width = 150;
            // 
            // Subject
            // 
            this.Subject.HeaderText = "Subject";
            this.Subject.Name = "Subject";
            this.Subject.ReadOnly = true;
            this.Subject.Width = 260;
            // 
            // Body
            // 
            this.Body.HeaderText = "Body";
            this.Body.Name = "Body";
            this.Body.ReadOnly = true;
            // 
            // grpPreview
            // 
            this.grpPreview.Controls.Add(this.grpAttachment);
            this.grpPreview.Controls.Add(this.lblTextBody);
            this.grpPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPreview.Location = new System.Drawing.Point(0, 117);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(469, 468);
            this.grpPreview.TabIndex = 46;
            this.grpPreview.TabStop = false;
            // 
            // grpAttachment
            // 
            this.grpAttachment.BackColor = System.Drawing.Color.White;
            this.grpAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAttachment.Location = new System.Drawing.Point(3, 16);
            this.grpAttachment.Name = "grpAttachment";
            this.grpAttachment.Size = new System.Drawing.Size(463, 449);
            this.grpAttachment.TabIndex = 3;
            this.grpAttachment.TabStop = false;
            this.grpAttachment.Text = "Attachments";
            this.grpAttachment.Visible = false;
            // 
            // lblTextBody
            // 
            this.lblTextBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTextBody.Location = new System.Drawing.Point(3, 16);
            this.lblTextBody.MinimumSize = new System.Drawing.Size(20, 20);
            this.lblTextBody.Name = "lblTextBody";
            this.lblTextBody.ScriptErrorsSuppressed = true;
            this.lblTextBody.Size = new System.Drawing.Size(463, 449);
            this.lblTextBody.TabIndex = 2;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblTo);
            this.pnlHeader.Controls.Add(this.lblEmail);
            this.pnlHeader.Controls.Add(this.picAvatar);
            this.pnlHeader.Controls.Add(this.lblDate);
            this.pnlHeader.Controls.Add(this.lblSubject);
            this.pnlHeader.Controls.Add(this.picAttachment);
            this.pnlHeader.Controls.Add(this.lblAttachment);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(469, 117);
            this.pnlHeader.TabIndex = 45;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(116, 89);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(0, 15);
            this.lblTo.TabIndex = 43;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(114, 36);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(0, 15);
            this.lblEmail.TabIndex = 44;
            // 
            // picAvatar
            // 
            this.picAvatar.Image = ((System.Drawing.Image)(resources.GetObject("picAvatar.Image")));
            this.picAvatar.Location = new System.Drawing.Point(12, 23);
            this.picAvatar.Name = "picAvatar";
            this.picAvatar.Size = new System.Drawing.Size(55, 66);
            this.picAvatar.TabIndex = 3;
            this.picAvatar.TabStop = false;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(114, 10);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(0, 15);
            this.lblDate.TabIndex = 4;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubject.Location = new System.Drawing.Point(114, 62);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(0, 15);
            this.lblSubject.TabIndex = 5;
            // 
            // picAttachment
            // 
            this.picAttachment.Image = ((System.Drawing.Image)(resources.GetObject("picAttachment.Image")));
            this.picAttachment.Location = new System.Drawing.Point(360, 14);
            this.picAttachment.Name = "picAttachment";
            this.picAttachment.Size = new System.Drawing.Size(24, 32);
            this.picAttachment.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAttachment.TabIndex = 6;
            this.picAttachment.TabStop = false;
            // 
            // lblAttachment
            // 
            this.lblAttachment.AutoSize = true;
            this.lblAttachment.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttachment.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAttachment.Location = new System.Drawing.Point(389, 21);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new System.Drawing.Size(76, 15);
            this.lblAttachment.TabIndex = 7;
            this.lblAttachment.Text = "Attachments";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuHTML,
            this.toolMhtml});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 48);
            // 
            // contextMenuHTML
            // 
            this.contextMenuHTML.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuHTML.Image")));
            this.contextMenuHTML.Name = "contextMenuHTML";
            this.contextMenuHTML.Size = new System.Drawing.Size(153, 22);
            this.contextMenuHTML.Text = "Save as HTML";
            // 
            // toolMhtml
            // 
            this.toolMhtml.Image = ((System.Drawing.Image)(resources.GetObject("toolMhtml.Image")));
            this.toolMhtml.Name = "toolMhtml";
            this.toolMhtml.Size = new System.Drawing.Size(153, 22);
            this.toolMhtml.Text = "Save as MHtml";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Personal Storage File (*.ost)|*.ost";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.linkLog);
            this.panel3.Controls.Add(this.lblMess);
            this.panel3.Controls.Add(this.lblLog);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 648);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1290, 33);
            this.panel3.TabIndex = 9;
            // 
            // linkLog
            // 
            this.linkLog.AutoSize = true;
            this.linkLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.linkLog.Location = new System.Drawing.Point(268, 8);
            this.linkLog.Name = "linkLog";
            this.linkLog.Size = new System.Drawing.Size(64, 15);
            this.linkLog.TabIndex = 8;
            this.linkLog.TabStop = true;
            this.linkLog.Text = "linkLabel1";
            this.linkLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLog_LinkClicked);
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblLog.ForeColor = System.Drawing.Color.Maroon;
            this.lblLog.Location = new System.Drawing.Point(5, 7);
            this.lblLog.Name = "lblLog";
            this.lblLog.Size = new System.Drawing.Size(192, 17);
            this.lblLog.TabIndex = 7;
            this.lblLog.Text = "Log Files will be created here";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(651, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "ICS File Format (*.ics)|*.ics";
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "HTML Files (*.html)|*.html|HTM Files (*.htm)|*.htm";
            // 
            // saveFileDialog3
            // 
            this.saveFileDialog3.Filter = "MHtml File Format (*.mhtml)|*.mhtml";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuICS});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(133, 26);
            // 
            // menuICS
            // 
            this.menuICS.Image = ((System.Drawing.Image)(resources.GetObject("menuICS.Image")));
            this.menuICS.Name = "menuICS";
            this.menuICS.Size = new System.Drawing.Size(132, 22);
            this.menuICS.Text = "Save as ICS";
            // 
            // toolStripSeparatorLayout
            // 
            this.toolStripSeparatorLayout.Name = "toolStripSeparatorLayout";
            this.toolStripSeparatorLayout.Size = new System.Drawing.Size(6, 35);
            // 
            // btnLayoutToggle
            // 
            this.btnLayoutToggle.Name = "btnLayoutToggle";
            this.btnLayoutToggle.Size = new System.Drawing.Size(120, 32);
            this.btnLayoutToggle.Text = "Layout: Top/Bottom";
            this.btnLayoutToggle.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnLayoutToggle.Click += new System.EventHandler(this.btnLayoutToggle_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnActivateNewFeature
            // 
            this.btnActivateNewFeature.Name = "btnActivateNewFeature";
            this.btnActivateNewFeature.Size = new System.Drawing.Size(60, 32);
            this.btnActivateNewFeature.Text = "Activate";
            this.btnActivateNewFeature.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // viewLayoutToolStripMenuItem
            // 
            this.viewLayoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.layoutHorizontalToolStripMenuItem,
            this.layoutVerticalToolStripMenuItem});
            this.viewLayoutToolStripMenuItem.Name = "viewLayoutToolStripMenuItem";
            this.viewLayoutToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewLayoutToolStripMenuItem.Text = "View";
            // 
            // layoutHorizontalToolStripMenuItem
            // 
            this.layoutHorizontalToolStripMenuItem.Name = "layoutHorizontalToolStripMenuItem";
            this.layoutHorizontalToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.layoutHorizontalToolStripMenuItem.Text = "Layout: Top/Bottom";
            this.layoutHorizontalToolStripMenuItem.Click += new System.EventHandler(this.layoutHorizontalToolStripMenuItem_Click);
            // 
            // layoutVerticalToolStripMenuItem
            // 
            this.layoutVerticalToolStripMenuItem.Name = "layoutVerticalToolStripMenuItem";
            this.layoutVerticalToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.layoutVerticalToolStripMenuItem.Text = "Layout: Left/Right";
            this.layoutVerticalToolStripMenuItem.Click += new System.EventHandler(this.layoutVerticalToolStripMenuItem_Click);
            // 
            // flowLayoutNav
            // 
            this.flowLayoutNav.AutoSize = true;
            this.flowLayoutNav.Controls.Add(this.btnNavAll);
            this.flowLayoutNav.Controls.Add(this.btnNavMail);
            this.flowLayoutNav.Controls.Add(this.btnNavCalendar);
            this.flowLayoutNav.Controls.Add(this.btnNavContacts);
            this.flowLayoutNav.Controls.Add(this.btnNavTasks);
            this.flowLayoutNav.Controls.Add(this.btnNavNotes);
            this.flowLayoutNav.Controls.Add(this.btnNavJournal);
            this.flowLayoutNav.Controls.Add(this.chkShowSubfolders);
            this.flowLayoutNav.Controls.Add(this.chkShowAllFolders);
            this.flowLayoutNav.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutNav.Name = "flowLayoutNav";
            this.flowLayoutNav.Size = new System.Drawing.Size(261, 124);
            this.flowLayoutNav.TabIndex = 10;
            // 
            // btnNavAll
            // 
            this.btnNavAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavAll.Name = "btnNavAll";
            this.btnNavAll.Size = new System.Drawing.Size(80, 25);
            this.btnNavAll.TabIndex = 0;
            this.btnNavAll.Text = "All";
            this.btnNavAll.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavMail
            // 
            this.btnNavMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavMail.Name = "btnNavMail";
            this.btnNavMail.Size = new System.Drawing.Size(80, 25);
            this.btnNavMail.TabIndex = 1;
            this.btnNavMail.Text = "Mail";
            this.btnNavMail.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavCalendar
            // 
            this.btnNavCalendar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavCalendar.Name = "btnNavCalendar";
            this.btnNavCalendar.Size = new System.Drawing.Size(80, 25);
            this.btnNavCalendar.TabIndex = 2;
            this.btnNavCalendar.Text = "Calendar";
            this.btnNavCalendar.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavContacts
            // 
            this.btnNavContacts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavContacts.Name = "btnNavContacts";
            this.btnNavContacts.Size = new System.Drawing.Size(80, 25);
            this.btnNavContacts.TabIndex = 3;
            this.btnNavContacts.Text = "Contacts";
            this.btnNavContacts.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavTasks
            // 
            this.btnNavTasks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavTasks.Name = "btnNavTasks";
            this.btnNavTasks.Size = new System.Drawing.Size(80, 25);
            this.btnNavTasks.TabIndex = 4;
            this.btnNavTasks.Text = "Tasks";
            this.btnNavTasks.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavNotes
            // 
            this.btnNavNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavNotes.Name = "btnNavNotes";
            this.btnNavNotes.Size = new System.Drawing.Size(80, 25);
            this.btnNavNotes.TabIndex = 5;
            this.btnNavNotes.Text = "Notes";
            this.btnNavNotes.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // btnNavJournal
            // 
            this.btnNavJournal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavJournal.Name = "btnNavJournal";
            this.btnNavJournal.Size = new System.Drawing.Size(80, 25);
            this.btnNavJournal.TabIndex = 6;
            this.btnNavJournal.Text = "Journal";
            this.btnNavJournal.Click += new System.EventHandler(this.btnNav_Click);
            // 
            // chkShowSubfolders
            // 
            this.chkShowSubfolders.AutoSize = true;
            this.chkShowSubfolders.Checked = true;
            this.chkShowSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSubfolders.Name = "chkShowSubfolders";
            this.chkShowSubfolders.TabIndex = 7;
            this.chkShowSubfolders.Text = "Show subfolders";
            this.chkShowSubfolders.CheckedChanged += new System.EventHandler(this.chkShowSubfolders_CheckedChanged);
            // 
            // chkShowAllFolders
            // 
            this.chkShowAllFolders.AutoSize = true;
            this.chkShowAllFolders.Name = "chkShowAllFolders";
            this.chkShowAllFolders.TabIndex = 8;
            this.chkShowAllFolders.Text = "Show all folders";
            this.chkShowAllFolders.CheckedChanged += new System.EventHandler(this.chkShowAllFolders_CheckedChanged);
            // 
            // pnlFileLoading
            // 
            this.pnlFileLoading.Controls.Add(this.progressBarFile);
            this.pnlFileLoading.Controls.Add(this.lblFileLoadPercent);
            this.pnlFileLoading.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFileLoading.Name = "pnlFileLoading";
            this.pnlFileLoading.Size = new System.Drawing.Size(261, 44);
            this.pnlFileLoading.TabIndex = 11;
            this.pnlFileLoading.Visible = false;
            // 
            // progressBarFile
            // 
            this.progressBarFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarFile.Name = "progressBarFile";
            this.progressBarFile.Size = new System.Drawing.Size(261, 18);
            this.progressBarFile.TabIndex = 0;
            // 
            // lblFileLoadPercent
            // 
            this.lblFileLoadPercent.AutoSize = true;
            this.lblFileLoadPercent.Location = new System.Drawing.Point(5, 5);
            this.lblFileLoadPercent.Name = "lblFileLoadPercent";
            this.lblFileLoadPercent.TabIndex = 1;
            this.lblFileLoadPercent.Text = "Loading file... 0%";
            // 
            // contextMenuStripTree
            // 
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExpandAll,
            this.mnuCollapseAll});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            this.contextMenuStripTree.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuExpandAll
            // 
            this.mnuExpandAll.Name = "mnuExpandAll";
            this.mnuExpandAll.Size = new System.Drawing.Size(136, 22);
            this.mnuExpandAll.Text = "Expand All";
            this.mnuExpandAll.Click += new System.EventHandler(this.mnuExpandAll_Click);
            // 
            // mnuCollapseAll
            // 
            this.mnuCollapseAll.Name = "mnuCollapseAll";
            this.mnuCollapseAll.Size = new System.Drawing.Size(136, 22);
            this.mnuCollapseAll.Text = "Collapse All";
            this.mnuCollapseAll.Click += new System.EventHandler(this.mnuCollapseAll_Click);
            // 
            // lblMess
            // 
            this.lblMess.BackColor = System.Drawing.SystemColors.Control;
            this.lblMess.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMess.Location = new System.Drawing.Point(900, 8);
            this.lblMess.Name = "lblMess";
            this.lblMess.ReadOnly = true;
            this.lblMess.Size = new System.Drawing.Size(380, 15);
            this.lblMess.TabIndex = 9;
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1290, 681);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dorlebex OLM to PST Converter – Trial Version 1.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.grpPreview.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAttachment)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.flowLayoutNav.ResumeLayout(false);
            this.flowLayoutNav.PerformLayout();
            this.pnlFileLoading.ResumeLayout(false);
            this.pnlFileLoading.PerformLayout();
            this.contextMenuStripTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.WebBrowser lblTextBody;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.GroupBox grpPreview;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.GroupBox grpAttachment;
        private System.Windows.Forms.DataGridViewTextBoxColumn To;
        private System.Windows.Forms.DataGridViewTextBoxColumn From;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subject;
    }
}
