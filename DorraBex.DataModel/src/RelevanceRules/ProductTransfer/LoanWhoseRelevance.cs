/*
 * Marks the Whose field of every loan in the credit commitments as relevant only for joint
 * applications, with the applicant count as the single input.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Model;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class LoanWhoseRelevance : RelevanceRule<ProductTransferDataModel>
    {
        public int? ApplicantCount;

        protected override void AddInputs()
        {
            AddInput<int?>(nameof(ApplicantCount), model => model.ApplicantCount);
        }

        protected override void AddOutputs()
        {
            AddOutput<Whose?>("Whose", model => model.FinancialHistory.CreditCommitments.Loans.AnyInstance.Whose);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null count is taken as one applicant, so Whose stays hidden; a count of 2 or more
            // makes it relevant.
            return new RelevanceResult[]
            {
                CreateResult("Whose", (ApplicantCount ?? 1) > 1)
            };
        }
    }
}
