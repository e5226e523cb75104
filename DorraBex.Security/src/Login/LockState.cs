namespace DorraBex.Security.Login
{
    /// <summary>
    /// The lock on an account, which decides the next credentials the user must give.
    /// </summary>
    public enum LockState
    {
        /// <summary>Not locked: user name and password.</summary>
        None,
        /// <summary>The personal information set must be answered to reset the password.</summary>
        PiReset,
        /// <summary>A one-time password resets the credentials.</summary>
        OtpReset,
        /// <summary>A one-time password is required.</summary>
        OtpRequired
    }
}
