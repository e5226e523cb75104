/*
 * Requires at least one of two identifiers for an existing mortgage: the account number or the
 * application number. The rule reads both values from a ResidenceMortgage into its public fields
 * of the same names and reports one shared verdict against each of them.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class DorraBexAtLeastOneAccountNumberValidation : ValidationRule<ResidenceMortgage>
    {
        public string DorraBexAccountNumber;

        public string DorraBexApplicationNumber;

        protected override void AddInputs()
        {
            AddInput("DorraBexAccountNumber", m => m.DorraBexAccountNumber);
            AddInput("DorraBexApplicationNumber", m => m.DorraBexApplicationNumber);
        }

        protected override void AddOutputs()
        {
            AddOutput("DorraBexAccountNumber", m => m.DorraBexAccountNumber);
            AddOutput("DorraBexApplicationNumber", m => m.DorraBexApplicationNumber);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Both fields get the same result, so entering either value clears the error on both
            // fields, and leaving both empty flags both.
            var isValid = DorraBexAccountNumber.NotEmpty() ||
                          DorraBexApplicationNumber.NotEmpty();
            yield return CreateResult("DorraBexAccountNumber", isValid);
            yield return CreateResult("DorraBexApplicationNumber", isValid);
        }

        public override string ErrorMessage =>
            "Please specify either an account number (in the format nnnnnX-nnnnn) or an 8 digit application number for the existing DorraBex BTL Mortgage.";
    }
}
