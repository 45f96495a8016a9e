// PLAIN STAND-IN, not a PST writer: no served package writes Outlook's PST format, and a writer would outgrow
// all of its callers. PersonalStorage keeps the folders and items that the export adds, and on Dispose writes
// at the chosen path a plain readable listing of each folder with each item's class and subject.
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { Appointments, Contacts, Tasks, Notes }

    public class FolderInfo
    {
        readonly List<FolderInfo> subFolders = new List<FolderInfo>();
        readonly List<IMapiMessageItem> items = new List<IMapiMessageItem>();

        internal FolderInfo(string displayName, string containerClass)
        {
            DisplayName = displayName;
            ContainerClass = containerClass;
        }

        public string DisplayName { get; private set; }
        public string ContainerClass { get; private set; }

        public FolderInfo GetSubFolder(string name)
        {
            return subFolders.Find(f => string.Equals(f.DisplayName, name, StringComparison.OrdinalIgnoreCase));
        }

        public FolderInfo AddSubFolder(string name) { return AddSubFolder(name, "IPF.Note"); }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var folder = new FolderInfo(name, containerClass);
            subFolders.Add(folder);
            return folder;
        }

        public void ChangeContainerClass(string containerClass) { ContainerClass = containerClass; }

        public void AddMapiMessageItem(IMapiMessageItem item) { items.Add(item); }

        internal void WriteListing(TextWriter writer, string path)
        {
            if (path.Length > 0)
                writer.WriteLine("Folder: " + path + " [" + ContainerClass + "]");
            foreach (IMapiMessageItem item in items)
                writer.WriteLine("  " + item.MessageClass + ": " + item.Subject);
            foreach (FolderInfo sub in subFolders)
                sub.WriteListing(writer, path.Length == 0 ? sub.DisplayName : path + "\\" + sub.DisplayName);
        }
    }

    public class PersonalStorage : IDisposable
    {
        static readonly string[] PredefinedClasses = { "IPF.Appointment", "IPF.Contact", "IPF.Task", "IPF.StickyNote" };
        readonly string path;

        PersonalStorage(string path)
        {
            this.path = path;
            RootFolder = new FolderInfo(string.Empty, "IPF.Note");
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            // Only an empty file is made here, and its contents come later on Dispose, unlike
            // Aspose.Email, whose PersonalStorage.Create makes an Outlook PST file.
            File.WriteAllText(path, string.Empty);
            return new PersonalStorage(path);
        }

        public FolderInfo RootFolder { get; private set; }
        readonly Dictionary<StandardIpmFolder, FolderInfo> predefined = new Dictionary<StandardIpmFolder, FolderInfo>();

        public FolderInfo GetPredefinedFolder(StandardIpmFolder folder)
        {
            FolderInfo found;
            return predefined.TryGetValue(folder, out found) ? found : null;
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            FolderInfo created = RootFolder.GetSubFolder(name) ?? RootFolder.AddSubFolder(name, PredefinedClasses[(int)folder]);
            created.ChangeContainerClass(PredefinedClasses[(int)folder]);
            predefined[folder] = created;
            return created;
        }

        /// <summary>
        /// Overwrites the file with a text listing of folder paths, container classes, item classes
        /// and subjects, whereas Aspose.Email's PersonalStorage holds the items themselves in a PST
        /// file.
        /// </summary>
        public void Dispose()
        {
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("PST stand-in listing (not a PST file)");
                RootFolder.WriteListing(writer, string.Empty);
            }
        }
    }
}
