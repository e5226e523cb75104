/*
 * Checks the employer address in the employment details, requiring a street and a town, plus a
 * postcode unless the address is marked as outside the UK. Each field gets its own warning
 * message, so the shared ErrorMessage is empty.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class EmploymentAddressValidationRules : ValidationRule<EmploymentDetails>
    {
        /// <summary>
        /// This is read as an input only and is not an output, so it changes whether a postcode is
        /// needed but never carries an error itself.
        /// </summary>
        public bool? IsUkAddress;
        public string Street;
        public string Town;
        public string PostalCode;

        protected override void AddInputs()
        {
            AddInput<bool?>("IsUkAddress", ed => ed.EmployerAddress.IsUkAddress);
            AddInput<string>("Street", ed => ed.EmployerAddress.Street);
            AddInput<string>("Town", ed => ed.EmployerAddress.Town);
            AddInput<string>("PostalCode", ed => ed.EmployerAddress.PostalCode);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("Street", ed => ed.EmployerAddress.Street);
            AddOutput<string>("Town", ed => ed.EmployerAddress.Town);
            AddOutput<string>("PostalCode", ed => ed.EmployerAddress.PostalCode);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Street and town are required whatever the value of IsUkAddress.
            yield return CreateResult("Street", !string.IsNullOrEmpty(Street), errorMessage: "Warning: Street is invalid");
            yield return CreateResult("Town", !string.IsNullOrEmpty(Town), errorMessage: "Warning: Town is invalid");
            // Only an explicit false waives the postcode, so a null flag is treated as a UK
            // address. For example, a null flag with an empty postcode fails.
            yield return CreateResult("PostalCode", IsUkAddress == false || !string.IsNullOrEmpty(PostalCode), errorMessage: "Warning: Postcode is invalid");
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
