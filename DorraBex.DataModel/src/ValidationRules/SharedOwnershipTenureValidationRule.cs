/*
 * Requires a leasehold tenure on every mortgage's property when the application is shared
 * ownership. Each mortgage gets its own indexed result. When shared ownership is false or
 * unanswered, every result passes.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class SharedOwnershipTenureValidationRule : ValidationRule<NewLoanDataModel>
    {
        public bool? IsSharedOwnership;
        public PropertyTenure?[] Tenure;

        protected override void AddInputs()
        {
            AddInput(Keys.IsSharedOwnership, m => m.IsSharedOwnership);
            AddInput(Keys.Tenure, m => m.Mortgages.AnyInstance.Property.Tenure);
        }
        protected override void AddOutputs()
        {
            AddOutput(Keys.Tenure, m => m.Mortgages.AnyInstance.Property.Tenure);
        }
        public override IEnumerable<ValidationResult> Validate()
        {
            // Results are yielded lazily, one per tenure entry. An empty array yields no results.
            for (int i = 0; i < Tenure.Length; i++)
            {
                // Under shared ownership, a null tenure fails just like freehold, because only
                // Leasehold matches.
                yield return CreateResult(Keys.Tenure, IsSharedOwnership == true ? Tenure[i] == PropertyTenure.Leasehold : true, index: i);
            }   
        }

        public override string ErrorMessage
        {
            get
            {
                return "To continue with this application you must answer 'Leasehold'.";
            }
        }
    }
}
