/*
 * Requires an amount, and a date on non-DIP forms, for the first two staged payments. Later stages
 * always pass. Each stage gets two indexed results: one for Amount and one for Date.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsFirstTwoStagesMandatoryValidationRule : ValidationRule<Mortgage>
    {
        private readonly FormType? _formType;

        public StagedPaymentsFirstTwoStagesMandatoryValidationRule(FormType? formType)
        {
            _formType = formType;
        }

        public int?[] Amount;
        public System.DateTime?[] Date;

        protected override void AddInputs()
        {
            AddInput(Keys.Amount, m => m.StagedPayments.AnyInstance.Amount);
            AddInput(Keys.Date, m => m.StagedPayments.AnyInstance.Date);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.Amount, m => m.StagedPayments.AnyInstance.Amount);
            AddOutput(Keys.Date, m => m.StagedPayments.AnyInstance.Date);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            // The loop is driven by Amount.Length, so Date must have at least as many entries.
            for (var i = 0; i < Amount.Length; i++)
            {
                // Only indexes 0 and 1 are checked. For example, amounts {100, null, null} fail at
                // index 1 only.
                yield return CreateResult(Keys.Amount, i > 1 || Amount[i].HasValue, index: i);
                yield return CreateResult(Keys.Date, _formType == FormType.Dip || i > 1 || Date[i].HasValue, index: i);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return "The first two stages are mandatory";
            }
        }
    }
}
