/*
 * Applies the same leasehold test to a residence: ground rent and service charges count as
 * relevant only when Tenure is Leasehold. The input registered as "Tenure" feeds the test, and
 * DetermineRelevance yields one result per registered output name.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ExistingMortgageAnnualChargesRelevanceRule : RelevanceRule<Residence>
    {
        public PropertyTenure? Tenure;

        protected override void AddInputs()
        {
           
            AddInput<PropertyTenure?>("Tenure", r => r.Tenure);
        }

        protected override void AddOutputs()
        {
          
            AddOutput<int?>("AnnualGroundRent", r => r.AnnualGroundRent);
            AddOutput<int?>("AnnualServiceCharges", r => r.AnnualServiceCharges);
        }
        
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {   
            // Both results use the same comparison, so a freehold tenure, any other tenure or a
            // null tenure gives false for each.
            yield return CreateResult("AnnualGroundRent", Tenure == DorraBex.DataModel.Enums.PropertyTenure.Leasehold);
            yield return CreateResult("AnnualServiceCharges", Tenure == DorraBex.DataModel.Enums.PropertyTenure.Leasehold);
        }
    }
}
