/*
 * Marks Fees.PaymentOverrideCode relevant only when PaymentsManuallyOverridden is true.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PaymentOverrideCodeRelevance : RelevanceRule<Fees>
    {
        public bool? PaymentsManuallyOverridden;

        protected override void AddInputs()
        {
            AddInput("PaymentsManuallyOverridden",
                     (Fees fees) => fees.PaymentsManuallyOverridden);
        }

        protected override void AddOutputs()
        {
            AddOutput("PaymentOverrideCode",
                      (Fees fees) => fees.PaymentOverrideCode);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // GetValueOrDefault(false) turns an unanswered PaymentsManuallyOverridden into false,
            // so the code stays hidden until an override is recorded. This matches the HasValue &&
            // Value form the other rules use.
            yield return CreateResult("PaymentOverrideCode", PaymentsManuallyOverridden.GetValueOrDefault(false));
        }
    }
}
