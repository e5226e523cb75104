/*
 * Decides whether a product-transfer model asks for notes on being within budget, based on two
 * flags on the model.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class WithinBudgetNotesRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? WithinBudget;
        public bool? CurrentMortgageRequiresChange;

        protected override void AddInputs()
        {
            AddInput(nameof(WithinBudget), mrdm => mrdm.FinancialSituation.WithinBudget);
            AddInput(nameof(CurrentMortgageRequiresChange), mrdm => mrdm.CurrentMortgageRequiresChange);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(FinancialSituation.WithinBudgetNotes), mrdm => mrdm.FinancialSituation.WithinBudgetNotes);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Notes are asked for only when WithinBudget is explicitly false and no change is
            // required; for example, a null WithinBudget gives false, while a null
            // CurrentMortgageRequiresChange still allows true.
            var isRelevant = (CurrentMortgageRequiresChange != true) && WithinBudget == false;
            return new[] { CreateResult("WithinBudgetNotes", isRelevant) };
        }
    }
}
