namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// A set of credentials: named by its moniker, in a format, and encoded to the bytes a key is made from.
    /// </summary>
    public interface ICredential
    {
        /// <summary>
        /// Gets the moniker naming the kind of credentials, their format and parameters.
        /// </summary>
        string Moniker { get; }

        /// <summary>
        /// Gets the format the credentials are held in, see <see cref="CredentialsFormat"/>.
        /// </summary>
        string Format { get; }

        /// <summary>
        /// Encodes the credentials to bytes.
        /// </summary>
        byte[] Encode();
    }
}
