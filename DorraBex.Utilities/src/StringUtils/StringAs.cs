/*
 * Extension methods that parse strings into nullable bools, ints, uints, decimals and dates, each
 * returning null when parsing fails. Each has a static companion that swaps that null for a
 * default the caller supplies. Bool also accepts the digit codes "1" for true and "0" or "2" for
 * false, matching the "1"/"2" pair that StringFrom.Bool writes.
 */
namespace DorraBex.Utilities.StringUtils
{
    using System;

    [CLSCompliant(false)]
    public static class StringAs
    {
        /// <summary>
        /// Convert a string to a boolean.  This function also accepts '0' and '1' as boolean values.
        /// </summary>
        /// <param name="valueToConvert"></param>
        /// <returns></returns>
        public static bool? Bool(this string valueToConvert)
        {
            // Null or empty input gives null before any other check, so the companion overload
            // returns its default for it.
            if (String.IsNullOrEmpty(valueToConvert))
                return null;

            // Using hardcoded strings instead of "_FormCurrentYesValue" etc. because it is too late in the day to
            // change all the references to these .. I hope you don't mind.

            if ("1".Equals(valueToConvert))
                return true;

            if ("0".Equals(valueToConvert))
                return false;

            // "2" is false here, the same code StringFrom.Bool writes for false.
            if ("2".Equals(valueToConvert))
                return false;

            // Warning: "True", "2", and "1" are not tidy/stable values. Should really be handled
            // elsewhere - but cannot change without testing overkill.
            bool outValue;
            // Boolean.TryParse is tried only after the digit codes. It accepts "true" or "false"
            // in any case, with surrounding whitespace; anything else, such as "yes", gives null.
            if (Boolean.TryParse(valueToConvert, out outValue))
                return outValue;

            return null;
        }

        /// <summary>
        /// Not an extension method, so callers write StringAs.Bool(s, false). For example, "abc"
        /// with false returns false.
        /// </summary>
        public static bool Bool(string valueToConvert, bool valueIfNull)
        {
            bool? result = Bool(valueToConvert);
            if (result != null)
                return result.Value;
            return valueIfNull;
        }

        public static int? Int(this string valueToConvert)
        {
            int outValue;
            // TryParse fails on null, on values outside the Int32 range and on fractions such as
            // "1.5"; each of these yields null.
            if (Int32.TryParse(valueToConvert, out outValue))
                return outValue;

            return null;
        }

        public static int Int(string valueToConvert, int defaultValue)
        {
            int? result = Int(valueToConvert);
            if (result.HasValue)
                return result.Value;
            else
                return defaultValue;
        }

        public static uint? Uint(this string valueToConvert)
        {
            uint outValue;
            // A negative value such as "-1" fails UInt32 parsing and gives null.
            if (UInt32.TryParse(valueToConvert, out outValue))
                return outValue;

            return null;
        }

        public static uint Uint(string valueToConvert, uint defaultValue)
        {
            uint? result = Uint(valueToConvert);
            if (result.HasValue)
                return result.Value;
            else
                return defaultValue;
        }

        public static decimal? Decimal(this string valueToConvert)
        {
            decimal outValue;
            if (decimal.TryParse(valueToConvert, out outValue))
                return outValue;
            return null;
        }

        public static decimal Decimal(string valueToConvert, decimal defaultValue)
        {
            decimal? result = Decimal(valueToConvert);
            if (result.HasValue)
                return result.Value;
            else
                return defaultValue;
        }

        public static DateTime? DateTime(this string valueToConvert)
        {
            DateTime outValue;
            // Parsing follows the thread's current culture, so the same day-and-month text can map
            // to different dates under different cultures.
            if (System.DateTime.TryParse(valueToConvert, out outValue))
                return outValue;
            return null;
        }

        public static DateTime DateTime(string valueToConvert, DateTime defaultValue)
        {
            DateTime? result = DateTime(valueToConvert);
            if (result.HasValue)
                return result.Value;
            else
                return defaultValue;
        }
    }
}
