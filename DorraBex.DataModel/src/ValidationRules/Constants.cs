/*
 * Shared constants for validation: policy limits that read through to configuration, monetary
 * bounds, and regular expression patterns, some with user messages. Each nested pattern class
 * pairs a permissive character pattern, which finds runs of permitted characters, with a
 * FullValidation pattern anchored at the start of the value.
 */
namespace DorraBex.DataModel.ValidationRules
{
    public static class Constants
    {
        /// <summary>
        /// Every accessor is expression-bodied, so it re-reads DataModelConfiguration.Instance on
        /// each access rather than holding a copy.
        /// </summary>
        public static class Policy
        {
            // ReSharper disable UnusedMember.Global
            public static decimal MaxResiAdditionalBorrowingLtv => DataModelConfiguration.Instance.MaxResiAdditionalBorrowingLtv;

            public static decimal MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv => DataModelConfiguration.Instance.MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv;

            public static decimal MaxBtlAdditionalBorrowingLtv => DataModelConfiguration.Instance.MaxBtlAdditionalBorrowingLtv;

            public static decimal MaxInterestOnlyLtv => DataModelConfiguration.Instance.MaxInterestOnlyLtv;

            public static decimal MaxLtvForTermIncrease => DataModelConfiguration.Instance.MaxLtvForTermIncrease;

            public static int MaxAgeForEmployedIncome => DataModelConfiguration.Instance.MaxAgeForEmployedIncome;

            public static int YearsBeforeRetirementCheck => DataModelConfiguration.Instance.YearsBeforeRetirementCheck;

            public static int MaxAgeAtTermForAdditionalBorrowing => DataModelConfiguration.Instance.MaxAgeAtTermForAdditionalBorrowing;

            public static decimal MaxHighValuePropertyLtvAllowingAdditionalBorrowing => DataModelConfiguration.Instance.MaxHighValuePropertyLtvAllowingAdditionalBorrowing;

            public static int InterestOnlyCombinedIncomeMinimum => DataModelConfiguration.Instance.InterestOnlyCombinedIncomeMinimum;

            public static int BuyToLetIncomeMinimum => DataModelConfiguration.Instance.BuyToLetIncomeMinimum;

            public static int MinimumSharesHeldInCompany => DataModelConfiguration.Instance.MinimumSharesHeldInCompany;

            public static int HighValueProperty => DataModelConfiguration.Instance.HighValueProperty;
            // ReSharper restore UnusedMember.Global
        }

        /// <summary>
        /// Money bounds are kept both as strings, with pence, and as whole-pound integers.
        /// </summary>
        internal static class Monetary
        {
            internal const string MaxValue = "9999999.99";
            internal const string MinValue = "0";

            internal const int MaxPaymentNearestPound = 99999;
            internal const int MinPaymentNearestPound = 0;

            internal const int MaxValueNearestPound = 9999999;
            internal const int MinValueNearestPound = 0;
            /// <summary>
            /// Derived as 0 + 1 = 1, for ranges that must exclude zero.
            /// </summary>
            internal const int MinValueNearestPoundNonZero = MinValueNearestPound + 1;
        }

        public static class RegEx
        {
            public const string NameWithNumbers = "^[0-9A-Za-z '&-]*$";
            internal const string Name = "^[A-Za-z '&-]*$";
            internal const string NameNoApostrophe = "^[A-Za-z &-]*$";
            internal const string Number = "^[0-9]*$";
            /// <summary>
            /// In a normal string "\\/" becomes the regex escape \/, a literal slash. The class
            /// therefore allows letters, digits, slash and hyphen.
            /// </summary>
            internal const string BuildingNumber = "^[A-Za-z0-9\\/-]*$";
            internal const string CompanyName = "^[\\w &-]*$";
            /// <summary>
            /// Verbatim string, so \\ is a regex-escaped literal backslash. Word characters,
            /// backslash, slash, space and hyphen are allowed.
            /// </summary>
            internal const string PolicyNumber = @"^[\w\\/ -]*$";
            internal const string BankSortCode = @"^[0-9]{2}-[0-9]{2}-[0-9]{2}$";
            /// <summary>
            /// Either exactly eight digits, as in 12345678, or twelve digits, a hyphen and three
            /// digits, as in 123456789012-345.
            /// </summary>
            internal const string ApplicationNumber = @"^(\d{8}|\d{12}-\d{3})$";
            /// <summary>
            /// Unanchored, so it finds runs of allowed characters anywhere within the text.
            /// </summary>
            internal const string EmployerTradingName = "([A-Za-z0-9\\- &()])+";

