using System.IO;
using System.IO.Compression;

namespace Oblatec.library
{
    /// <summary>
    /// Unpacks downloaded book files. A book file is GZip-compressed, so Decompress hands back a
    /// GZip stream that reads the unpacked bytes from the file stream.
    /// </summary>
    internal static class GZipHelper
    {
        public static Stream Decompress(Stream stream)
        {
            return new GZipStream(stream, CompressionMode.Decompress);
        }

        public static byte[] StreamToByteArray(Stream stream)
        {
            // Reads from the stream's current position to its end.
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return buffer.ToArray();
        }
    }
}
