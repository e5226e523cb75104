/*
 * Flags for rising spending, falling income and future credit, together with outgoings.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    using DorraBex.Offline.Forms.Shared.Model.Enums;

    public interface IFinancialDetails
    {
		bool ExpenditureWillIncrease { get; }
		bool IncomeWillDecrease { get; }
        bool HasFutureCredit { get; }
        
		IOutgoings Outgoings { get; }
    }
}
