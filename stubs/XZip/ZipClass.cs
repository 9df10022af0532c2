// Stand-in for the XZip library's ZipClass, written from the project's callers; it hands on to System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace XZip
{
    public class ZipClass
    {
        public void UnPack(string zipFile, string folder, string password)
        {
            if (!string.IsNullOrEmpty(password))
                throw new NotSupportedException("XZip.ZipClass.UnPack: password-protected archives cannot be unpacked (" + zipFile + ")");
            Directory.CreateDirectory(folder);
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.Combine(folder, entry.FullName);
                    if (entry.Name.Length == 0)
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
        }
    }
}
