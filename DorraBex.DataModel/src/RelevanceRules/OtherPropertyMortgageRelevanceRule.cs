/*
 * Makes the five mortgage detail fields of an other property relevant together, driven by one
 * input, HasMortgage. The results are built eagerly into an array, all sharing one flag.
 */
using System.Collections;
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyMortgageRelevanceRule : RelevanceRule<OtherProperty>
    {
        public bool? HasMortgage;

        protected override void AddInputs()
        {
            AddInput(nameof(HasMortgage), otherProperty => otherProperty.HasMortgage);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(OtherProperty.AmountOutstanding), otherProperty => otherProperty.AmountOutstanding);
            AddOutput(nameof(OtherProperty.MonthlyRepayment), otherProperty => otherProperty.MonthlyRepayment);
            AddOutput(nameof(OtherProperty.RepaymentDate), otherProperty => otherProperty.RepaymentDate);
            AddOutput(nameof(OtherProperty.WillRepayPriorToLoanStart), otherProperty => otherProperty.WillRepayPriorToLoanStart);
            AddOutput(nameof(OtherProperty.Lender), otherProperty => otherProperty.Lender);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Only an explicit true counts. Null and false both make all five fields irrelevant.
            var isRelevant = HasMortgage.HasValue && HasMortgage.Value;

            return new []
            {
                CreateResult(nameof(OtherProperty.AmountOutstanding),  isRelevant),
                CreateResult(nameof(OtherProperty.MonthlyRepayment), isRelevant),
                CreateResult(nameof(OtherProperty.RepaymentDate), isRelevant),
                CreateResult(nameof(OtherProperty.WillRepayPriorToLoanStart), isRelevant),
                CreateResult(nameof(OtherProperty.Lender), isRelevant)
            };
        }
    }
}
