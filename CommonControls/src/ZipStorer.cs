using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CommonControls
{
    /// <summary>
    /// Reads a zip package (the downloaded installer) through the framework's ZipArchive.
    /// </summary>
    public class ZipStorer
    {
        public class ZipFileEntry
        {
            public string FilenameInZip;
            public ulong FileSize;
            internal ZipArchiveEntry Entry;
        }

        private FileStream m_Stream;
        private ZipArchive m_Archive;

        /// <summary>
        /// Opens an existing zip file with the given file access. Entries are only read.
        /// </summary>
        public static ZipStorer Open(string filename, FileAccess access)
        {
            var zip = new ZipStorer();
            zip.m_Stream = new FileStream(filename, FileMode.Open, access);
            zip.m_Archive = new ZipArchive(zip.m_Stream, ZipArchiveMode.Read, true);
            return zip;
        }

        /// <summary>
        /// One entry per file or folder in the archive, in stored order.
        /// </summary>
        public List<ZipFileEntry> ReadCentralDir()
        {
            var entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in m_Archive.Entries)
            {
                entries.Add(new ZipFileEntry
                {
                    FilenameInZip = entry.FullName,
                    FileSize = (ulong)entry.Length,
                    Entry = entry
                });
            }
            return entries;
        }

        /// <summary>
        /// Writes the entry's contents to filename, replacing an existing file. A folder entry
        /// (name ending in '/') creates the folder.
        /// </summary>
        public void ExtractFile(ZipFileEntry entry, string filename)
        {
            if (entry.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(filename);
                return;
            }

            using (Stream input = entry.Entry.Open())
            using (FileStream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                input.CopyTo(output);
            }
        }

        public void Close()
        {
            m_Archive.Dispose();
            m_Stream.Dispose();
        }
    }
}
