/*
 * Checks every applicant's age plus every mortgage term against a configured maximum age at end of
 * term, using the residential limit for residential illustrations and the buy-to-let limit
 * otherwise. Each applicant gets a result on their date of birth and each mortgage a result on its
 * term, both carrying the limit in the formatted message. A pair with a missing age or term is
 * skipped rather than failed.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class AgeAtEndTermValidationRule : ValidationRule<NewLoanDataModel>
    {
        private const string ErrorMessageConstant = "Applicant age plus Term of Loan must be {0} years or less, to proceed amend the Term of Loan.";
        private const string DateOfBirthName = "DateOfBirth";
        /// <summary>
        /// Resolved when the rule instance is created, so the service locator must already hold a
        /// registration for this interface.
        /// </summary>
        private readonly IDataModelConfiguration _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

        public int?[] Age;

        public int?[] TermInYears;

        public IllustrationType? IllustrationType; 

        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => IllustrationType), m => m.Metadata.IllustrationType);
            base.AddInput(StringFrom.Expr(() => Age), m => m.Applicants.AnyInstance.Age);
            base.AddInput(StringFrom.Expr(() => TermInYears), m => m.Mortgages.AnyInstance.TermInYears);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(StringFrom.Expr(() => TermInYears), m => m.Mortgages.AnyInstance.TermInYears);
            // The rule has no DateOfBirth field, so this output is named by a constant; each
            // applicant result produced under that name lands on the date of birth at the same
            // index.
            base.AddOutput(DateOfBirthName, m => m.Applicants.AnyInstance.DateOfBirth);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null illustration type also selects the buy-to-let limit.
            var maximumAgeAtEndTerm = IllustrationType == Enums.IllustrationType.Residential
                                          ? _dataModelConfiguration.ResidentialMaximumAgeAtEndTerm
                                          : _dataModelConfiguration.BuyToLetMaximumAgeAtEndTerm;

            string errorMessage = string.Format(ErrorMessageConstant, maximumAgeAtEndTerm);

            for (int index = 0; index < Age.Length; index++)
            {
                // With a limit of 75, ages 40 and 50 and terms 25 and 30, applicant 1 fails
                // because 50 + 30 = 80, and term 1 fails for the same pair; applicant 0 and term 0
                // pass.
                var isAgeAtEndTermValid = TermInYears.All(term =>
                    {
                        if (term.HasValue && Age[index].HasValue)
                        {
                            return (Age[index] + term) <= maximumAgeAtEndTerm;
                        }

                        return true;
                    });

                yield return
                    CreateResult(DateOfBirthName, isAgeAtEndTermValid,
                                 errorMessage, index);
            }

            for (int index = 0; index < TermInYears.Length; index++)
            {
                var isAgeAtEndTermValid = Age.All(age =>
                    {
                        if (age.HasValue && TermInYears[index].HasValue)
                        {
                            return (age + TermInYears[index]) <= maximumAgeAtEndTerm;
                        }

                        return true;
                    });

                yield return
                    CreateResult(StringFrom.Expr(() => TermInYears), isAgeAtEndTermValid,
                                 errorMessage, index);
            }
        }

        public override string ErrorMessage
        {
            // Errors appear at field-level due to scroll issues with summary pane on RLC22Lite
            get { return null; }
        }
    }
}
