using System;
using DorraBex.Security.Cryptography;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Represents a credentials consisting of a password.
    /// </summary>
    [Serializable]
    [KeyProvider(typeof(CredentialsKeyProvider))]
    public sealed class PasswordCredentials : IConvertibleCredential
    {
        private string password;
        private string moniker;
        private string format;

        /// <summary>
        /// The credential's name.
        /// </summary>
        public const string MonikerName = "RALDARO.PasswordCredentials";

        /// <summary>
        /// Initializes the credentials.
        /// </summary>
        /// <param name="password">
        /// May not be <see langword="null"/>, but if an empty string, then the
        /// credentials object will represent an empty password.
        /// </param>
        /// <param name="format">
        /// May not be <see langword="null"/>.
        /// </param>
        public PasswordCredentials(string password, string format)
        {
            if (password == null)
                throw new ArgumentNullException("password");
            if (format == null)
                throw new ArgumentNullException("format");

            this.password = password;
            this.format = format;
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password
        {
            get { return this.password; }
        }

        /// <inheritdoc />
        public string Moniker
        {
            get
            {
                // Built on first use and cached. The format never changes after construction, so
                // the cached value stays valid.
                if (this.moniker == null)
                    this.moniker = new CredentialsMoniker(MonikerName, this.format).ToString();
                return this.moniker;
            }
        }

        /// <inheritdoc />
        public string Format
        {
            get { return this.format; }
        }

        /// <inheritdoc />
        public byte[] Encode()
        {
            // UTF-8 bytes of the password; an empty password gives an empty array.
            return System.Text.Encoding.UTF8.GetBytes(this.password.ToCharArray());
        }

        /// <inheritdoc />
        ICredential IConvertibleCredential.ConvertTo(string format)
        {
            if (format == null)
                throw new ArgumentException("format");
            // The same format returns this instance itself, not a copy.
            if (this.format == format)
                return this;
            // Only plain text can be the source. Any other source format throws, even when the
            // target is plain text.
            if (this.format != CredentialsFormat.PlainText)
                throw new FormatException("Source credentials must be in the plain text format.");

            CredentialsEncoding encoding = CredentialsFormat.GetPlainTextEncoding(format);
            if (encoding == null)
                throw new FormatException(String.Format("Cannot convert to format \"{0:s}\", the format does not map to a recognized encoding.",
                    format));

            // The new password is the Base64 text of the encoded bytes, and its format is the
            // target format, so converting it again to that format returns it unchanged.
            return new PasswordCredentials(Convert.ToBase64String(encoding.Encode(this.password)), format);
        }
    }
}
