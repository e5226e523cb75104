/*
 * Checks a residential interest-only additional borrowing against a loan-to-value cap that applies
 * when sale of other property is the only repayment vehicle. Inputs are read from the product
 * transfer model into the public fields of the same names. Validate sets one shared verdict on
 * both the additional borrowing amount and the interest-only amount. Each early return in Validate
 * is a pass, so the rule fails only when every gate is cleared and the LTV is over the cap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class AdditionalBorrowingInterestOnlyWithSaleOfOtherPropertyLtvValidationRule : ValidationRule<ProductTransferDataModel>
    {
        protected override void AddInputs() 
        {
            AddInput<decimal?>("LoanToValue", model => model.NewMortgage.LoanToValue);
            AddInput<RepaymentMethod?>("RepaymentMethod", model => model.NewMortgage.AdditionalBorrowing.RepaymentMethod);
            AddInput<IllustrationType?>("IllustrationType", model => model.Metadata.IllustrationType);
            AddInput<RepaymentVehicleType?>("RepaymentVehicleTypes", model => model.NewMortgage.RepaymentVehicles.AnyInstance.Type);
        }

        protected override void AddOutputs() 
        {
            AddOutput<decimal?>("AdditionalBorrowingAmount", model => model.NewMortgage.AdditionalBorrowing.Amount);
            AddOutput<decimal?>("AmountInterestNewValue", model => model.NewMortgage.LoanElements.AnyInstance.InterestOnlyAmount);
        }

        public decimal? LoanToValue;
        public RepaymentMethod? RepaymentMethod;
        public IllustrationType? IllustrationType;
        /// <summary>
        /// Held as an array with one entry per vehicle, and entries may be null.
        /// </summary>
        public RepaymentVehicleType?[] RepaymentVehicleTypes;

        /// <summary>
        /// The "P0" format multiplies by 100 and rounds to a whole number, so a cap of 0.75 would
        /// read as 75%.
        /// </summary>
        public override string ErrorMessage => string.Format("You cannot borrow more than {0} of your valuation amount on interest only",
            Constants.Policy.MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv.ToString("P0"));

        /// <summary>
        /// Both outputs get the same verdict and the same message, so the two fields are flagged or
        /// cleared together.
        /// </summary>
        private ValidationResult[] CreateResult(bool isValid)
        {
            return
                new[] { CreateResult("AdditionalBorrowingAmount", isValid, ErrorMessage), CreateResult("AmountInterestNewValue", isValid, ErrorMessage) };
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Any missing input, capital and interest repayment (no interest-only part), or a
            // non-residential illustration, passes.
            if (!LoanToValue.HasValue
                || !RepaymentMethod.HasValue || RepaymentMethod == Enums.RepaymentMethod.CapitalAndInterest
                || !IllustrationType.HasValue || (IllustrationType != Enums.IllustrationType.Residential))
            {
                return CreateResult(true);
            }

            // A null or empty array, or one with only null entries, means no vehicle is known, so
            // there is nothing to cap.
            if (RepaymentVehicleTypes == null || RepaymentVehicleTypes.Count() == 0 || RepaymentVehicleTypes.All(rvt => !rvt.HasValue))
            {
                return CreateResult(true);
            }

            // The cap applies only when every vehicle given is sale of other property. Null
            // entries (unused vehicle slots) are skipped, so [SaleOfOtherProperty, null] is judged.
            if (RepaymentVehicleTypes.Any(t => t.HasValue && t != Enums.RepaymentVehicleType.SaleOfOtherProperty))
            {
                return CreateResult(true);
            }

            // The cap is inclusive and the LTV is compared with it directly, so both share the
            // fractional scale: with a cap of 0.75, an LTV of 0.75 passes and 0.76 fails.
            if (LoanToValue.Value <= Constants.Policy.MaxResiAdditionalBorrowingSaleOfOtherPropertyLtv)
            {
                return CreateResult(true);
            }

            return CreateResult(false);
        }
    }
}
