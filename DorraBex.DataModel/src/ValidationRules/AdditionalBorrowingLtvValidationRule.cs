/*
 * Caps the new mortgage's loan-to-value for additional borrowing at a policy limit picked by
 * illustration type. Validate reads the fields named like the inputs registered in AddInputs. It
 * reports a single result against the additional borrowing amount path registered in AddOutputs.
 */
using DorraBex.Framework.Validation.Rules;
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;

namespace DorraBex.DataModel.ValidationRules
{
    public class AdditionalBorrowingLtvValidationRule : ValidationRule<ProductTransferDataModel>
    {
        public IllustrationType? IllustrationType;
        public decimal? NewMortgageLtv;

        protected override void AddInputs()
        {
            AddInput("IllustrationType", model => model.Metadata.IllustrationType);
            AddInput("NewMortgageLtv", model => model.NewMortgage.LoanToValue);
        }

        protected override void AddOutputs()
        {
            AddOutput("AdditionalBorrowingAmount", model => model.NewMortgage.AdditionalBorrowing.Amount);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A missing LTV passes. The comparison is inclusive, so an LTV exactly at the cap also
            // passes.
            var passed = !NewMortgageLtv.HasValue || NewMortgageLtv.Value <= MaxLtvPercentage;

            yield return CreateResult("AdditionalBorrowingAmount", passed, ErrorMessage);
        }

        /// <summary>
        /// Any illustration type other than Residential, null included, gets the buy-to-let cap.
        /// </summary>
        private decimal MaxLtvPercentage =>
            IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential ? Constants.Policy.MaxResiAdditionalBorrowingLtv : Constants.Policy.MaxBtlAdditionalBorrowingLtv;

        /// <summary>
        /// Built from the same cap, so the percentage shown matches the limit Validate used.
        /// </summary>
        public override string ErrorMessage => "You cannot borrow more than " + MaxLtvPercentage.ToString("P0") + " of your valuation amount";
    }
}
