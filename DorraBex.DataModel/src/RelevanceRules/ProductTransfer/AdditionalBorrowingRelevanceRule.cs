/*
 * Decides whether the new mortgage's AdditionalBorrowing section applies, based only on the
 * model's RequiresAdditionalBorrowing flag. The public field has the same name and type as the
 * single registered input, and DetermineRelevance reads only that field.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class AdditionalBorrowingRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? RequiresAdditionalBorrowing;

        protected override void AddInputs()
        {
            AddInput<bool?>("RequiresAdditionalBorrowing",mrdm => mrdm.RequiresAdditionalBorrowing);
        }


        protected override void AddOutputs()
        {
            AddOutput<AdditionalBorrowing>("AdditionalBorrowing", mrdm => mrdm.NewMortgage.AdditionalBorrowing);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Comparing the nullable to true means null and false both give not relevant; only a
            // stored true makes AdditionalBorrowing relevant.
            yield return CreateResult("AdditionalBorrowing", RequiresAdditionalBorrowing == true);
        }
    }
}
