/*
 * Decides whether the additional-borrowing question is shown by comparing the current mortgage's
 * loan-to-value with a policy limit. The limit is chosen by property value and illustration type.
 * Without both the secured amount and the property value, the question stays relevant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ValidationRules;
using static DorraBex.DataModel.ValidationRules.Constants;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RequiresAdditionalBorrowingLtvRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public IllustrationType? IllustrationType;
        public decimal? SecuredLoanAmount;
        public int? PropertyValue;

        protected override void AddInputs()
        {
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<decimal?>("SecuredLoanAmount", m => m.CurrentMortgage.SecuredLoanAmount);
            AddInput<int?>("PropertyValue", m => m.CurrentMortgage.Property.PropertyValue);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Starts relevant, so missing figures, or an illustration type that no branch below
            // matches, leave the question shown.
            bool result = true;
            if (SecuredLoanAmount.HasValue && PropertyValue.HasValue)
            {
                var ltv = LoanToValue.Calculate(SecuredLoanAmount.Value, PropertyValue.Value);
                // High-value properties take their own limit first for every type except
                // buy-to-let, including a null type, since null differs from BuyToLet.
                if (PropertyValue.Value > Policy.HighValueProperty && IllustrationType != Enums.IllustrationType.BuyToLet)
                {
                    result = ltv <= Policy.MaxHighValuePropertyLtvAllowingAdditionalBorrowing;
                }
                else if (IllustrationType == Enums.IllustrationType.Residential)
                {
                    result = ltv <= Policy.MaxResiAdditionalBorrowingLtv;
                }
                else if (IllustrationType == Enums.IllustrationType.BuyToLet)
                {
                    result = ltv <= Policy.MaxBtlAdditionalBorrowingLtv;
                }
                else if (IllustrationType == null)
                {
                    // With no type known, the lower of the residential and buy-to-let limits
                    // applies, so the question shows only if the LTV is within both.
                    result = ltv <= Math.Min(Policy.MaxResiAdditionalBorrowingLtv, Policy.MaxBtlAdditionalBorrowingLtv);
                }
                else
                {
                    result = true;
                }
            }
            return new RelevanceResult[]
            {
                CreateResult("RequiresAdditionalBorrowing", result)
            };

        }
    }
}
