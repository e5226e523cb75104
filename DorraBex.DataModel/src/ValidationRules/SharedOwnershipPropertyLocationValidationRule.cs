/*
 * Applies the shared-ownership location validator to each mortgage property's location, producing
 * an indexed result for each entry of the Location array.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;

namespace DorraBex.DataModel.ValidationRules
{
    public class SharedOwnershipPropertyLocationValidationRule : ValidationRule<NewLoanDataModel>
    {
        /// <summary>
        /// Created once with the rule; its ErrorMessage is also this rule's ErrorMessage.
        /// </summary>
        private readonly SharedOwnershipPropertyLocationValidator<PropertyLocation> _locationValidator = new SharedOwnershipPropertyLocationValidator<PropertyLocation>();
        public bool? IsSharedOwnership;
        public PropertyLocation?[] Location;

        protected override void AddInputs()
        {
            AddInput("IsSharedOwnership", m => m.IsSharedOwnership);
            AddInput("Location", m => m.Mortgages.AnyInstance.Property.Address.Location);
        }

        protected override void AddOutputs()
        {
            AddOutput("Location", m => m.Mortgages.AnyInstance.Property.Address.Location);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            for (var i = 0; i < Location.Length; i++)
            {
                var isValid = true;
                // A null entry, or a loan not flagged as shared ownership, passes without
                // consulting the validator.
                if (Location[i].HasValue)
                {
                    if (IsSharedOwnership == true)
                    {
                        isValid = _locationValidator.IsValid(Location[i].Value);
                    } 
                }

                // Index i keeps the results aligned with the mortgage order in the Location array;
                // the message argument is null.
                yield return CreateResult("Location", isValid, null, i);
            }
        }

        public override string ErrorMessage => _locationValidator.ErrorMessage;
    }
}
