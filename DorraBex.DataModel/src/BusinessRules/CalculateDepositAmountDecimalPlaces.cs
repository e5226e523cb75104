/*
 * Rounds every deposit amount on every mortgage of a new-loan model to the precision configured
 * for that field, and writes each amount back in place.
 */
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateDepositAmountDecimalPlaces : BusinessRule<NewLoanDataModel>
    {
        public decimal?[] DepositAmounts;

        public CalculateDepositAmountDecimalPlaces(NewLoanDataModel model) : base(model)
        {
        }
     
        protected override void AddInputs()
        {
            AddInput(() => DepositAmounts, dm => dm.Mortgages.AnyInstance.Deposits.AnyInstance.Amount);
        }

        public override void ExecuteRule(NewLoanDataModel model) 
        {
            foreach (var mortgage in model.Mortgages)
            {
                foreach (var deposit in mortgage.Deposits)
                {
                    // The lambda identifies the Amount property to RoundToPrecision, and the
                    // current amount is the value to be rounded. Empty mortgage or deposit lists
                    // leave nothing to do.
                    deposit.Amount = deposit.RoundToPrecision(() => deposit.Amount, deposit.Amount);
                }
            }
        }
    }
}
