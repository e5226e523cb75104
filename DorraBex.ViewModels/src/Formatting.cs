/*
 * Shared display constants: a placeholder for missing values and an APR percent format.
 */
using System.Globalization;

namespace DorraBex.ViewModels
{
    public static class Formatting
    {
        public static string MissingDataSymbol = "-";

        public static NumberFormatInfo AprFormat = new NumberFormatInfo { PercentSymbol = "APR" };
    }
}
