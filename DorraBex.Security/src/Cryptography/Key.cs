using System;
using System.Collections.Generic;

namespace DorraBex.Security.Cryptography
{
    /// <summary>
    /// Key material made from credentials.
    /// </summary>
    [Serializable]
    public sealed class Key
    {
        private byte[] data;

        /// <summary>
        /// Initializes the key with its bytes.
        /// </summary>
        public Key(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            this.data = (byte[])data.Clone();
        }

        /// <summary>
        /// Gets a copy of the key bytes.
        /// </summary>
        public List<byte> Data
        {
            get { return new List<byte>(this.data); }
        }
    }
}
