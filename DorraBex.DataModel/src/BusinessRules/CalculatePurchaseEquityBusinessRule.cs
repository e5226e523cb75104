/*
 * For each mortgage in a new-loan model, sets the property's purchase equity and rounds it to the
 * precision declared for PurchaseEquity. The value is the purchased portion under shared
 * ownership, and otherwise the full property value. The shared ownership flag belongs to the
 * model, so every mortgage in the model takes the same branch.
 */
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using DorraBex.Framework.Validation.Attributes;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculatePurchaseEquityBusinessRule : BusinessRule<NewLoanDataModel>
    {
        /// <summary>
        /// This is a single model-level flag, while the two array fields hold per-mortgage property
        /// values.
        /// </summary>
        public bool? IsSharedOwnership;
        public int?[] PropertyValue;
        public decimal?[] PurchasePricePortion;

        public CalculatePurchaseEquityBusinessRule(NewLoanDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => IsSharedOwnership, m => m.IsSharedOwnership);
            AddInput(() => PropertyValue, m => m.Mortgages.AnyInstance.Property.PropertyValue);
            AddInput(() => PurchasePricePortion, m => m.Mortgages.AnyInstance.Property.PurchasePricePortion);
        }

        public override void ExecuteRule(NewLoanDataModel model)
        {
            // With no mortgages, the loop writes nothing.
            foreach (var mortgage in model.Mortgages)
            {
                var property = mortgage.Property;

                decimal? cost;
                // Shared ownership counts only when it is relevant and true. Otherwise equity is
                // the full property value.
                if (model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsSharedOwnership)) && model.IsSharedOwnership == true)
                {
                    cost = property.PurchasePricePortion;
                }
                else
                {
                    // PropertyValue is int? and widens to decimal? here, so 250000 becomes 250000m
                    // and null stays null.
                    cost = property.PropertyValue;
                }

                // Rounding uses the precision declared for PurchaseEquity. A null source value
                // stays null.
                property.PurchaseEquity = property.RoundToPrecision(() => property.PurchaseEquity, cost);
            }
        }
    }
}
