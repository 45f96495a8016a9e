/*
 * Collects server, port, user and password. When Login is clicked, it tries to connect and log in
 * through ImapClient, and on success hands the connected client and the folder choice to Program's
 * shared fields for the later upload. A failed login shows the error and keeps the dialog open
 * with the typed fields, so the user can retry.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace OLMFileExporter
{
    /// <summary>
    /// Export Options > Upload to Cloud (Imap): logs in to the IMAP account and chooses where the mails go.
    /// </summary>
    public class AuthenticateAccount : Form
    {
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.RadioButton rdDefaultFolders;
        private System.Windows.Forms.RadioButton rdNewFolder;
        private System.Windows.Forms.TextBox txtNewFolder;
        private System.Windows.Forms.Button btnLogin;

        public AuthenticateAccount()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.rdDefaultFolders = new System.Windows.Forms.RadioButton();
            this.rdNewFolder = new System.Windows.Forms.RadioButton();
            this.txtNewFolder = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            AddField(this.lblServer, "IMAP Server", this.txtServer, 15);
            AddField(this.lblPort, "Port", this.txtPort, 45);
            this.txtPort.Text = "993";
            AddField(this.lblUser, "User Name", this.txtUser, 75);
            AddField(this.lblPassword, "Password", this.txtPassword, 105);
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // rdDefaultFolders
            // 
            this.rdDefaultFolders.AutoSize = true;
            this.rdDefaultFolders.Checked = true;
            this.rdDefaultFolders.Font = AppTheme.UIFont;
            this.rdDefaultFolders.Location = new System.Drawing.Point(12, 140);
            this.rdDefaultFolders.Text = "Upload into the default folders";
            // 
            // rdNewFolder
            // 
            this.rdNewFolder.AutoSize = true;
            this.rdNewFolder.Font = AppTheme.UIFont;
            this.rdNewFolder.Location = new System.Drawing.Point(12, 168);
            this.rdNewFolder.Text = "Upload into a new folder:";
            // 
            // txtNewFolder
            // 
            this.txtNewFolder.Font = AppTheme.UIFont;
            this.txtNewFolder.Location = new System.Drawing.Point(200, 166);
            this.txtNewFolder.Size = new System.Drawing.Size(170, 23);
            // 
            // btnLogin
            // 
            this.btnLogin.Font = AppTheme.UIFont;
            this.btnLogin.Location = new System.Drawing.Point(280, 205);
            this.btnLogin.Size = new System.Drawing.Size(90, 27);
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // AuthenticateAccount
            // 
            this.ClientSize = new System.Drawing.Size(384, 245);
            this.Controls.Add(this.rdDefaultFolders);
            this.Controls.Add(this.rdNewFolder);
            this.Controls.Add(this.txtNewFolder);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IMAP Account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Puts a label and its text box on one row at the given top, with the label 3 pixels lower
        /// to line up with the box's text. Both are added to Controls here, which is why
        /// InitializeComponent adds only the other controls itself.
        /// </summary>
        private void AddField(Label label, string text, TextBox box, int top)
        {
            label.AutoSize = true;
            label.Font = AppTheme.UIFont;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = text;
            box.Font = AppTheme.UIFont;
            box.Location = new System.Drawing.Point(120, top);
            box.Size = new System.Drawing.Size(250, 23);
            this.Controls.Add(label);
            this.Controls.Add(box);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            ImapClient client;
            try
            {
                // int.Parse is inside the try, so a port that is not a number, such as "99x",
                // fails like a refused login and shows the parse error's message.
                client = new ImapClient(txtServer.Text.Trim(), int.Parse(txtPort.Text.Trim()), txtUser.Text.Trim(), txtPassword.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Login failed: " + ex.Message, "IMAP Account");
                return;
            }
            // Program's fields change only after a successful login. The new folder name is stored
            // even when the default folders option is chosen.
            Program.client = client;
            Program.isDefaultFoldersIMAP = rdDefaultFolders.Checked;
            Program.isNewFolder = rdNewFolder.Checked;
            Program.strNewFolder = txtNewFolder.Text.Trim();
            this.Close();
        }
    }
}
