/*
 * Makes a mortgage's alternate product code relevant only when an alternate product has been
 * requested. The rule reads that flag as input and declares the code as its output.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Utilities;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class AlternateProductRelevanceRule : RelevanceRule<Mortgage>
    {
        public bool? AlternateRequested;

        protected override void AddInputs()
        {
            AddInput(() => AlternateRequested, m => m.AlternateProductRequested);
        }
         
        protected override void AddOutputs()
        {
            AddOutput("AlternateProduct", m => m.AlternateProductCode);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null request counts as not requested, so the code is not relevant.
            yield return CreateResult("AlternateProduct", AlternateRequested == true);
        }       
    }
}
