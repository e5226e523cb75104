/*
 * Caps the interest-only loan amount of a residential product transfer as a share of the property
 * valuation. The valuation is the new mortgage's property value when set, or else the current
 * mortgage's. The ratio comes from LoanToValue.Calculate and is compared with
 * Constants.Policy.MaxInterestOnlyLtv. One verdict and one message are set on both the additional
 * borrowing amount and the interest-only amount outputs.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class InterestOnlyLtvPartValidationRule : ValidationRule<ProductTransferDataModel>
    {
        protected override void AddInputs()
        {
            AddInput<decimal?>("InterestOnlyLoanAmount", model => model.NewMortgage.InterestOnlyLoanAmount);
            AddInput<int?>("PropertyValueCurrent", model => model.CurrentMortgage.Property.PropertyValue);
            AddInput<int?>("PropertyValueNew", model => model.NewMortgage.Property.PropertyValue);
            AddInput<IllustrationType?>("IllustrationType", model => model.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput<decimal?>("AdditionalBorrowingAmount", model => model.NewMortgage.AdditionalBorrowing.Amount);
            AddOutput<decimal?>("AmountInterestNewValue", model => model.NewMortgage.LoanElements.AnyInstance.InterestOnlyAmount);
        }

        public decimal? InterestOnlyLoanAmount;
        public int? PropertyValueCurrent;
        public int? PropertyValueNew;
        public IllustrationType? IllustrationType;

        public override string ErrorMessage => string.Format("You cannot borrow more than {0} of your valuation amount on interest only",
            Constants.Policy.MaxInterestOnlyLtv.ToString("P0"));

        /// <summary>
        /// A new value of null with a current value of 200000 gives 200000, while a new value of
        /// 250000 wins over any current value.
        /// </summary>
        private int? GetPropertyValuation()
        {
            if (PropertyValueNew.HasValue)
                return PropertyValueNew;

            return PropertyValueCurrent;
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var isValid = true;
            var valuation = GetPropertyValuation();

            // Without an amount, a valuation or a residential illustration the rule passes, and a
            // null IllustrationType never equals Residential.
            if (InterestOnlyLoanAmount.HasValue && valuation.HasValue && IllustrationType == Enums.IllustrationType.Residential)
            {
                // The bound is inclusive, so a ratio equal to the cap passes.
                isValid = LoanToValue.Calculate(
                    InterestOnlyLoanAmount.Value, valuation.Value) <= Constants.Policy.MaxInterestOnlyLtv;
            }

            return new[] { 
                CreateResult("AdditionalBorrowingAmount", isValid, ErrorMessage),
                CreateResult("AmountInterestNewValue", isValid, ErrorMessage)
            };
        }
    }
}
