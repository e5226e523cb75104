/*
 * Requires the contract address in the employment details to have a building number, a building
 * name or both. The same result is yielded on both fields, so filling in either one clears the
 * error on both.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class EmploymentContractAddressHouseNumberOrNameValidationRule : ValidationRule<EmploymentDetails>
    {
        public string BuildingNumber;
        public string BuildingName;

        protected override void AddInputs()
        {
            AddInput<string>("BuildingNumber", ed => ed.ContractAddress.BuildingNumber);
            AddInput<string>("BuildingName", ed => ed.ContractAddress.BuildingName);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("BuildingNumber", ed => ed.ContractAddress.BuildingNumber);
            AddOutput<string>("BuildingName", ed => ed.ContractAddress.BuildingName);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null or empty string counts as missing. For example, a number with an empty name
            // gives true, and two empty values give false.
            bool isValid = !string.IsNullOrEmpty(BuildingNumber) || !string.IsNullOrEmpty(BuildingName);
            // Sharing one outcome means the message is shown against both fields whenever both are
            // empty.
            yield return CreateResult("BuildingNumber", isValid);
            yield return CreateResult("BuildingName", isValid);
        }

        public override string ErrorMessage
        {
            get
            {
                return "At least one of House Name and/or House Number must be present";
            }
        }
    }
}
