using System;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Makes a key from the encoded form of credentials.
    /// </summary>
    public sealed class CredentialsKeyProvider : KeyProvider
    {
        /// <inheritdoc />
        public override Key GetKey(ICredential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            return new Key(credentials.Encode());
        }
    }
}
