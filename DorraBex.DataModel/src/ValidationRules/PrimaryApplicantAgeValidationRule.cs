/*
 * Checks that the first applicant on a buy-to-let illustration is within a configured age range.
 * The limits come from an IDataModelConfiguration resolved at construction, with defaults when
 * none resolves. Validate yields one result per entry in Age, attached to each applicant's
 * DateOfBirth. Only the entry at index 0 can fail.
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
    using DorraBex.Utilities;

    #endregion

    public class PrimaryApplicantAgeValidationRule : ValidationRule<NewLoanDataModel>
    {
        /// <summary>
        /// Format placeholders {0} and {1} receive the minimum and maximum used in Validate.
        /// </summary>
        private const string Message = "The primary applicant for a BTL mortgage has to be between {0} and {1}.";

        private readonly IDataModelConfiguration _dataModelConfiguration;

        public PrimaryApplicantAgeValidationRule()
        {
            // A null configuration is allowed, and Validate then uses the default limits.
            _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        }

        public IllustrationType? IllustrationType;

        public DateTime?[] DateOfBirth;

        public int?[] Age;

        #region Overrides of ValidationRule<NewLoanDataModel>

        protected override void AddInputs()
        {
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<DateTime?>("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
            AddInput<int?>("Age", m => m.Applicants.AnyInstance.Age);
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("DateOfBirth", m => m.Applicants.AnyInstance.DateOfBirth);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var isBuyToLet = IllustrationType == Enums.IllustrationType.BuyToLet;

            // With no configuration the range is 21 to 99 inclusive.
            var minAge = _dataModelConfiguration == null ? 21 : _dataModelConfiguration.BuyToLetMinimumPrimaryApplicantAge;
            var maxAge = _dataModelConfiguration == null ? 99 : _dataModelConfiguration.BuyToLetMaximumApplicantAge;

            for (int i = 0; i < Age.Length; i++)
            {
                // The primary applicant is taken to be whichever applicant is at index 0.
                var isPrimaryApplicant = (i == 0);
                // Non-buy-to-let illustrations and all later applicants pass. For the primary
                // applicant, a null Age fails because both comparisons are false. With the
                // defaults, age 20 at index 0 fails, while age 20 at index 1 passes.
                var isValid = !isBuyToLet || isPrimaryApplicant == false || (Age[i] >= minAge && Age[i] <= maxAge);

                // A passing result is still yielded for every applicant, each with the limits
                // filled into the message.
                yield return CreateResult("DateOfBirth",
                                          isValid,
                                          string.Format(Message, minAge, maxAge),
                                          i);
            }
        }

        #endregion

        #region Overrides of ValidationRule<NewLoanDataModel>

        /// <summary>
        /// Error message to be displayed to the user.
        /// </summary>
        public override string ErrorMessage
        {
            // Validate passes its own formatted message to each result, so this property returns
            // empty.
            get { return string.Empty; }
        }

        #endregion
    }
}
