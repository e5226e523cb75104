/*
 * Defines string constants for main tab names; in most of them the value equals the member name.
 */
namespace DorraBex.ViewModels.LegacyIntegration
{
    public class MainTabNames
    {
        public const string Illustration = "Illustration";
        public const string Intermediary = "Intermediary";
        public const string Borrowing = "Borrowing";
        public const string KfiApplicant = "KfiApplicant";
        /// <summary>
        /// Unlike most entries, the value leaves out the Prefix part of the member name and is just
        /// "Applicant".
        /// </summary>
        public const string ApplicantPrefix = "Applicant";
        public const string FinancialDetails = "FinancialDetails";
        public const string MortgageInfo = "MortgageInfo";
        /// <summary>
        /// Like ApplicantPrefix, the value leaves out the Prefix part of the member name.
        /// </summary>
        public const string PropertyPrefix = "Property";
        public const string DirectDebit = "DirectDebit";
        public const string Insurance = "Insurance";
        public const string Summary = "Summary";
        public const string KfiFees = "KfiFees";
        public const string Fees = "Fees";
        public const string Confirmation = "Confirmation";
        public const string Solicitor = "Solicitor";
        public const string Miscellaneous = "Miscellaneous";
        public const string Product = "Product";
    }
}
