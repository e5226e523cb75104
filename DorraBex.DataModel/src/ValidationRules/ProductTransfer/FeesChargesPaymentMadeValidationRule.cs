/*
 * Flags the charges-paid field of a product transfer when early repayment charges are due and not
 * marked as paid. Validate first checks that the chosen product is still valid through
 * ProductValidationRule.ValidateCurrentProduct. It asks about payment only if that check returns
 * no message, so a product error takes precedence over the payment error. A manual payment
 * override skips both checks. The message found is kept in a field that ErrorMessage returns, so
 * the result and its text come from the same run.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class FeesChargesPaymentMadeValidationRule : ValidationRule<ProductTransferDataModel>
    {
        protected override void AddInputs()
        {
            AddInput<string>("ProductCode", m => m.NewMortgage.ProductCode);
            AddInput<string>("AlternateProduct", m => m.NewMortgage.AlternateProduct);
            AddInput<DateTime?>("AlternateProductExpiryDate", m => m.NewMortgage.AlternateProductExpiryDate);
            AddInput<bool?>("IsHelpToBuy", m => m.IsHelpToBuy);
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<uint?>("Intermediary", m => m.Metadata.Intermediary);
            AddInput<uint?>("Route", m => m.Metadata.Route);
            AddInput<decimal?>("LoanAmount", m => m.NewMortgage.SecuredLoanAmount);
            AddInput<decimal?>("LoanToValue", m => m.NewMortgage.LoanToValue);
            AddInput<bool?>("ChargesPaymentMade", m => m.NewMortgage.Fees.ChargesPaymentMade);
            AddInput<bool?>("PaymentsManuallyOverridden", m => m.NewMortgage.Fees.PaymentsManuallyOverridden);
            AddInput<decimal?>("TotalChargesToPay", m => m.NewMortgage.Fees.TotalChargesToPay);
            AddInput<decimal?>("TotalChargesToAddToLoan", m => m.NewMortgage.Fees.TotalChargesToAddToLoan);
            AddInput<bool?>("IsPortfolioLandlord", m => m.FinancialHistory.IsPortfolioLandlord);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("ChargesPaymentMade", m => m.NewMortgage.Fees.ChargesPaymentMade);
        }

        public string ProductCode;
        public string AlternateProduct;
        public DateTime? AlternateProductExpiryDate;
        public bool? IsHelpToBuy;
        public IllustrationType? IllustrationType;
        public uint? Intermediary;
        public uint? Route;
        public decimal? LoanAmount;
        public decimal? LoanToValue;
        public bool? ChargesPaymentMade;
        public bool? PaymentsManuallyOverridden;
        public decimal? TotalChargesToPay;
        public decimal? TotalChargesToAddToLoan;
        public bool? IsPortfolioLandlord;

        private string _errorMessage = null;

        public override IEnumerable<ValidationResult> Validate()
        {
            // Cleared first because the instance keeps the last message; without this a stale
            // error from an earlier run would survive a later overridden one.
            _errorMessage = null;

            // Negating a null bool? yields null, and the ?? then turns it into true. So null or
            // false runs the checks, and only an explicit true skips them.
            if (!PaymentsManuallyOverridden ?? true)
            {
                // Any non-empty string returned here becomes this field's failure message, even
                // when the product error has nothing to do with charges.
                _errorMessage = ProductValidationRule.ValidateCurrentProduct(
                    ProductCode,
                    AlternateProduct,
                    AlternateProductExpiryDate,
                    IsHelpToBuy,
                    IllustrationType,
                    Intermediary,
                    Route,
                    LoanAmount,
                    TotalChargesToAddToLoan,
                    LoanToValue,
                    IsPortfolioLandlord,
                    DateTime.Now);

                if (string.IsNullOrEmpty(_errorMessage) && IsChargesPaymentRequired())
                    _errorMessage = "ERC payment required";
            }

            // A null or empty message counts as valid, so an override or a passing check yields
            // one passing result with no text.
            return new[] { CreateResult("ChargesPaymentMade", string.IsNullOrEmpty(ErrorMessage), ErrorMessage) };
        }

        public override string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Missing charges count as zero and a missing paid flag counts as not paid. For example,
        /// 250 to pay with ChargesPaymentMade null requires payment, while zero or null charges
        /// never do.
        /// </summary>
        private bool IsChargesPaymentRequired()
        {
            var chargesAsBoolean = (TotalChargesToPay ?? 0m) > 0;
            var paymentMadeAsBoolean = ChargesPaymentMade ?? false;
            return chargesAsBoolean && !paymentMadeAsBoolean;
        }
    }
}
