/*
 * Checks that the additional borrowing term fits within the existing loan elements' terms, reading
 * each element's term and the additional term through the input selectors. Validate reports one
 * result, on the additional borrowing Term field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    /// <summary>
    /// Keeps the additional borrowing term no longer than the longest remaining loan element term.
    /// </summary>
    public class AdditionalBorrowingRemainingTermValidationRule : ValidationRule<ProductTransferDataModel>
    {
        protected override void AddInputs() 
        {
            AddInput<Nullable<int>>("RemainingTerm", m => m.NewMortgage.LoanElements.AnyInstance.Term);
            AddInput<int?>("Term", m => m.NewMortgage.AdditionalBorrowing.Term);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("Term", m => m.NewMortgage.AdditionalBorrowing.Term);
        }

        /// <summary>
        /// One entry per loan element; entries may be null.
        /// </summary>
        public Nullable<int>[] RemainingTerm;
        public Nullable<int> Term;

        public override IEnumerable<ValidationResult> Validate()
        {
            var isValid = true;
            // A null Term passes. Max skips null entries: [120, null, 180] against Term 200 gives
            // 180 >= 200, which fails. If every entry is null, Max is null and the comparison is
            // false, so the term fails.
            if (Term != null)
                isValid = RemainingTerm == null || RemainingTerm.Max() >= Term.Value;
            return new[] { CreateResult("Term", isValid, ErrorMessage) };
        }

        public override string ErrorMessage 
        {
            get { return "Your additional borrowing term must not exceed the remaining term on the existing mortgage."; }
        }
    }
}
