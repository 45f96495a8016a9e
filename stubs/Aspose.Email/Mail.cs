// Stand-in for Aspose.Email (a paid library that no registry here serves): the mail types that the program calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace Aspose.Email
{
    public class MailAddress
    {
        public MailAddress(string address, string displayName)
        {
            Address = address ?? string.Empty;
            DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; set; }
        public string DisplayName { get; set; }
        public string OriginalAddressString
        {
            get { return DisplayName.Length == 0 ? Address : DisplayName + " <" + Address + ">"; }
        }
    }

    public class MailAddressCollection : List<MailAddress> { }

    public class Attachment
    {
        public Attachment(Stream contentStream, string name)
        {
            var copy = new MemoryStream();
            contentStream.CopyTo(copy);
            Content = copy.ToArray();
            Name = name;
        }

        public string Name { get; set; }
        internal byte[] Content { get; private set; }
    }

    public class AttachmentCollection : List<Attachment> { }

    public class MailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HtmlBody { get; set; }
        public MailAddress From { get; set; }
        public MailAddress Sender { get; set; }
        public MailAddressCollection To { get; } = new MailAddressCollection();
        public MailAddressCollection CC { get; } = new MailAddressCollection();
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();
        public NameValueCollection Headers { get; } = new NameValueCollection();
        public DateTime Date { get; set; }
        public bool IsDraft { get; set; }
    }

    public class MailConversionOptions
    {
        public bool PreserveEmbeddedMessageFormat { get; set; }
    }

    public enum SaveFormat { Eml, Emlx, Msg }

    public class SaveOptions
    {
        SaveOptions(SaveFormat format) { Format = format; }

        public SaveFormat Format { get; private set; }
        public static SaveOptions DefaultEml { get { return new SaveOptions(SaveFormat.Eml); } }
        public static SaveOptions DefaultEmlx { get { return new SaveOptions(SaveFormat.Emlx); } }
        public static SaveOptions DefaultMsg { get { return new SaveOptions(SaveFormat.Msg); } }
    }

    /// <summary>The library's own licence: this stand-in takes none, so every licence is refused.</summary>
    public class License
    {
        public void SetLicense(string licenseName)
        {
            // Aspose.Email applies a valid licence file here; this stub throws for any name.
            throw new InvalidOperationException("This stand-in library takes no licence: " + licenseName);
        }
    }
}
