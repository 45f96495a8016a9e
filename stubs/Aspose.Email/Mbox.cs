// Stand-in for Aspose.Email: writes mbox files in mboxrd form, the messages as MIME made by MimeKit.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Tools;

namespace Aspose.Email.Storage.Mbox
{
    public abstract class MboxStorageWriter : IDisposable
    {
        static readonly Regex FromLine = new Regex("^>*From ");
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        readonly StreamWriter writer;

        protected MboxStorageWriter(string path, bool append)
        {
            writer = new StreamWriter(path, append, Latin1) { NewLine = "\n" };
        }

        public void WriteMessage(MailMessage message)
        {
            string sender = message.From != null && message.From.Address.Length > 0 ? message.From.Address : "MAILER-DAEMON";
            DateTime date = message.Date == default(DateTime) ? DateTime.UtcNow : message.Date;
            writer.WriteLine("From " + sender + " " + date.ToString("ddd MMM d HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture));
            string text = Latin1.GetString(MimeBuilder.ToUnixBytes(message)).TrimEnd('\n');
            foreach (string line in text.Split('\n'))
                writer.WriteLine(FromLine.IsMatch(line) ? ">" + line : line);
            writer.WriteLine();
        }

        public void Dispose() { writer.Dispose(); }
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string path, bool append) : base(path, append) { }
    }
}
