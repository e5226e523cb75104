/*
 * Runs a whole buffer through a transform in one TransformFinalBlock call; Encrypt and Decrypt
 * share that path, so the direction depends only on the transform passed in.
 */
using System;
using System.Security.Cryptography;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Encrypts and decrypts whole buffers with a transform.
    /// </summary>
    public static class CryptographyUtility
    {
        public static byte[] Encrypt(byte[] data, ICryptoTransform transform)
        {
            return Transform(data, transform);
        }

        public static byte[] Decrypt(byte[] data, ICryptoTransform transform)
        {
            return Transform(data, transform);
        }

        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (transform == null)
                throw new ArgumentNullException("transform");

            // The final-block call also handles padding, so the output length may differ from the
            // input length.
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
