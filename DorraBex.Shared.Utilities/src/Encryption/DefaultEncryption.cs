using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DorraBex.Shared.Encryption
{
    /// <summary>
    /// Symmetric encryption of text exchanged with a web service that shares the pass phrase:
    /// AES-256 in CBC mode with a new random IV in front of each cipher text, written as Base64.
    /// The key is derived from the pass phrase (PBKDF2, SHA-1, 1000 rounds).
    /// </summary>
    public class DefaultEncryption
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("DorraBex.Shared.Encryption");
        private readonly byte[] _key;

        public DefaultEncryption(string passPhrase)
        {
            if (passPhrase == null) throw new ArgumentNullException("passPhrase");
            using (var derive = new Rfc2898DeriveBytes(passPhrase, Salt, 1000))
            {
                _key = derive.GetBytes(32);
            }
        }

        public string[] Encrypt(string[] plainTexts)
        {
            return Array.ConvertAll(plainTexts, Encrypt);
        }

        /// <summary>
        /// Null stays null.
        /// </summary>
        public string Encrypt(string plainText)
        {
            if (plainText == null) return null;
            using (Aes aes = Aes.Create())
            {
                aes.Key = _key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws FormatException or CryptographicException when the text was not encrypted with
        /// the same pass phrase. Null stays null.
        /// </summary>
        public string Decrypt(string cipherText)
        {
            if (cipherText == null) return null;
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = _key;
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length) throw new CryptographicException("The cipher text is too short.");
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
