using System;

namespace DorraBex.Security.Authentication
{
    /// <summary>
    /// Why an authentication failed. The plain causes are small numbers; the account lock states
    /// reported by the server are separate bits that may be combined with each other.
    /// </summary>
    [Flags]
    public enum AuthenticationExceptionStatus
    {
        Unspecified = 0,
        InvalidCredentials = 1,
        ServerError = 2,
        CommunicationError = 3,
        InvalidVersion = 4,
        NoOfflineCredentials = 5,
        OneTimePasswordDelayed = 6,
        ConnectionRefused = 7,

        AccountInactive = 0x100,
        AccountLockedPiReset = 0x200,
        AccountLockedOtpRequired = 0x400,
        AccountLockedOtpReset = 0x800,

        /// <summary>The login screen's name for <see cref="AccountInactive"/>.</summary>
        Disabled = AccountInactive,
        /// <summary>The login screen's name for <see cref="AccountLockedOtpRequired"/>.</summary>
        AccountLockedOtpRequest = AccountLockedOtpRequired
    }
}
