/*
 * Shows the occupation-details field of employment details only for a small set of occupation
 * types, driven by the single OccupationType input.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OccupationTypeDetailsRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        public OccupationType? OccupationType;

        protected override void AddInputs()
        {
            AddInput(nameof(OccupationType), m => m.OccupationType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(EmploymentDetails.OccupationTypeDetails), m => m.OccupationTypeDetails);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // The list is rebuilt on each call; adding an occupation type here is enough to make
            // the details field appear for it.
            var enabled = new List<OccupationType>
            {
                DorraBex.DataModel.Enums.OccupationType.OtherProfessionals,
                DorraBex.DataModel.Enums.OccupationType.Unemployedwithincome,
                DorraBex.DataModel.Enums.OccupationType.Unskilled
            };

            // A null occupation type yields not relevant, so no details are asked for before a
            // type is chosen.
            yield return CreateResult(nameof(EmploymentDetails.OccupationTypeDetails),
                OccupationType.HasValue && enabled.Contains(OccupationType.Value));
        }
    }
}
