/*
 * Holds the string identifiers that the legacy tab wrappers match against each sub-tab's Id to
 * find or group sub-tab view models. Most are passed to GetSubTab or compared by exact equality,
 * while the five Prefix constants are matched with StartsWith in ApplicantTab.
 */
namespace DorraBex.ViewModels.LegacyIntegration
{
    public class SubTabNames
    {
        public const string Illustration1 = "Illustration1";
        public const string Illustration2 = "Illustration2";

        /// <summary>
        /// The value differs from the constant's name; ApplicantTab looks up ApplicantResidenceDip
        /// first and falls back to this one.
        /// </summary>
        public const string ApplicantResidence = "Residence";
        public const string ApplicantResidenceDip = "ResidenceDip";
        public const string ApplicantResidenceOptional = "ResidenceOptional";
        public const string Countries = "Countries";
        public const string Occupiers = "Occupiers";

        /// <summary>
        /// Prefix values must not start one another, because ApplicantTab puts a sub-tab into the
        /// first list whose prefix matches; an Id of Employed2 lands in Employments, and
        /// PreviousEmployment1 lands in PreviousEmployments.
        /// </summary>
        public const string EmploymentPrefix = "Employed";
        public const string IncomePrefix = "Income";
        public const string SelfEmploymentPrefix = "SelfEmployment";
        public const string ContractPrefix = "Contract";
        public const string PreviousEmploymentPrefix = "PreviousEmployment";
        public const string TaxDetails = "TaxDetails";

        public const string MonthlyOutgoings = "MonthlyOutgoings";
        public const string FinancialHistory = "FinancialHistory";
        public const string OtherPropertyDetails = "OtherPropertyDetails";
        public const string CreditCommitments = "CreditCommitments";
        public const string Arrears = "Arrears";
        public const string CCJs = "CCJs";

        public const string PropertyDetail = "PropertyDetail";
        public const string PropertyDetail2 = "PropertyDetail2";
        public const string TenureCharges = "TenureCharges";
        public const string Valuation = "Valuation";
        public const string MortgageDetail = "MortgageDetail";
        public const string RepaymentStrategies = "RepaymentStrategies";

        public const string DirectDebitInstruction = "DirectDebitInstruction";
        public const string DirectDebitGuarantee = "DirectDebitGuarantee";
        public const string DirectDebitConfirmation = "DirectDebitConfirmation";

        public const string Declarations = "Declarations";
        public const string Borrowing1 = "Borrowing1";
        public const string Borrowing3 = "Borrowing3";

        public const string GeneralInformation = "GeneralInformation";
        public const string Personal = "Personal";

        public const string SourcesOfFunding = "SourcesOfFunding";
        /// <summary>
        /// Deposit and StagedPayments are shared by PropertyTab and MortgageRequiredTab;
        /// BorrowingTab also resolves Borrowing3 to a StagedPaymentsViewModel.
        /// </summary>
        public const string Deposit = "Deposit";
        public const string StagedPayments = "StagedPayments";
        public const string ExistingMortgage = "ExistingMortgage";

        public const string Summary = "Summary";
    }
}
