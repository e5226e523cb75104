/*
 * Shows the new mortgage's property value field only when the current mortgage's loan-to-value
 * reaches a minimum read from the system token store. That loan-to-value comes from the current
 * mortgage's secured balance and its property value.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class PropertyValueRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public int? PropertyValuation;
        public decimal? Balance;
        private readonly decimal _limitValue;

        /// <summary>
        /// Reads the threshold once, at construction, passing 0.0 as the fallback, and converts it
        /// to decimal for the comparison.
        /// </summary>
        public PropertyValueRelevanceRule()
        {
            _limitValue = Convert.ToDecimal(RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDouble("PRODTFR_MIN_LTV_FOR_VALUATION_CHALLENGE", 0.0));
        }

        /// <summary>
        /// Lets the threshold be supplied directly, without reading the token store.
        /// </summary>
        internal PropertyValueRelevanceRule(decimal limitValue)
        {
            _limitValue = limitValue;
        }

        protected override void AddInputs()
        {
            AddInput<int?>("PropertyValuation", m => m.CurrentMortgage.Property.PropertyValue);
            AddInput<decimal?>("Balance", m => m.CurrentMortgage.SecuredLoanAmount);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("PropertyValue", m => m.NewMortgage.Property.PropertyValue);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A missing valuation or balance makes the field irrelevant, and an LTV exactly at the
            // threshold counts as reaching it.
            bool relevance = PropertyValuation.HasValue 
                && Balance.HasValue
                && LoanToValue.Calculate(Balance.Value, PropertyValuation.Value) >= _limitValue;

            return new RelevanceResult[]
            {
                CreateResult("PropertyValue", relevance)
            };
        }
    }
}
