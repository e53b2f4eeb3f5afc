/*
 * Checks CryptoHelper's round trips for text and file encryption, its word-limited truncation and
 * Sha1HexHasher's hex digest.
 */
using System.IO;
using System.Text;
using CipherHelpers;
using Sha1Hashing;
using Xunit;

namespace Oblatec.Tests
{
    public class CryptoHelperTests
    {
        [Fact]
        public void EncryptedTextComesBackOnlyWithTheSameKey()
        {
            var encrypted = CryptoHelper.EncryptText("کتاب user@example.com", "key-one");

            Assert.Equal("کتاب user@example.com", CryptoHelper.DecryptText(encrypted, "key-one"));
            // A wrong key gives null rather than an exception or scrambled text.
            Assert.Null(CryptoHelper.DecryptText(encrypted, "key-two"));
        }

        [Fact]
        public void DecryptFileReadsTheBytesOfAStreamAsLoadPdfBookDoes()
        {
            var content = "%PDF-1.4 some pages";
            // The Base64 text from EncryptText is turned into raw bytes, so DecryptFile must
            // accept the same encrypted data in byte form.
            var encrypted = System.Convert.FromBase64String(CryptoHelper.EncryptText(content, "book-key"));

            var bytes = CryptoHelper.ReadAllBytes(new MemoryStream(encrypted));

            Assert.Equal(content, Encoding.UTF8.GetString(CryptoHelper.DecryptFile(bytes, "book-key")));
        }

        [Fact]
        public void TruncateToWordLimitCutsAtAWordAndAppendsTheMarker()
        {
            var marker = (string)CryptoHelper.LookupString(10232);

            Assert.Equal("short text", CryptoHelper.TruncateToWordLimit("short text", 20));

            // A 14-character limit on this 25-character text forces a cut; the test only pins that
            // the result starts with first, stops before third and ends with the marker.
            var cut = CryptoHelper.TruncateToWordLimit("first second third fourth", 14);
            Assert.EndsWith(marker, cut);
            Assert.StartsWith("first", cut);
            Assert.DoesNotContain("third", cut);
        }

        [Fact]
        public void Sha1HexHasherGivesTheKnownDigest()
        {
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Sha1HexHasher.ToHexString("abc"));
        }
    }
}
