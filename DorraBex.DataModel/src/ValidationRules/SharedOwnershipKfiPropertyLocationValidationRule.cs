/*
 * Checks each mortgage property's KFI location against a shared-ownership location validator and
 * yields one result per array entry by index. The error text comes from that same validator.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;

namespace DorraBex.DataModel.ValidationRules
{
    public class SharedOwnershipKfiPropertyLocationValidationRule : ValidationRule<NewLoanDataModel>
    {
        /// <summary>
        /// One validator per rule instance. ErrorMessage reads its message, so the text shown
        /// matches the check performed.
        /// </summary>
        private readonly SharedOwnershipPropertyLocationValidator<KfiPropertyLocation> _locationValidator = new SharedOwnershipPropertyLocationValidator<KfiPropertyLocation>();
        public bool? IsSharedOwnership;
        public KfiPropertyLocation?[] KfiLocation;

        protected override void AddInputs()
        {
            AddInput("IsSharedOwnership", m => m.IsSharedOwnership);
            AddInput("KfiLocation", m => m.Mortgages.AnyInstance.Property.Address.KfiLocation);
        }

        protected override void AddOutputs()
        {
            AddOutput("KfiLocation", m => m.Mortgages.AnyInstance.Property.Address.KfiLocation);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            for (var i = 0; i < KfiLocation.Length; i++)
            {
                var isValid = true;
                // Missing locations pass, and so does every location when the loan is not shared
                // ownership or that flag is null.
                if (KfiLocation[i].HasValue)
                {
                    if (IsSharedOwnership == true)
                    {
                        isValid = _locationValidator.IsValid(KfiLocation[i].Value);
                    }
                }

                // The index i ties each result to its mortgage entry; no message is passed here.
                yield return CreateResult("KfiLocation", isValid, null, i);
            }
        }

        public override string ErrorMessage => _locationValidator.ErrorMessage;
    }
}
