/*
 * Outcomes of checking a product against an application. Valid is the single success value, and
 * each other member names one rule the product failed.
 */
namespace DorraBex.DataModel.BusinessLogic
{
    public enum ProductValidationResultType
    {
        /// <summary>
        /// Valid is declared first, so it is this enum's default value of zero.
        /// </summary>
        Valid,
        InvalidNotFound,
        InvalidWithdrawn,
        InvalidAlternateProductExpired,
        InvalidNotAvailableToIntermediary,
        InvalidIneffective,
        InvalidIsHelpToBuy,
        InvalidFirstTimeBuyer,
        InvalidNotProductTransfer,
        InvalidLoanToValueGreaterThanMaxLtv,
        InvalidLoanToValueLessThanOrEqualMinLtv,
        InvalidNotResidential,
        InvalidNotBuyToLet,
        InvalidNotForPortfolioLandlords,
        InvalidOnlyForPortfolioLandlords,
        InvalidLoanAmountGreaterThanMaxLoanAmount,
        InvalidLoanAmountLessThanOrEqualMinLoanAmount
    }
}
