using System.IO;
using System.Text;

namespace Oblatec.library
{
    /// <summary>
    /// XORs a whole stream in place with the key's UTF-8 bytes, repeated from the stream's start.
    /// Running it twice with the same key gives the bytes back.
    /// </summary>
    internal static class XorHelper
    {
        public static void Run(Stream stream, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] data = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(data, 0, data.Length);

            for (int index = 0; index < data.Length; index++)
            {
                data[index] ^= keyBytes[index % keyBytes.Length];
            }

            // The stream is left at its start, so it can be opened as a zip straight away.
            stream.Position = 0;
            stream.Write(data, 0, data.Length);
            stream.Position = 0;
        }
    }
}
