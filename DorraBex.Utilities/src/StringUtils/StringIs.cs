/*
 * Checks strings against fixed regular expressions. Each public method passes its pattern to one
 * helper, which treats null or empty input as no match. Every pattern is anchored at both ends, so
 * the whole string must fit.
 */
namespace DorraBex.Utilities.StringUtils
{
    using System.Text.RegularExpressions;

    public static class StringIs
    {
        /// <summary>
        /// Needs at least one digit before an optional point, so "12.", "12.5" and "-3" pass but
        /// ".5" does not.
        /// </summary>
        private static readonly Regex NumericExpr = new Regex(@"^-?[0-9]+\.?[0-9]*$");
        /// <summary>
        /// Digits may be absent, so a lone "-" passes Integer.
        /// </summary>
        private static readonly Regex IntegerExpr = new Regex(@"^-?[0-9]*$");
        private static readonly Regex LettersOnlyExpr = new Regex(@"^[a-zA-Z]*$");
        /// <summary>
        /// Upper-case letters only, with the outward and inward parts joined by a hyphen rather
        /// than a space: "AB1-2XY" passes, "AB1 2XY" does not.
        /// </summary>
        private static readonly Regex PostCodeExpr = new Regex(@"^([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)-\d{1}[^CIKMOV0-9]{2}$");
        private static readonly Regex EmailAddrExpr = new Regex(@"^[A-Za-z0-9]([\.\-_]?[A-Za-z0-9])+@[A-Za-z0-9]+([\.\-]?[A-Za-z0-9])+\.([A-Za-z]{2,})$");
        private static readonly Regex NatInsNumExpr = new Regex(@"^[A-Z]{2}[0-9]{6}[ABCD]$");
        /// <summary>
        /// Any eight digits pass; no calendar check is made, so "99999999" is accepted.
        /// </summary>
        private static readonly Regex DateExpr = new Regex(@"^[0-9]{8}$");
        private static readonly Regex NameExpr = new Regex(@"^([\w][\w'-]*[\w])([ ][\w][\w'-]*[\w]+)*$");

        public static bool Numeric(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, NumericExpr);
        }

        public static bool Integer(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, IntegerExpr);
        }

        public static bool OnlyLetters(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, LettersOnlyExpr);
        }

        public static bool PostCode(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, PostCodeExpr);
        }

        public static bool EmailAddress(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, EmailAddrExpr);
        }

        public static bool NationalInsuranceNumber(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, NatInsNumExpr);
        }

        public static bool Date(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, DateExpr);
        }

        public static bool Name(string valueToCheck)
        {
            return AMatchForRegex(valueToCheck, NameExpr);
        }

        private static bool AMatchForRegex(string valueToCheck, Regex expression)
        {
            // The empty check comes first, so patterns that could match an empty string, such as
            // IntegerExpr or LettersOnlyExpr, never see one.
            return !string.IsNullOrEmpty(valueToCheck) && expression != null && expression.IsMatch(valueToCheck);
        }
    }
}
