using System;
using System.Security.Cryptography;
using System.Text;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Encodes plain text credentials by hashing their UTF-8 bytes.
    /// </summary>
    public sealed class CredentialsEncoding
    {
        private string hashAlgorithm;

        /// <summary>
        /// Initializes the encoding with the name of the hash algorithm to use.
        /// </summary>
        public CredentialsEncoding(string hashAlgorithm)
        {
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");

            this.hashAlgorithm = hashAlgorithm;
        }

        /// <summary>
        /// Encodes the value.
        /// </summary>
        public byte[] Encode(string value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            using (HashAlgorithm hash = HashAlgorithm.Create(this.hashAlgorithm))
                return hash.ComputeHash(Encoding.UTF8.GetBytes(value));
        }
    }
}
