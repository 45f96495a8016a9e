// Stand-in for Aspose.Email: an IMAP client handed on to MailKit. Folder names use '/' between levels.
using System;
using MailKit;
using MailKit.Security;
using Aspose.Email.Tools;

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(IMailFolder folder) { Name = folder.FullName; }

        public string Name { get; private set; }
    }

    public class ImapClient : IDisposable
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        /// <summary>Connects to the server and logs in; throws when either fails.</summary>
        public ImapClient(string host, int port, string username, string password)
        {
            client.Connect(host, port, SecureSocketOptions.Auto);
            client.Authenticate(username, password);
        }

        string ServerName(string folderName)
        {
            return folderName.Replace('/', client.PersonalNamespaces[0].DirectorySeparator);
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            try
            {
                return new ImapFolderInfo(client.GetFolder(ServerName(folderName)));
            }
            catch (FolderNotFoundException)
            {
                return null;
            }
        }

        public void CreateFolder(string folderName)
        {
            int last = folderName.LastIndexOf('/');
            IMailFolder parent = last < 0 ? client.GetFolder(client.PersonalNamespaces[0]) : client.GetFolder(ServerName(folderName.Substring(0, last)));
            parent.Create(folderName.Substring(last + 1), true);
        }

        public void AppendMessage(string folderName, MailMessage message)
        {
            client.GetFolder(ServerName(folderName)).Append(MimeBuilder.ToMime(message));
        }

        public void Dispose()
        {
            if (client.IsConnected) client.Disconnect(true);
            client.Dispose();
        }
    }
}
