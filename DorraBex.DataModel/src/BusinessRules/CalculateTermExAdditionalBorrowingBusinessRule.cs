using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the Mortgage term by taking the largest term from the LoanElements of the Mortgage
/// </summary>
public class CalculateTermExAdditionalBorrowingBusinessRule : BusinessRule<Mortgage>
{
    public int?[] Terms;

    public CalculateTermExAdditionalBorrowingBusinessRule(Mortgage model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput<int?>(nameof(Terms), m => m.LoanElements.AnyInstance.Term);
    }

    public override void ExecuteRule(Mortgage model)
    {
        // Same as the overall term, but the additional borrowing is left out. With no relevant
        // terms, the result is 0.
        model.TermExAdditionalBorrowing = model.LoanElements.Where(le => le.IsRelevant(() => le.Term) && le.Term != null)
                                                .Select(le => le.Term!.Value).DefaultIfEmpty(0).Max();
    }
}
