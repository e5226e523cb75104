/*
 * Makes annual ground rent and service charges relevant for each mortgage whose property details
 * are required and whose tenure is Leasehold. It pairs each mortgage's tenure with the base
 * class's flag at the same index.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PropertyTenureChargesRelevanceRule : IsPropertyDetailRequiredBaseRelevanceRule
    {
        public PropertyTenure?[] Tenure;

        protected override void AddInputs()
        {
            AddInput(nameof(Tenure), m => m.Mortgages.AnyInstance.Property.Tenure);

            // Keeps the base class's inputs registered alongside Tenure.
            base.AddInputs();
        }

        protected override void AddOutputs()
        {
            AddOutput("AnnualGroundRent", m => m.Mortgages.AnyInstance.Property.AnnualGroundRent);
            AddOutput("AnnualServiceCharges", m => m.Mortgages.AnyInstance.Property.AnnualServiceCharges);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isPropertyDetailRequired = IsPropertyDetailRequired();

            // The loop runs over Tenure, so the flag array must have at least as many entries as
            // Tenure has.
            for (int i = 0; i < Tenure.Length; ++i)
            {
                // A null tenure compares unequal to Leasehold, so that mortgage gets false for
                // both charges.
                var isRelevant = isPropertyDetailRequired[i] && Tenure[i] == PropertyTenure.Leasehold;

                yield return CreateResult("AnnualGroundRent", isRelevant, i);
                yield return CreateResult("AnnualServiceCharges", isRelevant, i);
            }
        }
    }
}
