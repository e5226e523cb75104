/*
 * Makes a staged payment's amount and date required together on non-DIP forms. A row left entirely
 * blank passes, so unused stages are not flagged. On DIP forms, both fields always pass.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsBothValuesMandatoryValidationRule : ValidationRule<StagedPayment>
    {
        private readonly FormType? _formType;

        public StagedPaymentsBothValuesMandatoryValidationRule(FormType? formType)
        {
            _formType = formType;
        }

        public int? Amount;
        public System.DateTime? Date;

        protected override void AddInputs()
        {
            AddInput(Keys.Amount, m => m.Amount);
            AddInput(Keys.Date, m => m.Date);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.Amount, m => m.Amount);
            AddOutput(Keys.Date, m => m.Date);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            var bothEmpty = !Amount.HasValue && !Date.HasValue;
            // For example, on a non-DIP form with an amount and no date, Amount passes and Date
            // fails. A null form type counts as non-DIP.
            yield return CreateResult(Keys.Amount, _formType == FormType.Dip || bothEmpty || Amount.HasValue);
            yield return CreateResult(Keys.Date, _formType == FormType.Dip || bothEmpty || Date.HasValue);
        }

        public override string ErrorMessage
        {
            get
            {
                return "This field is mandatory";
            }
        }
    }
}
