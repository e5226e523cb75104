/*
 * Requires the direct debit bank details to be explicitly confirmed before they count as valid,
 * and reports one result against the Confirmed path.
 */
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;
using System.Collections.Generic;

namespace DorraBex.DataModel.ValidationRules
{
    public class DirectDebitConfirmBankDetailsRule : ValidationRule<DirectDebit>
    {
        public string AccountHolder;
        public string AccountNumber;
        public string SortCode;
        public bool? Confirmed;

        protected override void AddInputs()
        {
            AddInput("AccountHolder", dd => dd.AccountHolder);
            AddInput("AccountNumber", dd => dd.AccountNumber);
            AddInput("SortCode", dd => dd.SortCode);
            AddInput("Confirmed", dd => dd.Confirmed);
        }

        protected override void AddOutputs()
        {
            AddOutput("Confirmed", dd => dd.Confirmed);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // A null Confirmed counts as not confirmed, and the holder, account number and sort
            // code must each be non-empty. Confirming while any field is blank still fails.
            if (Confirmed.GetValueOrDefault(false)
                && !string.IsNullOrEmpty(AccountHolder)
                && !string.IsNullOrEmpty(AccountNumber)
                && !string.IsNullOrEmpty(SortCode))
            {
                // The passing result carries no message, unlike the failing one below.
                yield return CreateResult("Confirmed", true);
            }
            else
            {
                yield return CreateResult("Confirmed", false, ErrorMessage);
            }
        }

        public override string ErrorMessage => "Please confirm the bank details are correct";
    }
}
