/*
 * Whole-number monthly repayments, plain and at SVR levels, with the SVR increase percentage held
 * as a byte.
 */
namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public interface IAffordability
    {
        int MonthlyRepayment { get; set; }
        int MonthlyRepaymentAtSvr { get; set; }
        int MonthlyRepaymentAtIncreasedSvr { get; set; }
		byte PercentIncreasedSvr { get; set; }
    }
}
