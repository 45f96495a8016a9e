// Stand-in for Aspose.Email: MIME output for EML, MBOX and IMAP, handed on to MimeKit.
using System;
using System.IO;
using MimeKit;

namespace Aspose.Email.Tools
{
    internal static class MimeBuilder
    {
        internal static MimeMessage ToMime(MailMessage mail)
        {
            var mime = new MimeMessage();
            AddAddress(mime.From, mail.From);
            foreach (MailAddress to in mail.To) AddAddress(mime.To, to);
            foreach (MailAddress cc in mail.CC) AddAddress(mime.Cc, cc);
            mime.Subject = mail.Subject ?? string.Empty;
            if (mail.Date != default(DateTime)) mime.Date = mail.Date;
            var body = new BodyBuilder { TextBody = mail.Body, HtmlBody = string.IsNullOrEmpty(mail.HtmlBody) ? null : mail.HtmlBody };
            foreach (Attachment att in mail.Attachments) body.Attachments.Add(att.Name, att.Content);
            mime.Body = body.ToMessageBody();
            return mime;
        }

        static void AddAddress(InternetAddressList list, MailAddress address)
        {
            if (address != null && address.Address.Length > 0)
                list.Add(new MailboxAddress(address.DisplayName, address.Address));
        }

        /// <summary>The message as MIME text with Unix line ends, as an mbox file holds it.</summary>
        internal static byte[] ToUnixBytes(MailMessage mail)
        {
            var options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Unix;
            using (var stream = new MemoryStream())
            {
                ToMime(mail).WriteTo(options, stream);
                return stream.ToArray();
            }
        }
    }
}
