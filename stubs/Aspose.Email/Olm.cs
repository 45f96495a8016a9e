// Stand-in for Aspose.Email: reads an Outlook for Mac archive (.olm) for real. An .olm file is a ZIP archive;
// each folder of the archive is a mail folder, and each .xml file in it holds items (see OpfReader).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Aspose.Email.Mapi;
using Aspose.Email.Storage;

namespace Aspose.Email.Storage.Olm
{
    public class OlmFolder
    {
        public string Name { get; internal set; }
        /// <summary>The names from the top folder down, joined by backslashes.</summary>
        public string Path { get; internal set; }
        public bool HasMessages { get; internal set; }
        public List<OlmFolder> SubFolders { get; } = new List<OlmFolder>();
        /// <summary>The folder's directory inside the archive, such as "Inbox/Projects/".</summary>
        internal string EntryPrefix { get; set; }
    }

    public class OlmStorage : IDisposable
    {
        readonly Stream stream;
        readonly bool ownsStream;
        readonly ZipArchive archive;

        public OlmStorage(string path)
            : this(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), true) { }

        public OlmStorage(Stream stream) : this(stream, false) { }

        OlmStorage(Stream stream, bool ownsStream)
        {
            this.stream = stream;
            this.ownsStream = ownsStream;
            try
            {
                archive = new ZipArchive(stream, ZipArchiveMode.Read, true);
                FolderHierarchy = BuildFolders();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>The top-level folders, each with its subfolders.</summary>
        public List<OlmFolder> FolderHierarchy { get; private set; }

        List<OlmFolder> BuildFolders()
        {
            var top = new List<OlmFolder>();
            var byPrefix = new Dictionary<string, OlmFolder>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string[] parts = entry.FullName.Split('/');
                OlmFolder parent = null;
                string prefix = string.Empty;
                for (int i = 0; i < parts.Length - 1 && !OpfReader.IsAttachmentFolder(parts[i]); i++)
                {
                    prefix += parts[i] + "/";
                    OlmFolder folder;
                    if (!byPrefix.TryGetValue(prefix, out folder))
                    {
                        folder = new OlmFolder { Name = parts[i], EntryPrefix = prefix, Path = parent == null ? parts[i] : parent.Path + "\\" + parts[i] };
                        byPrefix.Add(prefix, folder);
                        (parent == null ? top : parent.SubFolders).Add(folder);
                    }
                    if (i == parts.Length - 2 && OpfReader.IsItemFile(parts[i + 1]))
                        folder.HasMessages = true;
                    parent = folder;
                }
            }
            return top;
        }

        /// <summary>The items of a folder, which may come from another OlmStorage of the same file.</summary>
        public IEnumerable<MapiMessage> EnumerateMessages(OlmFolder folder)
        {
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string name = entry.FullName;
                if (name.StartsWith(folder.EntryPrefix, StringComparison.Ordinal) && name.IndexOf('/', folder.EntryPrefix.Length) < 0
                    && OpfReader.IsItemFile(entry.Name))
                {
                    foreach (MapiMessage msg in OpfReader.Read(entry, archive, folder.EntryPrefix))
                        yield return msg;
                }
            }
        }

        public void Dispose()
        {
            if (archive != null) archive.Dispose();
            if (ownsStream) stream.Dispose();
        }
    }
}
