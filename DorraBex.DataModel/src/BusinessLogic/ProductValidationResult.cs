/*
 * Carries the outcome of a product validation: a result type plus a readable reason. Instances are
 * created only through the static factories, one per validation rule, each pairing a result type
 * with a reason string built from the values passed in. Valid is the only factory whose result is
 * available, and ProductTransferProductValidator returns one of these from each check it fails, or
 * Valid when none fail.
 */
using System;

namespace DorraBex.DataModel.BusinessLogic
{
    public class ProductValidationResult
    {
        /// <summary>
        /// Set only by the factories; IsAvailable is derived from it.
        /// </summary>
        public ProductValidationResultType ResultType { get; private set; }
        /// <summary>
        /// Has a public setter, so a caller can replace the reason after creation. Valid leaves it
        /// null, whereas Invalid defaults it to an empty string.
        /// </summary>
        public String ReasonText { get; set; }

        /// <summary>
        /// Private so that results come only from the factories below.
        /// </summary>
        private ProductValidationResult() {}

        /// <summary>
        /// Shared by every failing factory; the empty default reason applies only when a caller
        /// omits the text.
        /// </summary>
        private static ProductValidationResult Invalid(ProductValidationResultType resultType, string reasonText = "")
        {
            return new ProductValidationResult
            {
                ResultType = resultType, 
                ReasonText = reasonText
            };
        }

        public static ProductValidationResult Valid()
        {
            return new ProductValidationResult { ResultType = ProductValidationResultType.Valid };
        }

        /// <summary>
        /// True only for the Valid result type, so every factory except Valid yields false.
        /// </summary>
        public bool IsAvailable
        {
            get { return ResultType==ProductValidationResultType.Valid; }
        }

        public static ProductValidationResult AlternateProductExpired(DateTime alternateProductExpiryDate, DateTime dateOfValidation)
        {
            // Dates are formatted with ToShortDateString, so their appearance follows the current
            // culture.
            var reasonText = string.Format("The alternate product with expiry date '{0}' has expired compared to the date of validation '{1}'", 
                alternateProductExpiryDate.ToShortDateString(), 
                dateOfValidation.ToShortDateString());

            return Invalid(ProductValidationResultType.InvalidAlternateProductExpired, reasonText);
        }

        public static ProductValidationResult Withdrawn(DateTime productWithdrawnDate, DateTime dateOfValidation)
        {
            // Dates appear in current-culture short form, as in AlternateProductExpired.
            var reasonText = string.Format("The product with withdrawn date '" + productWithdrawnDate.ToShortDateString() +
                                       "' has been withdrawn given a date of validation of '" + dateOfValidation.ToShortDateString() + "'");
            return Invalid(ProductValidationResultType.InvalidWithdrawn, reasonText);
        }

        public static ProductValidationResult NotAvailableTo(uint? intermediary, uint? route)
        {
            return Invalid(ProductValidationResultType.InvalidNotAvailableToIntermediary, 
                "The product is not available to the intermediary.");
        }

        public static ProductValidationResult Ineffective(DateTime productEffectiveDate, DateTime dateOfValidation)
        {
            var reasonText = string.Format("The product has effective date '" + productEffectiveDate.ToShortDateString() +
                                        "' but is ineffective compared with the date of validation '" + dateOfValidation.ToShortDateString() + "'");
            return Invalid(ProductValidationResultType.InvalidIneffective, reasonText);
        }

        /// <summary>
        /// Returned when the product's Help To Buy flag differs from the form's answer.
        /// </summary>
        public static ProductValidationResult IsHelpToBuy()
        {
            return Invalid(ProductValidationResultType.InvalidIsHelpToBuy, "The application is Help To Buy");
        }

        public static ProductValidationResult FirstTimeBuyer()
        {
            return Invalid(ProductValidationResultType.InvalidFirstTimeBuyer, 
                "The product is applicable to first time buyer");
        }
        public static ProductValidationResult NotProductTransfer()
        {
            return Invalid(ProductValidationResultType.InvalidNotProductTransfer, 
                "The product is not for Product Transfer"); 
        }

