/*
 * Checks the conversions between data model and service types in both directions: a LoanElement
 * becomes a LoanComponentType for a balance forecast request, service enum codes become data model
 * values, and an account payload is mapped onto a ProductTransferDataModel. The last test reads
 * the canned account from MockImedsapService, so its expected figures follow that data.
 */
using System;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.RemoteServices.Mapping;
using Xunit;

namespace Enterprise.Tests.RemoteServices
{
    public class MappingTests
    {
        [Fact]
        public void LoanComponent_CarriesTheTermInYearsAndMonthsAndTheRepaymentBasis()
        {
            // Term is held in months, so 305 must come out as 25 years and 5 months (25 * 12 + 5).
            var element = new LoanElement(null) { AccountNumber = "A1", Term = 305, RepaymentMethod = RepaymentMethod.PartAndPart, Amount = 1000M };

            var component = GetBalanceForecastRequestMappings.CreateLoanComponentType(
                new GetBalanceForecastRequestMappings.LoanElementValueObject(element), true, true, false);

            Assert.Equal(25, component.term.years);
            Assert.Equal(5, component.term.months);
            Assert.Equal(LoanRepaymentBasisType.PART_PART, component.repaymentBasis);
            Assert.Equal(1000M, component.loanAmount.amount);
            // The element has no currency of its own, yet the component's balance is expected in
            // GBP.
            Assert.Equal(CurrencyCodeType.GBP, component.currentBalance.currency);
            Assert.False(component.originalCompletionDateSpecified);
        }

        [Fact]
        public void ServiceCodes_MapToDataModelValues()
        {
            Assert.Equal(Title.Dr, IntermediaryPlatformMappings.MapTitle(TitleType.DR1));
            Assert.Null(IntermediaryPlatformMappings.MapTitle(TitleType.LT));
            Assert.Equal(RepaymentMethod.PartAndPart, IntermediaryPlatformMappings.MapRepaymentMethod(LoanRepaymentBasisType.PART_PART));
            Assert.Equal(IllustrationType.BuyToLet, IntermediaryPlatformMappings.MapIllustrationType(LoanContextType.BUY_TO_LET));
            Assert.Throws<ArgumentOutOfRangeException>(() => IntermediaryPlatformMappings.MapIllustrationType(LoanContextType.REMORTGAGE));
        }

        [Fact]
        public void MortgageAccount_FillsTheCurrentMortgage()
        {
            var payload = ((GetMortgageAccountResponseType)new DorraBex.RemoteServices.Mocks.MockImedsapService().getMortgageAccount("11150A-00001", "Smith")).payload;
            var model = new ProductTransferDataModel();

            // MapTo is called on the payload and fills the model in place.
            payload.MapTo(model);

            Assert.Equal(230571.19M, model.CurrentMortgage.OutstandingBalance);
            Assert.Equal(4, model.CurrentMortgage.LoanElements.Count);
            LoanElement main = model.CurrentMortgage.LoanElements[0];
            Assert.Equal("11150A-00001", main.AccountNumber);
            // 16 years and 9 months as months, which is 201.
            Assert.Equal(16 * 12 + 9, main.Term);
            Assert.Equal(0.0299M, main.InterestRate);
            // Written as a negated negative figure, so the expected Amount is positive 198562.24.
            Assert.Equal(-198562.24M * -1, main.Amount);
        }
    }
}
