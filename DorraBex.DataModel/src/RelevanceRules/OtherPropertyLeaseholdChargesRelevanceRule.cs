/*
 * Makes another property's ground rent and service charges relevant only when its tenure is
 * leasehold, with one result per charge field.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyLeaseholdChargesRelevanceRule : RelevanceRule<OtherProperty>
    {
        public PropertyTenure? Tenure;

        protected override void AddInputs()
        {
            AddInput<PropertyTenure?>("Tenure", m => m.Tenure);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("AnnualGroundRent", m => m.AnnualGroundRent);
            AddOutput<int?>("AnnualServiceCharges", m => m.AnnualServiceCharges);
        }
        
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Evaluated once and shared by both results; a null Tenure gives false.
            var isRelevant = Tenure == DorraBex.DataModel.Enums.PropertyTenure.Leasehold;
            yield return CreateResult("AnnualGroundRent", isRelevant);
            yield return CreateResult("AnnualServiceCharges", isRelevant);
        }
    }
}
