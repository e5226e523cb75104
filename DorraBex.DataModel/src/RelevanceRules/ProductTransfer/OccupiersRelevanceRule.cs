/*
 * Shows the occupier list only when the HasOccupiers answer is yes.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class OccupiersRelevanceRule : RelevanceRule<Occupiers>
    {
        #region Inputs

        /// <summary>
        /// Nullable, so an unanswered question differs from a no, though both give the same result
        /// here.
        /// </summary>
        public bool? HasOccupiers;

        #endregion

        #region Rule Implementation

        protected override void AddInputs()
        {
            AddInput("HasOccupiers", model => model.HasOccupiers);
        }

        protected override void AddOutputs()
        {
            AddOutput("OccupiersList", model => model.List);
        }

        /// <summary>
        /// Occupier details should only be shown if they live at the property.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // == true is false for null, so an unanswered question hides the list just as no does.
            var isRelevant = HasOccupiers == true;

            yield return CreateResult("OccupiersList", isRelevant);
        }

        #endregion
    }
}
