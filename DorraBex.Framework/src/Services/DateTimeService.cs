using System;

namespace DorraBex.Framework.Services
{
    /// <summary>
    /// DateTime service implementation (mockable and overridable if needed)
    /// </summary>
    public class DateTimeService : IDateTimeService
    {
        /// <summary>
        /// Gets the current date time.
        /// </summary>
        public DateTime Now
        {
            // Local time, not UTC; callers that need a stable clock in tests should use
            // IDateTimeService.
            get { return DateTime.Now; }
        }
    }
}
