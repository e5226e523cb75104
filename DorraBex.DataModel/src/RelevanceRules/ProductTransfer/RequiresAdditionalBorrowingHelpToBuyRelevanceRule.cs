/*
 * Decides whether the RequiresAdditionalBorrowing question applies, based on the model's
 * IsHelpToBuy flag. Its output is the same property that AdditionalBorrowingRelevanceRule takes as
 * its input.
 */
using System; using System.Linq; using System.Text; using System.Xml; using DorraBex.Framework.Relevance; using DorraBex.DataModel.Enums; using DorraBex.Framework.Model; using DorraBex.Framework.Relevance.Rules; using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RequiresAdditionalBorrowingHelpToBuyRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? IsHelpToBuy;

        protected override void AddInputs()
        {
            AddInput<bool?>("IsHelpToBuy", m => m.IsHelpToBuy);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
        }

        public override System.Collections.Generic.IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Only an explicit false for IsHelpToBuy makes the question relevant. Both null and
            // true leave it not relevant.
            return new[] { CreateResult("RequiresAdditionalBorrowing", IsHelpToBuy.HasValue && !IsHelpToBuy.Value)};
        }
    }
}
