/*
 * Checks that a Mortgage's TotalStagedPayments equals its SecuredLoanAmount, taking both as inputs
 * but reporting only on the total's key.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class StagedPaymentsTotalValidationRule : ValidationRule<Mortgage>
    {
        public decimal? SecuredLoanAmount;
        public int? TotalStagedPayments;

        protected override void AddInputs()
        {
            AddInput(Keys.SecuredLoanAmount, m => m.SecuredLoanAmount);
            AddInput(Keys.TotalStagedPayments, m => m.TotalStagedPayments);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.TotalStagedPayments, m => m.TotalStagedPayments);
        }
        /// <summary>
        /// The int total is widened to decimal for the comparison, so an amount of 1000.00 matches
        /// a total of 1000 but 1000.50 matches none; as an iterator, this body runs only when
        /// enumerated.
        /// </summary>
        public override IEnumerable<ValidationResult> Validate()
        {
            // Null equals null, so both empty passes, but only one empty fails.
            yield return CreateResult(Keys.TotalStagedPayments, SecuredLoanAmount == TotalStagedPayments);
        }

        public override string ErrorMessage
        {
            get
            {
                return "The sum of payments must equal the secured loan";
            }
        }
    }
}
