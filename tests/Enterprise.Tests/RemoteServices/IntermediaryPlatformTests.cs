/*
 * Tests the Platform wrapper over IIMEDSAPService by registering a local implementation of that
 * interface under MockServiceContext, so each Platform created during a test reaches it. Each test
 * puts the response the service should return into Reply, calls one Platform method, then checks
 * either the value returned or the IntermediaryPlatformException thrown, with its code and
 * messages. xUnit builds a new instance of the class for each test. The constructor registers that
 * instance's service and Dispose overwrites the registration, so one test's replies cannot reach
 * another. Account builds account replies and IneligibleMessage captures why one is refused.
 */
using System;
using System.Linq;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.Utilities.ServiceLocation;
using Xunit;
using Platform = DorraBex.RemoteServices.IntermediaryPlatform.IntermediaryPlatform;

namespace Enterprise.Tests.RemoteServices
{
    public class IntermediaryPlatformTests : IDisposable
    {
        /// <summary>
        /// Every operation returns Reply unchanged, and getMortgageQuotes also records some of its
        /// arguments so a test can inspect what Platform sent.
        /// </summary>
        private class FakeService : IIMEDSAPService
        {
            /// <summary>
            /// Typed as object so a test can supply either a success response or an
            /// ErrorResponseType.
            /// </summary>
            public object Reply;
            public object[] QuoteArgs;
            public object getMortgageAccount(string accountReference, string surname) { return Reply; }
            public object getMortgageQuotes(DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases)
            {
                // Only these six arguments are kept, in this order, and the flags and the other
                // arrays are dropped, so the quote test compares against a six-element array.
                QuoteArgs = new object[] { completionDate, productSchemeCodes, purposeOfLoan, loanQuotationContext, propertyLocation, loanElements };
                return Reply;
            }
            public object getBalanceForecast(string accountReference, DateTime date) { return Reply; }
            public object getMortgageDetail(string accountReference, string surname) { return Reply; }
            public object getPaymentTransaction(GetPaymentTransactionRequestType requestDetails) { return Reply; }
        }

        private readonly FakeService _service = new FakeService();

        public IntermediaryPlatformTests()
        {
            // Runs once per test, because xUnit constructs the class once per test, and every
            // Platform created later in the test resolves this instance.
            ServiceLocator.Instance.Register<IIMEDSAPService>(DorraBex.RemoteServices.RemoteServices.MockServiceContext, _service);
        }

        public void Dispose()
        {
            // Overwrites the registration made in the constructor with null once the test has
            // finished.
            ServiceLocator.Instance.Register<IIMEDSAPService>(DorraBex.RemoteServices.RemoteServices.MockServiceContext, null);
        }

        private static GetMortgageAccountResponseType Account(string mainReference, int borrowers, int furtherAdvances)
        {
            // Builds a successful account reply with the given main reference and the requested
            // numbers of default-constructed borrowers and further advances, so Account(ref, 3, 0)
            // gives three borrowers and an empty further-advance array.
            return new GetMortgageAccountResponseType
            {
                success = true,
                payload = new GetMortgageAccountResponsePayloadType
                {
                    mainAccount = new MortgageAccountElementType { accountReference = mainReference },
                    borrowers = Enumerable.Range(0, borrowers).Select(i => new AccountHolderType()).ToArray(),
                    furtherAdvances = Enumerable.Range(0, furtherAdvances).Select(i => new MortgageAccountElementType()).ToArray()
                }
            };
        }

        /// <summary>
        /// Requires GetMortgageAccount to refuse the reply with code B044 and returns only the
        /// message, so callers check just which rule fired.
        /// </summary>
        private string IneligibleMessage(object reply)
        {
            _service.Reply = reply;
            var ex = Assert.Throws<IntermediaryPlatformException>(() => new Platform().GetMortgageAccount("11150A-00001", "Smith"));
            Assert.Equal("B044", ex.Code);
            return ex.Message;
        }

        [Fact]
        public void ErrorReplyBecomesAnExceptionWithTheServiceCode()
        {
            // An ErrorResponseType with success false must reach the caller as an exception
            // carrying its code, message and detailed message unchanged.
            _service.Reply = new ErrorResponseType { success = false, code = "B043", message = "Account number does not exist", detailedMessage = "detail" };

            var ex = Assert.Throws<IntermediaryPlatformException>(() => new Platform().GetMortgageDetail("11150A-00003", "Smith"));

            Assert.Equal("B043", ex.Code);
            Assert.Equal("Account number does not exist", ex.Message);
            Assert.Equal("detail", ex.DetailedMessage);
        }

        [Fact]
        public void GetMortgageAccount_RejectsIneligibleAccounts()
        {
            Assert.Contains("more than 2 applicants", IneligibleMessage(Account("11150A-00001", 3, 0)));
            Assert.Contains("more than 9 loan elements", IneligibleMessage(Account("11150A-00001", 2, 9)));
            // Same counts as the passing case, so only the reference decides this refusal.
            Assert.Contains("already been redeemed", IneligibleMessage(Account("11150A-00002", 2, 0)));

            _service.Reply = Account("11150A-00001", 2, 8);
            // At the limit the account is accepted and the further advances come back intact.
            Assert.Equal(8, new Platform().GetMortgageAccount("11150A-00001", "Smith").furtherAdvances.Length);
        }

        [Fact]
        public void GetMortgageDetail_RejectsAnAccountInArrears()
        {
            var reply = new GetMortgageDetailResponseType
            {
                success = true,
                payload = new GetMortgageDetailResponsePayloadType
                {
                    accountHolders = new AgreementParticipantType[2],
                    arrearsPosition = new LoanAccountFinancialSummaryType
                    {
                        repaymentAmount = new MonetaryType { amount = 300M },
                        outstandingBalance = new BalanceItemType { balance = new MonetaryType { amount = -300M } }
                    }
                }
            };
            _service.Reply = reply;
            // Assert.Same shows that on success the payload object itself is returned, and an
            // outstanding balance of -300 against a repayment of 300 is not treated as arrears.
            Assert.Same(reply.payload, new Platform().GetMortgageDetail("11150A-00001", "Smith"));

            // Changing the same reply object by one penny, so that more is owed than the repayment
            // amount, is enough to refuse the account.
            reply.payload.arrearsPosition.outstandingBalance.balance.amount = -300.01M;
            var ex = Assert.Throws<IntermediaryPlatformException>(() => new Platform().GetMortgageDetail("11150A-00001", "Smith"));
            Assert.Equal("Account in arrears", ex.Message);
        }

        [Fact]
        public void GetMortgageQuotes_AsksForAProductTransferRemortgageInEngland()
        {
            // An empty payload is enough because only the arguments sent to the service are
            // checked.
            _service.Reply = new GetMortgageQuotesResponseType { success = true, payload = new GetMortgageQuotesResponsePayloadType() };
            var codes = new[] { "04DA" };
            var elements = new[] { new LoanComponentType { isMainLoan = true } };

            new Platform().GetMortgageQuotes(new DateTime(2024, 6, 1), codes, elements);

            // The caller supplies only the date, codes and elements, and Platform fills in
            // REMORTGAGE, PRODUCT_TRANSFER and ENGLAND. Assert.Equal on object arrays compares
            // element by element, and the arrays must be the very instances passed in.
            Assert.Equal(new object[] { new DateTime(2024, 6, 1), codes, LoanContextType.REMORTGAGE, LoanQuotationContextType.PRODUCT_TRANSFER, PropertyLocationType.ENGLAND, elements }, _service.QuoteArgs);
        }
    }
}
