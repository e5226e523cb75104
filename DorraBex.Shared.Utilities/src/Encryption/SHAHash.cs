using System;
using System.Security.Cryptography;
using System.Text;

namespace DorraBex.Shared.Encryption
{
    /// <summary>
    /// SHA hashes of text, for password credentials and for file and folder names.
    /// </summary>
    public static class SHAHash
    {
        /// <summary>
        /// Base64 of the SHA-1 hash of the UTF-8 text.
        /// </summary>
        public static string Hash(string text)
        {
            if (text == null) throw new ArgumentNullException("text");

            using (SHA1 sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// The SHA-256 hash of the UTF-8 text as lower-case hex, which is safe in any file name.
        /// </summary>
        public static string GetSafeHashedKeyForFilenames(string text)
        {
            if (text == null) throw new ArgumentNullException("text");

            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder name = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    name.Append(b.ToString("x2"));
                }
                return name.ToString();
            }
        }
    }
}
