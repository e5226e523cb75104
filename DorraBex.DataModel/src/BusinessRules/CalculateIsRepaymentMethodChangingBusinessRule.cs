/*
 * Sets IsRepaymentMethodChanging on a product transfer model. Current and new mortgage loan
 * elements are paired by position, and a change is reported when any pair holds two different,
 * non-null repayment methods.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateIsRepaymentMethodChangingBusinessRule : BusinessRule<ProductTransferDataModel>
    {
        public Enums.RepaymentMethod?[] OldRepaymentMethods;
        public Enums.RepaymentMethod?[] NewRepaymentMethods;

        public CalculateIsRepaymentMethodChangingBusinessRule(ProductTransferDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => OldRepaymentMethods, m => m.CurrentMortgage.LoanElements.AnyInstance.RepaymentMethod);
            AddInput(() => NewRepaymentMethods, m => m.NewMortgage.LoanElements.AnyInstance.RepaymentMethod);
        }

        public override void ExecuteRule(ProductTransferDataModel model)
        {
            model.IsRepaymentMethodChanging = IsRepaymentMethodChanging(model);
        }

        private bool? IsRepaymentMethodChanging(ProductTransferDataModel model)
        {
            bool allSame = true;

            // Only positions present in both lists are compared, so extra elements on either side
            // are ignored. Empty lists give no change.
            for (int i = 0; 
                i < model.CurrentMortgage.LoanElements.Count && i < model.NewMortgage.LoanElements.Count;
                i++)
            {
                var old = model.CurrentMortgage.LoanElements[i];
                var @new = model.NewMortgage.LoanElements[i];

                // A pair with either method unset counts as unchanged. Example: interest-only
                // against capital and interest at index 0 makes allSame false, and it stays false
                // for every later pair.
                allSame = allSame && (old.RepaymentMethod == null || @new.RepaymentMethod == null || old.RepaymentMethod == @new.RepaymentMethod);
            }

            return !allSame;
        }
    }
}
