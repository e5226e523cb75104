/*
 * Totals the relevant staged payment amounts of each mortgage into TotalStagedPayments.
 */
using System.Linq;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

public class CalculateStagedPaymentTotalBusinessRule : BusinessRule<NewLoanDataModel>
{
    public int?[] Amount;

    public CalculateStagedPaymentTotalBusinessRule(NewLoanDataModel model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput<int?>(nameof(Amount), m => m.Mortgages.AnyInstance.StagedPayments.AnyInstance.Amount);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        foreach (var mortgage in model.Mortgages)
        {
            // Irrelevant payments are dropped and a null amount counts as 0. So payments of 5000,
            // null and 3000 give 8000, and no payments give 0.
            mortgage.TotalStagedPayments = mortgage.StagedPayments.Where(m => m.IsRelevant(() => m.Amount)).Sum(m => m.Amount ?? 0);
        }
    }
}
