using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Detects the MortgageTransfers Repayment Method based upon the Repayment Methods of the Mortgage's
/// LoanElements and AdditionalBorrowing Loan Element.
/// </summary>
public class CalculateNewLoanOverallRepaymentMethodBusinessRule : BusinessRule<NewLoanDataModel>
{
    public Enums.RepaymentMethod?[] RepaymentMethods;

    public CalculateNewLoanOverallRepaymentMethodBusinessRule(NewLoanDataModel newLoanDataModel)
        : base(newLoanDataModel) { }

    protected override void AddInputs()
    {
        // Only loan element repayment methods are watched here. The per-mortgage rule also watches
        // the additional borrowing.
        AddInput<Enums.RepaymentMethod?>(nameof(RepaymentMethods), m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.RepaymentMethod);
    }

    public override void ExecuteRule(NewLoanDataModel newLoanDataModel)
    {
        foreach (var mortgage in newLoanDataModel.Mortgages)
        {
            // Delegates so the whole case and a single mortgage derive the method in the same way.
            CalculateOverallRepaymentMethodBusinessRule.Calculate(mortgage);
        }
    }
}
