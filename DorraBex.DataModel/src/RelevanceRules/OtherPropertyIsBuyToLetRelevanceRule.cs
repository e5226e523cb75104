/*
 * Sets relevance for two buy-to-let fields of an other property from its HasMortgage and
 * IsBuyToLet inputs. A null input counts as false through GetValueOrDefault.
 */
using System.Collections;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyIsBuyToLetRelevanceRule : RelevanceRule<OtherProperty>
    {
        public bool? HasMortgage;
        public bool? IsBuyToLet;

        protected override void AddInputs()
        {
            AddInput(nameof(HasMortgage), otherProperty => otherProperty.HasMortgage);
            AddInput(nameof(IsBuyToLet), otherProperty => otherProperty.IsBuyToLet);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(OtherProperty.IsSelfSupportingBuyToLet), otherProperty => otherProperty.IsSelfSupportingBuyToLet);
            AddOutput(nameof(OtherProperty.MonthlyRentalIncome), otherProperty => otherProperty.MonthlyRentalIncome);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            return new []
            {
                CreateResult(nameof(OtherProperty.IsSelfSupportingBuyToLet), IsBuyToLet.GetValueOrDefault(false) && HasMortgage.GetValueOrDefault(false)),
                CreateResult(nameof(OtherProperty.MonthlyRentalIncome), IsBuyToLet.GetValueOrDefault(false))
            };
        }
    }
}
