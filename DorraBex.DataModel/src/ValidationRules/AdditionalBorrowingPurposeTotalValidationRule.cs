/*
 * Checks that the additional borrowing amount equals the total of its purposes and reports one
 * result on the total field only, since Amount is registered as an input but not as an output.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class AdditionalBorrowingPurposeTotalValidationRule : ValidationRule<AdditionalBorrowing>
    {
        public decimal? Amount;
        public decimal? PurposeTotalAmount;

        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => Amount), ab => ab.Amount);
            base.AddInput(StringFrom.Expr(() => PurposeTotalAmount), ab => ab.PurposeTotalAmount);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(StringFrom.Expr(() => PurposeTotalAmount), ab => ab.PurposeTotalAmount);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Nulls count as zero: no amount with a total of 0 passes, while an amount of 10000
            // against a total of 9500 fails.
            yield return CreateResult(StringFrom.Expr(() => PurposeTotalAmount), Amount.GetValueOrDefault() == PurposeTotalAmount.GetValueOrDefault());
        }

        public override string ErrorMessage
        {
            get 
            { 
                return "The total of purposes must equal the additional borrowing amount.";
            }
        }
    }
}
