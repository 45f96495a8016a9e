/*
 * Uploads the sample archive to a private dovecot IMAP server through Export Options' Upload to
 * Cloud, then reads the mailboxes back with MailKit. ImapServer is an xUnit class fixture, so one
 * server serves all three tests. It takes a free loopback port, writes a user file and a config
 * into a fresh temporary directory, starts dovecot from that config, and stops it from the same
 * config on Dispose. Each test logs in as its own user, so the uploads land in separate maildirs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using Xunit;

namespace OLMFileExporter.Tests
{
    /// <summary>A dovecot IMAP server of the tests' own, on 127.0.0.1, with users newfolder, default and wrong (password secret).</summary>
    public sealed class ImapServer : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "dovecot_" + Guid.NewGuid().ToString("N"));
        public readonly int Port;

        public ImapServer()
        {
            // Binding port 0 lets the system pick a free port; the listener is then stopped so
            // that dovecot can bind the number it reported.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(dir);
            // The userdb below runs mail access as uid and gid mail, so the directory is opened to
            // every user for the maildirs under it.
            Run("chmod", "777 " + dir);
            File.WriteAllText(Path.Combine(dir, "users"), "newfolder:{PLAIN}secret\ndefault:{PLAIN}secret\nwrong:{PLAIN}secret\n");
            File.WriteAllText(Path.Combine(dir, "dovecot.conf"), string.Join("\n",
                "base_dir = " + dir + "/run", "state_dir = " + dir + "/state", "log_path = " + dir + "/dovecot.log",
                "protocols = imap", "listen = 127.0.0.1", "ssl = no", "disable_plaintext_auth = no", "first_valid_uid = 1",
                "mail_location = maildir:" + dir + "/mail/%u",
                "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN username_format=%u " + dir + "/users", "}",
                "userdb {", "  driver = static", "  args = uid=mail gid=mail home=" + dir + "/mail/%u", "}",
                "service imap-login {", "  inet_listener imap {", "    address = 127.0.0.1", "    port = " + Port, "  }", "}", ""));
            Run("dovecot", "-c " + dir + "/dovecot.conf");
        }

        /// <summary>
        /// Waits for the command to end and throws with the command line and exit code on any
        /// non-zero exit, so a failed dovecot start or stop fails the fixture.
        /// </summary>
        static void Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + args + " exited with " + p.ExitCode);
            }
        }

        /// <summary>The messages of a folder, read back with MailKit.</summary>
        public MimeKit.MimeMessage[] Read(string user, string folder)
        {
            using (var client = new ImapClient())
            {
                client.Connect("127.0.0.1", Port, MailKit.Security.SecureSocketOptions.None);
                client.Authenticate(user, "secret");
                // Tests write folder paths with '/', which is swapped for the server's separator;
                // with '.' as the separator, "Backup/Inbox" becomes "Backup.Inbox".
                char sep = client.PersonalNamespaces[0].DirectorySeparator;
                IMailFolder f = client.GetFolder(folder.Replace('/', sep));
                f.Open(FolderAccess.ReadOnly);
                // Reads every message by index, 0 to Count - 1.
                return Enumerable.Range(0, f.Count).Select(i => f.GetMessage(i)).ToArray();
            }
        }

        public void Dispose()
        {
            Run("dovecot", "-c " + dir + "/dovecot.conf stop");
        }
    }

    public class ImapTests : IClassFixture<ImapServer>
    {
        readonly ImapServer server;

        public ImapTests(ImapServer server)
        {
            this.server = server;
        }

        /// <summary>Export Options' Upload to Cloud (Imap), with the account dialog answered as given.</summary>
        Dialogs Upload(string user, string password, string newFolder)
        {
            // Cleared so that the upload logs in afresh rather than reusing a client from an
            // earlier test.
            Program.client = null;
            // The output is null because the upload writes no files; the account dialog is
            // answered when the export opens it.
            return Ui.Export("rdIMap", null, prepare: (d, f) => d.On<AuthenticateAccount>(aa =>
            {
                Ui.Get<TextBox>(aa, "txtServer").Text = "127.0.0.1";
                Ui.Get<TextBox>(aa, "txtPort").Text = server.Port.ToString();
                Ui.Get<TextBox>(aa, "txtUser").Text = user;
                Ui.Get<TextBox>(aa, "txtPassword").Text = password;
                if (newFolder != null)
                {
                    Ui.Get<RadioButton>(aa, "rdNewFolder").Checked = true;
                    Ui.Get<TextBox>(aa, "txtNewFolder").Text = newFolder;
                }
                Ui.Get<Button>(aa, "btnLogin").PerformClick();
                // The dialog is closed here if the login left it open, as after a failed login.
                if (aa.Visible) aa.Close();
                return true;
            }));
        }

        [Fact]
        public void Upload_IntoANewTopFolder_KeepsTheFolderTreeUnderIt()
        {
            Upload("newfolder", "secret", "Backup");
            var inbox = server.Read("newfolder", "Backup/Inbox");
            // Ten of the sample's twelve Inbox mails reach the server.
            Assert.Equal(10, inbox.Length);
            var first = inbox.Single(m => m.Subject == "Inbox mail 0");
            Assert.Equal("alice@example.com", first.From.Mailboxes.Single().Address);
            Assert.Equal("Body 0", first.TextBody.Trim());
            Assert.Equal(2, first.Attachments.Count());
            Assert.Equal("Project mail", server.Read("newfolder", "Backup/Inbox/Projects").Single().Subject);
        }

        [Fact]
        public void Upload_IntoTheDefaultFolders()
        {
            Upload("default", "secret", null);
            // Without a new folder, Inbox goes to the server's INBOX, while Projects is made as
            // Inbox/Projects.
            var inbox = server.Read("default", "INBOX");
            Assert.Equal(10, inbox.Length);
            Assert.Contains(inbox, m => m.Subject == "Inbox mail 9" && m.TextBody.Trim() == "Body 9");
            Assert.Equal("carol@example.com", server.Read("default", "Inbox/Projects").Single().From.Mailboxes.Single().Address);
        }

        [Fact]
        public void WrongPassword_IsRefusedAndNothingIsUploaded()
        {
            var dialogs = Upload("wrong", "not-the-password", null);
            // The message box caption is IMAP Account and its text starts with Login failed.
            Assert.StartsWith("IMAP Account|Login failed", dialogs.Messages[0]);
            // A refused login leaves no client behind.
            Assert.Null(Program.client);
            Assert.Empty(server.Read("wrong", "INBOX"));
        }
    }
}
