/*
 * For an expenditure section, makes housekeeping, household, travel, investments and childcare
 * relevant only on residential illustrations. The illustration type is passed to the constructor
 * instead of being read as an input, so the result cannot change while the rule instance lives.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ExpenditureResidentialOnlyRelevanceRule : RelevanceRule<Expenditure>
    {
        /// <summary>
        /// Fixed at construction; every result in DetermineRelevance compares against it.
        /// </summary>
        private readonly IllustrationType _illustrationType;

        public ExpenditureResidentialOnlyRelevanceRule(IllustrationType illustrationType)
        {
            _illustrationType = illustrationType;
        }

        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput("Housekeeping", expenditure => expenditure.Housekeeping);
            AddOutput("Household", expenditure => expenditure.Household);
            AddOutput("Travel", expenditure => expenditure.Travel);
            AddOutput("Investments", expenditure => expenditure.Investments);
            AddOutput("Childcare", expenditure => expenditure.Childcare);
        }

        /// <summary>
        /// Every other illustration type, buy-to-let included, marks all five fields not relevant.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            yield return CreateResult("Housekeeping", _illustrationType == IllustrationType.Residential);
            yield return CreateResult("Household", _illustrationType == IllustrationType.Residential);
            yield return CreateResult("Travel", _illustrationType == IllustrationType.Residential);
            yield return CreateResult("Investments", _illustrationType == IllustrationType.Residential);
            yield return CreateResult("Childcare", _illustrationType == IllustrationType.Residential);
        }
    }
}
