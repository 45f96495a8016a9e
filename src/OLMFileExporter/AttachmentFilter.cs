/*
 * When OK is clicked, the chosen attachment filter is written into the shared
 * Program.FileExtension and Program.isAttachmentSingle, and the form closes. Closing the form any
 * other way leaves those fields unchanged.
 */
using System;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Export Options > Extract Attachments: which attachments to save, and whether into one folder.
    /// </summary>
    public class AttachmentFilter : Form
    {
        private System.Windows.Forms.RadioButton rdAll;
        private System.Windows.Forms.RadioButton rdExtension;
        private System.Windows.Forms.TextBox txtExtension;
        private System.Windows.Forms.CheckBox chkSingleFolder;
        private System.Windows.Forms.Button btnOK;

        public AttachmentFilter()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.rdAll = new System.Windows.Forms.RadioButton();
            this.rdExtension = new System.Windows.Forms.RadioButton();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.chkSingleFolder = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdAll
            // 
            this.rdAll.AutoSize = true;
            this.rdAll.Checked = true;
            this.rdAll.Font = AppTheme.UIFont;
            this.rdAll.Location = new System.Drawing.Point(12, 15);
            this.rdAll.Text = "All attachments";
            // 
            // rdExtension
            // 
            this.rdExtension.AutoSize = true;
            this.rdExtension.Font = AppTheme.UIFont;
            this.rdExtension.Location = new System.Drawing.Point(12, 45);
            this.rdExtension.Text = "Only this extension (e.g. .pdf):";
            // 
            // txtExtension
            // 
            this.txtExtension.Font = AppTheme.UIFont;
            this.txtExtension.Location = new System.Drawing.Point(220, 43);
            this.txtExtension.Size = new System.Drawing.Size(100, 23);
            // 
            // chkSingleFolder
            // 
            this.chkSingleFolder.AutoSize = true;
            this.chkSingleFolder.Font = AppTheme.UIFont;
            this.chkSingleFolder.Location = new System.Drawing.Point(12, 80);
            this.chkSingleFolder.Text = "Save all attachments in one folder";
            // 
            // btnOK
            // 
            this.btnOK.Font = AppTheme.UIFont;
            this.btnOK.Location = new System.Drawing.Point(230, 110);
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // AttachmentFilter
            // 
            this.ClientSize = new System.Drawing.Size(334, 150);
            this.Controls.Add(this.rdAll);
            this.Controls.Add(this.rdExtension);
            this.Controls.Add(this.txtExtension);
            this.Controls.Add(this.chkSingleFolder);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attachment Filter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string ext = txtExtension.Text.Trim();
            // An empty box counts as all attachments even when the extension option is picked, so
            // FileExtension is never empty. Otherwise a missing dot is added, so "pdf" and ".pdf"
            // both give ".pdf".
            if (rdAll.Checked || ext.Length == 0)
                Program.FileExtension = "ALL";
            else
                Program.FileExtension = ext.StartsWith(".") ? ext : "." + ext;
            Program.isAttachmentSingle = chkSingleFolder.Checked;
            this.Close();
        }
    }
}
