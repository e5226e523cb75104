/*
 * Marks BtlDetails.EstimatedLetDate relevant only when CurrentlyLet is explicitly false. It uses
 * the CurrentlyLet field, which shares its name with the single registered input.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class BtlDetailEstimatedLetDateRelevance : RelevanceRule<BtlDetails>
    {
        public bool? CurrentlyLet;

        protected override void AddInputs()
        {
            AddInput("CurrentlyLet", (BtlDetails current) => current.CurrentlyLet);
        }

        protected override void AddOutputs()
        {
            AddOutput("EstimatedLetDate", (BtlDetails current) => current.EstimatedLetDate);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Null and true both give false here, so an unanswered CurrentlyLet hides the date
            // just as a property already let does.
            yield return CreateResult("EstimatedLetDate", CurrentlyLet.HasValue && !CurrentlyLet.Value);
        }
    }
}
