/*
 * Gates seven other-property fields on the illustration type alone, using the value passed to the
 * constructor. No inputs are registered, so no other field affects the answer. DetermineRelevance
 * yields one result per output, and all seven share the same flag.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance.Rules;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyBuyToLetOnlyRelevanceRule : RelevanceRule<OtherProperty>
    {
        /// <summary>
        /// Set once in the constructor and never changed, so a given instance gives the same answer
        /// on every call.
        /// </summary>
        private readonly IllustrationType _illustrationType;

        public OtherPropertyBuyToLetOnlyRelevanceRule(IllustrationType illustrationType)
        {
            _illustrationType = illustrationType;
        }

        /// <summary>
        /// Left empty because relevance here depends only on the constructor argument, not on
        /// values in the model.
        /// </summary>
        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("FirstLetDate", m => m.FirstLetDate);
            AddOutput<int?>("PropertyValue", m => m.PropertyValue);
            AddOutput<RepaymentMethod?>("RepaymentMethod", m => m.RepaymentMethod);
            AddOutput<PropertyTenure?>("Tenure", m => m.Tenure);
            AddOutput<int?>("AnnualGroundRent", m => m.AnnualGroundRent);
            AddOutput<int?>("AnnualServiceCharges", m => m.AnnualServiceCharges);
            AddOutput<string>("Postcode", m => m.Postcode);
        }

        public override IEnumerable<DorraBex.Framework.Relevance.RelevanceResult> DetermineRelevance()
        {
            // Computed once and reused, so the seven results are all true for a buy-to-let
            // illustration and all false for any other type.
            var isBuyToLet = _illustrationType == IllustrationType.BuyToLet;
            yield return CreateResult("FirstLetDate", isBuyToLet);
            yield return CreateResult("PropertyValue", isBuyToLet);
            yield return CreateResult("RepaymentMethod", isBuyToLet);
            yield return CreateResult("Tenure", isBuyToLet);
            yield return CreateResult("AnnualGroundRent", isBuyToLet);
            yield return CreateResult("AnnualServiceCharges", isBuyToLet);
            yield return CreateResult("Postcode", isBuyToLet);
        }
    }
}
