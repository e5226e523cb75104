/*
 * For each mortgage of a new-loan model, sums the loan element amounts and passes that total with
 * a purchase equity figure to LoanToValue.Calculate, storing the result on the mortgage, or null
 * when either figure is missing. Purchase equity is the purchase price portion under shared
 * ownership and the property value otherwise.
 */
namespace DorraBex.DataModel.BusinessRules;

using Framework.RuleEngine;
using Utilities;
using DorraBex.DataModel.BusinessLogic;

/// <summary>
/// Sets the applicationdata loantovalue based on new calculation
/// </summary>
public class NewLoansLoanToValueBusinessRule : BusinessRule<NewLoanDataModel>
{
    /// <summary>
    /// Passed as the third argument to LoanToValue.Calculate.
    /// </summary>
    private const int LtvRoundingDp = 10;

    public bool? IsSharedOwnership;

    public decimal?[] Amount;
    public int?[] PropertyValue;
    public decimal?[] PurchasePricePortion;

    public NewLoansLoanToValueBusinessRule(NewLoanDataModel model) : base(model) { }

    protected override void AddInputs()
    {
        AddInput("IsSharedOwnership", m => m.IsSharedOwnership);

        AddInput("Amount", m => m.Mortgages.AnyInstance.LoanElements.AnyInstance.Amount);
        AddInput("PropertyValue", m => m.Mortgages.AnyInstance.Property.PropertyValue);
        AddInput("PurchasePricePortion", m => m.Mortgages.AnyInstance.Property.PurchasePricePortion);
    }

    private decimal? GetPurchaseEquity(Mortgage mortgage, NewLoanDataModel model)
    {
        PropertyDetails property = mortgage.Property;

        // The shared-ownership flag counts only when it is relevant and true; with shared
        // ownership but no portion the result is null, and so is the LTV, even if PropertyValue is
        // set.
        return model.IsRelevant(nameof(model.IsSharedOwnership)) && model.IsSharedOwnership == true ? property.PurchasePricePortion : property.PropertyValue;
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        foreach (Mortgage mortgage in model.Mortgages)
        {
            decimal? purchaseEquity = this.GetPurchaseEquity(mortgage, model);

            // The amounts of all loan elements are summed; with no amounts the total stays null.
            decimal? amount = null;
            foreach (var loanElement in mortgage.LoanElements)
            {
                if (loanElement.Amount != null)
                {
                    amount = (amount ?? 0) + loanElement.Amount.Value;
                }
            }

            decimal? loanToValue = null;

            // Example: elements of 100000 and 50000 against a property value of 300000 pass 150000
            // and 300000 to Calculate; if every amount is null, loanToValue stays null.
            if (purchaseEquity != null && amount != null)
            {
                loanToValue = LoanToValue.Calculate(amount.Value, purchaseEquity.Value, LtvRoundingDp);
            }

            mortgage.LoanToValue = loanToValue;
        }
    }
}
