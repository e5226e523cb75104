using System;
using System.Security.Cryptography;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Implements a protection scheme using symmetric encryption.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When the scheme creates an encryptor or decryptor, it passes the 
    /// credentials' encoded representation to the <see cref="Security.Cryptography.KeyEncoder">transformation function</see> 
    /// to obtain an appropriate key format for the encryption algorithm.
    /// </para>
    /// </remarks>
    sealed class SymmetricAlgorithmProtectionScheme : CredentialsProtectionScheme
    {
        /// <summary>
        /// One instance is shared by every encryptor and decryptor. Each Create call sets its Key
        /// from that call's credentials just before building the transform.
        /// </summary>
        private SymmetricAlgorithm symmetricAlgorithm;
        private string hashAlgorithm;
        private byte[] salt;
        private int iterations;

        /// <summary>
        /// Initializes the scheme with information required to derive a key.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="symmetricAlgorithm">
        /// The algorithm to use.
        /// </param>
        /// <param name="hashAlgorithm"></param>
        public SymmetricAlgorithmProtectionScheme(string name, SymmetricAlgorithm symmetricAlgorithm, string hashAlgorithm, byte[] salt, int iterations)
            : base(name)
        {
            if (symmetricAlgorithm == null)
                throw new ArgumentNullException("symmetricAlgorithm");
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");
            // Zero iterations is accepted.
            if (iterations < 0)
                throw new ArgumentOutOfRangeException("iterations", iterations, "Non-negative value expected");

            this.symmetricAlgorithm = symmetricAlgorithm;
            this.hashAlgorithm = hashAlgorithm;
            // Cloned so that later changes to the caller's array do not affect the scheme.
            this.salt = (byte[])salt.Clone();
            this.iterations = iterations;
        }

        private byte[] CreateKey(ICredential credentials)
        {
            // The key length is KeySize converted from bits to bytes; for example, a 256-bit key
            // needs 32 bytes.
            return Security.Cryptography.KeyEncoder.EncodeKey(credentials.Encode(), null,
                this.hashAlgorithm, this.symmetricAlgorithm.KeySize / 8, this.iterations);
        }

        /// <inheritdoc />
        public override ICryptoTransform CreateEncryptor(ICredential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            // The key must be set before CreateEncryptor, because the transform takes the
            // algorithm's current Key and IV.
            this.symmetricAlgorithm.Key = this.CreateKey(credentials);
            return this.symmetricAlgorithm.CreateEncryptor();
        }

        /// <inheritdoc />
        public override ICryptoTransform CreateDecryptor(ICredential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            this.symmetricAlgorithm.Key = this.CreateKey(credentials);
            return this.symmetricAlgorithm.CreateDecryptor();
        }
    }
}
