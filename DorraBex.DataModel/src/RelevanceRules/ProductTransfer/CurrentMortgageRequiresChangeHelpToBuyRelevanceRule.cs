using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    /// <summary>
    /// Asks whether the current mortgage needs changing only when it is known not to be Help to
    /// Buy.
    /// </summary>
    public class CurrentMortgageRequiresChangeHelpToBuyRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        #region Inputs
        
        public bool? IsHelpToBuy;

        #endregion

        protected override void AddInputs()
        {
            AddInput("IsHelpToBuy", m => m.IsHelpToBuy);
        }

        protected override void AddOutputs()
        {
            AddOutput("CurrentMortgageRequiresChange", m => m.CurrentMortgageRequiresChange);
        }
            
        /// <summary>
        /// This rule runs against a use-case scenario.
        /// Question relevant only when the mortgage is known not to be Help to Buy.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            //The DataModel is always updated before the rule is executed, thus we can return here within the scope of the model's MVP
            return new[]
                   {
                       CreateResult("CurrentMortgageRequiresChange", IsHelpToBuy != null && !IsHelpToBuy.Value)
                   };
        }
    }
}
