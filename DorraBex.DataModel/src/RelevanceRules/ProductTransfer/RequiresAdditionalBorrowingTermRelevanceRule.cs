/*
 * Decides whether the additional borrowing question applies by checking that time already spent on
 * the current mortgage plus the new term stays within a configured maximum. Four inputs come from
 * the metadata, the model and both mortgages, and a configuration service supplies separate limits
 * for residential and other illustrations. If any input is null the question is not relevant.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RequiresAdditionalBorrowingTermRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        /// <summary>
        /// Resolved from the service locator when each rule instance is created, so the
        /// configuration must be registered before then.
        /// </summary>
        private readonly IDataModelConfiguration _dataModelConfiguration = DorraBex.Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        
        #region Inputs

        public IllustrationType? IllustrationType;

        public System.DateTime? PreferredReviewDate;

        public System.DateTime? ActualStartDate;

        public int? Term;

        #endregion

        protected override void AddInputs()
        {
            AddInput("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput("PreferredReviewDate", m => m.PreferredReviewDate);
            AddInput("ActualStartDate", m => m.CurrentMortgage.ActualStartDate);
            AddInput("Term", m => m.NewMortgage.TermExAdditionalBorrowing);
        }

        protected override void AddOutputs()
        {
            AddOutput("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
        }
            
        /// <summary>
        /// This rule runs against a use-case scenario.
        /// The additional borrowing question is relevant only if the combined term of the current and new mortgages is within limits.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var result = false;
            if (IllustrationType != null && 
                PreferredReviewDate != null && 
                ActualStartDate != null && 
                Term != null)
            {
                // The elapsed period runs to the month before the preferred review date.
                var preferredReviewDateMinus1 = PreferredReviewDate.Value.AddMonths(-1);
                // Counts whole calendar months, ignoring days, then adds Term as months: a start
                // in January of year Y and a review in July of Y+5 give June of Y+5, so 5*12 +
                // (6-1) = 65 months, and a Term of 240 makes 305.
                var termForCurrentAndNewMortgages = ((preferredReviewDateMinus1.Year -
                                                     ActualStartDate.Value.Year) * 12 +
                                                     (preferredReviewDateMinus1.Month -
                                                      ActualStartDate.Value.Month)) + Term;
                // Dividing by 12f gives years as a float, so 305 months is about 25.4 years; any
                // type other than Residential is checked against the buy-to-let limit.
                result = IllustrationType != Enums.IllustrationType.Residential
                    ? termForCurrentAndNewMortgages / 12f <=
                      _dataModelConfiguration.ProductTransferBuyToLetMaximumLoanTerm
                    : termForCurrentAndNewMortgages / 12f <=
                      _dataModelConfiguration.ProductTransferResidentialMaximumLoanTerm;
            }

            return new[]
            {
                CreateResult("RequiresAdditionalBorrowing", result)
            };
        }
    }
}
