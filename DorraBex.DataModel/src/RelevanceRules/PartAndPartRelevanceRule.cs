/*
 * Decides whether a loan element's capital repayment and interest-only amounts show, from its
 * repayment method and amount plus a form type given at construction.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PartAndPartRelevanceRule : RelevanceRule<LoanElement>
    {
        /// <summary>
        /// Fixed for the life of the rule and not mapped in AddInputs, so a different form type
        /// needs a new rule instance.
        /// </summary>
        private readonly FormType? _formType;
        public RepaymentMethod? RepaymentMethod;
        public decimal? Amount;

        /// <summary>
        /// A null form type is not ProductTransfer, so the zero-amount test is skipped.
        /// </summary>
        public PartAndPartRelevanceRule(FormType? formType)
        {
            _formType = formType;
        }

        protected override void AddInputs()
        {
            AddInput(nameof(RepaymentMethod), m => m.RepaymentMethod);
            AddInput(nameof(Amount), m => m.Amount);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(LoanElement.CapitalRepaymentAmount), m => m.CapitalRepaymentAmount);
            AddOutput(nameof(LoanElement.InterestOnlyAmount), m => m.InterestOnlyAmount);
        }

        /// <summary>
        /// Both outputs always share one result. Example: PartAndPart with amount 0 gives false on
        /// a product transfer form and true on any other; a null amount gives false on every form.
        /// GetValueOrDefault only runs after HasValue has passed.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Both amounts apply only to part-and-part repayment with an amount entered.
            var enabled = RepaymentMethod.HasValue && Amount.HasValue
                && RepaymentMethod.Value == DorraBex.DataModel.Enums.RepaymentMethod.PartAndPart
                && (_formType != DorraBex.DataModel.Enums.FormType.ProductTransfer || Amount.GetValueOrDefault() > decimal.Zero);
            return new[]
            {
                CreateResult(nameof(LoanElement.CapitalRepaymentAmount), enabled),
                CreateResult(nameof(LoanElement.InterestOnlyAmount), enabled)
            };
        }
    }
}
