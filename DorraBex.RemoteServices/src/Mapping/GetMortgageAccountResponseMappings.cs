/*
 * Copies a mortgage account response from the intermediary platform into a
 * ProductTransferDataModel, writing into its current and new mortgage sections in place. MapTo
 * sets account-level figures, property values and early repayment charge details, then merges the
 * main account and further advances into the current mortgage's loan element list, calling
 * MapLoanElement for each. Existing loan elements are overwritten position by position, and new
 * ones are added only when the list is too short.
 */
using System;
using System.Linq;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.RemoteServices.Mapping
{
    public static class GetMortgageAccountResponseMappings
    {
        public static void MapTo(this GetMortgageAccountResponsePayloadType payload, ProductTransferDataModel dataModel)
        {
            dataModel.Metadata.IllustrationType = IntermediaryPlatformMappings.MapIllustrationType(payload.mortgageType);

            dataModel.CurrentMortgage.BehaviouralBand = payload.behaviouralPDBand;

            // The payload balance is negated, so -150000 becomes 150000 in the model.
            dataModel.CurrentMortgage.OutstandingBalance = payload.financialSummary.outstandingBalance.balance.amount * -1;

            dataModel.CurrentMortgage.RepaymentAmount = payload.financialSummary.repaymentAmount.amount;

            if (payload.indexationValue != null)
            {
                // The new property value is replaced only when unset or still equal to the current
                // one, so a differing new value is kept: current 200000, new 200000 and indexation
                // 210000 give both 210000, while new 250000 stays and only current becomes 210000.
                // A null current value makes the test compare the new value with itself, which
                // always overwrites.
                if(dataModel.NewMortgage.Property.PropertyValue == null ||
                   dataModel.NewMortgage.Property.PropertyValue ==
                   (dataModel.CurrentMortgage.Property.PropertyValue ?? dataModel.NewMortgage.Property.PropertyValue))
                {
                    dataModel.NewMortgage.Property.PropertyValue = Convert.ToInt32(payload.indexationValue.amount);
                }

                dataModel.CurrentMortgage.Property.PropertyValue = Convert.ToInt32(payload.indexationValue.amount);
            }

            // With a zero or negative amount the ERC amount and expiry keep whatever they held
            // before.
            if (payload.mortgageERCDetails.ercAmount.amount > 0)
            {
                dataModel.CurrentMortgage.ErcAmount = payload.mortgageERCDetails.ercAmount.amount;
                dataModel.CurrentMortgage.ErcExpiry =
                    payload.mainAccount.ercEndDate;
            }

            // The main account comes first, Union drops any repeat, and the list is cut to the
            // collection's MaxCount; model elements past this length are left untouched.
            var loanElements = new[] {payload.mainAccount}.Union(payload.furtherAdvances).Take(dataModel.CurrentMortgage.LoanElements.MaxCount).ToArray();

            for (int i = 0; i < loanElements.Length; i++)
            {
                if (i + 1 > dataModel.CurrentMortgage.LoanElements.Count)
                {
                    dataModel.CurrentMortgage.LoanElements.Add();
                }

                MapLoanElement(loanElements[i], dataModel.CurrentMortgage.LoanElements[i]);
            }
        }

        private static void MapLoanElement(MortgageAccountElementType accountElementType, LoanElement loanElement)
        {
            loanElement.AccountNumber = accountElementType.accountReference;
            // ActualStartDate starts equal to StartDate and moves only to an earlier value taken
            // from the original completion date.
            loanElement.StartDate = accountElementType.completionDate.FirstDayOfNextMonth();
            loanElement.ActualStartDate = loanElement.StartDate;

            if (accountElementType.originalCompletionDateSpecified && accountElementType.originalCompletionDate.FirstDayOfNextMonth() < loanElement.StartDate)
            {
                loanElement.ActualStartDate =
                    accountElementType.originalCompletionDate.FirstDayOfNextMonth();
            }

            loanElement.LastTransferredDate = accountElementType.lastTransferredDateSpecified ? (DateTime?)accountElementType.lastTransferredDate : null;
            loanElement.RepaymentMethod =
                IntermediaryPlatformMappings.MapRepaymentMethod(accountElementType.repaymentMethod);
            loanElement.MonthlyPayment =
                accountElementType.currentPosition.repaymentAmount.amount;

            if (accountElementType.currentPosition.outstandingBalance != null)
            {
                loanElement.Amount = accountElementType.currentPosition.outstandingBalance.balance.amount*-1;
            }

            if (accountElementType.currentPosition.interestRateDetails != null)
            {
                loanElement.InterestRate =
                    accountElementType.currentPosition.interestRateDetails.interestRate/100;
            }

            if (accountElementType.productMaturityDateSpecified)
            {
                // Maturity dates in 2059 or 2099 are not copied, leaving ProductExpiry as it was.
                if (accountElementType.productMaturityDate.Year != 2059
                    && accountElementType.productMaturityDate.Year != 2099)
                    loanElement.ProductExpiry =
                        accountElementType.productMaturityDate;
            }

            // Inverse of the term split in the request mappings: 20 years 4 months gives 244.
            loanElement.Term = accountElementType.remainingTerm.years * 12 + accountElementType.remainingTerm.months;
        }
    }
}
