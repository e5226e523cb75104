/*
 * Shows the additional-borrowing question only when the oldest applicant would still be under the
 * policy maximum age at the end of the new term. The term is counted from the preferred review
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RequiresAdditionalBorrowingMaxAgeAtTermRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
		public DateTime? PreferredReviewDate;
        public DateTime?[] DateOfBirth;
        public int? Term;
        
        protected override void AddInputs()
        {
            AddInput<DateTime?>("PreferredReviewDate", m => m.PreferredReviewDate);
            AddInput<DateTime?>("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
            AddInput<int?>("Term", m => m.NewMortgage.TermExAdditionalBorrowing);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // This is the earliest known birth date, that is, the oldest applicant. A null array
            // or no known dates gives null, which leaves the question relevant.
            var minDateOfBirth = DateOfBirth?.Where(d => d.HasValue).Min();
			// Term is in months added to the review date, so 120 adds ten years. A null review
			// date gives a default date here, but the result below is then false anyway.
			var termEndDate = PreferredReviewDate.GetValueOrDefault().AddMonths(Term.GetValueOrDefault(0));
            return new RelevanceResult[]
            {
                CreateResult("RequiresAdditionalBorrowing",
                    Term.HasValue
                    && PreferredReviewDate.HasValue
                    && (!minDateOfBirth.HasValue
                    || minDateOfBirth.Value.AddYears(DataModel.ValidationRules.Constants.Policy.MaxAgeAtTermForAdditionalBorrowing) > termEndDate))

            };

        }
    }
}
