/*
 * Makes the residential status detail of an optional residence relevant only when its nature of
 * occupancy is Other.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ResidenceOptionalResidentialStatusRelevanceRule : RelevanceRule<ResidenceOptional>
    {
        public NatureOfOccupancy? NatureOfOccupancy;

        protected override void AddInputs()
        {
            AddInput<NatureOfOccupancy?>("NatureOfOccupancy", m => m.NatureOfOccupancy);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("ResidentialStatusDetail", m => m.ResidentialStatusDetail);
        }
        
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Any other nature of occupancy, or null, leaves the detail not relevant.
            yield return CreateResult("ResidentialStatusDetail", NatureOfOccupancy == DorraBex.DataModel.Enums.NatureOfOccupancy.Other);
        }
    }
}
