/*
 * Checks each applicant's age against a permitted range that depends on whether the illustration
 * is buy-to-let or residential, and yields one result per applicant on the DateOfBirth field. The
 * bounds come from the data model configuration, which the constructor resolves once, with fixed
 * fallback values when nothing resolves. Validate reads the illustration type and the
 * per-applicant ages from the public fields whose names match the declared inputs. Each result
 * carries its own formatted message, so the shared ErrorMessage is left empty.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.ValidationRules
{
    public class ApplicantAgeValidationRule : ValidationRule<NewLoanDataModel>
    {
        /// <summary>
        /// The placeholders are filled in Validate with the illustration label, then the minimum
        /// age, then the maximum age.
        /// </summary>
        private const string Message = "Applicants for {0} mortgages have to be between {1} and {2}.";

        private readonly IDataModelConfiguration _dataModelConfiguration;

        public IllustrationType? IllustrationType;

        public DateTime?[] DateOfBirth;

        /// <summary>
        /// There is one entry per applicant, and the loop in Validate runs over this array, so its
        /// length sets how many results are yielded.
        /// </summary>
        public int?[] Age;

        public ApplicantAgeValidationRule() : base()
        {
            // This may resolve to null, in which case MinAge and MaxAge return their fixed
            // fallback values.
            _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        }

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
            for (int applicantIndex = 0; applicantIndex < Age.Length; applicantIndex++)
            {
                // A null age makes both lifted comparisons false, so an applicant with no age is
                // reported invalid. For example, a residential illustration with no configuration
                // gives a range of 18 to 68, so an age of 69 fails and an age of 68 passes.
                var isValidAge = Age[applicantIndex] >= MinAge && Age[applicantIndex] <= MaxAge;

                yield return CreateResult(
                    "DateOfBirth",
                    isValidAge,
                    string.Format(
                        format: Message,
                        arg0: IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet ? "BTL" : "Residential",
                        arg1: MinAge,
                        arg2: MaxAge),
                    applicantIndex);
            }
        }

        private int MaxAge
        {
            get
            {
                // A null illustration type takes the residential branch, which matches the label
                // used in the message.
                if (IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet)
                    return _dataModelConfiguration != null ? _dataModelConfiguration.BuyToLetMaximumApplicantAge : 99;
                else
                    return _dataModelConfiguration != null ? _dataModelConfiguration.ResidentialMaximumApplicantAge : 68;
            }
        }

        private int MinAge
        {
            get
            {
                if (IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet)
                    return _dataModelConfiguration != null ? _dataModelConfiguration.BuyToLetMinimumApplicantAge : 18;
                else
                    return _dataModelConfiguration != null ? _dataModelConfiguration.ResidentialMinimumApplicantAge : 18;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
