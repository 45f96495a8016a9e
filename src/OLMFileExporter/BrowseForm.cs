/*
 * The OK button acts only when the path names an existing file. It then stores that path and the
 * time zone choice in Program's shared fields and closes. The time zone list starts with the local
 * zone selected, and the Load handler appends every other system zone after it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Startup dialog: chooses the .olm file to open, and the time zone that the export converts times from.
    /// </summary>
    public class BrowseForm : Form
    {
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox chkTimeZone;
        private System.Windows.Forms.ComboBox cmbTimeZone;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        public BrowseForm(MainForm mainForm)
        {
            InitializeComponent();
            this.Owner = mainForm;
        }

        private void InitializeComponent()
        {
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkTimeZone = new System.Windows.Forms.CheckBox();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Font = AppTheme.UIFont;
            this.lblFile.Location = new System.Drawing.Point(12, 15);
            this.lblFile.Text = "Select OLM File";
            // 
            // txtFile
            // 
            this.txtFile.Font = AppTheme.UIFont;
            this.txtFile.Location = new System.Drawing.Point(12, 38);
            this.txtFile.Size = new System.Drawing.Size(420, 23);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = AppTheme.UIFont;
            this.btnBrowse.Location = new System.Drawing.Point(440, 36);
            this.btnBrowse.Size = new System.Drawing.Size(90, 27);
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkTimeZone
            // 
            this.chkTimeZone.AutoSize = true;
            this.chkTimeZone.Font = AppTheme.UIFont;
            this.chkTimeZone.Location = new System.Drawing.Point(12, 75);
            this.chkTimeZone.Text = "Dates in the file are in this time zone:";
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeZone.Font = AppTheme.UIFont;
            this.cmbTimeZone.Location = new System.Drawing.Point(12, 100);
            this.cmbTimeZone.Size = new System.Drawing.Size(420, 23);
            this.cmbTimeZone.Items.AddRange(new object[] { TimeZoneInfo.Local });
            this.cmbTimeZone.SelectedIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Font = AppTheme.UIFont;
            this.btnOK.Location = new System.Drawing.Point(440, 140);
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "OLM File (*.olm)|*.olm";
            // 
            // BrowseForm
            // 
            this.ClientSize = new System.Drawing.Size(544, 180);
            this.AcceptButton = this.btnOK;
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.chkTimeZone);
            this.Controls.Add(this.cmbTimeZone);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select OLM File";
            this.Load += new System.EventHandler(this.BrowseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void BrowseForm_Load(object sender, EventArgs e)
        {
            // Skipping the local zone's Id keeps it from appearing twice, since
            // InitializeComponent already put it first in the list.
            foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
                if (zone.Id != TimeZoneInfo.Local.Id) cmbTimeZone.Items.Add(zone);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtFile.Text = openFileDialog1.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any existing file passes, .olm or not, because only the Browse dialog filters by
            // extension. A typed path is not checked.
            if (!File.Exists(txtFile.Text.Trim()))
            {
                MessageBox.Show("Please select an OLM file");
                return;
            }
            Program.OLMFile = txtFile.Text.Trim();
            Program.isTimeZoneUsed = chkTimeZone.Checked;
            // With the box unticked, selectedTimeZone is null whatever the list shows.
            Program.selectedTimeZone = chkTimeZone.Checked ? (TimeZoneInfo)cmbTimeZone.SelectedItem : null;
            this.Close();
        }
    }
}
