/*
 * Marks the Arrears property of PastArrears relevant only when HasArrears is true, with null
 * treated as false. DetermineRelevance reads the HasArrears field, which shares its name with the
 * single input registered in AddInputs.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ArrearsRelevanceRule : RelevanceRule<PastArrears>
    {
        public bool? HasArrears;

        protected override void AddInputs()
        {
            AddInput("HasArrears", (PastArrears a) => a.HasArrears);
        }

        protected override void AddOutputs()
        {
            AddOutput("Arrears", (PastArrears a) => a.Arrears);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            yield return CreateResult("Arrears", HasArrears.HasValue && HasArrears.Value);
        }
    }
}
