/*
 * Reads the street, town and postcode of a self-employment record's accountant address under input
 * names that match the public fields. Validate checks each one for null or empty and yields one
 * result per field. The outputs bind those same names back to the same address paths.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.ProductTransfer;

namespace DorraBex.DataModel.ValidationRules
{
    /// <summary>
    /// Checks the accountant address. Each field carries its own message, so the shared error
    /// message is empty.
    /// </summary>
    public class EmploymentAccountantAddressValidationRules : ValidationRule<SelfEmployment>
    {
        public string Street;
        public string Town;
        public string PostalCode;

        protected override void AddInputs()
        {
            // Each selector goes through AccountantAddress, so the record needs a non-null
            // accountant address before these paths can be read.
            AddInput<string>("Street", ed => ed.AccountantAddress.Street);
            AddInput<string>("Town", ed => ed.AccountantAddress.Town);
            AddInput<string>("PostalCode", ed => ed.AccountantAddress.PostalCode);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("Street", ed => ed.AccountantAddress.Street);
            AddOutput<string>("Town", ed => ed.AccountantAddress.Town);
            AddOutput<string>("PostalCode", ed => ed.AccountantAddress.PostalCode);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Only null or empty fails, so whitespace passes: a Street of " " gives a valid
            // result. The results come in street, town, postcode order.
            yield return CreateResult("Street", !string.IsNullOrEmpty(Street), errorMessage: "Warning: Street is invalid");
            yield return CreateResult("Town", !string.IsNullOrEmpty(Town), errorMessage: "Warning: Town is invalid");
            // There is no UK flag here, so a postcode is always required.
            yield return CreateResult("PostalCode", !string.IsNullOrEmpty(PostalCode), errorMessage: "Warning: Postcode is invalid");
        }

        public override string ErrorMessage
        {
            get
            {
                return "";
            }
        }
    }
}
