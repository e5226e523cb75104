/*
 * Makes the three deposit fields of a single mortgage relevant only for a new loan. The rule is
 * typed on Mortgage rather than the whole model, so its input and outputs are read relative to one
 * mortgage, and it yields results without an index.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class DepositsRelevanceRule : RelevanceRule<Mortgage>
    {
        public MortgageType? MortgageType;

        protected override void AddInputs()
        {
            AddInput(nameof(MortgageType), mortgage => mortgage.MortgageType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(Mortgage.Deposits), mortgage => mortgage.Deposits);
            AddOutput(nameof(Mortgage.TotalDepositAmount), mortgage => mortgage.TotalDepositAmount);
            AddOutput(nameof(Mortgage.TotalDepositAndLoanAmount), mortgage => mortgage.TotalDepositAndLoanAmount);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null mortgage type counts as not applicable. All three outputs share this one
            // flag, so they are always shown or hidden together.
            var isDepositApplicable = MortgageType.HasValue
                                      && MortgageType.Value == Enums.MortgageType.NewLoan;

            return new[]
            {
                CreateResult(nameof(Mortgage.Deposits), isDepositApplicable),
                CreateResult(nameof(Mortgage.TotalDepositAmount), isDepositApplicable),
                CreateResult(nameof(Mortgage.TotalDepositAndLoanAmount), isDepositApplicable)
            };
        }
    }
}
