/*
 * Checks that a loan element split into capital repayment and interest-only parts adds up exactly
 * to the element's total amount.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class PartAndPartValidationRule : ValidationRule<LoanElement>
    {
        public decimal? Amount;
        public decimal? CapitalRepaymentAmount;
        public decimal? InterestOnlyAmount;

        protected override void AddInputs()
        {
            AddInput("CapitalRepaymentAmount", m => m.CapitalRepaymentAmount);
            AddInput("InterestOnlyAmount", m => m.InterestOnlyAmount);
            AddInput("Amount", m => m.Amount);
        }

        protected override void AddOutputs()
        {
            AddOutput("CapitalRepaymentAmount", m => m.CapitalRepaymentAmount);
            AddOutput("InterestOnlyAmount", m => m.InterestOnlyAmount);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // If any of the three amounts is missing, the rule passes. Example: Amount 100000 with
            // parts 60000 and 40000 passes, but 60000 and 39999 fails, since decimal equality is
            // exact.
            var passed = !Amount.HasValue || !CapitalRepaymentAmount.HasValue || !InterestOnlyAmount.HasValue || Amount.Value == CapitalRepaymentAmount.Value + InterestOnlyAmount.Value;

            // Both part fields get the same result, so they are flagged together.
            yield return CreateResult("CapitalRepaymentAmount", passed, ErrorMessage);
            yield return CreateResult("InterestOnlyAmount", passed, ErrorMessage);
        }

        public override string ErrorMessage =>
            "The sum of Capital Repayment and Interest Only amount must match the Additional Borrowing";
    }
}