        /// <summary>
        /// The wording says "greater than or equal" because the validator rejects a total equal to
        /// the maximum. Amounts are rendered with decimal.ToString in the current culture.
        /// </summary>
        public static ProductValidationResult LoanAmountGreaterThanMaxLoanAmount(decimal loanAmount, decimal productMaximumLoanAmount)
        {
            var reasonText = string.Format("The application Loan Amount of '" + loanAmount.ToString() +
                                        "' is greater than or equal to the products maximum Loan Amount of '" + productMaximumLoanAmount.ToString() + "'");
            return Invalid(ProductValidationResultType.InvalidLoanAmountGreaterThanMaxLoanAmount, reasonText);
        }

        /// <summary>
        /// Matches the validator's inclusive lower bound: a total equal to the minimum is rejected.
        /// </summary>
        public static ProductValidationResult LoanAmountLessThanMinLoanAmount(decimal loanAmount, decimal productMinimumLoanAmount)
        {
            var reasonText = string.Format("The application LoanAmount of '" + loanAmount.ToString() +
                                            "' is less or equal than the products minimum Loan Amount of '" + productMinimumLoanAmount.ToString() + "'");
            return Invalid(ProductValidationResultType.InvalidLoanAmountLessThanOrEqualMinLoanAmount, reasonText);
        }

        /// <summary>
        /// Unlike the loan amount, an LTV equal to the maximum is accepted, so this wording says
        /// only "greater than".
        /// </summary>
        public static ProductValidationResult LoanToValueGreaterThanMaxLtv(decimal loanToValue, decimal productMaximumLtv)
        {
            var reasonText = string.Format("The application LTV of '" + loanToValue.ToString() +
                                        "' is greater than the products maximum LTV of '" + productMaximumLtv.ToString() + "'");
            return Invalid(ProductValidationResultType.InvalidLoanToValueGreaterThanMaxLtv, reasonText);
        }

        /// <summary>
        /// An LTV equal to the minimum is rejected, matching the "less or equal" wording.
        /// </summary>
        public static ProductValidationResult LoanToValueLessThanMinimumLtv(decimal loanToValue, decimal productMinimumLtv)
        {
            var reasonText = string.Format("The application LTV of '" + loanToValue.ToString() +
                                            "' is less or equal than the products minimum LTV of '" + productMinimumLtv.ToString() + "'");
            return Invalid(ProductValidationResultType.InvalidLoanToValueLessThanOrEqualMinLtv, reasonText);
        }

        public static ProductValidationResult NotResidential()
        {
            return Invalid(ProductValidationResultType.InvalidNotResidential, 
                "The product is not for Residential.");
        }

        public static ProductValidationResult NotBuyToLet()
        {
            return Invalid(ProductValidationResultType.InvalidNotBuyToLet, 
                "The product is not for Buy To Let.");
        }

        /// <summary>
        /// The code is embedded as given; a null code leaves the quotes empty.
        /// </summary>
        public static ProductValidationResult NotFound(string productCode)
        {
            return Invalid(ProductValidationResultType.InvalidNotFound, 
                "The product code '" + productCode + "' cannot be found");
        }

        /// <summary>
        /// Returned when the applicant is a portfolio landlord and the product is marked as not for
        /// them.
        /// </summary>
        public static ProductValidationResult NotForPortfolioLandlords()
        {
            return Invalid(ProductValidationResultType.InvalidNotForPortfolioLandlords, 
                "The product is not for Portfolio Landlords");
        }

        /// <summary>
        /// The reverse case: the applicant is not a portfolio landlord and the product is marked
        /// for them only.
        /// </summary>
        public static ProductValidationResult OnlyForPortfolioLandlords()
        {
            return Invalid(ProductValidationResultType.InvalidOnlyForPortfolioLandlords, 
                "The product is only for Portfolio Landlords");
        }

    }
}
