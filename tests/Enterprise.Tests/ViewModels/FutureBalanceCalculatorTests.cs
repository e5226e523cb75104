/*
 * Tests FutureBalanceCalculator. It takes a product transfer model and a forecast callback given
 * the account number and a date, and turns the new mortgage's loan parts plus any additional
 * borrowing into indexed quote loan components and an early repayment charge. Model builds a
 * review date that falls before the charge ends. NewElement appends a part, Balance builds one
 * forecast line, and ValueObjects wraps the parts for the request mapping. The last test writes
 * the result back with the static UpdateDataModel.
 */
using System;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.RemoteServices.Mapping;
using DorraBex.ViewModels.ProductTransfer;
using Xunit;

namespace Enterprise.Tests.ViewModels
{
    public class FutureBalanceCalculatorTests
    {
        /// <summary>
        /// Falls before the ErcExpiry set in Model, so the charge is due unless a test moves the
        /// expiry.
        /// </summary>
        private static readonly DateTime ReviewDate = new DateTime(2030, 3, 1);

        private static ProductTransferDataModel Model()
        {
            var model = new ProductTransferDataModel { PreferredReviewDate = ReviewDate };
            model.CustomerEnquiry.AccountNumber = "MAIN";
            model.CurrentMortgage.ErcAmount = 1500m;
            model.CurrentMortgage.ErcExpiry = new DateTime(2030, 6, 1);
            return model;
        }

        private static LoanElement NewElement(ProductTransferDataModel model, string account, RepaymentMethod method, decimal amount)
        {
            // Add takes no argument and appends a blank part, so the new part is read back at the
            // last index.
            model.NewMortgage.LoanElements.Add();
            var element = model.NewMortgage.LoanElements[model.NewMortgage.LoanElements.Count - 1];
            element.AccountNumber = account;
            element.RepaymentMethod = method;
            element.Amount = amount;
            element.Term = 240;
            return element;
        }

        private static BalanceDetailType Balance(string account, decimal owed)
        {
            // The owed sum is stored as a negative amount, yet the tests expect the positive
            // figure in the components, so the calculator reverses the sign.
            return new BalanceDetailType
            {
                accountElementReference = account,
                balanceItem = new BalanceItemType { balance = new MonetaryType { amount = -owed } }
            };
        }

        private static GetBalanceForecastRequestMappings.LoanElementValueObject[] ValueObjects(Mortgage mortgage)
        {
            // One value object per part, in list order.
            return mortgage.LoanElements.Select(le => new GetBalanceForecastRequestMappings.LoanElementValueObject(le)).ToArray();
        }

