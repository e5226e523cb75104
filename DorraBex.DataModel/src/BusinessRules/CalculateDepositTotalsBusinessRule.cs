using System.Linq;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the total deposit amounts of a loan and the loan amount of a loan
/// </summary>
public class CalculateDepositTotalsBusinessRule : BusinessRule<NewLoanDataModel>
{
    public decimal?[] DepositAmounts;
    public decimal?[] LoanAmounts;

    public CalculateDepositTotalsBusinessRule(NewLoanDataModel model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput<decimal?>(nameof(DepositAmounts), dm => dm.Mortgages.AnyInstance.Deposits.AnyInstance.Amount);
        AddInput<decimal?>(nameof(LoanAmounts), dm => dm.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        foreach (var mortgage in model.Mortgages)
        {
            // Deposits whose amount is not relevant are excluded, and a null amount adds 0.
            mortgage.TotalDepositAmount = mortgage.Deposits.Where(deposit => deposit.IsRelevant(() => deposit.Amount)).Sum(deposit => deposit.Amount ?? 0);
            // Every loan element's amount is added, and a null amount adds 0. For example, deposits of 20000 plus
            // loan elements totalling 180000 give 200000.
            mortgage.TotalDepositAndLoanAmount = (mortgage.TotalDepositAmount ?? 0) + mortgage.LoanElements.Sum(element => element.Amount ?? 0);
        }
    }
}
