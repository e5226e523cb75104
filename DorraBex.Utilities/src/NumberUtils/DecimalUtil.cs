/*
 * Reads the scale of decimal values and compares it between two nullable values. Precision takes
 * the scale byte from the decimal's flags word, and DecimalPrecisionMatches applies it only when
 * the generic type is decimal?.
 */
namespace DorraBex.Utilities.NumberUtils
{
    using System.Globalization;

    public static class DecimalExtensions
    {
        /// <summary>
        /// Finds the number of decimal places in the supplied decimal.
        /// </summary>
        /// <param name="value">The value whose precision is sought</param>
        /// <returns>The value of the precision</returns>
        public static byte Precision(this decimal? value)
        {
            if (!value.HasValue)
                throw new System.ArgumentNullException("value");

            return Precision(value.Value);
        }

        public static byte Precision(this decimal value)
        {
            int[] bits = decimal.GetBits(value);
            // On a little-endian machine, byte 2 of the flags word holds the count of digits after
            // the point. For example, 1.50m gives 2 while 1.5m gives 1, so trailing zeros count.
            return System.BitConverter.GetBytes(bits[3])[2];
        }

        public static int IntegerLength(this decimal value)
        {
            var numberFormatInfo = new NumberFormatInfo { NumberDecimalDigits = 1 };
            var stringRepresentation = value.ToString("F", numberFormatInfo);
            // Formatting with one fixed decimal always puts a point after the integer part, so its
            // index is the number of characters before it. A minus sign counts: -12.3 gives 3.
            return stringRepresentation.IndexOf(@".", System.StringComparison.Ordinal);
        }
    }

    public static class DecimalUtil
    {
        public static bool DecimalPrecisionMatches<T>(T field, T value)
        {
            if (typeof (T) != typeof (decimal?))
            {
                // Any type other than decimal? counts as a match.
                return true;
            }

            var fieldDecimal = field as decimal?;
            var valueDecimal = value as decimal?;
            if (!fieldDecimal.HasValue && !valueDecimal.HasValue)
                return true;
            else if (fieldDecimal.HasValue && valueDecimal.HasValue)
            {
                return DecimalExtensions.Precision(fieldDecimal) == DecimalExtensions.Precision(valueDecimal);
            }
            // One value null and the other not is a mismatch.
            return false;
        }
    }
}
