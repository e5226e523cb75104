/*
 * Marks the annual ground rent and annual service charges of an optional residence as relevant
 * only when its tenure is leasehold. AddInputs names the Tenure value the rule depends on, and
 * AddOutputs names the two charge fields it governs. DetermineRelevance then yields one result for
 * each output, keyed by that output's name.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ExistingMortgageAnnualChargesOptionalRelevanceRule : RelevanceRule<ResidenceOptional>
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
            // A null Tenure compares unequal to Leasehold, so an unanswered tenure leaves both
            // charges not relevant.
            yield return CreateResult("AnnualGroundRent", Tenure == DorraBex.DataModel.Enums.PropertyTenure.Leasehold);
            yield return CreateResult("AnnualServiceCharges", Tenure == DorraBex.DataModel.Enums.PropertyTenure.Leasehold);
        }
    }
}
