namespace DorraBex.Shared.Utilities
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.IsNullOrEmpty as an extension, so it can be called on a null string.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
