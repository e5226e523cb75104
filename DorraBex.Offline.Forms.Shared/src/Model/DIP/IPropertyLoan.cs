/*
 * Loan amount, optional repayment method, and its capital-repayment and interest-only parts.
 */
namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	public interface IPropertyLoan
	{
		RepaymentMethod? RepaymentMethod { get; }
		int CapitalRepaymentPart { get; }
		int InterestOnlyPart { get; }
		int LoanAmount { get; }
	}
}
