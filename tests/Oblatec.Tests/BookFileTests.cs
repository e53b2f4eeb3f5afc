/*
 * Packs an html book and an image into a zip, XORs it with a key and GZip-compresses it. It then
 * undoes each layer in reverse with GZipHelper, XorHelper and ZipStorer, the key making a round
 * trip through CryptoHelper, and checks that the html entry comes back unchanged.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using CipherHelpers;
using Oblatec.library;
using Xunit;

namespace Oblatec.Tests
{
    public class BookFileTests
    {
        [Fact]
        public void HtmlBookComesBackThroughTheStepsOfLoadBook()
        {
            var html = "<html><body><p>متن کتاب</p><img id=\"cover\"/></body></html>";
            var key = "کلید-1234";

            // The book: a zip with the html and an image, XORed with the key's UTF-8 bytes, then
            // GZip-compressed.
            var zip = new MemoryStream();
            // The true keeps zip open after the archive is disposed, and that disposal writes the
            // central directory, so ToArray then holds a complete zip.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("book.html").Open()))
                    writer.Write(html);
                using (var image = archive.CreateEntry("cover.png").Open())
                    image.Write(new byte[] { 137, 80, 78, 71 }, 0, 4);
            }
            var bytes = zip.ToArray();
            var keyBytes = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] ^= keyBytes[i % keyBytes.Length];
            var file = new MemoryStream();
            // Disposing the GZipStream flushes its last block, and leaveOpen keeps file usable, so
            // it can be rewound and read back.
            using (var gzip = new GZipStream(file, CompressionMode.Compress, true))
                gzip.Write(bytes, 0, bytes.Length);
            file.Position = 0;
            var encryptedKey = CryptoHelper.EncryptText(key, "shared");

            var memoryStream = new MemoryStream(GZipHelper.StreamToByteArray(GZipHelper.Decompress(file)));
            // The same repeating XOR run a second time restores the zip bytes, and the stream is
            // left at position 0 for ZipStorer.
            XorHelper.Run(memoryStream, CryptoHelper.DecryptText(encryptedKey, "shared"));
            var zs = ZipStorer.Open(memoryStream, FileAccess.Read);
            var entry = zs.ReadCentralDir().Find(e => Path.GetExtension(e.FilenameInZip) == ".html");
            var extracted = new MemoryStream();
            zs.ExtractFile(entry, extracted);
            extracted.Seek(0, SeekOrigin.Begin);

            Assert.Equal(html, new StreamReader(extracted, Encoding.UTF8).ReadToEnd());
            zs.Close();
        }
    }
}
