/*
 * Sums a mortgage's relevant loan element amounts and its additional borrowing amount into
 * SecuredLoanAmount. The new loan rule also calls the static Calculate for each mortgage.
 */
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the SecuredLoanAmount of a mortgage
/// </summary>
public class CalculateSecuredLoanAmountBusinessRule : BusinessRule<Mortgage>
{
    public decimal?[] Amounts;

    public decimal? AdditionalBorrowingAmount;

    public CalculateSecuredLoanAmountBusinessRule(Mortgage mortgage)
        : base(mortgage) { }

    protected override void AddInputs()
    {
        AddInput<decimal?>(nameof(Amounts), m => m.LoanElements.AnyInstance.Amount);
        AddInput<decimal?>(nameof(AdditionalBorrowingAmount), m => m.AdditionalBorrowing.Amount);
    }

    public override void ExecuteRule(Mortgage mortgage)
    {
        Calculate(mortgage);
    }

    public static void Calculate(Mortgage mortgage)
    {
        var loanElements = mortgage.LoanElements.ToList();
        // The additional borrowing is added to a copy, so it joins the sum without changing the
        // mortgage's element collection.
        loanElements.Add(mortgage.AdditionalBorrowing);

        // Items that are not relevant or have no amount are skipped, so an empty set sums to 0.
        // For example, 150000, 25000 and additional borrowing of 10000 give 185000.
        var loanAmounts = loanElements.Where(le => le.IsRelevant(() => le.Amount) && le.Amount != null).Select(le => le.Amount!.Value);

        mortgage.SecuredLoanAmount = loanAmounts.Sum();
    }
}
