/*
 * Marks Mortgage.RepaymentVehicles relevant only for the InterestOnly and PartAndPart repayment
 * methods. It reads the RepaymentMethod field, which shares its name with the single input, and
 * hides the vehicles when no method is set.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class RepaymentVehiclesRelevance : RelevanceRule<Mortgage>
    {
        public RepaymentMethod? RepaymentMethod;

        protected override void AddInputs()
        {
            AddInput("RepaymentMethod", (Mortgage property) => property.RepaymentMethod);
        }

        protected override void AddOutputs()
        {
            AddOutput("RepaymentVehicles", (Mortgage property) => property.RepaymentVehicles);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Example: InterestOnly or PartAndPart gives true, and any other value or null gives
            // false. The short-circuit skips Value when HasValue is false.
            var showRepayment = RepaymentMethod.HasValue && (
                RepaymentMethod.Value == Enums.RepaymentMethod.InterestOnly
                || RepaymentMethod.Value == Enums.RepaymentMethod.PartAndPart
            );

            yield return CreateResult("RepaymentVehicles", showRepayment);
        }
    }
}
