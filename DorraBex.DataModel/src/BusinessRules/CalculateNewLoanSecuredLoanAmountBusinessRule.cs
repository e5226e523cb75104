/*
 * Recomputes each mortgage's SecuredLoanAmount on a new loan model by passing every mortgage to
 * CalculateSecuredLoanAmountBusinessRule.Calculate. Loan element amounts are the registered
 * inputs.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the SecuredLoanAmount property of the NewLoanDataModel
/// </summary>
public class CalculateNewLoanSecuredLoanAmountBusinessRule : BusinessRule<NewLoanDataModel>
{
    public decimal?[] Amounts;

    public CalculateNewLoanSecuredLoanAmountBusinessRule(NewLoanDataModel model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput<decimal?>(nameof(Amounts), dm => dm.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        foreach (var mortgage in model.Mortgages)
        {
            // The shared static calculation also adds the additional borrowing amount, which is
            // not registered as an input here.
            CalculateSecuredLoanAmountBusinessRule.Calculate(mortgage);
        }
    }
}
