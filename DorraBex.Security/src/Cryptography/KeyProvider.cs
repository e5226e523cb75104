using System;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Makes keys from credentials. The provider for a type of credentials is named by the
    /// <see cref="KeyProviderAttribute"/> on that type.
    /// </summary>
    public abstract class KeyProvider
    {
        /// <summary>
        /// Makes the key for the credentials.
        /// </summary>
        public abstract Key GetKey(ICredential credentials);

        /// <summary>
        /// Makes a key from the credentials with the provider their type names.
        /// </summary>
        public static Key CreateKey(ICredential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            object[] attributes = credentials.GetType().GetCustomAttributes(typeof(KeyProviderAttribute), false);
            if (attributes.Length == 0)
                throw new ArgumentException(String.Format("Credentials type \"{0:s}\" names no key provider.", credentials.GetType().FullName), "credentials");

            KeyProvider provider = (KeyProvider)Activator.CreateInstance(((KeyProviderAttribute)attributes[0]).ProviderType);
            return provider.GetKey(credentials);
        }
    }
}
