using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.RemoteServices.Mapping;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Works out what the loan parts will owe on the preferred product transfer date, from the
    /// platform's balance forecast for the account, and turns them into the loan components a
    /// quote is asked for: one per part, or two for a part and part loan (its interest only part
    /// stays as it is, the rest is the capital and interest part). Additional borrowing comes last,
    /// at the amount asked for. Components are numbered from 1 in that order, as the quote's
    /// repayment details are.
    /// </summary>
    public class FutureBalanceCalculator
    {
        private readonly ProductTransferDataModel _model;
        private readonly Func<string, DateTime, GetBalanceForecastResponsePayloadType> _getBalanceForecast;

        public FutureBalanceCalculator(ProductTransferDataModel model)
            : this(model, (accountReference, date) => new IntermediaryPlatform().GetBalanceForecast(accountReference, date))
        {
        }

        /// <summary>
        /// The forecast is asked of the given function, with the account reference and date.
        /// </summary>
        public FutureBalanceCalculator(ProductTransferDataModel model, Func<string, DateTime, GetBalanceForecastResponsePayloadType> getBalanceForecast)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _model = model;
            _getBalanceForecast = getBalanceForecast;
        }

        /// <summary>
        /// Null while there is no preferred product transfer date. Parts without a forecast balance
        /// keep the amount they have.
        /// </summary>
        public FutureBalanceResult GetFutureBalances(GetBalanceForecastRequestMappings.LoanElementValueObject[] loanElements,
            GetBalanceForecastRequestMappings.LoanElementValueObject additionalBorrowing)
        {
            if (!_model.PreferredReviewDate.HasValue)
            {
                return null;
            }

            var reviewDate = _model.PreferredReviewDate.Value;
            var elements = (loanElements ?? new GetBalanceForecastRequestMappings.LoanElementValueObject[0])
                .Select(le => le.DeepClone())
                .ToArray();

            var accountReference = _model.CustomerEnquiry.AccountNumber;
            if (elements.Length > 0 && !string.IsNullOrEmpty(accountReference))
            {
                var forecast = _getBalanceForecast(accountReference, reviewDate);
                var balanceItems = forecast == null || forecast.balanceItems == null ? new BalanceDetailType[0] : forecast.balanceItems;
                for (var i = 0; i < elements.Length; i++)
                {
                    var balanceItem = FindBalanceItem(balanceItems, elements[i], i);
                    if (balanceItem != null && balanceItem.balanceItem != null && balanceItem.balanceItem.balance != null)
                    {
                        // The platform gives an amount owed as a negative figure.
                        elements[i].Amount = Math.Abs(balanceItem.balanceItem.balance.amount);
                    }
                }
            }

            var components = new List<LoanComponent>();
            for (var i = 0; i < elements.Length; i++)
            {
                AddComponents(components, elements[i], true);
            }

            if (additionalBorrowing != null)
            {
                AddComponents(components, additionalBorrowing.DeepClone(), false);
            }

            return new FutureBalanceResult
            {
                ErcAmount = GetErcAmount(reviewDate),
                LoanComponents = components
            };
        }

        /// <summary>
        /// The early repayment charge is due when the transfer takes place before the charge ends
        /// (or its end is not known); otherwise none is due.
        /// </summary>
        private decimal? GetErcAmount(DateTime reviewDate)
        {
            var currentMortgage = _model.CurrentMortgage;
            if (!currentMortgage.ErcAmount.HasValue)
            {
                return null;
            }

            return !currentMortgage.ErcExpiry.HasValue || currentMortgage.ErcExpiry.Value > reviewDate
                ? currentMortgage.ErcAmount
                : 0m;
        }

        /// <summary>
        /// The forecast line for the part: the one line with its account number, otherwise the
        /// line in the same position.
        /// </summary>
        private static BalanceDetailType FindBalanceItem(BalanceDetailType[] balanceItems, GetBalanceForecastRequestMappings.LoanElementValueObject element, int position)
        {
            var byReference = balanceItems.Where(b => b != null && b.accountElementReference == element.AccountNumber).ToList();
            if (byReference.Count == 1)
            {
                return byReference[0];
            }

            return position < balanceItems.Length ? balanceItems[position] : null;
        }

        private static void AddComponents(List<LoanComponent> components, GetBalanceForecastRequestMappings.LoanElementValueObject element, bool isExistingLoan)
        {
            if (element.RepaymentMethod == RepaymentMethod.PartAndPart && element.InterestOnlyAmount.HasValue)
            {
                var interestOnly = element.DeepClone();
                interestOnly.RepaymentMethod = RepaymentMethod.InterestOnly;
                interestOnly.Amount = element.Amount.HasValue ? Math.Min(element.InterestOnlyAmount.Value, element.Amount.Value) : element.InterestOnlyAmount;

                var capital = element.DeepClone();
                capital.RepaymentMethod = RepaymentMethod.CapitalAndInterest;
                capital.Amount = element.Amount.HasValue ? element.Amount.Value - interestOnly.Amount.Value : element.CapitalRepaymentAmount;

                AddComponent(components, capital, isExistingLoan, element.Id);
                AddComponent(components, interestOnly, isExistingLoan, element.Id);
                return;
            }

            AddComponent(components, element, isExistingLoan, element.Id);
        }

        private static void AddComponent(List<LoanComponent> components, GetBalanceForecastRequestMappings.LoanElementValueObject element, bool isExistingLoan, Guid loanElementId)
        {
            components.Add(new LoanComponent
            {
                LoanComponentType = GetBalanceForecastRequestMappings.CreateLoanComponentType(element, components.Count == 0, isExistingLoan, isExistingLoan),
                LoanElementId = loanElementId,
                Index = components.Count + 1
            });
        }

        /// <summary>
        /// Gives each loan part of the mortgage the amount its components add up to, and sets the
        /// early repayment charge fee.
        /// </summary>
        public static void UpdateDataModel(Mortgage mortgage, List<LoanComponent> loanComponents, decimal? ercAmount)
        {
            if (mortgage == null)
            {
                throw new ArgumentNullException("mortgage");
            }

            foreach (var loanElement in mortgage.LoanElements)
            {
                var id = new Guid(loanElement.Id);
                var elementComponents = (loanComponents ?? new List<LoanComponent>())
                    .Where(c => c.LoanElementId == id && c.LoanComponentType.loanAmount != null)
                    .ToList();
                if (elementComponents.Count > 0)
                {
                    loanElement.Amount = elementComponents.Sum(c => c.LoanComponentType.loanAmount.amount);
                }
            }

            mortgage.Fees.Erc.Amount = ercAmount;
        }

        public class FutureBalanceResult
        {
            public decimal? ErcAmount { get; set; }

            public List<LoanComponent> LoanComponents { get; set; }
        }

        /// <summary>
        /// One component of a quote request, the loan part it comes from, and its number (from 1).
        /// </summary>
        public class LoanComponent
        {
            public LoanComponentType LoanComponentType { get; set; }

            public Guid LoanElementId { get; set; }

            public int Index { get; set; }
        }
    }
}
