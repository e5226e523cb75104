/*
 * Exception type whose constructors pass the message, and optionally a cause, straight to
 * Exception.
 */
using System;

namespace DorraBex.Offline.Storage
{
    public class FsaPermissionPrePopException : Exception
    {
        public FsaPermissionPrePopException(String message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the caught failure available as InnerException.
        /// </summary>
        public FsaPermissionPrePopException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
