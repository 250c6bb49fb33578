// Stand-in for Aspose.Email's PersonalStorage (a paid library; no served package writes PST):
// only the members this program calls. The store keeps its folders and messages in memory and
// Dispose writes them to the path as a zip archive: an entry per folder, one "folder/path/N.eml"
// per message and DisplayName.txt, so that unzip shows what was converted.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Email.Outlook;

namespace Aspose.Email.Outlook.Pst
{
    public enum FileFormatVersion
    {
        Ansi,
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox
    }

    public class MessageStore
    {
        internal string DisplayName = string.Empty;

        public void ChangeDisplayName(string displayName)
        {
            DisplayName = displayName;
        }
    }

    public class FolderInfo
    {
        internal readonly string Path;
        internal readonly List<FolderInfo> SubFolders = new List<FolderInfo>();
        internal readonly List<byte[]> Messages = new List<byte[]>();

        internal FolderInfo(string path)
        {
            Path = path;
        }

        public FolderInfo GetSubFolder(string name)
        {
            return SubFolders.Find(folder => folder.Path == Path + name + "/");
        }

        public FolderInfo AddSubFolder(string name)
        {
            FolderInfo folder = new FolderInfo(Path + name + "/");
            SubFolders.Add(folder);
            return folder;
        }

        /// <summary>
        /// Aspose returns the new message's entry ID; this stub returns the zip entry name, e.g.
        /// "Mail/home.mbox/3.eml" for a folder's third message.
        /// </summary>
        public string AddMessage(MapiMessage message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                message.Mail.Mime.WriteTo(stream);
                Messages.Add(stream.ToArray());
            }
            return Path + Messages.Count + ".eml";
        }

        internal void WriteTo(ZipArchive archive)
        {
            archive.CreateEntry(Path);
            for (int i = 0; i < Messages.Count; i++)
            {
                using (Stream entry = archive.CreateEntry(Path + (i + 1) + ".eml").Open())
                    entry.Write(Messages[i], 0, Messages[i].Length);
            }
            foreach (FolderInfo folder in SubFolders)
                folder.WriteTo(archive);
        }
    }

    public class PersonalStorage : IDisposable
    {
        private readonly FileStream file;
        private readonly FolderInfo root = new FolderInfo(string.Empty);

        public MessageStore Store { get; } = new MessageStore();

        private PersonalStorage(string path)
        {
            file = File.Create(path);
        }

        /// <summary>
        /// version is ignored: Aspose writes an ANSI or Unicode PST by it, while this stub always
        /// writes the same zip.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage(path);
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folderType)
        {
            return root.GetSubFolder(name) ?? root.AddSubFolder(name);
        }

        public FolderInfo GetPredefinedFolder(StandardIpmFolder folderType)
        {
            return CreatePredefinedFolder(folderType.ToString(), folderType);
        }

        public void Dispose()
        {
            using (ZipArchive archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                using (Stream entry = archive.CreateEntry("DisplayName.txt").Open())
                {
                    byte[] name = Encoding.UTF8.GetBytes(Store.DisplayName);
                    entry.Write(name, 0, name.Length);
                }
                foreach (FolderInfo folder in root.SubFolders)
                    folder.WriteTo(archive);
            }
        }
    }
}
