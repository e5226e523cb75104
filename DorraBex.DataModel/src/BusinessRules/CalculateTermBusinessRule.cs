/*
 * Sets a mortgage's Term to the longest relevant term among its loan elements and its additional
 * borrowing.
 */
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the Mortgage term by taking the largest term from the LoanElements of the Mortgage
/// </summary>
public class CalculateTermBusinessRule : BusinessRule<Mortgage>
{
    public int?[] Terms;

    public int? AdditionalBorrowingTerm;

    public CalculateTermBusinessRule(Mortgage model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput<int?>(nameof(Terms), m => m.LoanElements.AnyInstance.Term);
        AddInput<int?>(nameof(AdditionalBorrowingTerm), m => m.AdditionalBorrowing.Term);
    }

    public override void ExecuteRule(Mortgage model)
    {
        var loanElements = model.LoanElements.ToList();
        // Working on a copy lets the additional borrowing's term compete without changing the
        // mortgage's element collection.
        loanElements.Add(model.AdditionalBorrowing);

        // DefaultIfEmpty gives 0 when nothing qualifies, where Max alone would throw. Terms of 20
        // and 25 give 25.
        model.Term = loanElements.Where(le => le.IsRelevant(() => le.Term) && le.Term != null).Select(le => le.Term!.Value).DefaultIfEmpty(0).Max();
    }
}
