/*
 * Per-property mortgage figures as whole numbers, where the existing balance and total may be
 * unset. It adds nullable mortgage type and repayment method, product, fees, loan parameters,
 * additional borrowing and advice.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IMortgageDetails
    {
		int SecuredLoanAmount { get; }
		int? ExistingMortgageBalance { get; }
		int? TotalLoan { get; }
		int Term { get; }

        MortgageType ? TypeOfMortgage { get; }
        RepaymentMethod ? RepaymentMethod { get; }

        IProductParameters Loan { get; }

        IFees Fees { get; }
        IProductDataModel Product { get; }

        AdditionalBorrowing AdditionalBorrowing { get; }
        Advice Advice { get; }
    }
}
