/*
 * Decides whether the product-transfer model's buy-to-let details are relevant, based on the
 * illustration type.
 */
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.ValidationRules;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using DorraBex.Utilities;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class BtlDetailsRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        /// <summary>
        /// DetermineRelevance reads this input field and does not read the model's metadata
        /// directly.
        /// </summary>
        public IllustrationType? IllustrationType;

        protected override void AddInputs()
        {
            AddInput(() => IllustrationType, m => m.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            // The result yielded in DetermineRelevance uses this same name.
            AddOutput("BtlDetails", m => m.BtlDetails);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Buy-to-let details apply only for a buy-to-let illustration. A missing illustration
            // type compares unequal and marks them irrelevant.
            yield return CreateResult("BtlDetails", IllustrationType == Enums.IllustrationType.BuyToLet);
        }
    }
}
