/*
 * Blocks increasing the term of a product transfer when the new mortgage LTV is above the policy
 * cap for term increases. If the existing term, the new term or the LTV is missing, the rule
 * passes.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class TermIncreaseLtvValidationRule : ValidationRule<ProductTransferDataModel>
    {
        public int? ExistingTerm;
        public int? NewTerm;
        public decimal? NewMortgageLtv;

        protected override void AddInputs()
        {
            AddInput(nameof(ExistingTerm), m => m.CurrentMortgage.Term);
            AddInput(nameof(NewTerm), m => m.NewMortgage.Term);
            AddInput(nameof(NewMortgageLtv), m => m.NewMortgage.LoanToValue);
        }

        protected override void AddOutputs()
        {
            AddOutput("Term", m => m.NewMortgage.LoanElements.AnyInstance.Term);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Example: existing term 20 and new term 25 is valid only if the LTV is at most
            // MaxLtvForTermIncrease; a new term of 20 or less is valid at any LTV.
            var isValid = (ExistingTerm != null && NewTerm != null && NewMortgageLtv != null)
                              ? NewTerm <= ExistingTerm || NewMortgageLtv <= Constants.Policy.MaxLtvForTermIncrease
                              : true;
            return new[] { CreateResult("Term", isValid) };
        }

        public override string ErrorMessage
        {
            get
            {
                // The P0 format multiplies by 100 and shows no decimals, so the constant is a
                // fraction on the same scale as NewMortgageLtv; for example, 0.75 displays as 75
                // percent.
                return string.Format("Term cannot be increased for LTV above {0:P0}", Constants.Policy.MaxLtvForTermIncrease);
            }
        }
    }
}
