/*
 * Checks that guarantors on residential illustrations fall within a configured age range. The age
 * limits come from an IDataModelConfiguration resolved at construction, with fixed defaults when
 * none resolves. Validate walks the parallel Age and IsGuarantor arrays and yields one result per
 * applicant. Each result carries its own formatted message and attaches to that applicant's
 * DateOfBirth.
 */
namespace DorraBex.DataModel.ValidationRules
{
    #region Directives

    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using DorraBex.DataModel.Enums;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Rules;
    using DorraBex.Utilities.ServiceLocation;
    #endregion

    public class GuarantorApplicantAgeValidationRule : ValidationRule<NewLoanDataModel>
    {
        /// <summary>
        /// Format placeholders {0} and {1} receive the minimum and maximum ages used in Validate.
        /// </summary>
        private const string Message = "Guarantors for Residential mortgages have to be between {0} and {1}.";
        private readonly IDataModelConfiguration _dataModelConfiguration;

        public GuarantorApplicantAgeValidationRule()
        {
            // The configuration may resolve to null, and Validate then falls back to the default
            // limits.
            _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        }

        public IllustrationType? IllustrationType;
        public DateTime?[] DateOfBirth;
        /// <summary>
        /// Age sets the loop count, and IsGuarantor is read at the same indexes, so the two arrays
        /// must be at least as long as each other in that order.
        /// </summary>
        public int?[] Age;
        public bool?[] IsGuarantor;

        #region Overrides of ValidationRule<NewLoanDataModel>

        protected override void AddInputs()
        {
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<DateTime?>("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
            AddInput<int?>("Age", m => m.Applicants.AnyInstance.Age);
            AddInput<bool?>("IsGuarantor", m => m.Applicants.AnyInstance.IsGuarantor);
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var isResidential = IllustrationType == Enums.IllustrationType.Residential;

            // With no configuration the range is 25 to 55 inclusive.
            var minAge = _dataModelConfiguration == null ? 25 : _dataModelConfiguration.ResidentialMinimumGuarantorAge;
            var maxAge = _dataModelConfiguration == null ? 55 : _dataModelConfiguration.ResidentialMaximumGuarantorAge;

            for (var applicantIndex = 0; applicantIndex < Age.Length; applicantIndex++)
            {
                // Non-residential illustrations and applicants whose IsGuarantor is false or null
                // always pass. For a residential guarantor, a null Age makes both comparisons
                // false, so it fails. With the defaults, ages 24 and 56 fail, while 25 and 55
                // pass.
                var isValid =
                    !isResidential || IsGuarantor[applicantIndex] != true ||
                    (Age[applicantIndex] >= minAge && Age[applicantIndex] <= maxAge);

                // Each result gets the message with the actual limits filled in, which is why
                // ErrorMessage can stay empty. The DateOfBirth input is registered but not read
                // here.
                yield return CreateResult("DateOfBirth",
                                   isValid,
                                   string.Format(Message, minAge, maxAge),
                                   applicantIndex);
            }
        }

        #endregion

        #region Overrides of ValidationRule<NewLoanDataModel>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
