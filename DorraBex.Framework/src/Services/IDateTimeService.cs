using System;

namespace DorraBex.Framework.Services
{
    /// <summary>
    /// Service interface that provides access to the current date/time. This interface includes a Now
    /// property which is intended to replace any instances of DateTime.Now.
    /// </summary>
    public interface IDateTimeService
    {
        /// <summary>
        /// Local date and time on this computer.
        /// This property is intended to replace any instances of DateTime.Now.
        /// </summary>
        DateTime Now { get; }
    }
}
