/*
 * Marks a Mortgage's RepaymentVehicles collection relevant only when RepaymentMethod is
 * InterestOnly or PartAndPart. A null method, or any other value, hides it, the same logic as
 * RepaymentVehiclesRelevance.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class RepaymentVehiclesProductTransferRelevance : RelevanceRule<Mortgage>
    {
        public RepaymentMethod? RepaymentMethod;

        protected override void AddInputs()
        {
            AddInput("RepaymentMethod", (Mortgage m) => m.RepaymentMethod);
        }

        protected override void AddOutputs()
        {
            AddOutput("RepaymentVehicles", (Mortgage m) => m.RepaymentVehicles);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // HasValue is tested first, so Value is never read on a null method.
            var showRepayment = RepaymentMethod.HasValue && (
                RepaymentMethod.Value == Enums.RepaymentMethod.InterestOnly
                || RepaymentMethod.Value == Enums.RepaymentMethod.PartAndPart
            );

            yield return CreateResult("RepaymentVehicles", showRepayment);
        }
    }
}
