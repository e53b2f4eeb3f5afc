// Stand-in for the outside zip reader the program carried in its own namespace (ZipStorer). It has
// only the members MainWindow.LoadBook calls and hands the work on to
// System.IO.Compression.ZipArchive; none of the original code is reproduced.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Oblatec.library
{
    public class ZipStorer
    {
        public struct ZipFileEntry
        {
            public string FilenameInZip;
        }

        private ZipArchive archive;

        // LoadBook opens for reading only, so the access argument is not looked at.
        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            return new ZipStorer { archive = new ZipArchive(stream, ZipArchiveMode.Read) };
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            return archive.Entries.Select(entry => new ZipFileEntry { FilenameInZip = entry.FullName }).ToList();
        }

        public bool ExtractFile(ZipFileEntry entry, Stream stream)
        {
            using (Stream source = archive.GetEntry(entry.FilenameInZip).Open())
            {
                source.CopyTo(stream);
            }

            return true;
        }

        // Nothing is written to an archive opened for reading.
        public void Flush()
        {
        }

        // Also closes the stream the archive was opened on.
        public void Close()
        {
            archive.Dispose();
        }
    }
}
