/*
 * Wraps one Rijndael instance in ECB mode with zero padding. It encrypts or decrypts a byte array
 * into a target stream, or hands out transforms for a given key.
 */
using System.IO;
using System.Security.Cryptography;

namespace DorraBex.Security.Authentication
{
	public class RijndaelCryptography
	{
		public RijndaelCryptography()
		{
			algorithm = SymmetricAlgorithm.Create("Rijndael");
			algorithm.Mode = CipherMode.ECB;
			algorithm.Padding = PaddingMode.Zeros;
		}

        public void Encrypt(byte[] source, Stream target, byte[] key)
        {
            // Disposing the CryptoStream writes the final zero-padded block and also closes
            // target.
            using (CryptoStream crypto = new CryptoStream(target, algorithm.CreateEncryptor(key, null), CryptoStreamMode.Write))
            {
                // Open the crypto stream and write in the evidence.
                crypto.Write(source, 0, source.Length);
            }
        }

		public void Decrypt(byte[] source, Stream target, byte[] key)
		{
			// Zero padding is not removed on decryption, so target also receives the zero bytes
			// that padded the last block.
			using (CryptoStream crypto = new CryptoStream(target, algorithm.CreateDecryptor(key, null), CryptoStreamMode.Write))
			{
				// Open the crypto stream and write in the encrypted material.
				crypto.Write(source, 0, source.Length);
			}
		}

        public void Encrypt(Stream source, Stream target, byte[] key)
        {
		}

		public ICryptoTransform CreateEncryptor(byte[] key)
		{
			return algorithm.CreateEncryptor(key, null);
		}

		public ICryptoTransform CreateDecryptor(byte[] key)
		{
			return algorithm.CreateDecryptor(key, null);
		}

		private SymmetricAlgorithm algorithm;
	}
}
