using System;
using System.Security.Cryptography;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Data encrypted under a key made from credentials by a <see cref="CredentialsProtectionScheme"/>.
    /// Only the same credentials get the data back: other credentials fail the stored check hash.
    /// </summary>
    [Serializable]
    public sealed class CredentialsProtectedData
    {
        private string schemeName;
        private byte[] encryptedData;
        private byte[] checkHash;
        private int length;

        /// <summary>
        /// Protects the data with the credentials using the named scheme.
        /// </summary>
        public CredentialsProtectedData(string schemeName, byte[] data, ICredential credentials)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            CredentialsProtectionScheme scheme = CredentialsProtectionScheme.GetScheme(schemeName);
            this.schemeName = schemeName;
            this.length = data.Length;
            this.checkHash = ComputeCheckHash(data);
            using (ICryptoTransform encryptor = scheme.CreateEncryptor(credentials))
                this.encryptedData = encryptor.TransformFinalBlock(data, 0, data.Length);
        }

        /// <summary>
        /// Gets the name of the scheme the data is protected with.
        /// </summary>
        public string SchemeName
        {
            get { return this.schemeName; }
        }

        /// <summary>
        /// Returns the data, decrypted with the credentials.
        /// </summary>
        /// <exception cref="CryptographicException">The credentials are not the ones the data was protected with.</exception>
        public byte[] Unprotect(ICredential credentials)
        {
            CredentialsProtectionScheme scheme = CredentialsProtectionScheme.GetScheme(this.schemeName);
            byte[] decrypted;
            using (ICryptoTransform decryptor = scheme.CreateDecryptor(credentials))
                decrypted = decryptor.TransformFinalBlock(this.encryptedData, 0, this.encryptedData.Length);

            if (decrypted.Length < this.length)
                throw new CryptographicException("The credentials do not unlock the protected data.");

            byte[] data = new byte[this.length];
            Array.Copy(decrypted, data, this.length);

            byte[] hash = ComputeCheckHash(data);
            bool matches = hash.Length == this.checkHash.Length;
            for (int index = 0; matches && index < hash.Length; index++)
                matches = hash[index] == this.checkHash[index];
            if (!matches)
                throw new CryptographicException("The credentials do not unlock the protected data.");

            return data;
        }

        private static byte[] ComputeCheckHash(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(data);
        }
    }
}
