using System;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// The formats credentials are held in.
    /// </summary>
    public static class CredentialsFormat
    {
        /// <summary>
        /// As typed by the user.
        /// </summary>
        public const string PlainText = "PlainText";

        /// <summary>
        /// The Base64 text of the SHA hash of the plain text.
        /// </summary>
        public const string Sha = "Sha";

        /// <summary>
        /// Gets the encoding that turns plain text into the given format, or <see langword="null"/>
        /// if the format is not one made from plain text.
        /// </summary>
        public static CredentialsEncoding GetPlainTextEncoding(string format)
        {
            if (format == null)
                throw new ArgumentNullException("format");

            if (String.Equals(format, Sha, StringComparison.OrdinalIgnoreCase))
                return new CredentialsEncoding("SHA1");

            return null;
        }
    }
}
