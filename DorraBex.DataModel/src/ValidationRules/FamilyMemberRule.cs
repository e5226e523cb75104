/*
 * Rejects a buy-to-let detail record only when LivedIn is an explicit true, reading and reporting
 * LivedIn under one shared key.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class FamilyMemberRule : ValidationRule<DataModel.ProductTransfer.BtlDetails>
    {
        public bool? LivedIn;

        protected override void AddInputs()
        {
            AddInput(Keys.LivedIn, d => d.LivedIn); 
        }

        protected override void AddOutputs() 
        {
            AddOutput(Keys.LivedIn, d => d.LivedIn);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Passes when unanswered or answered no; only an explicit yes fails.
            var isValid = !LivedIn.HasValue || !LivedIn.Value;
            // Always returns exactly one result: LivedIn null or false gives isValid true, while
            // true gives false and carries the fixed message.
            return new[] { CreateResult(Keys.LivedIn, isValid, ErrorMessage) };      
        }

        public override string ErrorMessage => "BTL mortgages are not available when the property is to be occupied by the applicant or a related person.";
    }
}
