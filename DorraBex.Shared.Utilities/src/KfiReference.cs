using System;
using System.Linq;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// A KFI reference: a number of up to 12 digits and a suffix of up to 3, written
    /// "nnnnnnnnnnnn-sss" with the number padded to 12 digits. Without a dash the last three
    /// digits are the suffix, so "123456789012001" and "123456789012-001" are the same reference.
    /// </summary>
    public class KfiReference
    {
        private readonly string _number;
        private readonly string _suffix;

        /// <exception cref="ArgumentException">The text is not a KFI reference.</exception>
        public KfiReference(string reference)
        {
            string text = (reference ?? string.Empty).Trim();
            int dash = text.IndexOf('-');
            if (dash >= 0)
            {
                _number = text.Substring(0, dash);
                _suffix = text.Substring(dash + 1);
            }
            else if (text.Length > 3)
            {
                _number = text.Substring(0, text.Length - 3);
                _suffix = text.Substring(text.Length - 3);
            }

            if (!IsDigits(_number, 12) || !IsDigits(_suffix, 3))
            {
                throw new ArgumentException(string.Format("'{0}' is not a KFI reference.", reference), "reference");
            }
            _number = _number.PadLeft(12, '0');
        }

        private static bool IsDigits(string part, int maxLength)
        {
            return !string.IsNullOrEmpty(part) && part.Length <= maxLength && part.All(c => c >= '0' && c <= '9');
        }

        public override string ToString()
        {
            return _number + "-" + _suffix;
        }
    }
}
