/*
 * Decides which of seven RepaymentVehicle fields are relevant from the vehicle's Type. AddOutputs
 * registers the fields, and DetermineRelevance yields one result per field under the same names,
 * in three tiers. A null Type hides all seven, and the sale of this property also hides all seven.
 * The sale of another property shows only Provider and Value, and any other type shows all seven.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class RepaymentVehicleFieldRelevance : RelevanceRule<RepaymentVehicle>
    {
        public RepaymentVehicleType? Type;

        protected override void AddInputs()
        {
            AddInput("Type", (RepaymentVehicle rv) => rv.Type);
        }

        protected override void AddOutputs()
        {
            AddOutput("DeclaredMaturityAmount", (RepaymentVehicle p) => p.DeclaredMaturityAmount);
            AddOutput("MaturityDate", (RepaymentVehicle p) => p.MaturityDate);
            AddOutput("MonthlyContribution", (RepaymentVehicle p) => p.MonthlyContribution);
            AddOutput("PolicyNumber", (RepaymentVehicle p) => p.PolicyNumber);
            AddOutput("Provider", (RepaymentVehicle p) => p.Provider);
            AddOutput("StartDate", (RepaymentVehicle p) => p.StartDate);
            AddOutput("Value", (RepaymentVehicle p) => p.Value);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isNotNull = Type.HasValue;

            // Both flags already include the null check, so when Type is null every result below
            // is false.
            var isNotSaleOfThisProperty = isNotNull && Type.Value != RepaymentVehicleType.SaleOfThisProperty;
            var isNotSaleOfOtherProperty = isNotNull && Type.Value != RepaymentVehicleType.SaleOfOtherProperty;

            yield return CreateResult("Provider", isNotNull && isNotSaleOfThisProperty);
            yield return CreateResult("Value", isNotNull && isNotSaleOfThisProperty);
            // Example: Type = SaleOfOtherProperty gives true for Provider and Value above, but
            // false here and for the four results that follow.
            yield return CreateResult("MonthlyContribution", isNotNull && isNotSaleOfThisProperty && isNotSaleOfOtherProperty);
            yield return CreateResult("StartDate", isNotNull && isNotSaleOfThisProperty && isNotSaleOfOtherProperty);
            yield return CreateResult("PolicyNumber", isNotNull && isNotSaleOfThisProperty && isNotSaleOfOtherProperty);
            yield return CreateResult("DeclaredMaturityAmount", isNotNull && isNotSaleOfThisProperty && isNotSaleOfOtherProperty);
            yield return CreateResult("MaturityDate", isNotNull && isNotSaleOfThisProperty && isNotSaleOfOtherProperty);
        }
    }
}
