/*
 * Sets relevance for the accountant's name, contact details and address parts of a self-employment
 * record, from the single SelfAssessed input. The fields apply only when SelfAssessed is
 * explicitly false. Results are yielded lazily, in the order the outputs are registered.
 */
using System.Collections.Generic;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class SelfEmploymentAccountantRelevanceRule : RelevanceRule<SelfEmployment>
    {
        /// <summary>
        /// Null means the question has not been answered, and it hides the accountant fields just
        /// as true does.
        /// </summary>
        public bool? SelfAssessed;

        protected override void AddInputs()
        {
            AddInput(nameof(SelfAssessed), se => se.SelfAssessed);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(SelfEmployment.AccountantName), se => se.AccountantName);
            // nameof returns only the final identifier, so these outputs are named
            // "AccountantAddress", "IsUkAddress", "BuildingNumber" and so on, and the results must
            // use the same short names.
            AddOutput(nameof(AccountantAddress), se => se.AccountantAddress);
            AddOutput(nameof(AccountantAddress.IsUkAddress), se => se.AccountantAddress.IsUkAddress);
            AddOutput(nameof(AccountantAddress.BuildingNumber), se => se.AccountantAddress.BuildingNumber);
            AddOutput(nameof(AccountantAddress.BuildingName), se => se.AccountantAddress.BuildingName);
            AddOutput(nameof(AccountantAddress.Street), se => se.AccountantAddress.Street);
            AddOutput(nameof(AccountantAddress.District), se => se.AccountantAddress.District);
            AddOutput(nameof(AccountantAddress.Town), se => se.AccountantAddress.Town);
            AddOutput(nameof(AccountantAddress.County), se => se.AccountantAddress.County);
            AddOutput(nameof(AccountantAddress.PostalCode), se => se.AccountantAddress.PostalCode);
            AddOutput(nameof(SelfEmployment.AccountantTelephoneNumber), se => se.AccountantTelephoneNumber);
            AddOutput(nameof(SelfEmployment.AccountantEmailAddress), se => se.AccountantEmailAddress);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance ()
        {
            // Relevant only for an explicit false. For example, null gives false, true gives
            // false, and false gives true.
            var isRelevant = SelfAssessed.HasValue && !SelfAssessed.Value;

            yield return CreateResult(nameof(SelfEmployment.AccountantName), isRelevant);
            yield return CreateResult(nameof(AccountantAddress), isRelevant);
            // IsUkAddress is reported irrelevant whatever SelfAssessed holds, while the other
            // address parts follow isRelevant.
            yield return CreateResult(nameof(AccountantAddress.IsUkAddress), false);
            yield return CreateResult(nameof(AccountantAddress.BuildingNumber), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.BuildingName), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.Street), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.District), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.Town), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.County), isRelevant);
            yield return CreateResult(nameof(AccountantAddress.PostalCode), isRelevant);
            yield return CreateResult(nameof(SelfEmployment.AccountantTelephoneNumber), isRelevant);
            yield return CreateResult(nameof(SelfEmployment.AccountantEmailAddress), isRelevant);
        }
    }
}
