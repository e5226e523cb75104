using System;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// The illustration service gave a reply that cannot be used.
    /// </summary>
    public class KfiServiceException : Exception
    {
        public KfiServiceException(string message) : base(message)
        {
        }

        public KfiServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
