/*
 * Marks CreditCommitments.Loans relevant only when HasLoans is true, with null treated as false.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class LoanRelevance : RelevanceRule<CreditCommitments>
    {
        public bool? HasLoans;

        protected override void AddInputs()
        {
            AddInput("HasLoans", (CreditCommitments creditCommitments) => creditCommitments.HasLoans);
        }

        protected override void AddOutputs()
        {
            // The output is named HasLoans, the same as the input, but it selects Loans.
            // CreateResult below refers to it by that same name.
            AddOutput("HasLoans", (CreditCommitments creditCommitments) => creditCommitments.Loans);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isRelevant = HasLoans.HasValue && HasLoans.Value;

            yield return CreateResult("HasLoans", isRelevant);
        }
    }
}
