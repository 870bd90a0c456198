using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace DSLCommon
{
    /// <summary>
    /// Text helpers for the documents sent to the store.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Drops the characters XML 1.0 does not allow, such as control characters other than tab
        /// and line breaks.
        /// </summary>
        public static string removeInvalidCharacters(string text)
        {
            return Regex.Replace(text, @"[^\x09\x0A\x0D\x20-\uFFFD]", string.Empty);
        }

        /// <summary>
        /// The SHA-256 digest of the UTF-8 text, as lowercase hexadecimal.
        /// </summary>
        public static string GetHashCodeFromString(string text)
        {
            using (var sha = SHA256.Create())
            {
                var hash = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    hash.Append(b.ToString("x2"));
                return hash.ToString();
            }
        }
    }
}
