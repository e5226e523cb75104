namespace DorraBex.DataModel.BusinessRules;

using System.Collections.Generic;
using System.Linq;
using Framework.RuleEngine;

/// <summary>
/// Calculates the aggregate future dated term with consideration for AdditionalBorrowing.
/// </summary>
public class AggregateFutureDatedTermBusinessRule : BusinessRule<Mortgage>
{
    public int?[] TermFutureDated;
    public int? Term;

    /// <summary>
    /// Initializes a new instance of the <see cref="AggregateFutureDatedTermBusinessRule"/> class.
    /// </summary>
    /// <param name="model">An instance of the single mortgage model</param>
    public AggregateFutureDatedTermBusinessRule(Mortgage model) : base(model) { }

    /// <inheritdoc />
    protected override void AddInputs()
    {
        AddInput("TermFutureDated", m => m.LoanElements.AnyInstance.TermFutureDated);
        AddInput("Term", m => m.AdditionalBorrowing.Term);
    }

    /// <inheritdoc />
    public override void ExecuteRule(Mortgage mortgage)
    {
        // DefaultIfEmpty(0) keeps Max from throwing on an empty sequence, so with no usable terms
        // the result is 0.
        var termsFutureDated = new List<int>(
            mortgage.LoanElements
                .Where(le => le.IsRelevant(nameof(le.TermFutureDated)) && le.TermFutureDated.HasValue)
                .Select(le => le.TermFutureDated.Value)
                .DefaultIfEmpty(0));

        var additionalBorrowing = mortgage.AdditionalBorrowing;
        // A relevant but null additional borrowing term adds nothing, and an irrelevant one is
        // ignored.
        if (additionalBorrowing.IsRelevant(nameof(additionalBorrowing.Term)))
        {
            if (additionalBorrowing.Term.HasValue)
            {
                termsFutureDated.Add(additionalBorrowing.Term.Value);
            }
        }

        // The longest of the loan element terms and the additional borrowing term wins; a
        // negative-only set still yields at least 0 from the default.
        mortgage.TermFutureDated = termsFutureDated.Max();
    }
}
