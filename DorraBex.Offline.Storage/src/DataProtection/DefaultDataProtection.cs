/*
 * Encrypts and authenticates byte arrays through one shared instance. A pass phrase is stretched
 * with PBKDF2 into two 32-byte keys, one for AES and one for HMAC-SHA256. The instance holds the
 * current pair, set to the generic phrase's keys at construction, while the overloads taking a
 * pass phrase derive a fresh pair on each call and leave the held pair alone. Encryption and
 * authentication are separate calls, so data must be unwrapped in the reverse order it was
 * wrapped: a caller that encrypts and then appends a code must remove the code before decrypting.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DorraBex.Offline.Storage.DataProtection
{
    /// <summary>
    /// Encrypts stored data (AES-256, a new random IV in front of every cipher text) and guards it
    /// with an HMAC-SHA256 code. Both keys are derived from a pass phrase: the application's generic
    /// one unless a caller passes its own, such as a user's encryption key.
    /// </summary>
    public class DefaultDataProtection
    {
        private const string GenericPassPhrase = "DorraBex.Offline.Storage";
        /// <summary>
        /// HMAC-SHA256 gives 32 bytes, and RemoveMAC splits exactly this many bytes off the end of
        /// the data.
        /// </summary>
        private const int MacLength = 32;
        /// <summary>
        /// The salt is fixed, so the same pass phrase derives the same keys in every run and data
        /// protected earlier can be read later.
        /// </summary>
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("DorraBex.Offline.Storage.DataProtection");
        private static readonly DefaultDataProtection instance = new DefaultDataProtection();

        /// <summary>
        /// Guards the key pair so a caller never sees one phrase's encryption key together with
        /// another phrase's MAC key.
        /// </summary>
        private readonly object _lock = new object();
        private byte[] _encryptionKey;
        private byte[] _macKey;

        private DefaultDataProtection()
        {
            SetGenericEncryptionKey();
        }

        public static DefaultDataProtection Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Goes back to the application's generic key, as when no user is logged in.
        /// </summary>
        public void SetGenericEncryptionKey()
        {
            // The slow derivation runs outside the lock, and only the swap of both keys is locked.
            byte[][] keys = DeriveKeys(GenericPassPhrase);
            lock (_lock)
            {
                _encryptionKey = keys[0];
                _macKey = keys[1];
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            return Encrypt(data, CurrentKeys()[0]);
        }

        public byte[] Encrypt(byte[] data, string passPhrase)
        {
            return Encrypt(data, DeriveKeys(passPhrase)[0]);
        }

        /// <summary>
        /// Throws CryptographicException when the data was not encrypted with the same key.
        /// </summary>
        public byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, CurrentKeys()[0]);
        }

        public byte[] Decrypt(byte[] data, string passPhrase)
        {
            return Decrypt(data, DeriveKeys(passPhrase)[0]);
        }

        public byte[] AppendMAC(byte[] data)
        {
            return AppendMAC(data, CurrentKeys()[1]);
        }

        public byte[] AppendMAC(byte[] data, string passPhrase)
        {
            return AppendMAC(data, DeriveKeys(passPhrase)[1]);
        }

        /// <summary>
        /// Strips the code added by AppendMAC; throws CryptographicException when it does not match
        /// the data, i.e. the data was changed or protected with another key.
        /// </summary>
        public byte[] RemoveMAC(byte[] data)
        {
            return RemoveMAC(data, CurrentKeys()[1]);
        }

        public byte[] RemoveMAC(byte[] data, string passPhrase)
        {
            return RemoveMAC(data, DeriveKeys(passPhrase)[1]);
        }

        private byte[][] CurrentKeys()
        {
            lock (_lock)
            {
                // A snapshot of both keys taken together, so a key change during a call does not
                // affect that call.
                return new[] { _encryptionKey, _macKey };
            }
        }

        private static byte[][] DeriveKeys(string passPhrase)
        {
            // An empty pass phrase is refused as well as a null one.
            if (string.IsNullOrEmpty(passPhrase)) throw new ArgumentNullException("passPhrase");

            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passPhrase, Salt, 1000))
            {
                // Successive GetBytes calls continue one PBKDF2 output, so the first 32 bytes
                // become the AES-256 key and the next 32 bytes the HMAC key.
                return new[] { derive.GetBytes(32), derive.GetBytes(32) };
            }
        }

        private static byte[] Encrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // A new IV on each call makes two encryptions of the same data differ; it is
                // written unencrypted in front so Decrypt can read it back. For example, 20 data
                // bytes pad to 32 cipher bytes, giving 16 + 32 = 48 bytes.
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        // Disposing the CryptoStream writes the final padded block before ToArray
                        // copies the output.
                        crypto.Write(data, 0, data.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        private static byte[] Decrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                // The AES block is 128 bits, so the IV is the first 16 bytes of the data.
                int ivLength = aes.BlockSize / 8;
                if (data.Length < ivLength)
                    throw new CryptographicException("The data is too short to have been encrypted.");

                byte[] iv = new byte[ivLength];
                Buffer.BlockCopy(data, 0, iv, 0, ivLength);
                aes.Key = key;
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // Decrypts everything after the IV in one pass and strips the padding.
                    return decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
                }
            }
        }

        private static byte[] AppendMAC(byte[] data, byte[] macKey)
        {
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] mac = hmac.ComputeHash(data);
                // The result is the data followed by its 32-byte code; for example, 48 bytes in
                // give 80 bytes out.
                byte[] result = new byte[data.Length + mac.Length];
                Buffer.BlockCopy(data, 0, result, 0, data.Length);
                Buffer.BlockCopy(mac, 0, result, data.Length, mac.Length);
                return result;
            }
        }

        private static byte[] RemoveMAC(byte[] data, byte[] macKey)
        {
            if (data.Length < MacLength)
                throw new CryptographicException("The data carries no authentication code.");

            // Everything except the last 32 bytes is the content the code was computed over;
            // exactly 32 bytes leaves empty content, whose code is still checked.
            byte[] content = new byte[data.Length - MacLength];
            Buffer.BlockCopy(data, 0, content, 0, content.Length);
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] expected = hmac.ComputeHash(content);
                // Every byte difference is ORed into one value rather than returning at the first
                // mismatch, so the comparison takes the same time wherever the bytes differ.
                int difference = 0;
                for (int i = 0; i < MacLength; i++)
                {
                    difference |= expected[i] ^ data[content.Length + i];
                }
                if (difference != 0)
                    throw new CryptographicException("The data does not match its authentication code.");
            }
            return content;
        }
    }
}
