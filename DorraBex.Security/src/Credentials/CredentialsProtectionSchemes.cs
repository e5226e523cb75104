namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Defines the recognized credentials protection schemes.
    /// </summary>
    public static class CredentialsProtectionSchemes
    {
        /// <summary>
        /// Name of protection scheme for offline data.
        /// </summary>
        public static readonly string Offline = "Offline Protection Scheme";
    }
}
