using System;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Names the <see cref="KeyProvider"/> that makes keys from a type of credentials.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class KeyProviderAttribute : Attribute
    {
        private Type providerType;

        public KeyProviderAttribute(Type providerType)
        {
            if (providerType == null)
                throw new ArgumentNullException("providerType");

            this.providerType = providerType;
        }

        public Type ProviderType
        {
            get { return this.providerType; }
        }
    }
}
