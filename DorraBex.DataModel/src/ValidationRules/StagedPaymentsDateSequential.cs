/*
 * Checks that staged payment dates increase strictly from one stage to the next. Each result is
 * indexed by the later stage of the pair being compared.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsDateSequential : ValidationRule<Mortgage>
    {
        public DateTime?[] Date;

        protected override void AddInputs()
        {
            AddInput(Keys.Date, m => m.StagedPayments.AnyInstance.Date);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.Date, m => m.StagedPayments.AnyInstance.Date);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            for (int i = 1; i < Date.Length; i++) //we don't need to check the first date, so we begin with second element
            {
                // Each date is compared only with the one directly before it, so a blank between
                // them breaks the chain. In the sequence 5, blank, 3, every check passes. Equal
                // dates fail because the comparison is strict.
                yield return CreateResult(Keys.Date, !Date[i - 1].HasValue || !Date[i].HasValue || (Date[i - 1] < Date[i]), index: i);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return "Enter dates in order with the earliest first and no duplicates";
            }
        }
    }
}
