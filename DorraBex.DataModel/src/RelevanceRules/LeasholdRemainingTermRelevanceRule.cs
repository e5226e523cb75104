/*
 * Marks the leasehold remaining term as relevant only when the tenure input equals Leasehold. A
 * null tenure compares unequal under lifted nullable equality, so it gives false.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class LeasholdRemainingTermRelevanceRule : RelevanceRule<PropertyDetails>
    {
        public PropertyTenure? Tenure;
        /// <summary>
        /// This field's name supplies the output and result name "LeaseholdRemainingTerm". The rule
        /// reads only Tenure.
        /// </summary>
        public int? LeaseholdRemainingTerm;

        protected override void AddInputs()
        {
            AddInput(nameof(Tenure), m => m.Tenure);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(LeaseholdRemainingTerm), m => m.LeaseholdRemainingTerm);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isLeasehold = Tenure == PropertyTenure.Leasehold;

            yield return CreateResult(nameof(LeaseholdRemainingTerm), isLeasehold);
        }
    }
}
