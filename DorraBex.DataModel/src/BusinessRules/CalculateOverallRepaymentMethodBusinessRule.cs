using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.RuleEngine;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Detects the MortgageTransfers Repayment Method based upon the Repayment Methods of the Mortgage's
/// LoanElements and AdditionalBorrowing Loan Element.
/// </summary>
public class CalculateOverallRepaymentMethodBusinessRule : BusinessRule<Mortgage>
{
    public RepaymentMethod?[] RepaymentMethods;

    public RepaymentMethod? AdditionalBorrowingRepaymentMethod;

    public CalculateOverallRepaymentMethodBusinessRule(Mortgage model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput<Enums.RepaymentMethod?>(nameof(RepaymentMethods), m => m.LoanElements.AnyInstance.RepaymentMethod);
        AddInput<Enums.RepaymentMethod?>(nameof(AdditionalBorrowingRepaymentMethod), m => m.AdditionalBorrowing.RepaymentMethod);
    }

    public override void ExecuteRule(Mortgage model)
    {
        Calculate(model);
    }

    public static void Calculate(Mortgage model)
    {
        var loanElements = model.LoanElements.ToList();
        // The additional borrowing's method takes part alongside the loan elements, via a copy of
        // the list.
        loanElements.Add(model.AdditionalBorrowing);

        // Methods that are not relevant or are null are ignored, so they never force Part and
        // Part.
        var filteredRepaymentMethods = loanElements.Where(e => e.IsRelevant(() => e.RepaymentMethod) && e.RepaymentMethod != null)
                                               .Select(e => e.RepaymentMethod!.Value).ToList();

        // No valid method ==> Use default value of null.
        if (filteredRepaymentMethods.IsEmpty())
        {
            model.RepaymentMethod = default;
            return;
        }

        // Use C&I only if C&I is only method.
        if (filteredRepaymentMethods.All(repaymentMethod => repaymentMethod == RepaymentMethod.CapitalAndInterest))
        {
            model.RepaymentMethod = RepaymentMethod.CapitalAndInterest;
            return;
        }

        // Use IO only if IO is only method.
        if (filteredRepaymentMethods.All(repaymentMethod => repaymentMethod == RepaymentMethod.InterestOnly))
        {
            model.RepaymentMethod = RepaymentMethod.InterestOnly;
            return;
        }

        // All other cases ==> Part and Part
        model.RepaymentMethod = RepaymentMethod.PartAndPart;
    }
}
