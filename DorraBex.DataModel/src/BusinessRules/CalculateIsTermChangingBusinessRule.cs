/*
 * Sets IsTermChanging on a product transfer model when a current and a new loan element at the
 * same position both have terms and those terms differ.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateIsTermChangingBusinessRule : BusinessRule<ProductTransferDataModel>
    {
        public int?[] OldTerms;
        public int?[] NewTerms;

        public CalculateIsTermChangingBusinessRule(ProductTransferDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => OldTerms, m => m.CurrentMortgage.LoanElements.AnyInstance.Term);
            AddInput(() => NewTerms, m => m.NewMortgage.LoanElements.AnyInstance.Term);
        }

        public override void ExecuteRule(ProductTransferDataModel model)
        {
            model.IsTermChanging = IsTermChanging(model);
        }

        private bool? IsTermChanging(ProductTransferDataModel model)
        {
            bool allSame = true;

            // The loop stops at the shorter list, so unmatched elements never count as a change.
            for (int i = 0; 
                i < model.CurrentMortgage.LoanElements.Count && i < model.NewMortgage.LoanElements.Count;
                i++)
            {
                // A null term on either side is treated as the same. Example: terms 300 and 240 at
                // index 1 make allSame false and the result true.
                allSame = allSame && (model.CurrentMortgage.LoanElements[i].Term == null || model.NewMortgage.LoanElements[i].Term == null || model.CurrentMortgage.LoanElements[i].Term == model.NewMortgage.LoanElements[i].Term);
            }

            return !allSame;
        }
    }
}
