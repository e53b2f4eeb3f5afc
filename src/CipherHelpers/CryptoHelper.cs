/*
 * Encrypts and decrypts text and byte arrays through RijndaelCrypt, reads a stream into a byte
 * array, returns a fingerprint string from FingerPrint.Value, and shortens text to a character
 * limit on word boundaries. Each public method casts its object arguments and hands the real work
 * to a one-line internal helper that makes the single library call. A new RijndaelCrypt is built
 * from the key string on every call, so no crypt state is kept between calls.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Oblatec.library.security;

namespace CipherHelpers
{
    internal static class CryptoHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFingerPrint()
        {
            // The cast throws InvalidCastException if FingerPrint.Value returns something other
            // than a string.
            return (string)LoadFingerPrint();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadAllBytes(object source)
        {
            MemoryStream buffer = new MemoryStream();
            try
            {
                // CopyTo reads from the source's current position to its end; the source is
                // neither rewound nor disposed here.
                CopyStream(source, buffer);
                // ToArray returns a copy, so the array stays usable after the finally block
                // disposes the buffer.
                return (byte[])ToByteArray(buffer);
            }
            finally
            {
                if (buffer != null)
                {
                    DisposeObject(buffer);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptText(object text, object key)
        {
            // A fresh instance per call means any key string may be passed on each call without
            // affecting other calls.
            RijndaelCrypt crypt = new RijndaelCrypt((string)key);
            return (string)EncryptWith(crypt, text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptText(object text, object key)
        {
            RijndaelCrypt crypt = new RijndaelCrypt((string)key);
            return (string)DecryptWith(crypt, text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] DecryptFile(object data, object key)
        {
            RijndaelCrypt crypt = new RijndaelCrypt((string)key);
            return (byte[])DecryptFileWith(crypt, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TruncateToWordLimit(object text, int limit)
        {
            // Text within the limit comes back unchanged with no suffix, and null text throws at
            // the Length access.
            if (GetLength(text) <= limit)
            {
                return (string)text;
            }

            string result = "";
            // Consecutive spaces yield empty words, which add only a separator while the result is
            // still below the limit.
            string[] words = (string[])SplitString(text, new char[] { ' ' });

            for (int index = 0; index < words.Length; index++)
            {
                string word = words[index];
                // The check counts separators already appended but not the one after this word.
                // For example, with limit 10 and a result of length 5, a 4-letter word is kept (9
                // < 10) and a 5-letter word ends the loop, so later shorter words are never tried.
                if (GetLength(result) + GetLength(word) >= limit)
                {
                    break;
                }

                result = (string)ConcatThree(result, word, LookupString(10226));
            }

            // TrimEnd with an empty array removes trailing white space. The suffix from id 10232
            // is then appended, so the output can exceed the limit, and if the first word alone
            // reaches the limit the output is just the suffix.
            return (string)ConcatTwo(TrimTrailing(result, new char[0]), LookupString(10232));
        }

        /// <summary>
        /// The shared key, which the obfuscator hid as int char codes. None of the hidden codes is
        /// given here, so the array is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int[] uZRcdV0rn3() => new int[0];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFingerPrint()
        {
            return FingerPrint.Value();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArrayFromHandle(object array, RuntimeFieldHandle handle)
        {
            RuntimeHelpers.InitializeArray((Array)array, handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyStream(object source, object target) => ((Stream)source).CopyTo((Stream)target);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object stream) => ((MemoryStream)stream).ToArray();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object value) => ((IDisposable)value).Dispose();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptWith(object crypt, object text) => ((RijndaelCrypt)crypt).Encrypt((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptWith(object crypt, object text) => ((RijndaelCrypt)crypt).Decrypt((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptFileWith(object crypt, object data) => ((RijndaelCrypt)crypt).DecryptFile((byte[])data);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object text) => ((string)text).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);
        /// <summary>
        /// Only the truncation uses this lookup, with id 10226 after each kept word and id 10232 as
        /// the final suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupString(int id) => StringResources.StringLookup.n8nXKF5fEt(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third) => string.Concat((string)first, (string)second, (string)third);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimTrailing(object text, object trimChars) => ((string)text).TrimEnd((char[])trimChars);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second) => string.Concat((string)first, (string)second);
    }
}
