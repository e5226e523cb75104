/*
 * Sets the purchase cost of each new-loan mortgage property from one of three sources, chosen by
 * the model's custom-build and shared-ownership flags, then rounds it to the field's precision.
 * The flags are model-wide, so every mortgage takes the same branch.
 */
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using DorraBex.Framework.Validation.Attributes;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculatePurchaseCostBusinessRule : BusinessRule<NewLoanDataModel>
    {
        public bool? IsSharedOwnership;
        public bool? IsCustomBuild;
        public int?[] LandPurchasePrice;
        public int?[] BuildCost;
        public decimal?[] PurchasePricePortion;
        public int?[] PropertyValue;

        public CalculatePurchaseCostBusinessRule(NewLoanDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => IsCustomBuild, m => m.IsCustomBuild);
            AddInput(() => IsSharedOwnership, m => m.IsSharedOwnership);
            AddInput(() => LandPurchasePrice, m => m.Mortgages.AnyInstance.Property.LandPurchasePrice);
            AddInput(() => BuildCost, m => m.Mortgages.AnyInstance.Property.BuildCost);
            AddInput(() => PurchasePricePortion, m => m.Mortgages.AnyInstance.Property.PurchasePricePortion);
            AddInput(() => PropertyValue, m => m.Mortgages.AnyInstance.Property.PropertyValue);
        }

        public override void ExecuteRule(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                var property = mortgage.Property;

                decimal? cost;
                // Custom build wins over shared ownership when both are relevant and true. A flag
                // counts only when it is relevant and exactly true.
                if (model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsCustomBuild)) && model.IsCustomBuild == true)
                {
                    // If either the land price or the build cost is null, the lifted sum is null.
                    // Example: 80000 land plus 150000 build gives 230000.
                    cost = property.LandPurchasePrice + property.BuildCost;
                }
                else if (model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsSharedOwnership)) && model.IsSharedOwnership == true)
                {
                    cost = property.PurchasePricePortion;
                }
                else
                {
                    // Neither flag applies, so the property value itself is the cost.
                    cost = property.PropertyValue;
                }

                // Rounding uses the precision set for PurchaseCost, which the lambda names.
                property.PurchaseCost = property.RoundToPrecision(() => property.PurchaseCost, cost);
            }
        }
    }
}
