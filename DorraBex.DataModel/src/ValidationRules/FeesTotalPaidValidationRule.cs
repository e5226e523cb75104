/*
 * Fails when fees or charges are due but not marked as paid, unless payments were manually
 * overridden. The result is attached to the TotalPaid path, which is not itself an input.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class FeesTotalPaidValidationRule : ValidationRule<Fees>
    {
        public decimal? TotalFeesToPay;
        public bool? FeesPaymentMade;
        public decimal? TotalChargesToPay;
        public bool? ChargesPaymentMade;
        public bool? PaymentsManuallyOverridden;

        protected override void AddInputs()
        {
            AddInput("PaymentsManuallyOverridden", fees => fees.PaymentsManuallyOverridden);
            AddInput("TotalFeesToPay", m => m.TotalFeesToPay);
            AddInput("FeesPaymentMade", m => m.FeesPaymentMade);
            AddInput("TotalChargesToPay", m => m.TotalChargesToPay);
            AddInput("ChargesPaymentMade", m => m.ChargesPaymentMade);
        }

        protected override void AddOutputs()
        {
            AddOutput("TotalPaid", m => m.TotalPaid);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            var manuallyOverridden = PaymentsManuallyOverridden.GetValueOrDefault(false);
            // Null amounts count as nothing to pay, and null payment flags count as unpaid.
            var feestopay = TotalFeesToPay.GetValueOrDefault(0) > 0;
            var feespaid = FeesPaymentMade.GetValueOrDefault(false);
            var chargestopay = TotalChargesToPay.GetValueOrDefault(0) > 0;
            var chargespaid = ChargesPaymentMade.GetValueOrDefault(false);
            // A zero or negative amount never makes its side incomplete.
            var feepaymentincomplete = feestopay && !feespaid;
            var chargespaymentincomplete = chargestopay && !chargespaid;
            var paymentincomplete = feepaymentincomplete || chargespaymentincomplete;
            // The override wins outright. Example: fees of 250 with FeesPaymentMade false and no
            // charges fails, and the same with PaymentsManuallyOverridden true passes. Fees of 0
            // with no payment passes because nothing is due.
            var passed = manuallyOverridden || !paymentincomplete;

            yield return CreateResult("TotalPaid", passed, ErrorMessage);
        }

        public override string ErrorMessage => "There are fees that require payment.";
    }
}