        [Fact]
        public void QuoteComponentsUseTheForecastBalancesAndSplitPartAndPartLoans()
        {
            var model = Model();
            NewElement(model, "A", RepaymentMethod.CapitalAndInterest, 100000m);
            var partAndPart = NewElement(model, "B", RepaymentMethod.PartAndPart, 60000m);
            partAndPart.InterestOnlyAmount = 20000m;
            // The additional borrowing is not one of the model's parts; it is passed to
            // GetFutureBalances as its own argument.
            var additional = new AdditionalBorrowing(null) { Amount = 10000m, RepaymentMethod = RepaymentMethod.InterestOnly, Term = 120 };

            string askedAccount = null;
            DateTime? askedDate = null;
            // The callback records its arguments so the test can check the forecast is asked for
            // with the customer's account and the preferred review date.
            var calculator = new FutureBalanceCalculator(model, (account, date) =>
            {
                askedAccount = account;
                askedDate = date;
                // Listed out of order: the lines are matched to the parts by account number.
                return new GetBalanceForecastResponsePayloadType { balanceItems = new[] { Balance("B", 55000m), Balance("A", 98000m) } };
            });

            var result = calculator.GetFutureBalances(ValueObjects(model.NewMortgage), new GetBalanceForecastRequestMappings.LoanElementValueObject(additional));

            Assert.Equal("MAIN", askedAccount);
            Assert.Equal(ReviewDate, askedDate);
            var components = result.LoanComponents;
            Assert.Equal(new[] { 1, 2, 3, 4 }, components.Select(c => c.Index));
            // Part A, capital and interest, takes its forecast of 98000. Part B, part and part, is
            // forecast at 55000 and splits into 55000 − 20000 = 35000 capital plus 20000 interest
            // only. The additional 10000 keeps its own amount. Indexes run from 1 to 4.
            Assert.Equal(new[] { 98000m, 35000m, 20000m, 10000m }, components.Select(c => c.LoanComponentType.loanAmount.amount));
            Assert.Equal(new[] { LoanRepaymentBasisType.CAPITAL_INTEREST, LoanRepaymentBasisType.CAPITAL_INTEREST, LoanRepaymentBasisType.INTEREST_ONLY, LoanRepaymentBasisType.INTEREST_ONLY },
                components.Select(c => c.LoanComponentType.repaymentBasis).ToArray());
            // Only the first component is flagged as the main loan.
            Assert.Equal(new[] { true, false, false, false }, components.Select(c => c.LoanComponentType.isMainLoan));
            // Both halves of the part-and-part loan point at the same loan element.
            Assert.Equal(components[1].LoanElementId, components[2].LoanElementId);
            Assert.True(components[3].LoanComponentType.isAdditionalLoan);
            Assert.False(components[3].LoanComponentType.isExistingLoan);
            // Components from existing parts count as existing product switches; the additional
            // borrowing counts as a new, additional loan.
            Assert.True(components[0].LoanComponentType.isExistingLoan && components[0].LoanComponentType.isProductSwitch);
        }

        [Fact]
        public void EarlyRepaymentChargeIsDueOnlyBeforeItEndsAndNothingIsWorkedOutWithoutADate()
        {
            var model = Model();
            Func<string, DateTime, GetBalanceForecastResponsePayloadType> noForecast = (a, d) => null;

            // With no parts and no additional borrowing, the result still carries the charge of
            // 1500, because the review date falls before the expiry.
            Assert.Equal(1500m, new FutureBalanceCalculator(model, noForecast).GetFutureBalances(null, null).ErcAmount);

            model.CurrentMortgage.ErcExpiry = new DateTime(2030, 1, 1);
            // With the expiry moved before the review date, the charge drops to 0.
            Assert.Equal(0m, new FutureBalanceCalculator(model, noForecast).GetFutureBalances(null, null).ErcAmount);

            model.PreferredReviewDate = null;
            // With no review date, no result is produced at all.
            Assert.Null(new FutureBalanceCalculator(model, noForecast).GetFutureBalances(null, null));
        }

        [Fact]
        public void TheNewMortgageTakesTheForecastAmountsAndTheChargeAsItsFee()
        {
            var model = Model();
            var single = NewElement(model, "A", RepaymentMethod.CapitalAndInterest, 100000m);
            var partAndPart = NewElement(model, "B", RepaymentMethod.PartAndPart, 60000m);
            partAndPart.InterestOnlyAmount = 20000m;
            var result = new FutureBalanceCalculator(model, (a, d) => new GetBalanceForecastResponsePayloadType
            {
                balanceItems = new[] { Balance("A", 98000m), Balance("B", 55000m) }
            }).GetFutureBalances(ValueObjects(model.NewMortgage), null);

            // Writes the forecast back onto the parts and the charge into the fees. The
            // part-and-part element takes its whole forecast of 55000, not the 35000 capital half.
            FutureBalanceCalculator.UpdateDataModel(model.NewMortgage, result.LoanComponents, result.ErcAmount);

            Assert.Equal(98000m, single.Amount);
            Assert.Equal(55000m, partAndPart.Amount);
            Assert.Equal(1500m, model.NewMortgage.Fees.Erc.Amount);
        }
    }
}
