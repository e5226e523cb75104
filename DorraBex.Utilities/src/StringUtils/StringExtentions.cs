using System;
using System.Threading;

namespace DorraBex.Utilities.StringUtils
{
    public static class StringExtentions
    {
        /// <summary>
        /// Trims start of a string returning a new string
        /// </summary>
        /// <param name="toBeTrimmed">Original string</param>
        /// <param name="toRemove">String to be trimmed</param>
        /// <returns>The trimmed string</returns>
        public static string TrimStart(this string toBeTrimmed, string toRemove)
        {
            if (!toBeTrimmed.StartsWith(toRemove))
                return toBeTrimmed;

            return toBeTrimmed.Substring(toBeTrimmed.IndexOf(toRemove, StringComparison.Ordinal) + toRemove.Length);
        }

        /// <summary>
        /// Trims end of a string returning a new string
        /// </summary>
        /// <param name="toBeTrimmed">Original string</param>
        /// <param name="toRemove">String to be trimmed</param>
        /// <returns>The trimmed string</returns>
        public static string TrimEnd(this string toBeTrimmed, string toRemove)
        {
            // Removes only the last occurrence: "abb".TrimEnd("b") gives "ab". Throws on a null
            // string.
            if (!toBeTrimmed.EndsWith(toRemove))
                return toBeTrimmed;

            return toBeTrimmed.Substring(0, toBeTrimmed.LastIndexOf(toRemove, StringComparison.Ordinal));
        }

        /// <summary>
        /// Converts all lower case characters in a string to Title Case (upper)
        /// Strips string first therefore whitespace requirements made explicit!
        /// </summary>
        /// <param name="preFormattedString"></param>
        /// <returns></returns>
        public static string ToTitleCase(this string preFormattedString)
        {
            if (string.IsNullOrWhiteSpace(preFormattedString))
                return preFormattedString;

            // The text is lower-cased first because TextInfo.ToTitleCase leaves all-capital words
            // as they are, so "JOHN SMITH" becomes "John Smith".
            return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(preFormattedString.ToLower());
        }

        /// <summary>
        /// Used to return whether a string is null or empty.
        /// Just a convenience to make the main body of code read more cleanly.
        /// </summary>
        /// <param name="source">The string to operate on.</param>
        /// <returns></returns>
        public static bool NotEmpty(this string source)
        {
            return !string.IsNullOrEmpty(source);
        }
    }
}
