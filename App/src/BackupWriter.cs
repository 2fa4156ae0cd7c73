using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace App
{
    /// <summary>
    /// A zip archive of folders: AddFolder collects a folder's files (with its subfolders unless
    /// topOnly), Save writes them under their paths relative to RootFolder.
    /// </summary>
    public sealed class BackupWriter
    {
        private readonly List<string> files = new List<string>();

        public string RootFolder { get; set; }

        public void AddFolder(string folder, bool topOnly)
        {
            files.AddRange(Directory.GetFiles(folder, "*", topOnly ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories));
        }

        public void Save(string fileName)
        {
            using (ZipArchive archive = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    archive.CreateEntryFromFile(file, file.Substring(RootFolder.Length).TrimStart('\\', '/').Replace('\\', '/'));
                }
            }
        }
    }
}
