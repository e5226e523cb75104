using System;

namespace DorraBex.Utilities
{
    /// <summary>
    /// Month arithmetic on dates; the results have no time of day and keep the date's Kind.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The 1st of the date's month, e.g. 17 March 2020 gives 1 March 2020.
        /// </summary>
        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        /// <summary>
        /// The 1st of the following month, e.g. 17 March 2020 (or 1 March 2020) gives 1 April 2020.
        /// </summary>
        public static DateTime FirstDayOfNextMonth(this DateTime date)
        {
            return date.FirstDayOfMonth().AddMonths(1);
        }
    }
}
