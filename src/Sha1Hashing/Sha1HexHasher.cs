using System.Security.Cryptography;
using System.Text;

namespace Sha1Hashing
{
    internal class Sha1HexHasher
    {
        /**<summary>Computes the SHA-1 hash of the input string.</summary>*/
        private static byte[] ComputeSha1(string Str)
        {
            return SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Str));
        }

        /**<summary>Returns the SHA-1 hash of the given string as a hex string.</summary>*/
        public static string ToHexString(object Str)
        {
            StringBuilder stringBuilder = new StringBuilder();
            byte[] byteArFromStr = Sha1HexHasher.ComputeSha1((string) Str);
            int index = 0;
            while (index < byteArFromStr.Length)
            {
                stringBuilder.Append(byteArFromStr[index].ToString("x2"));
                ++index;
            }
            return stringBuilder.ToString();
        }
    }
}
