/*
 * Marks the loan Whose field, reached through Loans.AnyInstance on a NewLoanDataModel, relevant
 * only when Metadata.IsJoint is true.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class LoanWhoseRelevance : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsJoint;

        protected override void AddInputs()
        {
            AddInput("IsJoint", model => model.Metadata.IsJoint);
        }

        protected override void AddOutputs()
        {
            AddOutput("Whose", model => model.FinancialHistory.CreditCommitments.Loans.AnyInstance.Whose);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null IsJoint is treated as a single applicant, so Whose stays hidden.
            var hasMultipleApplicants = IsJoint.HasValue && IsJoint.Value;

            yield return CreateResult("Whose", hasMultipleApplicants);
        }
    }
}
