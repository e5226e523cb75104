/*
 * Flags staged payments entered after a gap. A stage that has an amount fails if any earlier stage
 * is empty. On DIP forms, a stage is empty when it has no amount; otherwise it also needs to have
 * no date. Each stage gets indexed Amount and Date results.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsSequentialValidationRule : ValidationRule<Mortgage>
    {
        private readonly FormType? _formType;

        public StagedPaymentsSequentialValidationRule(FormType? formType)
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

            // This holds the index of the most recent empty stage seen so far. The value 99 stands
            // for none yet.
            var firstNonEmptyStageIndex = 99;
            for (int i = 0; i < Amount.Length; i++)
            {
                // On a non-DIP form, a stage with only a date is not counted as empty, so it does
                // not open a gap.
                if (!Amount[i].HasValue && (_formType == FormType.Dip || !Date[i].HasValue))
                    firstNonEmptyStageIndex = i;

                // A stage with an amount fails if an empty stage came before it. For example, for
                // non-DIP amounts {A, null, C} with no date at index 1, index 1 sets the value to
                // 1, and index 2 fails because 1 >= 2 is false.
                yield return CreateResult(Keys.Amount, !Amount[i].HasValue || firstNonEmptyStageIndex >= i, index: i);
                // The Date result follows the amount rather than the date, so it fails at the same
                // stages as Amount, except on DIP forms.
                yield return CreateResult(Keys.Date, _formType == FormType.Dip || !Amount[i].HasValue || firstNonEmptyStageIndex >= i, index: i);
            }

        }

        public override string ErrorMessage
        {
            get
            {
                return "Stages must be entered with no gaps";
            }
        }
    }
}
