/*
 * Makes the residential status detail of a residence relevant only when its nature of occupancy is
 * Other, using one input and one output.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ResidenceResidentialStatusRelevanceRule : RelevanceRule<Residence>
    {
        public DorraBex.DataModel.Enums.NatureOfOccupancy? NatureOfOccupancy;
        
        protected override void AddInputs()
        {
            AddInput<DorraBex.DataModel.Enums.NatureOfOccupancy?>("NatureOfOccupancy", m => m.NatureOfOccupancy);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("ResidentialStatusDetail", m => m.ResidentialStatusDetail);
        }
        
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Null or any value other than Other gives false, so the detail field applies only to
            // that one choice.
            yield return CreateResult("ResidentialStatusDetail", NatureOfOccupancy == DorraBex.DataModel.Enums.NatureOfOccupancy.Other);
        }
    }
}
