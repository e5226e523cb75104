/*
 * Totals the amounts of an additional borrowing's relevant purposes into PurposeTotalAmount.
 */
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Calculates the total amounts from the purposes on an additional borrowing
/// </summary>
public class CalculateTotalAdditionalBorrowingPurposeAmounts : BusinessRule<AdditionalBorrowing>
{
    public decimal?[] Amount;

    public CalculateTotalAdditionalBorrowingPurposeAmounts(AdditionalBorrowing model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput<decimal?>(nameof(Amount), ab => ab.Purposes.AnyInstance.Amount);
    }

    public override void ExecuteRule(AdditionalBorrowing model)
    {
        // Purposes whose amount is not relevant are excluded, and a null amount adds 0. Purposes
        // of 12000 and 3000 give 15000, and no purposes give 0.
        model.PurposeTotalAmount = model.Purposes.Where(purpose => purpose.IsRelevant(() => purpose.Amount)).Sum(purpose => purpose.Amount ?? 0);
    }
}
