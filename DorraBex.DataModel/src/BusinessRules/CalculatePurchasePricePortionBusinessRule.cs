using DorraBex.DataModel.Enums;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Re-calculates the Purchase Price portion value after any updates have been made to the
/// property value.
/// </summary>
public class CalculatePurchasePricePortionBusinessRule : BusinessRule<NewLoanDataModel>
{
    public int?[] PropertyValue;

    public decimal?[] PercentageToPurchase;

    public CalculatePurchasePricePortionBusinessRule(NewLoanDataModel model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput<int?>(
            nameof(PropertyValue),
            m => m.Mortgages.AnyInstance.Property.PropertyValue);

        AddInput<decimal?>(
            nameof(PercentageToPurchase),
            m => m.Mortgages.AnyInstance.Property.PercentageToPurchase);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        // Only residential illustrations are recalculated. Other illustration types keep whatever
        // PurchasePricePortion they already hold.
        if (model.Metadata.IllustrationType == IllustrationType.Residential)
        {
            foreach (var mortgage in model.Mortgages)
            {
                var property = mortgage.Property;

                if (property.PropertyValue != null)
                {
                    // If user has updated percentage with a specific value then use that, otherwise default to 100%
                    decimal percentageToPurchase = property.IsRelevant(() => PercentageToPurchase) && property.PercentageToPurchase != null
                                                       ? property.PercentageToPurchase.Value
                                                       : 100.0m;

                    // Calculate value to contribute towards the Purchase price
                    decimal purchasePricePortion = property.PropertyValue.Value * percentageToPurchase / 100.0m;

                    // Rounds to the precision configured for PurchasePricePortion rather than
                    // keeping the raw product. For example, a value of 250000 at 40% gives 100000.
                    property.PurchasePricePortion = property.RoundToPrecision(() => property.PurchasePricePortion, purchasePricePortion);
                }
                else
                {
                    // Without a property value there is nothing to apportion, so any earlier
                    // portion is cleared rather than left stale.
                    property.PurchasePricePortion = null;
                }
            }
        }
    }
}
