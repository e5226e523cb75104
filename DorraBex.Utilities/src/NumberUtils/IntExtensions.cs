namespace DorraBex.Utilities.NumberUtils
{
    using System;

    /// <summary>
    /// Number extension methods.
    /// </summary>
    public static class IntExtensions
    {
        /// <summary>
        /// Turns an integer into a string in the format "xyrs/yrs zmth/mths"
        /// (and "&lt;1mth" for anything less than 1).
        /// </summary>
        /// <param name="months">The number to modify.</param>
        /// <returns>The modified number.</returns>
        public static string ToYearsAndMonthsString(this int months)
        {
            if (months <= 0)
            {
                return "< 1mth";
            }

            string residue = null;
            string integral = null;
            int residual;
            int wholeYears = Math.DivRem(months, 12, out residual);

            if (wholeYears > 0)
            {
                integral = string.Format(wholeYears == 1 ? "{0}yr" : "{0}yrs", wholeYears);
            }

            if (residual > 0)
            {
                residue = string.Format(residual == 1 ? "{0}mth" : "{0}mths", residual);
            }

            if (integral == null)
            {
                return residue;
            }

            if (residue == null)
            {
                return integral;
            }

            return integral + " " + residue;
        }
    }
}
