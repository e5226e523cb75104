namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Credentials that can be converted from plain text to another format.
    /// </summary>
    public interface IConvertibleCredential : ICredential
    {
        /// <summary>
        /// Returns the credentials in the given format.
        /// </summary>
        ICredential ConvertTo(string format);
    }
}
