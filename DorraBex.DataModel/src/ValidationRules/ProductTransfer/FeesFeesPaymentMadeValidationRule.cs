/*
 * Flags the fees-paid field of a product transfer when fees are due and not marked as paid. It
 * follows the charges rule above, with fees in place of charges. Validate runs
 * ProductValidationRule.ValidateCurrentProduct first and checks for payment only when that returns
 * nothing, so an invalid product reports its own message instead of the fee error. When payments
 * are manually overridden, no check runs and the field passes. ErrorMessage reads the message
 * stored during the same Validate call.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules.ProductTransfer
{
    public class FeesFeesPaymentMadeValidationRule : ValidationRule<ProductTransferDataModel>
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
            AddInput<bool?>("FeesPaymentMade", m => m.NewMortgage.Fees.FeesPaymentMade);
            AddInput<bool?>("PaymentsManuallyOverridden", m => m.NewMortgage.Fees.PaymentsManuallyOverridden);
            AddInput<decimal?>("TotalFeesToPay", m => m.NewMortgage.Fees.TotalFeesToPay);
            // The product check receives charges to add to the loan, not fees, which is the same
            // value the charges rule sends.
            AddInput<decimal?>("TotalChargesToAddToLoan", m => m.NewMortgage.Fees.TotalChargesToAddToLoan);
            AddInput<bool?>("IsPortfolioLandlord", m => m.FinancialHistory.IsPortfolioLandlord);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("FeesPaymentMade", m => m.NewMortgage.Fees.FeesPaymentMade);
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
        public bool? FeesPaymentMade;
        public bool? PaymentsManuallyOverridden;
        public decimal? TotalFeesToPay;
        public decimal? TotalChargesToAddToLoan;
        public bool? IsPortfolioLandlord;

        private string _errorMessage = null;

        public override IEnumerable<ValidationResult> Validate()
        {
            // Reset so that a message from an earlier Validate on the same instance cannot leak
            // into this run.
            _errorMessage = null;

            // An unset override becomes true through the ?? after negation, so only
            // PaymentsManuallyOverridden == true bypasses the checks.
            if (!PaymentsManuallyOverridden ?? true)
            {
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

                if (string.IsNullOrEmpty(_errorMessage) && IsFeesPaymentRequired())
                    _errorMessage = "Fee payment required";
            }

            // Exactly one result is returned, and it is valid whenever no message was set.
            return new[] { CreateResult("FeesPaymentMade", string.IsNullOrEmpty(ErrorMessage), ErrorMessage) };
        }

        public override string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// TotalFeesToPay of 0 or null never requires payment. A value of 120 with FeesPaymentMade
        /// false or null does, and 120 with FeesPaymentMade true does not.
        /// </summary>
        private bool IsFeesPaymentRequired()
        {
            var feesAsBoolean = (TotalFeesToPay ?? 0m) > 0;
            var paymentMadeAsBoolean = FeesPaymentMade ?? false;
            return feesAsBoolean && !paymentMadeAsBoolean;
        }
    }
}
