/*
 * Keeps a loan element's term and future-dated term within minimum and maximum years read from
 * configuration. Terms are held in months and divided by 12 before they are compared with the year
 * limits. Each of the two fields gets exactly one result with its own message. Validate is an
 * iterator, so nothing is checked until its results are enumerated.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class MinMaxLoanTermValidationRule : ValidationRule<LoanElement>
    {
        private readonly int _maxTerm;
        private readonly int _minTerm;

        /// <summary>
        /// Resolves the limits once through the service locator at construction.
        /// IDataModelConfiguration must therefore be registered before the rule is created, and an
        /// existing instance does not see later configuration changes.
        /// </summary>
        public MinMaxLoanTermValidationRule()
        {
            var dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

            _maxTerm = dataModelConfiguration.ProductTransferResidentialMaximumLoanTerm;
            _minTerm = dataModelConfiguration.ProductTransferResidentialMinimumLoanTerm;
        }

        public Nullable<int> Term;
        public Nullable<int> TermFutureDated;

        protected override void AddInputs() 
        {
            AddInput<int?>("Term", m => m.Term);
            AddInput<int?>("TermFutureDated", m => m.TermFutureDated);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("Term", m => m.Term);
            AddOutput<int?>("TermFutureDated", m => m.TermFutureDated);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Months become fractional years and both bounds are inclusive: with a maximum of 35,
            // 420 months (35.0) passes and 421 (about 35.08) fails.
            if (Term.HasValue && ((((float)Term.Value) / 12) > _maxTerm))
            {
                yield return CreateResult("Term", false, string.Format("Value must be less than or equal to {0} years", _maxTerm) );
            }
            else if (Term.HasValue && ((((float)Term.Value) / 12) < _minTerm))
            {
                yield return CreateResult("Term", false, string.Format("Value must be greater than or equal to {0} years", _minTerm));
            }
            else
            {
                yield return CreateResult("Term", true);
            }

            // The future-dated term is judged on its own, so it can fail while Term passes.
            if (TermFutureDated.HasValue && ((((float)TermFutureDated.Value) / 12) > _maxTerm))
            {
                yield return CreateResult("TermFutureDated", false, string.Format("Value must be less than or equal to {0} years", _maxTerm));
            }
            else if (TermFutureDated.HasValue && ((((float)TermFutureDated.Value) / 12) < _minTerm))
            {
                yield return CreateResult("TermFutureDated", false, string.Format("Value must be greater than or equal to {0} years", _minTerm));
            }
            else
            {
                yield return CreateResult("TermFutureDated", true);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                // Setting ErrorMessage to string.Empty here since we know the value of this property will never be used.
                // We create a field-specific error message above to provide more info.
                return string.Empty;
            }
        }
    }
}
