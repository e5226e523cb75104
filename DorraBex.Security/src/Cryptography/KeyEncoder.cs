using System;
using System.Security.Cryptography;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Turns key material into a key of the size an algorithm needs, by hashing it with a salt.
    /// </summary>
    public static class KeyEncoder
    {
        /// <summary>
        /// Encodes a key, see <see cref="EncodeKey(byte[], byte[], string, int, int)"/>.
        /// </summary>
        public static Key EncodeKey(Key key, byte[] salt, string hashAlgorithm, int keySize, int iterations)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            return new Key(EncodeKey(key.Data.ToArray(), salt, hashAlgorithm, keySize, iterations));
        }

        /// <summary>
        /// Makes a key of <paramref name="keySize"/> bytes: the hash of the data followed by the
        /// salt, hashed again <paramref name="iterations"/> - 1 times. Longer keys are filled with
        /// further blocks that hash a block number in front of the data.
        /// </summary>
        /// <param name="data">The key material.</param>
        /// <param name="salt">May be <see langword="null"/>.</param>
        /// <param name="hashAlgorithm">The name of the hash algorithm, for example "SHA-256" or "MD5".</param>
        /// <param name="keySize">Size of the key in bytes.</param>
        /// <param name="iterations">Number of times the data is hashed.</param>
        public static byte[] EncodeKey(byte[] data, byte[] salt, string hashAlgorithm, int keySize, int iterations)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");
            if (keySize < 0)
                throw new ArgumentOutOfRangeException("keySize", keySize, "Non-negative value expected.");

            byte[] result = new byte[keySize];
            using (HashAlgorithm hash = HashAlgorithm.Create(hashAlgorithm)) {
                if (hash == null)
                    throw new ArgumentException(String.Format("Unknown hash algorithm \"{0:s}\".", hashAlgorithm), "hashAlgorithm");

                int offset = 0;
                for (int block = 0; offset < keySize; block++) {
                    byte[] prefix = block == 0 ? new byte[0] : BitConverter.GetBytes(block);
                    byte[] digest = hash.ComputeHash(Concat(prefix, data, salt ?? new byte[0]));
                    for (int iteration = 1; iteration < iterations; iteration++)
                        digest = hash.ComputeHash(digest);

                    int count = Math.Min(digest.Length, keySize - offset);
                    Array.Copy(digest, 0, result, offset, count);
                    offset += count;
                }
            }

            return result;
        }

        private static byte[] Concat(params byte[][] arrays)
        {
            int length = 0;
            foreach (byte[] array in arrays)
                length += array.Length;

            byte[] result = new byte[length];
            int offset = 0;
            foreach (byte[] array in arrays) {
                Array.Copy(array, 0, result, offset, array.Length);
                offset += array.Length;
            }

            return result;
        }
    }
}