            internal static class DetailText
            {
                /// <summary>
                /// The * quantifier lets an empty string pass, while AllowedCharacters below needs
                /// at least one character.
                /// </summary>
                internal const string FullValidation = @"^[a-zA-Z0-9-' &\.,£]*$";
                internal const string AllowedCharacters = @"[a-zA-Z0-9-' &\.,£]+";
            }

            internal static class EmailAddress
            {
                internal const string AllowedChars = @"[\w\.\-@0-9a-zA-Z]+";
                internal const string FullValidation =
                    @"^[\w\.\-]*[\w\-]+@[\w\-]+\.[0-9a-zA-Z\-\.]+$";
            }

            internal static class Forename
            {
                internal const string AllowedChars = @"[A-Za-z'-]+";
                internal const string FullValidation = @"^[A-Za-z'-]*";
            }

            internal static class MortgageAccountNumber
            {
                internal const string AllowedCharacters = "[adfjklntuwyADFJKLNTUWY0-9-_]+";
                /// <summary>
                /// Three digits, then 5 or 6, then 0, then one listed capital letter, a hyphen and
                /// five digits, for example 12350A-12345. This matches the nnnnnX-nnnnn shape in
                /// the message.
                /// </summary>
                internal const string FullValidation = "^[0-9]{3}[56][0][ADFJKLNTUWY]-[0-9]{5}$";
                internal const string Message = "Please specify an account number in the format nnnnnX-nnnnn";
            }

            public static class NationalInsuranceNumber
            {
                public const string AllowedCharacters = @"[a-zA-Z0-9]*";
                /// <summary>
                /// Two capital letters, six digits and a final A, B, C or D, nine characters in
                /// all.
                /// </summary>
                public const string FullValidation = @"^[A-Z]{2}[0-9]{6}[ABCD]$";
            }

            internal static class OtherLenderAccountNumber
            {
                internal const string FullValidation = @"^[a-zA-Z0-9-' &/.@]*$";
                internal const string AllowedCharacters = @"[a-zA-Z0-9-' &/.@]+";
            }

            internal static class PostCode
            {
                internal const string AllowedChars = @"[a-zA-Z0-9\- ]+";
                /// <summary>
                /// Checks the first half of a postcode on its own, and PartTwo checks the second
                /// half. FullValidation joins the same two patterns with a hyphen or space, so SW1A
                /// 1AA splits as SW, 1, A, then 1 and AA.
                /// </summary>
                internal const string PartOne = @"^([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)$";
                internal const string PartTwo = @"^\d{1}[^CIKMOV0-9]{2}$";
                internal const string FullValidation = @"^([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)(-| )\d{1}[^CIKMOV0-9]{2}$";
            }

            internal static class RegistrationNumber
            {
                internal const string AllowedCharacters = @"[a-zA-Z0-9]*";
                /// <summary>
                /// The outer group is optional, so an empty string matches. Otherwise eight digits
                /// are needed, optionally after two capitals, as in AB12345678.
                /// </summary>
                internal const string FullValidation = @"^(([A-Z]{2})?[0-9]{8})?$";
            }

            internal static class SchemeCode
            {
                internal const string AllowedCharacters = "[A-Za-z0-9]+";
                /// <summary>
                /// Four capitals or digits followed by three digits, seven characters in total.
                /// </summary>
                internal const string FullValidation = @"^[A-Z0-9]{4}[0-9]{3}$";
            }

            internal static class Surname
            {
                internal const string AllowedChars = @"[A-Za-z '-]+";
                internal const string FullValidation = @"^[A-Za-z '-]*";
            }

            internal static class TelephoneNumber
            {
                internal const string AllowedCharacters = @"[0-9\s\-]+";
                /// <summary>
                /// One to ten digits, an optional space, an optional hyphen, then one to eight
                /// digits. For example, 01234 567890 matches as 01234, a space and 567890.
                /// </summary>
                internal const string FullValidation = @"^[0-9]{1,10}\s?-?[0-9]{1,8}$";
            }

            internal static class DorraBexApplicationNumber
            {
                internal const string AllowedCharacters = "\\d+";
                /// <summary>
                /// Exactly eight digits, the same as the first branch of ApplicationNumber.
                /// </summary>
                internal const string FullValidation = "^[0-9]{8}$";
                internal const string Message = "Please specify an 8 digit application number";
            }
        }
    }
}
