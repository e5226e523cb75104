using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using DorraBex.Security.Configuration;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// A named way of encrypting data with a key made from credentials. Schemes are registered
    /// with <see cref="AddScheme"/> and found by name with <see cref="GetScheme"/>.
    /// </summary>
    public abstract class CredentialsProtectionScheme
    {
        private static readonly Dictionary<string, CredentialsProtectionScheme> schemes = new Dictionary<string, CredentialsProtectionScheme>();

        private string name;

        /// <summary>
        /// Initializes the scheme with its name.
        /// </summary>
        protected CredentialsProtectionScheme(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            this.name = name;
        }

        /// <summary>
        /// Gets the name of the scheme.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Creates an encryptor keyed by the credentials.
        /// </summary>
        public abstract ICryptoTransform CreateEncryptor(ICredential credentials);

        /// <summary>
        /// Creates a decryptor keyed by the credentials.
        /// </summary>
        public abstract ICryptoTransform CreateDecryptor(ICredential credentials);

        /// <summary>
        /// Registers a scheme under its name, replacing one of the same name.
        /// </summary>
        public static void AddScheme(CredentialsProtectionScheme scheme)
        {
            if (scheme == null)
                throw new ArgumentNullException("scheme");

            lock (schemes)
                schemes[scheme.Name] = scheme;
        }

        /// <summary>
        /// Gets the scheme registered under the name. The security configuration, which
        /// registers the built-in schemes, is initialized first.
        /// </summary>
        public static CredentialsProtectionScheme GetScheme(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            SecurityConfiguration.Initialize();

            CredentialsProtectionScheme scheme;
            lock (schemes) {
                if (!schemes.TryGetValue(name, out scheme))
                    throw new ArgumentException(String.Format("No credentials protection scheme named \"{0:s}\".", name), "name");
            }

            return scheme;
        }
    }
}
