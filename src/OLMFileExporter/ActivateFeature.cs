/*
 * Clicking Activate trims the typed key and passes it to LicenceServer.Activate. The dialog stays
 * open whatever the answer.
 */
using System;
using System.Windows.Forms;

namespace OLMFileExporter
{
    /// <summary>
    /// Sends an activation key to the licence server. This build writes no licence: a key that is refused is said so.
    /// </summary>
    public class ActivateFeature : Form
    {
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnActivate;

        public ActivateFeature()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Font = AppTheme.UIFont;
            this.lblKey.Location = new System.Drawing.Point(12, 15);
            this.lblKey.Text = "Activation Key";
            // 
            // txtKey
            // 
            this.txtKey.Font = AppTheme.UIFont;
            this.txtKey.Location = new System.Drawing.Point(12, 38);
            this.txtKey.Size = new System.Drawing.Size(360, 23);
            // 
            // btnActivate
            // 
            this.btnActivate.Font = AppTheme.UIFont;
            this.btnActivate.Location = new System.Drawing.Point(282, 75);
            this.btnActivate.Size = new System.Drawing.Size(90, 27);
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // ActivateFeature
            // 
            this.ClientSize = new System.Drawing.Size(384, 114);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnActivate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // Only a false result is reported. On success no message is shown and the form is not
            // closed.
            if (!LicenceServer.Activate(txtKey.Text.Trim()))
                MessageBox.Show("The licence server refused this activation key.", "Activate");
        }
    }
}
