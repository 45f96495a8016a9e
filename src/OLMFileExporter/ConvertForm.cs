/*
 * Lets the user choose how an OLM mailbox file is exported, then converts the selected folders on
 * a background thread with Aspose.Email. On load, checkLicense enables only the export options
 * that demo mode or the purchased license strings allow. The radio handlers and Browse store the
 * output target in static Program fields, and Convert Now copies the options into Program and
 * starts a thread running Save. Save wraps GenerateAllFiles, which reads Program.OLMFile and walks
 * the folders listed in Program.arrSelectedFolders. Each message is written as a PST item, an
 * EML/EMLX/MSG file or an MBOX entry, or it has its attachments extracted or is uploaded over
 * IMAP. Progress returns to the window through ShowMessage, and the storage and stream fields are
 * shared with FormClosing, which stops the worker and releases them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Olm;
using Aspose.Email.Storage.Pst;

namespace OLMFileExporter
{
    /// <summary>
    /// The form keeps the export options in its controls. During a conversion it also holds the
    /// open OLM storage, the PST being written and the running counters, all of which the worker
    /// thread started from btnConvertNow_Click reads and updates.
    /// </summary>
    public class ConvertForm : Form
    {
        /// <summary>
        /// Delegate types matching ShowMessage, ShowPstStatus and ShowProcessing, so each of those
        /// methods can pass itself to Invoke when it is called off the window thread.
        /// </summary>
        private delegate void _ShowMessage(int counter, string DFolder,int attCount);
        private delegate void _ShowPstStatus(int counter, string Mess);
        private delegate void _ShowProcessing();
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnConvertNow;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.RadioButton rdMBox;
        private System.Windows.Forms.RadioButton rdMSG;
        private System.Windows.Forms.RadioButton rdEMLx;
        private System.Windows.Forms.RadioButton rdEML;
        private System.Windows.Forms.GroupBox grpMBox;
        private System.Windows.Forms.RadioButton rdSingle;
        private System.Windows.Forms.RadioButton rdMultiple;
        private System.Windows.Forms.RadioButton rdPST;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.CheckBox chkIgnoreEmpty;
        private System.Windows.Forms.GroupBox grpDateFilter;
        private System.Windows.Forms.CheckBox chkDateFilter;
        private System.Windows.Forms.DateTimePicker dpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dpStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.RadioButton rdIMap;
        private System.Windows.Forms.RadioButton rdExtractAttachment;
        private System.Windows.Forms.Label lblImap;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// PST created by GenerateAllFiles when the output type is pst and disposed in its finally
        /// block; getFolderInfo and every PST item branch add folders and items to it.
        /// </summary>
        private PersonalStorage ToPST;
        private IContainer components = null;
        /// <summary>
        /// Set by checkLicense in demo mode or when any license grants the date range;
        /// chkDateFilter_Click consults it before enabling the date pickers. Nothing in the shown
        /// code sets it back to false.
        /// </summary>
        private bool isDateRangeEnable = false;
        private string PSTLocation = string.Empty;
        private string nFolder = string.Empty;
        private string folderToSearch = string.Empty;
        private string tempSearchFolder = string.Empty;
        /// <summary>
        /// Last IMAP target folder that UploadEML looked up. It is kept across calls, so a repeat
        /// of the same target skips both the server lookup and the create attempt.
        /// </summary>
        private string secondFolder = string.Empty;
        public ConvertForm()
        {
            // Only builds the controls; the license-dependent enabling happens later in
            // ConvertForm_Load.
            InitializeComponent();
            // Lets pending window messages run once the controls exist.
            Application.DoEvents();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Every export radio button and the MBox group start disabled and grey
        /// until checkLicense enables them. progressBar1 and progressBar2 share one position and
        /// ShowMessage swaps their visibility. timer1 starts enabled with a 500 ms interval, so
        /// timer1_Tick runs shortly after the form is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblImap = new System.Windows.Forms.Label();
            this.rdIMap = new System.Windows.Forms.RadioButton();
            this.rdExtractAttachment = new System.Windows.Forms.RadioButton();
            this.rdPST = new System.Windows.Forms.RadioButton();
            this.rdMBox = new System.Windows.Forms.RadioButton();
            this.rdMSG = new System.Windows.Forms.RadioButton();
            this.rdEMLx = new System.Windows.Forms.RadioButton();
            this.rdEML = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.grpMBox = new System.Windows.Forms.GroupBox();
            this.rdSingle = new System.Windows.Forms.RadioButton();
            this.rdMultiple = new System.Windows.Forms.RadioButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.chkIgnoreEmpty = new System.Windows.Forms.CheckBox();
            this.grpDateFilter = new System.Windows.Forms.GroupBox();
            this.chkDateFilter = new System.Windows.Forms.CheckBox();
            this.dpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.btnConvertNow = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.grpMBox.SuspendLayout();
            this.grpDateFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOutput
            // 
            this.txtOutput.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtOutput.Location = new System.Drawing.Point(24, 308);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(845, 23);
            this.txtOutput.TabIndex = 12;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Personal Storage File (*.ost)|*.ost";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 422);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(864, 13);
            this.progressBar1.TabIndex = 16;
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblImap);
            this.groupBox2.Controls.Add(this.rdIMap);
            this.groupBox2.Controls.Add(this.rdExtractAttachment);
            this.groupBox2.Controls.Add(this.rdPST);
            this.groupBox2.Controls.Add(this.rdMBox);
            this.groupBox2.Controls.Add(this.rdMSG);
            this.groupBox2.Controls.Add(this.rdEMLx);
            this.groupBox2.Controls.Add(this.rdEML);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.groupBox2.Location = new System.Drawing.Point(5, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(864, 170);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export Type";
            // 
            // lblImap
            // 
            this.lblImap.AutoSize = true;
            this.lblImap.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblImap.ForeColor = System.Drawing.Color.Gray;
            this.lblImap.Location = new System.Drawing.Point(676, 103);
            this.lblImap.Name = "lblImap";
            this.lblImap.Size = new System.Drawing.Size(142, 15);
            this.lblImap.TabIndex = 11;
            this.lblImap.Text = "(e.g. gmail/office 356 etc)";
            // 
            // rdIMap
            // 
            this.rdIMap.AutoSize = true;
            this.rdIMap.Enabled = false;
            this.rdIMap.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdIMap.ForeColor = System.Drawing.Color.Gray;
            this.rdIMap.Location = new System.Drawing.Point(642, 74);
            this.rdIMap.Name = "rdIMap";
            this.rdIMap.Size = new System.Drawing.Size(150, 19);
            this.rdIMap.TabIndex = 10;
            this.rdIMap.Text = "Upload to Cloud (Imap)";
            this.rdIMap.UseVisualStyleBackColor = true;
            this.rdIMap.Click += new System.EventHandler(this.rdIMap_Click);
            // 
            // rdExtractAttachment
            // 
            this.rdExtractAttachment.AutoSize = true;
            this.rdExtractAttachment.Enabled = false;
            this.rdExtractAttachment.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdExtractAttachment.ForeColor = System.Drawing.Color.Gray;
            this.rdExtractAttachment.Location = new System.Drawing.Point(642, 34);
            this.rdExtractAttachment.Name = "rdExtractAttachment";
            this.rdExtractAttachment.Size = new System.Drawing.Size(131, 19);
            this.rdExtractAttachment.TabIndex = 9;
            this.rdExtractAttachment.Text = "Extract Attachments";
            this.rdExtractAttachment.UseVisualStyleBackColor = true;
            this.rdExtractAttachment.Click += new System.EventHandler(this.rdExtractAttachment_Click);
            // 
            // rdPST
            // 
            this.rdPST.AutoSize = true;
            this.rdPST.Enabled = false;
            this.rdPST.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdPST.ForeColor = System.Drawing.Color.Gray;
            this.rdPST.Location = new System.Drawing.Point(25, 36);
            this.rdPST.Name = "rdPST";
            this.rdPST.Size = new System.Drawing.Size(104, 19);
            this.rdPST.TabIndex = 8;
            this.rdPST.Text = "Convert to PST";
            this.rdPST.UseVisualStyleBackColor = true;
            this.rdPST.Click += new System.EventHandler(this.rdFileType_Click);
            // 
            // rdMBox
            // 
            this.rdMBox.AutoSize = true;
            this.rdMBox.Enabled = false;
            this.rdMBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdMBox.ForeColor = System.Drawing.Color.Gray;
            this.rdMBox.Location = new System.Drawing.Point(372, 119);
            this.rdMBox.Name = "rdMBox";
            this.rdMBox.Size = new System.Drawing.Size(166, 19);
            this.rdMBox.TabIndex = 5;
            this.rdMBox.Text = "MBox File Format (*.mbox)";
            this.rdMBox.UseVisualStyleBackColor = true;
            this.rdMBox.Click += new System.EventHandler(this.rdMBox_Click);
            // 
            // rdMSG
            // 
            this.rdMSG.AutoSize = true;
            this.rdMSG.Enabled = false;
            this.rdMSG.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdMSG.ForeColor = System.Drawing.Color.Gray;
            this.rdMSG.Location = new System.Drawing.Point(372, 74);
            this.rdMSG.Name = "rdMSG";
            this.rdMSG.Size = new System.Drawing.Size(154, 19);
            this.rdMSG.TabIndex = 4;
            this.rdMSG.Text = "MSG File Format (*.msg)";
            this.rdMSG.UseVisualStyleBackColor = true;
            this.rdMSG.Click += new System.EventHandler(this.rdFileType_Click);
            // 
            // rdEMLx
            // 
            this.rdEMLx.AutoSize = true;
            this.rdEMLx.Enabled = false;
            this.rdEMLx.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdEMLx.ForeColor = System.Drawing.Color.Gray;
            this.rdEMLx.Location = new System.Drawing.Point(25, 76);
            this.rdEMLx.Name = "rdEMLx";
            this.rdEMLx.Size = new System.Drawing.Size(162, 19);
            this.rdEMLx.TabIndex = 3;
            this.rdEMLx.Text = "EMLx File  Format (*.emlx)";
            this.rdEMLx.UseVisualStyleBackColor = true;
            this.rdEMLx.Click += new System.EventHandler(this.rdFileType_Click);
            // 
            // rdEML
            // 
            this.rdEML.AutoSize = true;
            this.rdEML.Enabled = false;
            this.rdEML.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdEML.ForeColor = System.Drawing.Color.Gray;
            this.rdEML.Location = new System.Drawing.Point(372, 34);
            this.rdEML.Name = "rdEML";
            this.rdEML.Size = new System.Drawing.Size(152, 19);
            this.rdEML.TabIndex = 2;
            this.rdEML.Text = "EML File  Format (*.eml)";
            this.rdEML.UseVisualStyleBackColor = true;
            this.rdEML.Click += new System.EventHandler(this.rdFileType_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(5, 422);
            this.progressBar2.MarqueeAnimationSpeed = 1;
            this.progressBar2.Maximum = 1;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(864, 13);
            this.progressBar2.Step = 1;
            this.progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar2.TabIndex = 48;
            this.progressBar2.Visible = false;
            // 
            // grpMBox
            // 
            this.grpMBox.Controls.Add(this.rdSingle);
            this.grpMBox.Controls.Add(this.rdMultiple);
            this.grpMBox.Enabled = false;
            this.grpMBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpMBox.ForeColor = System.Drawing.Color.Gray;
            this.grpMBox.Location = new System.Drawing.Point(305, 244);
            this.grpMBox.Name = "grpMBox";
            this.grpMBox.Size = new System.Drawing.Size(499, 50);
            this.grpMBox.TabIndex = 52;
            this.grpMBox.TabStop = false;
            this.grpMBox.Text = "MBox Type";
            // 
            // rdSingle
            // 
            this.rdSingle.AutoSize = true;
            this.rdSingle.Enabled = false;
            this.rdSingle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdSingle.ForeColor = System.Drawing.Color.Gray;
            this.rdSingle.Location = new System.Drawing.Point(122, 18);
            this.rdSingle.Name = "rdSingle";
            this.rdSingle.Size = new System.Drawing.Size(111, 19);
            this.rdSingle.TabIndex = 1;
            this.rdSingle.Text = "Single MBox File";
            this.rdSingle.UseVisualStyleBackColor = true;
            this.rdSingle.Click += new System.EventHandler(this.rdSingle_Click);
            // 
            // rdMultiple
            // 
            this.rdMultiple.AutoSize = true;
            this.rdMultiple.Enabled = false;
            this.rdMultiple.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdMultiple.ForeColor = System.Drawing.Color.Gray;
            this.rdMultiple.Location = new System.Drawing.Point(310, 18);
            this.rdMultiple.Name = "rdMultiple";
            this.rdMultiple.Size = new System.Drawing.Size(128, 19);
            this.rdMultiple.TabIndex = 0;
            this.rdMultiple.Text = "Multiple MBox Files";
            this.rdMultiple.UseVisualStyleBackColor = true;
            this.rdMultiple.Click += new System.EventHandler(this.rdMultiple_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PST File Format (*.pst)|*.pst";
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "MBOX File Format (*.mbox)|*.mbox";
            // 
            // txtFolder
            // 
            this.txtFolder.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFolder.Enabled = false;
            this.txtFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFolder.Location = new System.Drawing.Point(38, 382);
            this.txtFolder.Multiline = true;
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(831, 29);
            this.txtFolder.TabIndex = 54;
            this.txtFolder.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkIgnoreEmpty
            // 
            this.chkIgnoreEmpty.AutoSize = true;
            this.chkIgnoreEmpty.Checked = true;
            this.chkIgnoreEmpty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreEmpty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkIgnoreEmpty.Location = new System.Drawing.Point(56, 262);
            this.chkIgnoreEmpty.Name = "chkIgnoreEmpty";
            this.chkIgnoreEmpty.Size = new System.Drawing.Size(138, 19);
            this.chkIgnoreEmpty.TabIndex = 56;
            this.chkIgnoreEmpty.Text = "Ignore Empty Folders";
            this.chkIgnoreEmpty.UseVisualStyleBackColor = true;
            // 
            // grpDateFilter
            // 
            this.grpDateFilter.Controls.Add(this.chkDateFilter);
            this.grpDateFilter.Controls.Add(this.dpEndDate);
            this.grpDateFilter.Controls.Add(this.lblEndDate);
            this.grpDateFilter.Controls.Add(this.dpStartDate);
            this.grpDateFilter.Controls.Add(this.lblStartDate);
            this.grpDateFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.grpDateFilter.Location = new System.Drawing.Point(5, 12);
            this.grpDateFilter.Name = "grpDateFilter";
            this.grpDateFilter.Size = new System.Drawing.Size(864, 50);
            this.grpDateFilter.TabIndex = 57;
            this.grpDateFilter.TabStop = false;
            this.grpDateFilter.Text = "   Delivery Date Filter";
            // 
            // chkDateFilter
            // 
            this.chkDateFilter.AutoSize = true;
            this.chkDateFilter.Location = new System.Drawing.Point(19, 24);
            this.chkDateFilter.Name = "chkDateFilter";
            this.chkDateFilter.Size = new System.Drawing.Size(15, 14);
            this.chkDateFilter.TabIndex = 4;
            this.chkDateFilter.UseVisualStyleBackColor = true;
            this.chkDateFilter.Click += new System.EventHandler(this.chkDateFilter_Click);
            // 
            // dpEndDate
            // 
            this.dpEndDate.Enabled = false;
            this.dpEndDate.Location = new System.Drawing.Point(604, 20);
            this.dpEndDate.Name = "dpEndDate";
            this.dpEndDate.Size = new System.Drawing.Size(221, 23);
            this.dpEndDate.TabIndex = 3;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Enabled = false;
            this.lblEndDate.Location = new System.Drawing.Point(539, 23);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(54, 15);
            this.lblEndDate.TabIndex = 2;
            this.lblEndDate.Text = "End Date";
            // 
            // dpStartDate
            // 
            this.dpStartDate.Enabled = false;
            this.dpStartDate.Location = new System.Drawing.Point(224, 20);
            this.dpStartDate.Name = "dpStartDate";
            this.dpStartDate.Size = new System.Drawing.Size(224, 23);
            this.dpStartDate.TabIndex = 1;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Enabled = false;
            this.lblStartDate.Location = new System.Drawing.Point(158, 23);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(58, 15);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start Date";
            // 
            // btnConvertNow
            // 
            this.btnConvertNow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnConvertNow.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertNow.Image")));
            this.btnConvertNow.Location = new System.Drawing.Point(383, 461);
            this.btnConvertNow.Name = "btnConvertNow";
            this.btnConvertNow.Size = new System.Drawing.Size(180, 43);
            this.btnConvertNow.TabIndex = 15;
            this.btnConvertNow.Text = "Convert Now";
            this.btnConvertNow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConvertNow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConvertNow.UseVisualStyleBackColor = true;
            this.btnConvertNow.Click += new System.EventHandler(this.btnConvertNow_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(742, 338);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(127, 30);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(881, 515);
            this.Controls.Add(this.grpDateFilter);
            this.Controls.Add(this.chkIgnoreEmpty);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.grpMBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnConvertNow);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvertForm_FormClosing);
            this.Load += new System.EventHandler(this.ConvertForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpMBox.ResumeLayout(false);
            this.grpMBox.PerformLayout();
            this.grpDateFilter.ResumeLayout(false);
            this.grpDateFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Enables the export options the user may use. Demo mode turns every option on and stops
        /// the license timer. Otherwise each string in Program.arrPurchasedLicense is matched by
        /// prefix and suffix, and a match only ever enables controls, so the final state is the
        /// union of all licenses. Any exception ends the scan silently and leaves the options not
        /// yet reached disabled.
        /// </summary>
        private void checkLicense()
        {
            try
            {
                if (Program.isDemo)
                {
                    // Stops timer1 so that its activation prompt is not raised from this point on
                    // in demo mode.
                    timer1.Enabled = false;
                    // Demo mode still sets the date-range flag, but the pickers are not enabled
                    // here, and chkDateFilter_Click refuses the filter in demo mode anyway.
                    isDateRangeEnable=true;
                    rdPST.Enabled = true;
                    rdPST.ForeColor = AppTheme.PrimaryText;
                    rdPST.Font = AppTheme.UIFontBold;

                    rdEML.Enabled = true;
                    rdEMLx.Enabled = true;

                    rdEML.ForeColor = AppTheme.PrimaryText;
                    rdEMLx.ForeColor = AppTheme.PrimaryText;

                    rdEMLx.Font = AppTheme.UIFontBold;
                    rdEML.Font = AppTheme.UIFontBold;

                    rdMSG.Enabled = true;
                    rdMSG.ForeColor = AppTheme.PrimaryText;
                    rdMSG.Font = AppTheme.UIFontBold;

                    rdMBox.Enabled = true;
                    rdSingle.Enabled = true;
                    rdMultiple.Enabled = true;
                    grpMBox.Enabled = true;

                    rdMBox.ForeColor = AppTheme.PrimaryText;
                    rdSingle.ForeColor = AppTheme.PrimaryText;
                    rdMultiple.ForeColor = AppTheme.PrimaryText;
                    grpMBox.ForeColor = AppTheme.PrimaryText;

                    rdMBox.Font = AppTheme.UIFontBold;
                    rdSingle.Font = AppTheme.UIFontBold;
                    rdMultiple.Font = AppTheme.UIFontBold;

                    rdExtractAttachment.Enabled = true;
                    rdExtractAttachment.ForeColor = AppTheme.PrimaryText;
                    rdExtractAttachment.Font = AppTheme.UIFontBold;

                    rdIMap.Enabled = true;
                    rdIMap.ForeColor = AppTheme.PrimaryText;
                    lblImap.ForeColor = AppTheme.PrimaryText;
                    rdIMap.Font = AppTheme.UIFontBold;
                }
                else
                {
                    string strCheck;
                    // Each license string is tested against every option. For example, a string
                    // ending in "mbox" enables the MBox radio, both MBox type radios and their
                    // group, while a string ending in "all" passes every test below.
                    foreach (object innerLicense in Program.arrPurchasedLicense)
                    {
                        strCheck = innerLicense.ToString();
                        // A leading "r" or a trailing "all" grants the delivery-date filter.
                        if (strCheck.StartsWith("r") || strCheck.EndsWith("all"))
                            isDateRangeEnable = true;

                        // PST, EML/EMLX, MSG and MBox each accept their own suffix plus the shared
                        // "all", "six" and "sev" suffixes.
                        if (strCheck.EndsWith("pst") || strCheck.EndsWith("all") || strCheck.EndsWith("six")
                            || strCheck.EndsWith("sev"))
                        {
                            rdPST.Enabled = true;
                            rdPST.ForeColor = AppTheme.PrimaryText;
                            rdPST.Font = AppTheme.UIFontBold;
                        }

                        if (strCheck.EndsWith("eml") || strCheck.EndsWith("all") || strCheck.EndsWith("six") || strCheck.EndsWith("sev"))
                        {
                            rdEML.Enabled = true;
                            rdEMLx.Enabled = true;

                            rdEML.ForeColor = AppTheme.PrimaryText;
                            rdEMLx.ForeColor = AppTheme.PrimaryText;

                            rdEMLx.Font = AppTheme.UIFontBold;
                            rdEML.Font = AppTheme.UIFontBold;
                        }

                        if (strCheck.EndsWith("msg") || strCheck.EndsWith("all") || strCheck.EndsWith("six") || strCheck.EndsWith("sev"))
                        {
                            rdMSG.Enabled = true;
                            rdMSG.ForeColor = AppTheme.PrimaryText;
                            rdMSG.Font = AppTheme.UIFontBold;
                        }

                        if (strCheck.EndsWith("mbox") || strCheck.EndsWith("all") || strCheck.EndsWith("six") || strCheck.EndsWith("sev"))
                        {
                            rdMBox.Enabled = true;
                            rdSingle.Enabled = true;
                            rdMultiple.Enabled = true;
                            grpMBox.Enabled = true;

                            rdMBox.ForeColor = AppTheme.PrimaryText;
                            rdSingle.ForeColor = AppTheme.PrimaryText;
                            rdMultiple.ForeColor = AppTheme.PrimaryText;
                            grpMBox.ForeColor = AppTheme.PrimaryText;

                            rdMBox.Font = AppTheme.UIFontBold;
                            rdSingle.Font = AppTheme.UIFontBold;
                            rdMultiple.Font = AppTheme.UIFontBold;
                        }

                        // Attachment extraction accepts "att", "all" and "sev" but not "six".
                        if (strCheck.EndsWith("att") || strCheck.EndsWith("all") || strCheck.EndsWith("sev"))
                        {
                            rdExtractAttachment.Enabled = true;
                            rdExtractAttachment.ForeColor = AppTheme.PrimaryText;
                            rdExtractAttachment.Font = AppTheme.UIFontBold;
                        }

                        // IMAP upload is granted only by "imap" or "all".
                        if (strCheck.EndsWith("imap") || strCheck.EndsWith("all"))
                        {
                            rdIMap.Enabled = true;
                            rdIMap.ForeColor = AppTheme.PrimaryText;
                            lblImap.ForeColor = AppTheme.PrimaryText;
                            rdIMap.Font = AppTheme.UIFontBold;
                        }

                        // These assignments run inside the loop, so with an empty license list the
                        // date controls keep their designer state: the checkbox enabled, and the
                        // labels and pickers disabled.
                        lblStartDate.Enabled = isDateRangeEnable;
                        lblEndDate.Enabled = isDateRangeEnable;
                        dpStartDate.Enabled = isDateRangeEnable;
                        dpEndDate.Enabled = isDateRangeEnable;
                        chkDateFilter.Enabled = isDateRangeEnable;
                    }

                }
            }
            catch 
            {
            }
        }
        private void ConvertForm_Load(object sender, EventArgs e)
        {
            // Running the license check here enables the permitted options once the form loads.
            checkLicense();
        }
        /// <summary>
        /// Puts a processing notice in the status box and re-invokes itself on the window thread
        /// when called from another thread. Exceptions, such as those raised while the window is
        /// closing, are swallowed.
        /// </summary>
        private void ShowProcessing()
        {
            try
            {
                if (txtFolder.InvokeRequired)
                {
                    _ShowProcessing callback = new _ShowProcessing(ShowProcessing);
                    Invoke(callback);
                }
                else
                {
                    txtFolder.Text = "Processing... please wait...";
                }
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Updates the PST status area on the window thread. A counter of 0 shows the bar with the
        /// TotalMess count, -2 hides the bar and reports that the PST was created, and any other
        /// counter changes nothing.
        /// </summary>
        private void ShowPstStatus(int counter, string Mess)
        {
            try
            {
                if (progressBar1.InvokeRequired)
                {
                    _ShowPstStatus callback = new _ShowPstStatus(ShowPstStatus);
                    Invoke(callback, new object[] { counter, Mess });
                }
                else
                {
                    if (counter == 0)
                    {
                        progressBar1.Visible = true;
                        txtFolder.Text = "Total Messages Processed {" + TotalMess.ToString() + "}";
                    }
                    else if (counter == -2)
                    {
                        progressBar1.Visible = false;
                        txtFolder.Text = "PST File successfully created  at desired location";
                    }
                }
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Lowers the text and then title-cases it with the current culture, so "INBOX" becomes
        /// "Inbox". If that throws, as it does for null, the input is returned unchanged.
        /// getFolderInfo passes every PST folder name through here.
        /// </summary>
        string TitleCase(string text)
        {
            try
            {
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
            }
            catch
            {
            }
            return text;
        }
        /// <summary>
        /// Performs the same conversion without the guard, so a null string throws.
        /// </summary>
        public string ToTitleCase(string str)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
        }
        /// <summary>
        /// Picks the output target for the selected export type: a .pst file path for PST, a .mbox
        /// file path for single-file MBox, and a folder for everything else. The choice is stored
        /// in the matching Program field and echoed in txtOutput, which btnConvertNow_Click checks
        /// for emptiness.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (rdPST.Checked)
            {
                result = saveFileDialog1.ShowDialog();
                // Cancelling a save dialog keeps whatever path was chosen before.
                if (result != DialogResult.Cancel)
                {
                    Program.ToPST = saveFileDialog1.FileName;
                    txtOutput.Text = Program.ToPST;
                }
            }
            else if (rdMBox.Checked && rdSingle.Checked)
            {
                result = saveFileDialog2.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    Program.MBoxSingleFile = saveFileDialog2.FileName;
                    txtOutput.Text = Program.MBoxSingleFile;
                }
            }
            else
            {
                // The folder dialog's result is not checked, so after a cancel the stored location
                // is whatever SelectedPath already held.
                folderBrowserDialog1.ShowDialog();
                Program.AllOutputLocation = folderBrowserDialog1.SelectedPath;
                txtOutput.Text = Program.AllOutputLocation;
            }
        }
        /// <summary>
        /// Switching between single and multiple MBox changes the target from a file to a folder,
        /// so the chosen location is cleared and has to be browsed again.
        /// </summary>
        private void rdSingle_Click(object sender, EventArgs e)
        {
            txtOutput.Text = string.Empty;
            OutputLocation = string.Empty;
        }
        /// <summary>
        /// Clears the location for the same reason as the single-file choice does.
        /// </summary>
        private void rdMultiple_Click(object sender, EventArgs e)
        {
            txtOutput.Text = string.Empty;
            OutputLocation = string.Empty;
        }
        /// <summary>
        /// Choosing MBox defaults to multiple files and enables the type group. The location is
        /// cleared because it may be a file path left over from another export type.
        /// </summary>
        private void rdMBox_Click(object sender, EventArgs e)
        {
            txtOutput.Text = string.Empty;
            rdMultiple.Checked = true;
            grpMBox.Enabled = true;
        }
        private string OutputLocation = string.Empty;
        private string OutFileType = string.Empty;

        /// <summary>
        /// Shared handler for PST, EML, EMLX and MSG. It clears the location, shows the output
        /// controls that the IMAP choice hides, and switches the MBox sub-options off.
        /// </summary>
        private void rdFileType_Click(object sender, EventArgs e)
        {
            txtOutput.Text = string.Empty;
            txtOutput.Visible = true;
            btnBrowse.Visible = true;
            rdMultiple.Checked = false;
            grpMBox.Enabled = false;
        }
        /// <summary>
        /// Copies the form's options into static Program fields and derives Program.OutputType from
        /// the radio button that is both checked and enabled. It then validates the output location
        /// and starts the export on a new thread. Because each radio must also be enabled, an
        /// option the license did not unlock counts as not selected.
        /// </summary>
        private void btnConvertNow_Click(object sender, EventArgs e)
        {
            Program.IgnoreEmpty = chkIgnoreEmpty.Checked;
            Program.startDateFilter = dpStartDate.Value;
            Program.endDateFilter = dpEndDate.Value;
            Program.isDateFilterSelected = chkDateFilter.Checked;

            // Resetting the type first means a previous run's type cannot carry into this run when
            // nothing valid is checked.
            Program.OutputType = string.Empty;
            if (rdIMap.Checked && rdIMap.Enabled)
            {
                Program.OutputType = "imap";
            }
            else if (rdExtractAttachment.Checked && rdExtractAttachment.Enabled)
            {
                Program.OutputType = "attachment";
            }

            // All export radios sit in groupBox2, so at most one is checked, and only one of these
            // two chains assigns a type.
            if (rdPST.Checked && rdPST.Enabled)
            {
                Program.OutputType = "pst";
            }
            else if (rdEML.Checked && rdEML.Enabled)
            {
                Program.OutputType = "eml";
            }
            else if (rdEMLx.Checked && rdEMLx.Enabled)
            {
                Program.OutputType = "emlx";
            }
            else if (rdMSG.Checked && rdMSG.Enabled)
            {
                Program.OutputType = "msg";
            }
            else if (rdMBox.Checked && rdMBox.Enabled)
            {
                Program.OutputType = "mbox";
                // MType keeps its previous value if neither MBox type radio is both checked and
                // enabled.
                if (rdSingle.Checked && rdSingle.Enabled)
                    Program.MType = "single";
                else if (rdMultiple.Enabled && rdMultiple.Checked)
                    Program.MType = "multiple";
            }

            if (Program.OutputType == string.Empty)
            {
                MessageBox.Show("Please select export type");
                return;
            }

            try
            {
                // IMAP needs no local target, so only the other types require a location.
                if (Program.OutputType != "imap")
                {
                    if (txtOutput.Text.Trim() == string.Empty)
                    {
                        MessageBox.Show("Please select output location.");
                        return;
                    }
                }
            }
            catch { }


            // thALL is kept so that FormClosing can stop the export; the Convert button is
            // disabled by the worker's first ShowMessage call.
            thALL = new Thread(new ThreadStart(Save));
            thALL.Start();
        }
        /// <summary>
        /// Worker entry point. It puts the window into its loading state, runs the whole export,
        /// then reports completion with the number of attachments saved.
        /// </summary>
        private void Save()
        {
            ShowMessage(0,string.Empty,0);
            GenerateAllFiles();

            // -2 is ShowMessage's completion code. incrAtt is non-zero only after attachment
            // extraction.
            ShowMessage(-2, string.Empty,incrAtt);

            // The trial message is shown from the window's own thread: Mono's message loop is not safe
            // for a dialog that the export thread runs.
            if (Program.isDemo)
                Invoke(new MethodInvoker(delegate
                {
                    if (Program.OutputType == "attachment")
                        MessageBox.Show("Top 10 Attachment Extracted in trial version" + Environment.NewLine + "Click on Buy button to purchase the full version");
                    else
                        MessageBox.Show(Program.demoMSG);
                }));
        }
        /// <summary>
        /// OLM reader for the current run, opened on _convertOlmStream. Both fields are shared with
        /// ConvertForm_FormClosing so that closing the window can release the file.
        /// </summary>
        private OlmStorage Gstorage = null;
        FileStream _convertOlmStream = null;
        ArrayList arr = new ArrayList();
        private int TotalMess = 0;
        
        /// <summary>
        /// incrTOTAL counts the messages handled across all folders and also numbers EML/EMLX/MSG
        /// file names. incrTOTALAtt counts the messages scanned in attachment mode.
        /// </summary>
        int incrTOTAL = 0;
        int incrTOTALAtt = 0;

        Thread thALL = null;
        /// <summary>
        /// Attachments saved in this run; in demo mode it caps extraction at 10.
        /// </summary>
        int incrAtt = 0;
        /// <summary>
        /// Main export loop, run on the worker thread. It opens the OLM file read-only and creates
        /// the single PST or single MBox writer up front. For each selected folder it prepares the
        /// target (a PST folder, an output directory or a per-folder MBox file) and converts every
        /// message in it. Errors are logged to Program.LogPATH at message, folder and run level, so
        /// one bad item does not end the export. The finally block releases the storage, the stream
        /// and the writers.
        /// </summary>
        private void GenerateAllFiles()
        {
            FolderInfo Gfolder = null;
            MboxStorageWriter mbsw = null;
            try
            {
                // A stream left open by an earlier run is closed before the file is reopened.
                if (_convertOlmStream != null)
                {
                    try { _convertOlmStream.Dispose(); } catch { }
                    _convertOlmStream = null;
                }
                // FileShare.Read lets other readers keep the OLM file open while it is being
                // exported.
                _convertOlmStream = new FileStream(Program.OLMFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                Gstorage = new OlmStorage(_convertOlmStream);
                arr.Clear();
                string outPath = string.Empty;
                incrTOTAL = 0;
                incrTOTALAtt = 0;
                incrAtt=0;
                Gfolder = null;
                mbsw = null;
                string singleDir = string.Empty;
                // PST and single-file MBox write everything into one output, so they are opened
                // once here. The other types create their files per folder or per message.
                if (Program.OutputType == "pst")
                    ToPST = PersonalStorage.Create(Program.ToPST, FileFormatVersion.Unicode);
                else if (Program.OutputType == "mbox" && Program.MType == "single")
                    mbsw = new MboxrdStorageWriter(Program.MBoxSingleFile, false);

                string senderEmailAddress = string.Empty;

                // Program.arrNodes is walked in order, and only nodes whose path is in
                // Program.arrSelectedFolders are exported.
                foreach (olmClass ol in Program.arrNodes)
                {
                    try
                    {
                        string folderPath = ol.path;
                        if (!Program.arrSelectedFolders.Contains(ol.path))
                            continue;
                        Application.DoEvents();
                        OlmFolder olmFolder = ol.folder;
                        // Per-folder MBox writer. It is used only for multiple-file MBox and is
                        // closed in the finally block for this folder.
                        MboxStorageWriter singleMboxWriter = null;
                        if (Program.OutputType == "pst")
                        {
                            // With IgnoreEmpty set, a folder without messages gets no PST folder.
                            // Otherwise the folder chain is created now, before any message is
                            // added to it.
                            if (!Program.IgnoreEmpty || olmFolder.HasMessages)
                                Gfolder = getFolderInfo(folderPath,string.Empty);
                        }
                        else if (Program.OutputType == "msg" || Program.OutputType == "eml" || Program.OutputType == "emlx")
                        {
                            if (!Program.IgnoreEmpty || olmFolder.HasMessages)
                            {
                                // The OLM folder path is mirrored under the output folder, so
                                // "Inbox\Work" becomes <output>\Inbox\Work. A failure to create
                                // the directory is ignored and shows up later as logged save
                                // errors.
                                singleDir = Program.AllOutputLocation + "\\" + folderPath;
                                try
                                {
                                    if (!System.IO.Directory.Exists(singleDir))
                                        System.IO.Directory.CreateDirectory(singleDir);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (Program.OutputType == "mbox" && Program.MType == "multiple")
                        {
                            if (!Program.IgnoreEmpty || olmFolder.HasMessages)
                            {
                                // GetDirectoryName yields the parent path: "Inbox" for
                                // "Inbox\Work", and an empty string for a top-level "Inbox". Only
                                // a non-empty parent needs a directory.
                                string parentPath = System.IO.Path.GetDirectoryName(folderPath);

                                if (parentPath.Trim() != string.Empty)
                                {
                                    singleDir = Program.AllOutputLocation + "\\" + parentPath;
                                    try
                                    {
                                        if (!System.IO.Directory.Exists(singleDir))
                                            System.IO.Directory.CreateDirectory(singleDir);
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (Program.MType == "multiple")
                                {
                                    // The .mbox file is named after the last path segment plus the
                                    // first two characters of a new GUID. For example,
                                    // "Inbox\Work" gives <output>\Inbox\Work_3f.mbox. The random
                                    // part makes a clash between folders with the same name
                                    // unlikely.
                                    string[] pathParts = folderPath.Split('\\');
                                    string folderName = pathParts[pathParts.Length - 1];
                                    folderName = GetSafeFilename(folderName);
                                    if (parentPath.Trim() == string.Empty)
                                        singleDir = Program.AllOutputLocation + "\\" + folderName + "_" + Guid.NewGuid().ToString().Substring(0, 2) + ".mbox";
                                    else
                                        singleDir = Program.AllOutputLocation + "\\" + parentPath + "\\" + folderName + "_" + Guid.NewGuid().ToString().Substring(0, 2) + ".mbox";
                                    singleMboxWriter = new MboxrdStorageWriter(singleDir, false);
                                }

                            }
                        }

                        try
                        {
                            // Counts the messages read from this folder; in demo mode only the
                            // first 10 per folder are handled.
                            int tIndex = 0;

                            foreach (MapiMessage msg in Gstorage.EnumerateMessages(olmFolder))
                            {
                                try
                                {
                                    if (Program.isDemo)
                                    {
                                        // Post-increment: tIndex values 0 to 9 pass, and the
                                        // eleventh message breaks out. Reaching the attachment cap
                                        // of 10 also ends the folder.
                                        if (tIndex++ >= 10) break;
                                        if (incrAtt >= 10) break;
                                    }

                                    MapiMessage curMsg = null;
                                    try
                                    {
                                        // Work is done on a clone, so removing and re-adding
                                        // attachments and the later conversions leave the
                                        // enumerated message untouched. A failed clone is logged
                                        // and the message is skipped.
                                        curMsg = msg.Clone();
                                    }
                                    catch (Exception exd)
                                    {
                                        try { File.AppendAllText(Program.LogPATH, "Clone failed: " + exd.ToString() + Environment.NewLine); } catch { }
                                        continue;
                                    }
                                    if (curMsg == null)
                                        continue;
                                    // Attachment mode saves only the files attached to each
                                    // message and writes no message output.
                                    if (Program.OutputType == "attachment")
                                    {
                                        try
                                        {
                                            // Incremented before reporting, so the first scanned
                                            // message shows as "1 message processed".
                                            incrTOTALAtt++;
                                            ShowMessage(incrTOTALAtt, olmFolder.Name, incrAtt);
                                            MapiAttachmentCollection attcoll = msg.Attachments;
                                            if (attcoll.Count > 0)
                                            {
                                                // With Program.isAttachmentSingle set, every
                                                // attachment goes straight into the output folder;
                                                // otherwise the OLM folder path is mirrored below
                                                // it.
                                                if (Program.isAttachmentSingle)
                                                    singleDir = Program.AllOutputLocation;
                                                else
                                                {
                                                    singleDir = Program.AllOutputLocation + "\\" + folderPath;
                                                    try
                                                    {
                                                        if (!System.IO.Directory.Exists(singleDir))
                                                            System.IO.Directory.CreateDirectory(singleDir);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                try
                                                {
                                                    foreach (MapiAttachment att in attcoll)
                                                    {
                                                        try
                                                        {
                                                            string ext = (att.Extension ?? string.Empty).Trim();
                                                            // A Program.FileExtension of "ALL", in any case,
                                                            // takes every attachment. Otherwise the attachment's
                                                            // trimmed extension must match it
                                                            // case-insensitively, and attachments without an
                                                            // extension are skipped.
                                                            if (Program.FileExtension.ToUpper() == "ALL" || (ext.Length > 0 && Program.FileExtension.ToUpper() == ext.ToUpper()))
                                                            {
                                                                // The long name is preferred, then the short name,
                                                                // then "attachment". Invalid characters become
                                                                // underscores, and a name that is blank or consists
                                                                // only of dots falls back to "attachment".
                                                                string fileName = GetSafeFilename(att.LongFileName ?? att.FileName ?? "attachment");
                                                                if (string.IsNullOrWhiteSpace(fileName) || fileName.Trim().Trim('.').Length == 0) fileName = "attachment";
                                                                string savePath = System.IO.Path.Combine(singleDir, fileName);
                                                                // On a name clash, three GUID characters are
                                                                // appended to the base name, so report.pdf may
                                                                // become report9c1 plus the extension. The extension
                                                                // comes from the attachment, else from the file
                                                                // name, else .bin.
                                                                if (System.IO.File.Exists(savePath))
                                                                {
                                                                    // Avoid collision without mangling the original extension
                                                                    string baseName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                                                                    string extPart = ext.Length > 0 ? ext : System.IO.Path.GetExtension(fileName);
                                                                    if (string.IsNullOrEmpty(extPart)) extPart = ".bin";
                                                                    string alt = baseName + Guid.NewGuid().ToString().Substring(0, 3) + extPart;
                                                                    savePath = System.IO.Path.Combine(singleDir, alt);
                                                                }
                                                                try
                                                                {
                                                                    att.Save(savePath);
                                                                    // Incremented only after a successful save, so the
                                                                    // demo cap and the final total reflect files
                                                                    // actually written.
                                                                    incrAtt++;
                                                                }
                                                                catch (Exception exx)
                                                                {
                                                                    try { System.IO.File.AppendAllText(Program.LogPATH, "Attachment save failed: " + fileName + " - " + exx.ToString() + Environment.NewLine); } catch { }
                                                                }
                                                                // Stops this message's attachments at the demo cap.
                                                                // The check after the loop then ends the folder, and
                                                                // later folders stop at their first message.
                                                                if (Program.isDemo && incrAtt >= 10)
                                                                    break;
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            try { System.IO.File.AppendAllText(Program.LogPATH, "Attachment error: " + ex.ToString() + Environment.NewLine); } catch { }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    try { System.IO.File.AppendAllText(Program.LogPATH, "Attachment collection error: " + ex.ToString() + Environment.NewLine); } catch { }
                                                }
                                                if (Program.isDemo && incrAtt >= 10)
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The clone's attachment list is emptied and then
                                            // refilled from the source message's attachments. Each
                                            // removal and each add fails on its own without
                                            // stopping the rest.
                                            while (curMsg.Attachments.Count > 0)
                                            {
                                                try { curMsg.Attachments.RemoveAt(0); } catch { }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            MapiAttachmentCollection attcoll = msg.Attachments;
                                            try
                                            {
                                                foreach (MapiAttachment att in attcoll)
                                                {
                                                    try
                                                    {
                                                        curMsg.Attachments.Add(att);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        // Cleared for every message, so each PST branch below
                                        // resolves its target folder afresh instead of reusing the
                                        // one found for the folder.
                                        Gfolder = null;
                                        try
                                        {
                                            if (Program.OutputType == "imap")
                                            {
                                                try
                                                {
                                                    // Only plain mail items are uploaded over IMAP;
                                                    // contacts, appointments and other classes are
                                                    // skipped but still counted.
                                                    if (curMsg.MessageClass == "IPM.Note")
                                                    {
                                                        MailMessage mailMessage = curMsg.ToMailMessage(new MailConversionOptions());
                                                        bool processItem = true;
                                                        // The date filter keeps a message when its delivery
                                                        // date falls between the two picker dates, inclusive
                                                        // and comparing dates only. The submit time is used
                                                        // only if reading the delivery time throws, and the
                                                        // current time if both reads throw. With both
                                                        // pickers on the same day, only that day's mail
                                                        // passes.
                                                        if (Program.isDateFilterSelected)
                                                        {
                                                            DateTime thisD = DateTime.Now;
                                                            try { thisD = curMsg.DeliveryTime; } catch { try { thisD = curMsg.ClientSubmitTime; } catch { } }
                                                            processItem = thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date;
                                                        }
                                                        if (mailMessage != null && processItem)
                                                        {
                                                            // With Program.isDefaultFoldersIMAP set, the message
                                                            // goes into account folders matching the OLM path;
                                                            // otherwise UploadEML places the path under
                                                            // Program.strNewFolder.
                                                            if (Program.isDefaultFoldersIMAP)
                                                                UploadEML_Default_Folder(mailMessage, olmFolder.Path ?? string.Empty);
                                                            else
                                                                UploadEML(mailMessage, olmFolder.Path ?? string.Empty);
                                                        }
                                                    }
                                                }
                                                catch (Exception exIMap)
                                                {
                                                    try { File.AppendAllText(Program.LogPATH, "IMAP upload failed [" + folderPath + "]: " + exIMap.ToString() + Environment.NewLine); } catch { }
                                                }
                                                // Progress is reported for every message, whether it
                                                // was uploaded or not.
                                                ShowMessage(incrTOTAL, olmFolder.Name, 0);
                                            }
                                            else if (Program.OutputType == "eml" || Program.OutputType == "emlx" || Program.OutputType == "msg")
                                            {
                                                // EML, EMLX and MSG go through a MailMessage and
                                                // back to a Unicode MapiMessage, keeping embedded
                                                // messages in their own format. The rebuilt newMsg
                                                // supplies the subject, the filter dates and the
                                                // saved content.
                                                MailConversionOptions mco = new MailConversionOptions();
                                                mco.PreserveEmbeddedMessageFormat = true;
                                                MailMessage mailMessage = curMsg.ToMailMessage(mco);
                                                MapiConversionOptions mco2 = new MapiConversionOptions();
                                                mco2.PreserveEmbeddedMessageFormat = true;
                                                mco2.Format = OutlookMessageFormat.Unicode;
                                                MapiMessage newMsg = MapiMessage.FromMailMessage(mailMessage, mco2);
                                                // The subject becomes the file name once invalid
                                                // characters are replaced and it is cut to 30
                                                // characters. A null or empty subject leaves the
                                                // name empty.
                                                string fileName = newMsg.Subject;

                                                if (fileName == null || fileName == string.Empty)
                                                    fileName = string.Empty;
                                                else
                                                    fileName = GetSafeFilename(fileName);
                                                if (!IsValidFilename(fileName))
                                                    fileName = string.Empty;
                                                else
                                                {
                                                    if (fileName.Length > 30)
                                                        fileName = fileName.Substring(0, 30);
                                                }

                                                // Applies the same inclusive, date-only filter as
                                                // the IMAP branch, reading the rebuilt message.
                                                bool processItem = true;
                                                if (Program.isDateFilterSelected)
                                                {
                                                    DateTime thisD = DateTime.Now;
                                                    try { thisD = newMsg.DeliveryTime; } catch { try { thisD = newMsg.ClientSubmitTime; } catch { } }

                                                    if (thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date)
                                                        processItem = true;
                                                    else
                                                        processItem = false;
                                                }
                                                if (processItem)
                                                {
                                                    // Files are numbered by the run-wide counter, so
                                                    // equal subjects never collide. With incrTOTAL at 4,
                                                    // the subject "Quarterly report for the whole team"
                                                    // is cut to "Quarterly report for the whole" and
                                                    // saved as <folder>\Quarterly report for the
                                                    // whole_5.eml. An empty subject gives
                                                    // <folder>\5.eml.
                                                    if (fileName.Trim() == string.Empty)
                                                        outPath = singleDir + "\\" + (incrTOTAL + 1).ToString() + "." + Program.OutputType;
                                                    else
                                                        outPath = singleDir + "\\" + fileName + "_" + (incrTOTAL + 1).ToString() + "." + Program.OutputType;

                                                    try
                                                    {
                                                        if (Program.OutputType == "eml")
                                                            newMsg.Save(outPath, SaveOptions.DefaultEml);
                                                        else if (Program.OutputType == "emlx")
                                                            newMsg.Save(outPath, SaveOptions.DefaultEmlx);
                                                        else if (Program.OutputType == "msg")
                                                            newMsg.Save(outPath, SaveOptions.DefaultMsg);
                                                    }
                                                    catch (Exception exSave)
                                                    {
                                                        try { File.AppendAllText(Program.LogPATH, "EML/MSG save failed [" + outPath + "]: " + exSave.ToString() + Environment.NewLine); } catch { }
                                                    }
                                                }
                                                // Messages skipped by the filter are still counted
                                                // and reported.
                                                ShowMessage(incrTOTAL, olmFolder.Name, 0);
                                            }
                                            else if (Program.OutputType == "mbox" && Program.MType == "single")
                                            {
                                                // Single MBox writes the MailMessage to the shared
                                                // writer, while the rebuilt MapiMessage tMsg only
                                                // supplies the dates for the filter.
                                                MailConversionOptions mco = new MailConversionOptions();
                                                mco.PreserveEmbeddedMessageFormat = true;
                                                MailMessage newMsg = curMsg.ToMailMessage(mco);
                                                MapiConversionOptions mco2 = new MapiConversionOptions();
                                                mco2.PreserveEmbeddedMessageFormat = true;
                                                mco2.Format = OutlookMessageFormat.Unicode;
                                                MapiMessage tMsg = MapiMessage.FromMailMessage(newMsg, mco2);
                                                bool processItem = true;
                                                if (Program.isDateFilterSelected)
                                                {
                                                    DateTime thisD = DateTime.Now;
                                                    try { thisD = tMsg.DeliveryTime; } catch { try { thisD = tMsg.ClientSubmitTime; } catch { } }

                                                    if (thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date)
                                                        processItem = true;
                                                    else
                                                        processItem = false;
                                                }
                                                if (processItem)
                                                {
                                                    // A write failure is logged and the message is still
                                                    // counted.
                                                    try { mbsw.WriteMessage(newMsg); } catch (Exception exMw) { try { File.AppendAllText(Program.LogPATH, "MBOX single write failed: " + exMw.ToString() + Environment.NewLine); } catch { } }
                                                }
                                                ShowMessage(incrTOTAL, olmFolder.Name, 0);
                                            }
                                            else if (Program.OutputType == "mbox" && Program.MType == "multiple")
                                            {
                                                MailConversionOptions mco = new MailConversionOptions();
                                                mco.PreserveEmbeddedMessageFormat = true;
                                                MailMessage newMsg = curMsg.ToMailMessage(mco);
                                                MapiConversionOptions mco2 = new MapiConversionOptions();
                                                mco2.PreserveEmbeddedMessageFormat = true;
                                                mco2.Format = OutlookMessageFormat.Unicode;
                                                MapiMessage tMsg = MapiMessage.FromMailMessage(newMsg, mco2);
                                                bool processItem = true;
                                                if (Program.isDateFilterSelected)
                                                {
                                                    DateTime thisD = DateTime.Now;
                                                    try { thisD = tMsg.DeliveryTime; } catch { try { thisD = tMsg.ClientSubmitTime; } catch { } }

                                                    if (thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date)
                                                        processItem = true;
                                                    else
                                                        processItem = false;
                                                }
                                                if (processItem)
                                                {
                                                    try
                                                    {
                                                        // singleMboxWriter is null when IgnoreEmpty skipped
                                                        // an empty folder.
                                                        if (singleMboxWriter != null)
                                                            singleMboxWriter.WriteMessage(newMsg);
                                                    }
                                                    catch (Exception exMw) { try { File.AppendAllText(Program.LogPATH, "MBOX multiple write failed [" + folderPath + "]: " + exMw.ToString() + Environment.NewLine); } catch { } }
                                                }
                                                ShowMessage(incrTOTAL, olmFolder.Name, 0);
                                            }
                                            // PST output chooses a target by message class.
                                            // Contacts, tasks and sticky notes go to the PST's
                                            // predefined folders, appointments go to a calendar
                                            // folder at the OLM path, and everything else goes to
                                            // a mail folder at the OLM path.
                                            if (Program.OutputType == "pst")
                                            {
                                                if (curMsg.MessageClass == "IPM.Contact")
                                                {
                                                    // Gfolder is always null here because it was cleared
                                                    // for this message. Contacts from every OLM folder
                                                    // therefore go to the predefined Contacts folder,
                                                    // which is created if the PST lacks one.
                                                    if (Gfolder == null)
                                                    {
                                                        Gfolder = ToPST.GetPredefinedFolder(StandardIpmFolder.Contacts);
                                                        if (Gfolder == null)
                                                            Gfolder = ToPST.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                                                    }

                                                    MapiContact contact = null;
                                                    try
                                                    {
                                                        // The contact is rebuilt field by field into a fresh
                                                        // MapiContact. Each copy is guarded on its own, so a
                                                        // field that cannot be read or set is left empty
                                                        // rather than losing the contact; the body is copied
                                                        // as plain text.
                                                        contact = (MapiContact)curMsg.ToMapiMessageItem();
                                                        MapiContact newContact = new MapiContact();

                                                        try { newContact.NameInfo.DisplayName = contact.NameInfo.DisplayName.Trim(); } catch { }
                                                        try { newContact.Companies = contact.Companies; } catch { }
                                                        try { newContact.SetBodyContent(contact.Body, BodyContentType.PlainText); } catch { }
                                                        try { newContact.NameInfo.DisplayNamePrefix = contact.NameInfo.DisplayNamePrefix; } catch { }
                                                        try { newContact.NameInfo.GivenName = contact.NameInfo.GivenName; } catch { }
                                                        try { newContact.NameInfo.Initials = contact.NameInfo.Initials; } catch { }
                                                        try { newContact.NameInfo.MiddleName = contact.NameInfo.MiddleName; } catch { }
                                                        try { newContact.NameInfo.Nickname = contact.NameInfo.Nickname; } catch { }
                                                        try { newContact.NameInfo.Surname = contact.NameInfo.Surname; } catch { }
                                                        try { newContact.PersonalInfo.BusinessHomePage = contact.PersonalInfo.BusinessHomePage; } catch { }
                                                        try { newContact.PersonalInfo.Gender = contact.PersonalInfo.Gender; } catch { }
                                                        try { newContact.PersonalInfo.GovernmentIdNumber = contact.PersonalInfo.GovernmentIdNumber; } catch { }
                                                        try { newContact.PersonalInfo.Hobbies = contact.PersonalInfo.Hobbies; } catch { }
                                                        try { newContact.PersonalInfo.Location = contact.PersonalInfo.Location; } catch { }
                                                        try { newContact.PersonalInfo.Notes = contact.PersonalInfo.Notes; } catch { }
                                                        try { newContact.PersonalInfo.PersonalHomePage = contact.PersonalInfo.PersonalHomePage; } catch { }
                                                        try { newContact.PersonalInfo.SpouseName = contact.PersonalInfo.SpouseName; } catch { }
                                                        try { newContact.PhysicalAddresses.HomeAddress = contact.PhysicalAddresses.HomeAddress; } catch { }
                                                        try { newContact.PhysicalAddresses.OtherAddress = contact.PhysicalAddresses.OtherAddress; } catch { }
                                                        try { newContact.PhysicalAddresses.WorkAddress = contact.PhysicalAddresses.WorkAddress; } catch { }
                                                        try { newContact.ProfessionalInfo.Assistant = contact.ProfessionalInfo.Assistant; } catch { }
                                                        try { newContact.ProfessionalInfo.CompanyName = contact.ProfessionalInfo.CompanyName; } catch { }
                                                        try { newContact.ProfessionalInfo.DepartmentName = contact.ProfessionalInfo.DepartmentName; } catch { }
                                                        try { newContact.ProfessionalInfo.ManagerName = contact.ProfessionalInfo.ManagerName; } catch { }
                                                        try { newContact.ProfessionalInfo.OfficeLocation = contact.ProfessionalInfo.OfficeLocation; } catch { }
                                                        try { newContact.ProfessionalInfo.Profession = contact.ProfessionalInfo.Profession; } catch { }
                                                        try { newContact.ProfessionalInfo.Title = contact.ProfessionalInfo.Title; } catch { }
                                                        try { newContact.Subject = contact.Subject; } catch { }
                                                        try { newContact.Telephones.AssistantTelephoneNumber = contact.Telephones.AssistantTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.Business2TelephoneNumber = contact.Telephones.Business2TelephoneNumber; } catch { }
                                                        try { newContact.Telephones.BusinessTelephoneNumber = contact.Telephones.BusinessTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.CallbackTelephoneNumber = contact.Telephones.CallbackTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.CarTelephoneNumber = contact.Telephones.CarTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.CompanyMainTelephoneNumber = contact.Telephones.CompanyMainTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.DefaultTelephoneNumber = contact.Telephones.DefaultTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.Home2TelephoneNumber = contact.Telephones.Home2TelephoneNumber; } catch { }
                                                        try { newContact.Telephones.HomeTelephoneNumber = contact.Telephones.HomeTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.MobileTelephoneNumber = contact.Telephones.MobileTelephoneNumber; } catch { }
                                                        try { newContact.Telephones.PrimaryTelephoneNumber = contact.Telephones.PrimaryTelephoneNumber; } catch { }
                                                        try { newContact.ElectronicAddresses.BusinessFax = contact.ElectronicAddresses.BusinessFax; } catch { }
                                                        try { newContact.ElectronicAddresses.DefaultEmailAddress = contact.ElectronicAddresses.DefaultEmailAddress; } catch { }
                                                        try { newContact.ElectronicAddresses.Email1 = contact.ElectronicAddresses.Email1; } catch { }
                                                        try { newContact.ElectronicAddresses.Email2 = contact.ElectronicAddresses.Email2; } catch { }
                                                        try { newContact.ElectronicAddresses.Email3 = contact.ElectronicAddresses.Email3; } catch { }
                                                        try { newContact.ElectronicAddresses.HomeFax = contact.ElectronicAddresses.HomeFax; } catch { }
                                                        try { newContact.ElectronicAddresses.PrimaryFax = contact.ElectronicAddresses.PrimaryFax; } catch { }

                                                        // If the cast, the field copying or this add throws,
                                                        // the catch adds the unconverted clone to the same
                                                        // folder instead.
                                                        Gfolder.AddMapiMessageItem(newContact);
                                                        ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                    }
                                                    catch
                                                    {
                                                        Gfolder.AddMapiMessageItem(curMsg);
                                                        ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                    }

                                                }
                                                else if (curMsg.MessageClass == "IPM.Appointment")
                                                {
                                                    FolderInfo tFolder = null;

                                                    // With Gfolder null, the appointment goes to a
                                                    // folder at the OLM path found or created with the
                                                    // IPF.Appointment class. That class is then set
                                                    // again, so an existing folder gets it too. The
                                                    // predefined Calendar folder is used only when this
                                                    // lookup returns null.
                                                    if (Gfolder == null)
                                                    {
                                                        tFolder = getFolderInfo(folderPath, "cal");
                                                        if (tFolder != null)
                                                            tFolder.ChangeContainerClass("IPF.Appointment");
                                                    }
                                                    if (tFolder == null)
                                                        tFolder = ToPST.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointments);

                                                    MapiCalendar calendar = null;
                                                    try
                                                    {
                                                        calendar = (MapiCalendar)curMsg.ToMapiMessageItem();
                                                        MapiCalendar newCalendar = new MapiCalendar();

                                                        // When a time zone is in use, start and end are
                                                        // treated as wall times in Program.selectedTimeZone
                                                        // and converted to UTC. The same zone is then
                                                        // attached to both ends of the appointment below,
                                                        // and the body is set as HTML.
                                                        try { newCalendar.StartDate = ConvertOlmTimeToUtc(calendar.StartDate); } catch { }
                                                        try { newCalendar.EndDate = ConvertOlmTimeToUtc(calendar.EndDate); } catch { }
                                                        try { newCalendar.SetBodyContent(calendar.Body, BodyContentType.Html); } catch { }
                                                        try { newCalendar.Subject = calendar.Subject; } catch { }
                                                        try { newCalendar.Location = calendar.Location; } catch { }
                                                        try { newCalendar.IsAllDay = calendar.IsAllDay; } catch { }
                                                        try { newCalendar.Attendees = calendar.Attendees; } catch { }
                                                        // The zone is attached only when
                                                        // Program.isTimeZoneUsed is set and a zone is
                                                        // present; a failure leaves the appointment without
                                                        // zone data.
                                                        if (Program.isTimeZoneUsed && Program.selectedTimeZone != null)
                                                        {
                                                            try
                                                            {
                                                                MapiCalendarTimeZone zone = new MapiCalendarTimeZone(Program.selectedTimeZone);
                                                                newCalendar.EndDateTimeZone = zone;
                                                                newCalendar.StartDateTimeZone = zone;
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                        // Appointments are filtered by start date, falling
                                                        // back to the end date only if reading the start
                                                        // throws.
                                                        bool processItem = true;
                                                        if (Program.isDateFilterSelected)
                                                        {
                                                            DateTime thisD = DateTime.Now;
                                                            try { thisD = newCalendar.StartDate; } catch { try { thisD = newCalendar.EndDate; } catch { } }

                                                            if (thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date)
                                                                processItem = true;
                                                            else
                                                                processItem = false;
                                                        }
                                                        try
                                                        {
                                                            if (processItem)
                                                                tFolder.AddMapiMessageItem(newCalendar);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // Progress for appointments always names "Calendar",
                                                        // whichever folder received them.
                                                        ShowMessage(incrTOTAL, "Calendar", 0);
                                                    }
                                                    catch
                                                    {
                                                        // If conversion fails, the unconverted clone is
                                                        // added to the calendar folder. An exception here
                                                        // ends this message at the outer catch without
                                                        // counting it.
                                                        tFolder.AddMapiMessageItem(curMsg);
                                                        ShowMessage(incrTOTAL, tFolder.DisplayName, 0);
                                                    }
                                                }
                                                else if (curMsg.MessageClass == "IPM.Task")
                                                {
                                                    // Tasks follow the contact pattern: the predefined
                                                    // Tasks folder, created if missing, receives the
                                                    // typed item, or the raw clone if the typed
                                                    // conversion fails.
                                                    if (Gfolder == null)
                                                    {
                                                        Gfolder = ToPST.GetPredefinedFolder(StandardIpmFolder.Tasks);
                                                        if (Gfolder == null)
                                                            Gfolder = ToPST.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                                                    }
                                                    MapiTask task = null;
                                                    try
                                                    {
                                                        task = (MapiTask)curMsg.ToMapiMessageItem();
                                                        Gfolder.AddMapiMessageItem(task);
                                                        ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                    }
                                                    catch
                                                    {
                                                        Gfolder.AddMapiMessageItem(curMsg);
                                                        ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                    }
                                                }

                                                else if (curMsg.MessageClass == "IPM.StickyNote")
                                                {
                                                    // Sticky notes go to the predefined Notes folder in
                                                    // the same way. A failure to add even the raw clone
                                                    // is ignored.
                                                    if (Gfolder == null)
                                                    {
                                                        Gfolder = ToPST.GetPredefinedFolder(StandardIpmFolder.Notes);
                                                        if (Gfolder == null)
                                                            Gfolder = ToPST.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                                                    }
                                                    MapiNote note = null;
                                                    try
                                                    {
                                                        note = (MapiNote)curMsg.ToMapiMessageItem();
                                                        Gfolder.AddMapiMessageItem(note);
                                                        ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                    }
                                                    catch
                                                    {

                                                        try
                                                        {
                                                            Gfolder.AddMapiMessageItem(curMsg);
                                                            ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    // Mail and other classes go to a folder mirroring
                                                    // the OLM path. Under IgnoreEmpty, a folder reported
                                                    // as empty gets no PST folder, the miss is logged,
                                                    // and continue skips the message without counting
                                                    // it.
                                                    if (Gfolder == null)
                                                    {
                                                        if (!Program.IgnoreEmpty || olmFolder.HasMessages)
                                                            Gfolder = getFolderInfo(folderPath,string.Empty);
                                                    }
                                                    if (Gfolder == null)
                                                    {
                                                        try { File.AppendAllText(Program.LogPATH, "PST folder null for path: " + folderPath + Environment.NewLine); } catch { }
                                                    }
                                                    try
                                                    {
                                                        if (Gfolder == null)
                                                            continue;
                                                        MailConversionOptions mco = new MailConversionOptions();
                                                        mco.PreserveEmbeddedMessageFormat = true;
                                                        // When the MailMessage carries fewer attachments
                                                        // than the clone, every one of the clone's
                                                        // attachments is saved into a memory stream and
                                                        // added again, named by its long name, its short
                                                        // name or "attachment".
                                                        MailMessage mailMessage = curMsg.ToMailMessage(mco);
                                                        // Ensure attachments from MapiMessage are preserved in MailMessage
                                                        try
                                                        {
                                                            if (curMsg.Attachments != null && curMsg.Attachments.Count > 0 &&
                                                                (mailMessage.Attachments == null || mailMessage.Attachments.Count < curMsg.Attachments.Count))
                                                            {
                                                                for (int ai = 0; ai < curMsg.Attachments.Count; ai++)
                                                                {
                                                                    try
                                                                    {
                                                                        var att = curMsg.Attachments[ai];
                                                                        string fname = (att.LongFileName ?? att.FileName) ?? "attachment";
                                                                        var ms = new System.IO.MemoryStream();
                                                                        att.Save(ms);
                                                                        ms.Position = 0;
                                                                        mailMessage.Attachments.Add(new Aspose.Email.Attachment(ms, fname));
                                                                    }
                                                                    catch { }
                                                                }
                                                            }
                                                        }
                                                        catch { }
                                                        try
                                                        {
                                                            // The sender's address is captured before the From
                                                            // header is replaced by the display name alone, and
                                                            // it is written back into the sender fields of the
                                                            // rebuilt message. IsDraft is set to false before
                                                            // the conversion.
                                                            try { senderEmailAddress = mailMessage.From.Address; } catch { senderEmailAddress = string.Empty; }
                                                            mailMessage.Headers["From"] = mailMessage.From.DisplayName;
                                                            mailMessage.IsDraft = false;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        MapiConversionOptions mco2 = new MapiConversionOptions();
                                                        mco2.PreserveEmbeddedMessageFormat = true;
                                                        mco2.Format = OutlookMessageFormat.Unicode;
                                                        // Rebuilt as a Unicode MapiMessage; the subject and
                                                        // sender name are copied over again from the
                                                        // MailMessage when present.
                                                        curMsg = MapiMessage.FromMailMessage(mailMessage, mco2);
                                                        try
                                                        {
                                                            if (!string.IsNullOrEmpty(mailMessage.Subject))
                                                            {
                                                                curMsg.Subject = mailMessage.Subject;
                                                            }
                                                            if (mailMessage.From != null && !string.IsNullOrEmpty(mailMessage.From.DisplayName))
                                                            {
                                                                curMsg.SenderName = mailMessage.From.DisplayName;
                                                            }
                                                        }
                                                        catch { }
                                                        try
                                                        {
                                                            // Delivery and submit times are shifted to UTC from
                                                            // the selected time zone, if one is in use, before
                                                            // the date filter reads them, so the filter compares
                                                            // converted times.
                                                            curMsg.DeliveryTime = ConvertOlmTimeToUtc(curMsg.DeliveryTime);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        try
                                                        {
                                                            curMsg.ClientSubmitTime = ConvertOlmTimeToUtc(curMsg.ClientSubmitTime);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            // All three sender address fields receive the
                                                            // captured address, which is empty if From could not
                                                            // be read.
                                                            curMsg.SenderEmailAddress = senderEmailAddress;
                                                            curMsg.SenderSmtpAddress = senderEmailAddress;
                                                            curMsg.SentRepresentingEmailAddress = senderEmailAddress;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        bool processItem = true;
                                                        if (Program.isDateFilterSelected)
                                                        {
                                                            DateTime thisD = DateTime.Now;
                                                            try { thisD = curMsg.DeliveryTime; } catch { try { thisD = curMsg.ClientSubmitTime; } catch { } }

                                                            if (thisD.Date >= dpStartDate.Value.Date && thisD.Date <= dpEndDate.Value.Date)
                                                                processItem = true;
                                                            else
                                                                processItem = false;
                                                        }

                                                        if (processItem)
                                                            Gfolder.AddMapiMessageItem(curMsg);
                                                    }
                                                    catch (Exception exPst)
                                                    {
                                                        try { File.AppendAllText(Program.LogPATH, "PST add failed [" + folderPath + "]: " + exPst.ToString() + Environment.NewLine); } catch { }
                                                    }
                                                    ShowMessage(incrTOTAL, Gfolder.DisplayName, 0);
                                                }
                                            }
                                            // Incremented after the message is handled, so the
                                            // first ShowMessage call of a run passes 0 and takes
                                            // ShowMessage's loading branch. Every 50th message
                                            // lets the message queue run.
                                            incrTOTAL++;
                                            if (incrTOTAL % 50 == 0)
                                                Application.DoEvents();

                                            // incrAtt only grows in attachment mode, which never
                                            // reaches this point, so this demo check does not stop
                                            // other exports; their demo limit is the per-folder
                                            // tIndex.
                                            if (Program.isDemo)
                                            {
                                                if (incrAtt >= 10)
                                                    break;
                                            }
                                        }
                                        catch (Exception exxx)
                                        {
                                            try { System.IO.File.AppendAllText(Program.LogPATH, "[[[" + olmFolder + "]]]" + exxx.ToString() + "[[[" + folderPath + "]]]"); } catch { }
                                        }



                                    }
                                }
                                catch (Exception ex)
                                {
                                    try { File.AppendAllText(Program.LogPATH, "Message conversion error [" + folderPath + "]: " + ex.ToString() + Environment.NewLine); } catch { }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            try { System.IO.File.AppendAllText(Program.LogPATH, "[[[" + olmFolder + "]]]" + ex.ToString() + "[[[" + folderPath + "]]]"); } catch { }
                        }
                        finally
                        {
                            // Each per-folder MBox file is closed when its folder ends, whether
                            // the folder finished or failed, so a writer is never carried into the
                            // next folder.
                            if (Program.OutputType == "mbox" && Program.MType == "multiple" && singleMboxWriter != null)
                            {
                                try { singleMboxWriter.Dispose(); } catch { }
                                singleMboxWriter = null;
                            }
                        }
                    }
                    catch (Exception exd)
                    {
                        // A folder-level failure is logged, and the loop moves on to the next
                        // folder.
                        try { System.IO.File.AppendAllText(Program.LogPATH, exd.ToString()); } catch { }
                    }
                }
            }
            catch (Exception exd)
            {
                // A failure opening the OLM file or creating the single output ends the run here;
                // the finally block still releases whatever was opened.
                try { System.IO.File.AppendAllText(Program.LogPATH, exd.ToString()); } catch { }
            }
            finally
            {
                // Cleanup releases the OLM storage before the stream it reads from, then the PST
                // and the single MBox writer. Each step is guarded, so one failure does not leave
                // the rest open.
                try
                {
                    if (Gstorage != null)
                    {
                        Gstorage.Dispose();
                        Gstorage = null;
                    }
                }
                catch
                {
                }
                try
                {
                    if (_convertOlmStream != null)
                    {
                        _convertOlmStream.Dispose();
                        _convertOlmStream = null;
                    }
                }
                catch
                {
                }
                try
                {
                    if (Program.OutputType == "pst" && ToPST != null)
                    {
                        ToPST.Dispose();
                        ToPST = null;
                    }
                }
                catch
                {
                }
                try
                {
                    if (Program.OutputType == "mbox" && Program.MType=="single" && mbsw != null)
                    {
                        mbsw.Dispose();
                        mbsw = null;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Finds or creates the PST folder chain for a backslash-separated OLM path, starting at
        /// the PST root and title-casing each segment. For example, "INBOX\work" looks up or adds
        /// "Inbox" under the root and then "Work" under it. A non-empty type creates missing
        /// folders with the IPF.Appointment container class. Returns the deepest folder, or null
        /// after logging if any step throws.
        /// </summary>
        private FolderInfo getFolderInfo(string selectedPath, string type)
        {
            try
            {
                FolderInfo fi = null, Gfolder = null;
                FolderInfo rootFolder = ToPST.RootFolder;

                string[] strPart = selectedPath.Split('\\');
                // The first segment is resolved against the root, and each later one against the
                // folder found in the previous step.
                bool fst = true;
                foreach (string strF in strPart)
                {
                    if (fst)
                    {
                        if (fi == null)
                        {
                            fi = rootFolder.GetSubFolder(TitleCase(strF.Trim()));
                        }
                        if (fi == null)
                        {
                            if (type == string.Empty)
                                fi = rootFolder.AddSubFolder(TitleCase(strF.Trim()));
                            else
                                fi = rootFolder.AddSubFolder(TitleCase(strF.Trim()), "IPF.Appointment");
                        }
                        fst = false;
                        Gfolder = fi;
                    }
                    else
                    {
                        fi = Gfolder.GetSubFolder(TitleCase(strF.Trim()));
                        if (fi == null)
                        {
                            if (type == string.Empty)
                                fi = Gfolder.AddSubFolder(TitleCase(strF.Trim()));
                            else
                                fi = Gfolder.AddSubFolder(TitleCase(strF.Trim()), "IPF.Appointment");
                        }
                        Gfolder = fi;
                    }
                }
                if (Gfolder == null)
                    return fi;
                else
                    return Gfolder;
            }
            catch (Exception ex)
            {
                try { System.IO.File.AppendAllText(Program.LogPATH, ex.ToString()); } catch { }
            }
            return null;
        }
        /// <summary>
        /// Converts a time read from the OLM to UTC by treating it as wall-clock time in
        /// Program.selectedTimeZone. For example, 10:00 in a zone two hours ahead of UTC with no
        /// daylight saving becomes 08:00 UTC. Without a selected zone, or for a value already
        /// marked UTC, the input comes back unchanged. The same happens for any time the conversion
        /// rejects, such as one falling in a daylight-saving gap.
        /// </summary>
        private static DateTime ConvertOlmTimeToUtc(DateTime dateTime)
        {
            if (!Program.isTimeZoneUsed || Program.selectedTimeZone == null)
                return dateTime;
            try
            {
                if (dateTime.Kind == DateTimeKind.Utc)
                    return dateTime;

                // The kind is cleared because ConvertTimeToUtc throws when a Local-kind value is
                // paired with a zone other than the local one.
                DateTime unspecified = DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
                return TimeZoneInfo.ConvertTimeToUtc(unspecified, Program.selectedTimeZone);
            }
            catch
            {
                return dateTime;
            }
        }

        /// <summary>
        /// Returns false when the name contains any character the platform forbids in file names;
        /// an empty name passes. The forbidden set is escaped into a single regular-expression
        /// character class, rebuilt on every call.
        /// </summary>
        public static bool IsValidFilename(string testName)
        {
            Regex containsABadCharacter = new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
            if (containsABadCharacter.IsMatch(testName)) { return false; };
            return true;
        }
        /// <summary>
        /// Replaces each forbidden file-name character with an underscore by splitting on those
        /// characters and joining the parts. On Windows, "Re: a/b?" becomes "Re_ a_b_". A null
        /// input throws inside, and the method returns an empty string.
        /// </summary>
        public string GetSafeFilename(string filename)
        {
            try
            {
                return string.Join("_", filename.Split(System.IO.Path.GetInvalidFileNameChars()));
            }
            catch
            {
            }
            return string.Empty;
        }
        /// <summary>
        /// Status reporter called from the worker, which re-invokes itself on the window thread. A
        /// counter of 0 enters the busy state (loading text, marquee bar, Convert disabled) and 1
        /// shows the singular text. -2 ends the run: the button is re-enabled, the bars are swapped
        /// back, and the final text and a log marker are written. Any other value shows the count
        /// and folder name, for example (25, "Inbox", 3) shows "25 messages processed(Inbox) [3]
        /// attachments found".
        /// </summary>
        private void ShowMessage(int counter, string DFolder,int attCount)
        {
            try
            {
                if (txtFolder.InvokeRequired)
                {
                    _ShowMessage callback = new _ShowMessage(ShowMessage);
                    // Invoke blocks the worker until the window thread has applied the update.
                    Invoke(callback, new object[] { counter, DFolder,attCount });
                }
                else
                {
                    if (counter == 0)
                    {
                        txtFolder.Text = "Loading...please wait...";
                        progressBar1.Visible = false;
                        progressBar2.Visible = true;
                        btnConvertNow.Enabled = false;
                    }
                    else if (counter == 1)
                    {
                        txtFolder.Text = "1 message processed";
                    }
                    else if (counter == -2)
                    {
                        btnConvertNow.Enabled = true;
                        if(Program.isDemo)
                            txtFolder.Text = "Top 10 messages per folder got processed";
                        else
                            txtFolder.Text = "All messages processed";

                        progressBar1.Visible = true;
                        progressBar2.Visible = false;

                        // A positive attachment count replaces the completion text in demo mode
                        // and extends it otherwise.
                        if (attCount > 0)
                        {
                            if (Program.isDemo)
                                txtFolder.Text = "Top 10 attachments extracted in trial version";
                            else
                                txtFolder.Text = txtFolder.Text + " [" + attCount.ToString() + "] attachments found";
                        }

                        try
                        {
                            // The end marker separates this run's log entries from those of the
                            // next run.
                            File.AppendAllText(Program.LogPATH, Environment.NewLine + "End logs...");
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        string msg = counter.ToString() + " messages processed";
                        if (DFolder != string.Empty)
                            msg = msg + "(" + DFolder + ")";
                        txtFolder.Text = msg;
                        if (attCount > 0)
                            txtFolder.Text = txtFolder.Text + " [" + attCount.ToString() + "] attachments found";
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stops the export thread if it is still running and releases the OLM storage and file.
        /// Failures during shutdown are ignored.
        /// </summary>
        private void ConvertForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                try
                {
                    // The abort sits in its own try, so a failure there still lets the storage and
                    // stream be released.
                    if (thALL != null && thALL.IsAlive)
                        thALL.Abort();
                }
                catch { }
                if (Gstorage != null)
                {
                    Gstorage.Dispose();
                    Gstorage = null;
                }
                if (_convertOlmStream != null)
                {
                    try { _convertOlmStream.Dispose(); } catch { }
                    _convertOlmStream = null;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Demo mode refuses the filter and unticks the box. Otherwise the labels and pickers
        /// follow the checkbox, but only when the license grants the date range.
        /// </summary>
        private void chkDateFilter_Click(object sender, EventArgs e)
        {
            if (Program.isDemo)
            {
                MessageBox.Show("This feature is not available in trial version." + Environment.NewLine + "To activate this feature, kindly purchase the full version");
                chkDateFilter.Checked = false;
                return;
            }

            if (isDateRangeEnable)
            {
                lblStartDate.Enabled = chkDateFilter.Checked;
                lblEndDate.Enabled = chkDateFilter.Checked;
                dpStartDate.Enabled = chkDateFilter.Checked;
                dpEndDate.Enabled = chkDateFilter.Checked;
            }
            else
                MessageBox.Show("Sorry!! This feature is available in professional version only");
        }
        /// <summary>
        /// IMAP needs no local target, so the location controls are hidden. The modal
        /// AuthenticateAccount dialog is shown, and the upload code later sends through
        /// Program.client.
        /// </summary>
        private void rdIMap_Click(object sender, EventArgs e)
        {
            txtOutput.Visible = false;
            btnBrowse.Visible = false;
            AuthenticateAccount aa = new AuthenticateAccount();
            aa.ShowDialog();
        }
        /// <summary>
        /// Uploads into account folders that mirror the OLM path. Each prefix of the path is looked
        /// up and created when missing, so "Inbox\Work" checks "Inbox" and then "Inbox/Work". The
        /// message is then appended to the full path. A lookup that throws ends the upload and is
        /// logged by the caller, while a failed create is ignored and surfaces as an append
        /// failure.
        /// </summary>
        private void UploadEML_Default_Folder(MailMessage mess, string olmFolderPath)
        {
            string dirName = olmFolderPath.Replace("\\", "/");
            ImapFolderInfo ifi = null;
            string[] folderNames = dirName.Split('/');

            string subPath = string.Empty;
            int i = 0;
            foreach (string s in folderNames)
            {
                if (i++ == 0)
                    subPath = s;
                else
                    subPath = subPath + "/" + s;

                ifi = Program.client.GetFolderInfo(subPath);
                if (ifi == null)
                {
                    try
                    {
                        Program.client.CreateFolder(subPath);
                    }
                    catch
                    {
                    }
                }
            }
            try
            {
                Program.client.AppendMessage(subPath, mess);
            }
            catch (Exception ex)
            {
                File.AppendAllText(Program.LogPATH, ex.ToString());
            }
        }
        /// <summary>
        /// Top-level IMAP folder that UploadEML last handled; it is checked and created at most
        /// once while its name stays the same.
        /// </summary>
        string firstFolder = string.Empty;
        /// <summary>
        /// Uploads under the user-chosen top folder Program.strNewFolder. The relative OLM path is
        /// normalised to forward slashes with no outer slashes. The top folder is created when
        /// Program.isNewFolder is raised. Then each level of strNewFolder plus the path is
        /// title-cased, normalised and created if missing. With strNewFolder "backup" and path
        /// "\Inbox\work", the levels are built from "backup/Inbox" and "backup/Inbox/work" before
        /// title-casing, and the message goes to the deepest level.
        /// </summary>
        private void UploadEML(MailMessage mess, string relativePath)
        {
            try
            {
                string targetFolder = string.Empty;

                // "/\" pairs and backslashes both become a slash, then one leading and one
                // trailing slash are removed.
                relativePath = relativePath.Replace("/\\", "/");
                relativePath = relativePath.Replace("\\", "/");
                if (relativePath.StartsWith("/"))
                    relativePath = relativePath.Substring(1, relativePath.Length - 1);
                if (relativePath.EndsWith("/"))
                    relativePath = relativePath.Substring(0, relativePath.Length - 1);

                string[] folderNames = relativePath.Split('/');
                string subPath = string.Empty;
                int i = 0;
                ImapFolderInfo ifi = null;
                bool isCreateFolder = false;

                if (Program.isNewFolder)
                {
                    // The flag is consumed, so the top folder is handled only on the first upload
                    // after the flag is raised.
                    Program.isNewFolder = false;
                    // The top folder name is title-cased with the thread's culture and normalised,
                    // matching how the per-level targets below are built.
                    string newFolder = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Program.strNewFolder.ToLower());
                    newFolder = NormalizeImapFolder(newFolder);
                    try
                    {
                        if (newFolder != firstFolder)
                        {
                            ifi = Program.client.GetFolderInfo(newFolder);
                            isCreateFolder = true;
                            firstFolder = newFolder;
                        }
                    }
                    catch
                    {
                    }
                    if (ifi == null && isCreateFolder)
                    {
                        try
                        {
                            Program.client.CreateFolder(newFolder);
                        }
                        catch
                        {
                        }
                    }
                }

                foreach (string s in folderNames)
                {
                    if (i++ == 0)
                        subPath = s;
                    else
                        subPath = subPath + "/" + s;

                    targetFolder = Program.strNewFolder + "/" + subPath;
                    targetFolder = targetFolder.Replace("/\\", "/");
                    targetFolder = targetFolder.Replace("\\", "/");
                    targetFolder = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(targetFolder.ToLower());

                    isCreateFolder = false;
                    targetFolder = NormalizeImapFolder(targetFolder);
                    try
                    {
                        // Only the last target is remembered. For a nested path, every level is
                        // therefore looked up again on each message, while a one-level path is
                        // looked up once per run of consecutive messages to that folder.
                        if (secondFolder != targetFolder)
                        {
                            ifi = Program.client.GetFolderInfo(targetFolder);
                            isCreateFolder = true;
                            secondFolder = targetFolder;
                        }
                    }
                    catch
                    {
                    }
                    // ifi is not reset per level; a create is attempted only when a lookup ran on
                    // this level and returned null.
                    if (ifi == null && isCreateFolder)
                    {
                        try
                        {
                            Program.client.CreateFolder(targetFolder);
                        }
                        catch
                        {
                        }
                    }
                }
                // A failed append is tried once more, and the first error is logged only if the
                // retry also fails.
                try
                {
                    Program.client.AppendMessage(targetFolder, mess);
                }
                catch (Exception ex)
                {
                    try
                    {
                        try
                        {
                            Program.client.AppendMessage(targetFolder, mess);
                        }
                        catch
                        {
                            File.AppendAllText(Program.LogPATH, ex.ToString());
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Program.LogPATH, ex.ToString());
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Turns backslashes into slashes, collapses doubled slashes in one pass, and drops one
        /// leading and one trailing slash: "\Backup\Inbox\" becomes "Backup/Inbox". A run of three
        /// slashes still leaves two.
        /// </summary>
        private string NormalizeImapFolder(string str)
        {
            str = str.Replace("\\", "/");
            str = str.Replace("//", "/");

            if (str.StartsWith("/"))
                str = str.Substring(1, str.Length - 1);
            if (str.EndsWith("/"))
                str = str.Substring(0, str.Length - 1);

            return str;
        }
        /// <summary>
        /// Attachment extraction writes to a local folder, so the location controls are shown again
        /// before the modal AttachmentFilter dialog opens. The extraction later reads
        /// Program.FileExtension and Program.isAttachmentSingle.
        /// </summary>
        private void rdExtractAttachment_Click(object sender, EventArgs e)
        {
            txtOutput.Text = string.Empty;
            txtOutput.Visible = true;
            btnBrowse.Visible = true;
            AttachmentFilter af = new AttachmentFilter();
            af.ShowDialog();
        }

        /// <summary>
        /// Runs at most once, because the timer disables itself first. When no license has been
        /// purchased, it asks for activation and re-runs checkLicense after the ActivateFeature
        /// dialog closes, so newly activated options are enabled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            try
            {
                if (Program.arrPurchasedLicense.Count == 0)
                {
                    MessageBox.Show("Please activate atleast one license");
                    ActivateFeature af = new ActivateFeature();
                    af.ShowDialog();
                    checkLicense();
                }
            }
            catch
            {
            }
        }
    }
}
