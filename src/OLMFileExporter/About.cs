/*
 * Shows a fixed-size About dialog: its text names the product, says Trial or Full Version from
 * Program.isDemo, and lists the export formats. OK closes it.
 */
using System;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Help > About Us.
    /// </summary>
    public class About : Form
    {
        private System.Windows.Forms.Label lblAbout;
        private System.Windows.Forms.Button btnOK;

        public About()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblAbout = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Font = AppTheme.UIFont;
            this.lblAbout.Location = new System.Drawing.Point(12, 15);
            this.lblAbout.Size = new System.Drawing.Size(360, 60);
            this.lblAbout.Text = "OLM Converter 8.0" + Environment.NewLine + (Program.isDemo ? "Trial Version" : "Full Version")
                + Environment.NewLine + "Exports Outlook for Mac archives (.olm) to PST, EML, EMLX, MSG, MBOX and IMAP.";
            // 
            // btnOK
            // 
            this.btnOK.Font = AppTheme.UIFont;
            this.btnOK.Location = new System.Drawing.Point(282, 85);
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // About
            // 
            this.ClientSize = new System.Drawing.Size(384, 124);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
