/*
 * For an applicant, makes tenure, annual ground rent and annual service charges relevant, on both
 * the residence and the optional residence, only on buy-to-let illustrations. The illustration
 * type comes from the constructor rather than from a model input, so AddInputs registers nothing
 * and the outcome stays fixed for the life of the rule instance.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ExistingMortgageBuyToLetOnlyRelevanceRule : RelevanceRule<Applicant>
    {
        /// <summary>
        /// Set once in the constructor; it is the single value that every result below depends on.
        /// </summary>
        private readonly IllustrationType _illustrationType;

        public ExistingMortgageBuyToLetOnlyRelevanceRule(IllustrationType illustrationType)
        {
            _illustrationType = illustrationType;
        }

        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput("Tenure", r => r.Residence.Tenure);
            AddOutput("AnnualGroundRent", r => r.Residence.AnnualGroundRent);
            AddOutput("AnnualServiceCharges", r => r.Residence.AnnualServiceCharges);
            AddOutput("OptionalTenure", r => r.ResidenceOptional.Tenure);
            AddOutput("OptionalAnnualGroundRent", r => r.ResidenceOptional.AnnualGroundRent);
            AddOutput("OptionalAnnualServiceCharges", r => r.ResidenceOptional.AnnualServiceCharges);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // All six outputs share this flag; the names passed to CreateResult must match those
            // registered in AddOutputs.
            var isBuyToLet = _illustrationType == IllustrationType.BuyToLet;
            yield return CreateResult("Tenure", isBuyToLet);
            yield return CreateResult("AnnualGroundRent", isBuyToLet);
            yield return CreateResult("AnnualServiceCharges", isBuyToLet);
            yield return CreateResult("OptionalTenure", isBuyToLet);
            yield return CreateResult("OptionalAnnualGroundRent", isBuyToLet);
            yield return CreateResult("OptionalAnnualServiceCharges", isBuyToLet);
        }
    }
}
