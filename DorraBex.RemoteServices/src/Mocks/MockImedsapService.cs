/*
 * Stands in for the remote mortgage service by building fixed response objects in process and
 * returning them as object, so callers cast them to the concrete response types. The public
 * reference constants steer branches: three make getMortgageAccount fail, one keeps a third
 * account holder, and others change the loan type, add a prohibited permission or set detail
 * flags. getBalanceForecast calls getMortgageAccount and derives its figures from that account, so
 * edits to the account data change the forecast. The account and quote calls sleep first, calls
 * share only the static Random, and getPaymentTransaction always throws.
 */
using System.Threading;
using DorraBex.RemoteServices.IntermediaryPlatform;

namespace DorraBex.RemoteServices.Mocks
{
    using System;
    using System.Linq;

    /// <summary>
    /// An in-process replacement for the remote service that returns canned data. Account
    /// references equal to the constants below switch individual branches; any other reference gets
    /// the default buy-to-let account.
    /// </summary>
    public class MockImedsapService : IIMEDSAPService
    {
        /// <summary>
        /// The reference constants are compared with ordinal string equality, so case or extra
        /// whitespace makes a reference fall through to the default data.
        /// </summary>
        public const string AccNumNotFound = "11150A-00003";
        /// <summary>
        /// Makes getMortgageAccount return an error response, but getMortgageDetail does not check
        /// it and still succeeds. Being public const, each of these values is copied into calling
        /// code at compile time, so tests in other assemblies must be rebuilt after a value
        /// changes.
        /// </summary>
        public const string AccNumGeneralBlocked = "11150A-00004";
        /// <summary>
        /// The only reference that keeps all three holders, the guarantor included, in both
        /// getMortgageAccount and getMortgageDetail; every other successful reference gets two.
        /// </summary>
        public const string AccNumTooManyApplicants = "11150A-00005";
        /// <summary>
        /// Adds a one-element prohibitedPermissions array in getMortgageAccount; the rest of its
        /// account data, including the two-holder trim and the buy-to-let type, matches the
        /// default.
        /// </summary>
        public const string AccNumTfrProhibited = "11150A-00006";
        /// <summary>
        /// Switches mortgageType to RESIDENTIAL in getMortgageAccount and leaves every other field
        /// as in the default; getBalanceForecast gives the same output for it, because the forecast
        /// reads no loan type.
        /// </summary>
        public const string AccNumResidential = "11150A-00007";
        /// <summary>
        /// Read only by getMortgageDetail, where it sets fasttrackAccount to "Y";
        /// getMortgageAccount treats it as an ordinary default reference.
        /// </summary>
        public const string AccNumFastTrack = "11150A-00008";
        /// <summary>
        /// Read only by getMortgageDetail, where it sets connectableAccount. Because the references
        /// differ, no single reference gets both the fast-track and the connectable flag.
        /// </summary>
        public const string AccNumConnectable = "11150A-00009";
        /// <summary>
        /// Fails getMortgageAccount with its own message, and getBalanceForecast passes that code
        /// and message through as its own failure.
        /// </summary>
        public const string AccNumRedeemedMainElement = "11150A-00010";
        /// <summary>
        /// A single static Random is shared by every call. System.Random is not thread-safe, so
        /// concurrent requests may corrupt its state and start returning repeated values.
        /// </summary>
        static readonly Random RandomSource = new Random();

        /// <summary>
        /// Returns a GetMortgageAccountResponseType typed as object. The reference is matched
        /// against the error references first; then a default buy-to-let payload is built and
        /// adjusted by independent checks for the residential, too-many-applicants and
        /// transfer-prohibited references. A null accountReference raises no exception, since
        /// string equality with null is simply false; it gets the default data with a null main
        /// account reference. Every successful call builds new objects, so a caller may modify a
        /// response without affecting later calls.
        /// </summary>
        public object getMortgageAccount(string accountReference, string surname)
        {   
            // The sleep simulates service latency on every call, including the error cases above,
            // so callers see a delay before any result.
            Thread.Sleep(200);

            #region Error Cases
            // The special references are checked before any payload is built. Each one returns
            // success = false with a code and message and no payload, so callers must test success
            // before reading payload.
            if (accountReference == AccNumNotFound)
            {
                // Each failure path returns before the payload is built, so the Random is not
                // consumed and no dates are computed for these references. The not-found case is
                // the only failure with its own code; the blocked and redeemed cases share one, so
                // a caller that must tell them apart has to compare the message text.
                return new GetMortgageAccountResponseType
                {
                    success = false,
                    code = "B043" ,
                    message ="Account number does not exist",
                };
            }
            else if (accountReference == AccNumGeneralBlocked)
            {
                // Blocked accounts fail here but succeed in getMortgageDetail, so a caller
                // combining the two calls can receive detail data for an account whose lookup
                // failed.
                return new GetMortgageAccountResponseType
                {
                    success = false,
                    code = "XXXX",
                    message = "Example Blocked Account"
                };
            }
            else if (accountReference == AccNumRedeemedMainElement)
            {
                // getBalanceForecast relies on this branch returning success = false: its check
                // turns the response into a forecast failure carrying this same code and message.
                return new GetMortgageAccountResponseType
                {
                    success = false,
                    code = "XXXX",
                    message = "Main account already redeemed"
                };
            }
            #endregion
            
            // The default successful account. Dates are relative to today, so ages and ERC end
            // dates stay current on every run, while the interest rate end dates are fixed in the
            // past.
            var response = new GetMortgageAccountResponseType
            {
                success = true,
                payload = new GetMortgageAccountResponsePayloadType
                {
                    mortgageType = LoanContextType.BUY_TO_LET,

                    financialSummary = new LoanAccountFinancialSummaryType
                    {
                        repaymentAmount = new MonetaryType
                        {
                            amount = 936.29M,
                            currency = CurrencyCodeType.GBP,
                        },
                        outstandingBalance = new BalanceItemType
                        {
                            balance = new MonetaryType
                            {
                                amount = -230571.19M,
                                currency = CurrencyCodeType.GBP,
                            },
                            balanceQualifierType = BalanceQualifierType.EOD,
                            balanceType = BalanceType.OUTSTANDING,
                        },
                        interestRateDetails = new InterestRateDetailsType
                        {
                            interestRate = 2.99M,
                            endDateSpecified = true,
                            endDate = new DateTime(2017, 12, 31), 
                        },
                    },

                    indexationValue = new MonetaryType
                    {
                        currency = CurrencyCodeType.GBP,
                        amount = 275000.0M,
                    },

                    mortgageERCDetails = new ERCProductFeatureType
                    {
                        featureType = FeatureType.ERC,
                        name = FeatureItemType.ERC,
                        ercAmount = new MonetaryType
                        {
                            currency = CurrencyCodeType.GBP,
                            amount = 345.0M
                        }, 
                        ercEndDate = DateTime.Today.AddMonths(16),
                        ercExpiry = false
                    },
                    
                    mainAccount = new MortgageAccountElementType
                    {
                        accountReference = accountReference,
                        originalCompletionDateSpecified = true,
                        originalCompletionDate = DateTime.Today.AddYears(-10).AddMonths(-2),
                        productMaturityDateSpecified = true,
                        productMaturityDate = DateTime.Today.AddDays(RandomSource.Next(40,70)),
                        loanAmount = new MonetaryType
                        {
                            amount = 250000M,
                            currency = CurrencyCodeType.GBP,
                        },
                        mortgageProduct = new ProductType {productIdentifier = "04DA"},
                        repaymentMethod = LoanRepaymentBasisType.CAPITAL_INTEREST,
                        remainingTerm = new TermType
                        {
                            years = 16,
                            months = 9,
                        },
                        positionAtSVR = new LoanAccountFinancialSummaryType
                        {
                            repaymentAmount = new MonetaryType
                            {
                                amount = 812.34M,
                                currency = CurrencyCodeType.GBP,
                            },
                            outstandingBalance = new BalanceItemType
                            {
                                balance = new MonetaryType
                                {
                                    amount = -198562.24M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                balanceQualifierType = BalanceQualifierType.EOD,
                                balanceType = BalanceType.OUTSTANDING,
                            },
                            interestRateDetails = new InterestRateDetailsType
                            {
                                interestRate = 4.65M,
                                endDateSpecified = true,
                                endDate = new DateTime(2017, 12, 31),
                            },
                        },
                        currentPosition = new LoanAccountFinancialSummaryType
                        {
                            repaymentAmount = new MonetaryType
                            {
                                amount = 651.69M,
                                currency = CurrencyCodeType.GBP,
                            },
                            outstandingBalance = new BalanceItemType
                            {
                                balance = new MonetaryType
                                {
                                    amount = -198562.24M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                balanceQualifierType = BalanceQualifierType.EOD,
                                balanceType = BalanceType.OUTSTANDING,
                            },
                            interestRateDetails = new InterestRateDetailsType
                            {
                                interestRate = 2.99M,
                                endDateSpecified = true,
                                endDate = new DateTime(2017, 12, 31),
                            },
                        },
                        ercEndDate = DateTime.Today.AddMonths(16),
                        ercEndDateSpecified = true
                    },

                    furtherAdvances = new []
                    {
                        new MortgageAccountElementType
                        {
                            // The further advances carry no accountReference; only the main
                            // account echoes the requested one.
                            originalCompletionDateSpecified = true,
                            originalCompletionDate = new DateTime(2016, 12, 31),
                            productMaturityDateSpecified = true,
                            productMaturityDate = DateTime.Today.AddDays(RandomSource.Next(40,70)),
                            loanAmount =new MonetaryType{
                                amount = 15000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            mortgageProduct = new ProductType {productIdentifier = "04DA"},

                            repaymentMethod = LoanRepaymentBasisType.CAPITAL_INTEREST,
                            remainingTerm =new TermType
                            {
                                years = 16,
                                months = 2
                            },
                            positionAtSVR = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 142.68M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -13976.58M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 4.65M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                            currentPosition = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 113.74M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -13976.58M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 2.99M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                        },
                        new MortgageAccountElementType 
                        {
                            originalCompletionDateSpecified = true,
                            originalCompletionDate = new DateTime(2016, 12, 31),
                            productMaturityDateSpecified = true,
                            productMaturityDate = DateTime.Today.AddDays(RandomSource.Next(40,70)),
                            loanAmount = new MonetaryType
                            {
                                amount =  10000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            mortgageProduct = new ProductType {productIdentifier = "04DA"},

                            repaymentMethod = LoanRepaymentBasisType.CAPITAL_INTEREST,
                            remainingTerm = new TermType
                            {
                                years = 15,
                                months = 7
                            },
                            positionAtSVR = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 93.57M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -9532.37M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 4.65M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                            currentPosition = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 86.93M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -9532.37M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 2.99M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                        },
                        new MortgageAccountElementType 
                        {
                            originalCompletionDateSpecified = true,
                            originalCompletionDate = new DateTime(2017, 01, 03),
                            productMaturityDateSpecified = true,
                            productMaturityDate = DateTime.Today.AddDays(RandomSource.Next(40,70)),
                            loanAmount = new MonetaryType
                            {
                                amount = 8500.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            mortgageProduct =  new ProductType {productIdentifier = "04DA"},

                            repaymentMethod = LoanRepaymentBasisType.CAPITAL_INTEREST,
                            remainingTerm = new TermType
                            {
                                years = 16,
                                months = 0
                            },
                            positionAtSVR = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 88.25M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -7532.27M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 4.65M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                            currentPosition = new LoanAccountFinancialSummaryType
                            {
                                repaymentAmount = new MonetaryType
                                {
                                    amount = 83.93M,
                                    currency = CurrencyCodeType.GBP,
                                },
                                outstandingBalance = new BalanceItemType
                                {
                                    balance = new MonetaryType
                                    {
                                        amount = -7532.27M,
                                        currency = CurrencyCodeType.GBP,
                                    },
                                    balanceQualifierType = BalanceQualifierType.EOD,
                                    balanceType = BalanceType.OUTSTANDING,
                                },
                                interestRateDetails = new InterestRateDetailsType
                                {
                                    interestRate = 2.99M,
                                    endDateSpecified = true,
                                    endDate = new DateTime(2017, 12, 31),
                                },
                            },
                        },
                    }
                }
            };

            // Borrowers are set after construction so that the account-specific rules below can
            // trim or override them.
            response.payload.borrowers = new[]
            {
                new AccountHolderType
                {
                    // Only the first holder gets an address and a date of birth; the other two
                    // holders do not set those fields. The date of birth is today minus 25 years
                    // and 3 months plus 16 days, so on the day of any call this holder is 25 years
                    // old, about two and a half months past the birthday.
                    nameDetails = new NameDetailsType()
                    {
                        title =TitleType.MRS,
                        Item = "Jane",
                        surname = "Smith"
                    },

                    partyRole = new PartyRoleType
                    {
                        role = RoleType.ACCOUNT_HOLDER
                    },

                    addresses = new []
                    {
                        new DeclaredAddressType
                        {
                            // addressLine holds free-text lines in order, with country and
                            // postcode kept in their own fields rather than appended as extra
                            // lines.
                            addressLine = new [] {"46 Tester Street", "Newcastle upon Tyne"},
                            country = "United Kingdom",
                            postCode = "NE1 2AB"
                        }
                    },

                    dateOfBirthSpecified = true,
                    dateOfBirth = DateTime.Today.AddYears(-25).AddMonths(-3).AddDays(16),

                },
                new AccountHolderType
                {
                    nameDetails = new NameDetailsType
                    {
                        title = TitleType.MR,
                        Item = "John",
                        surname = "Smith"
                    },
                    partyRole = new PartyRoleType {role = RoleType.ACCOUNT_HOLDER}
                },
                new AccountHolderType
                {
                    nameDetails = new NameDetailsType()
                    {
                        title =TitleType.MRS,
                        Item = "Mary",
                        surname = "Jones"
                    },
                    partyRole = new PartyRoleType {role = RoleType.GUARANTOR}
                }
            };

            // Only the loan type changes for this reference; all the other data stays identical to
            // the buy-to-let case.
            if (accountReference == AccNumResidential)
            {
                // The override touches this response only; every call starts again from
                // BUY_TO_LET, so no loan type carries over between calls.
                response.payload.mortgageType = LoanContextType.RESIDENTIAL;
            }

            // Three borrowers are built above and the guarantor is third. Every reference except
            // AccNumTooManyApplicants keeps only the first two, so only that reference exposes the
            // extra applicant. Reordering the array changes who is dropped.
            if (accountReference != AccNumTooManyApplicants)
            {
                // Take(2) on the three-element array yields its first two entries, and ToArray
                // replaces the payload's array with a new two-element one. For example,
                // AccNumResidential returns the two account holders and no guarantor, while
                // AccNumTooManyApplicants returns all three with the guarantor last.
                response.payload.borrowers = response.payload.borrowers.Take(2).ToArray();
            }

            // Only this reference gets a permissions list; for all others prohibitedPermissions is
            // left null, not empty.
            if (accountReference == AccNumTfrProhibited)
            {
                // These checks are separate if statements rather than an else chain, so every
                // reference passes through each one; since the constants are distinct, a reference
                // gets at most one of the residential and permission adjustments on top of the
                // trim.
                response.payload.prohibitedPermissions = new[] {"DISALLOW_MORTGAGE_PRODUCT_TRANSFER"};
            }

            // getBalanceForecast casts this value back and reads financialSummary, mainAccount and
            // furtherAdvances from the payload, so those must stay populated on every success path
            // or building the forecast throws.
            return response;
        }

        /// <summary>
        /// Builds two quotes for each scheme code, one with fees kept out of the loan and one with
        /// fees added, each holding one repayment detail with an element entry per item of
        /// loanElements. The outer Select is run by ToArray and the inner loanElements.Select runs
        /// inside it once per code, so a null productSchemeCodes throws ArgumentNullException,
        /// while a null loanElements throws only when at least one code is given. An empty code
        /// array yields an empty quote array and a successful response.
        /// </summary>
        public object getMortgageQuotes(DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases)
        {
            // A longer delay than the account lookup, to imitate a slower quote calculation.
            Thread.Sleep(500);
            // Each quote gets its own repayment detail and element objects. Every element entry
            // takes the quote's scheme code p and the same fixed rate and payment, so the entries
            // within one detail differ only by position.
            var response = new GetMortgageQuotesResponseType
            {
                success = true,
                payload = new GetMortgageQuotesResponsePayloadType
                {
                    mortgageQuoteResponses = productSchemeCodes.Select(p => new MortgageQuoteResponseType
                    {
                        productSchemeCode = p,
                        apr = 2.49M,
                        areFeesAddedToLoan = false,
                        regularMonthlyRepaymentDetails = new []
                        {
                            new MortgageRepaymentDetailsType
                            {
                                // sequenceNumber and numberOfPayments describe one regular payment
                                // line. numberOfElements stays 4 whatever the length of
                                // loanElements, and every element entry has loanElementNumber 1,
                                // so with two loan elements the detail reports numberOfElements 4
                                // and two entries numbered 1.
                                sequenceNumber = 1,
                                numberOfElements = 4,
                                numberOfPayments = 1,
                                loanElementRepaymentDetails = loanElements.Select(e => new LoanElementRepaymentDetailType
                                {
                                    loanElementNumber = 1,
                                    productSchemeCode = p,
                                    interestRate = 0.0299M,
                                    interestRateSpecified = true,
                                    paymentAmount = new MonetaryType { amount = 203.72M, currency = CurrencyCodeType.GBP }
                                }).ToArray(),
                                totalPaymentAmount = new MonetaryType
                                {
                                    currency = CurrencyCodeType.GBP
                                },
                            }
                        },
                    }).ToArray()
                }
            };

            // Union adds a second quote per scheme code, with fees added to the loan at a higher
            // APR and payment. Because the objects are new instances, nothing is removed, so there
            // are always two quotes per input code: N codes give 2N responses, the fees-excluded
            // quotes first.
            response.payload.mortgageQuoteResponses = response.payload.mortgageQuoteResponses.Union(productSchemeCodes.Select(p => new MortgageQuoteResponseType
            {
                productSchemeCode = p,
                apr = 2.59M,
                areFeesAddedToLoan = true,
                regularMonthlyRepaymentDetails = new[]
                {
                    new MortgageRepaymentDetailsType
                    {
                        // The fees-added quote mirrors the first set except for apr 2.59,
                        // areFeesAddedToLoan true and a payment of 213.45 per element; the
                        // interest rate stays 0.0299. With 3 loan elements its total becomes 3 *
                        // 213.45 = 640.35, against 611.16 for the fees-excluded quote.
                        sequenceNumber = 1,
                        numberOfElements = 4,
                        numberOfPayments = 1,
                        loanElementRepaymentDetails = loanElements.Select(e => new LoanElementRepaymentDetailType
                        {
                            loanElementNumber = 1,
                            productSchemeCode = p,
                            interestRate = 0.0299M,
                            interestRateSpecified = true,
                            paymentAmount = new MonetaryType {amount = 213.45M, currency = CurrencyCodeType.GBP}
                        }).ToArray(),
                        totalPaymentAmount = new MonetaryType
                        {
                            currency = CurrencyCodeType.GBP
                        },
                    }
                },
            })).ToArray();

            // Totals are filled in only after both quote sets exist, so every repayment detail,
            // including the Union-added ones, gets a sum. Moving this loop above the Union would
            // leave the fees-added totals at zero.
            foreach (var repaymentDetails in response.payload.mortgageQuoteResponses.SelectMany(mqr => mqr.regularMonthlyRepaymentDetails))
            {
                // The total is each element's payment times the number of loan elements passed in.
                // For example, 3 loan elements in the fees-excluded set give 3 * 203.72 = 611.16.
                // With an empty loanElements array the sum is 0.
                repaymentDetails.totalPaymentAmount.amount = repaymentDetails.loanElementRepaymentDetails.Sum(l => l.paymentAmount.amount);
            }

            // For N codes this returns 2N quotes under one success flag; each totalPaymentAmount
            // now holds the summed amount, and its currency was set when the detail was
            // constructed.
            return response;
        }
        
        /// <summary>
        /// Returns a GetBalanceForecastResponseType typed as object. It inherits the account call's
        /// 200 ms sleep and its error references, then builds one balance item per account element.
        /// The payload date is set to DateTime.Today, and the date argument does not feed into it,
        /// so the forecast is always dated on the day of the call.
        /// </summary>
        public object getBalanceForecast(string accountReference, DateTime date)
        {
            // Reuses the account mock so the forecast lines up with the account data. The surname
            // is not used there, so an empty string is passed. For AccNumNotFound,
            // AccNumGeneralBlocked or AccNumRedeemedMainElement the payload is null, so the
            // account error code and message are returned as an error response.
            var acc = (GetMortgageAccountResponseType) getMortgageAccount(accountReference, "");
            // Testing success first means the payload is not touched on failure, and the payload
            // null check also covers a success response that carries no payload.
            if (!acc.success || acc.payload == null)
            {
                // The failure response carries only the code and message from the account call and
                // leaves payload unset.
                return new GetBalanceForecastResponseType
                {
                    success = false,
                    code = acc.code,
                    message = acc.message
                };
            }
            // Union on reference-type elements keeps every element, because each one is a distinct
            // new instance; the main account comes first, then the further advances in array
            // order. This gives four elements: one main account and three advances.
            var elements = new[] {acc.payload.mainAccount}.Union(acc.payload.furtherAdvances).ToArray();
            // Every figure scales an account amount by -1.02, which flips the sign and adds 2%.
            // The total uses the summary balance: -230571.19 * -1.02 = 235182.6138, a positive
            // amount. Each item uses its element's loan amount instead, giving -255000.00 for the
            // main account and -15300.000, -10200.000 and -8670.000 for the advances, so items
            // stay negative and do not sum to the total. Every item repeats the request's
            // reference and a fixed 10 years 5 months term, so items differ only by order.
            var response = new GetBalanceForecastResponseType
            {
                success = true,
                payload = new GetBalanceForecastResponsePayloadType
                {
                    accountReference = accountReference,
                    date = DateTime.Today,
                    totalBalance = new MonetaryType
                    {
                        currency = CurrencyCodeType.GBP,
                        amount = acc.payload.financialSummary.outstandingBalance.balance.amount * -1.02M
                    },
                    balanceItems = elements.Select(e => new BalanceDetailType
                    {
                        accountElementReference = accountReference,
                        balanceItem = new BalanceItemType
                        {
                            balanceQualifierType = BalanceQualifierType.EOD,
                            balanceType = BalanceType.CLEARED,
                            balance = new MonetaryType
                            {
                                currency = CurrencyCodeType.GBP,
                                amount = e.loanAmount.amount * -1.02M
                            }
                        },
                        remainingTerm = new TermType
                        {
                            years = 10,
                            months = 5
                        }
                    }).ToArray()
                }
            };

            // The response is made of new objects; amounts are copied as decimal values into fresh
            // MonetaryType instances, so nothing is shared with the account response built above.
            return response;
        } 

        /// <summary>
        /// Returns a GetMortgageDetailResponseType typed as object, with a fixed property address,
        /// three ranked account holders, five repayment vehicles and an arrears position, and then
        /// trims the holders and sets the two flags by reference. The vehicle dates are relative to
        /// today; the first, for example, started 956 days ago and matures in 1360 days, so its
        /// term stays 2316 days long on every run. A null accountReference compares unequal to
        /// every constant, so it gets the trimmed default.
        /// </summary>
        public object getMortgageDetail(string accountReference, string surname)
        {   
            // Unlike getMortgageAccount, this method has no delay and no error references. The
            // not-found and blocked references still return success here.
            var response = new GetMortgageDetailResponseType
            {
                success = true,
                payload = new GetMortgageDetailResponsePayloadType
                {
                    mortgagedProperty = new MortgagedPropertyType
                    {
                        address = new UKFormattedAddressType
                        {
                            buildingName = "Magnificent House",
                            buildingNumber = "12",
                            street = "Marvellous Street",
                            locality = "Great Suburb",
                            postTown = "Excellentville",
                            county = "Hampshire",
                            postCode = "EX12 3AB"
                        }
                    },

                    accountHolders = new []
                    {
                        new AgreementParticipantType
                        {
                            // Ranks start at 0, so the first two holders kept by the trim below
                            // are ranks 0 and 1.
                            rank = 0,
                            participant = new AccountHolderType
                            {
                                nameDetails = new NameDetailsType()
                                {
                                    title =TitleType.MRS,
                                    Item = "Jane",
                                    surname = "Smith"
                                },

                                partyRole = new PartyRoleType
                                {
                                    role = RoleType.ACCOUNT_HOLDER
                                },

                                addresses = new []
                                {
                                    new DeclaredAddressType
                                    {
                                        // This holder repeats the first borrower of
                                        // getMortgageAccount field for field, including the
                                        // relative date of birth. The two copies are separate
                                        // literals, so an edit to one must be made in the other to
                                        // keep the account and detail calls consistent.
                                        addressLine = new [] {"46 Tester Street", "Newcastle upon Tyne"},
                                        country = "United Kingdom",
                                        postCode = "NE1 2AB"
                                    }
                                },

                                dateOfBirthSpecified = true,
                                dateOfBirth = DateTime.Today.AddYears(-25).AddMonths(-3).AddDays(16),

                            }
                        },
                        new AgreementParticipantType
                        {
                            rank = 1,
                            participant = new AccountHolderType
                            {
                                nameDetails = new NameDetailsType
                                {
                                    title = TitleType.MR,
                                    Item = "John",
                                    surname = "Smith"
                                },
                                partyRole = new PartyRoleType {role = RoleType.ACCOUNT_HOLDER}
                            }
                        },
                        new AgreementParticipantType
                        {
                            rank = 2,
                            participant = new AccountHolderType
                            {
                                nameDetails = new NameDetailsType()
                                {
                                    title =TitleType.MRS,
                                    Item = "Mary",
                                    surname = "Jones"
                                },
                                
                                partyRole = new PartyRoleType {role = RoleType.GUARANTOR}
                            }
                        }
                    },
                    repaymentVehicleDetails = new[]
                    {
                        new RepaymentVehicleDetailType
                        {
                            // Applicant flags are independent, so one vehicle can belong to
                            // several applicants, as the last entry does.
                            alphaIdentifier = "",
                            generalIdentifier = 0,
                            isApplicant1 = false,
                            isApplicant2 = true,
                            isApplicant3 = false,
                            isApplicant4 = false,
                            isGuarantor = false,
                            repaymentVehicleType = 15,
                            provider = "Legacy repayment vehicle 1",
                            otherAddress = "Other Address 5",
                            policyReference = "Policy Ref 5",
                            currentValue = new MonetaryType
                            {
                                amount = 1960.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            monthlyRepayment = new MonetaryType
                            {
                                amount = 110.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            startDate = DateTime.Today.AddDays(-956),
                            maturityDate = DateTime.Today.AddDays(1360),
                            expectedMaturityValue = new MonetaryType
                            {
                                amount = 15000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                        },
                        new RepaymentVehicleDetailType
                        {
                            alphaIdentifier = "",
                            generalIdentifier = 0,
                            isApplicant1 = true,
                            isApplicant2 = false,
                            isApplicant3 = false,
                            isApplicant4 = false,
                            isGuarantor = false,
                            repaymentVehicleType = 1,
                            provider = "Provider 1",
                            otherAddress = "Other Address 1",
                            policyReference = "Policy Ref 1",
                            currentValue = new MonetaryType
                            {
                                amount = 1060.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            monthlyRepayment = new MonetaryType
                            {
                                amount = 100.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            startDate = DateTime.Today.AddDays(-936),
                            maturityDate = DateTime.Today.AddDays(1255),
                            expectedMaturityValue = new MonetaryType
                            {
                                amount = 6800.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                        },
                        new RepaymentVehicleDetailType
                        {
                            alphaIdentifier = "",
                            generalIdentifier = 0,
                            isApplicant1 = false,
                            isApplicant2 = true,
                            isApplicant3 = false,
                            isApplicant4 = false,
                            isGuarantor = false,
                            repaymentVehicleType = 8,
                            provider = "Legacy repayment vehicle",
                            otherAddress = "Other Address 4",
                            policyReference = "Policy Ref 4",
                            currentValue = new MonetaryType
                            {
                                amount = 1960.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            monthlyRepayment = new MonetaryType
                            {
                                amount = 110.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            startDate = DateTime.Today.AddDays(-956),
                            maturityDate = DateTime.Today.AddDays(1360),
                            expectedMaturityValue = new MonetaryType
                            {
                                amount = 15000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                        },
                        new RepaymentVehicleDetailType
                        {
                            alphaIdentifier = "",
                            generalIdentifier = 0,
                            isApplicant1 = false,
                            isApplicant2 = true,
                            isApplicant3 = false,
                            isApplicant4 = false,
                            isGuarantor = false,
                            repaymentVehicleType = 2,
                            provider = "Provider 2",
                            otherAddress = "Other Address 2",
                            policyReference = "Policy Ref 2",
                            currentValue = new MonetaryType
                            {
                                amount = 1960.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            monthlyRepayment = new MonetaryType
                            {
                                amount = 110.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            startDate = DateTime.Today.AddDays(-956),
                            maturityDate = DateTime.Today.AddDays(1360),
                            expectedMaturityValue = new MonetaryType
                            {
                                amount = 15000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                        },
                        new RepaymentVehicleDetailType
                        {
                            alphaIdentifier = "",
                            generalIdentifier = 0,
                            isApplicant1 = true,
                            isApplicant2 = true,
                            isApplicant3 = false,
                            isApplicant4 = false,
                            isGuarantor = false,
                            repaymentVehicleType = 3,
                            provider = "Provider 3",
                            otherAddress = "Other Address 3",
                            policyReference = "Policy Ref 3",
                            currentValue = new MonetaryType
                            {
                                amount = 2730.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            monthlyRepayment = new MonetaryType
                            {
                                amount = 120.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                            startDate = DateTime.Today.AddDays(-826),
                            maturityDate = DateTime.Today.AddDays(1370),
                            expectedMaturityValue = new MonetaryType
                            {
                                amount = 25000.0M,
                                currency = CurrencyCodeType.GBP,
                            },
                        },
                    },
                    arrearsPosition = new LoanAccountFinancialSummaryType
                    {
                        repaymentAmount = new MonetaryType
                        {
                            amount = 489.9M
                        },
                        outstandingBalance = new BalanceItemType
                        {
                            balance = new MonetaryType
                            {
                                amount = -416.5M
                            }
                        }
                    }
                }
            };

            // This uses the same rule as getMortgageAccount: holders are trimmed to the first two,
            // ranks 0 and 1, unless the reference is AccNumTooManyApplicants. The guarantor must
            // stay last for the trimming to drop it.
            if (accountReference != AccNumTooManyApplicants)
            {
                // Take(2) keeps participants in array order, not by rank, so the kept ranks are 0
                // and 1 only while the array stays sorted by rank.
                response.payload.accountHolders = response.payload.accountHolders.Take(2).ToArray();
            }

            // These flags are set only for their own reference; for every other reference both
            // fields stay null rather than "N".
            if (accountReference == AccNumFastTrack)
            {
                // This runs after the holder trim, so the fast-track reference also returns only
                // two holders.
                response.payload.fasttrackAccount = "Y";
            }

            // Like the fast-track case, the connectable reference still gets the default property,
            // vehicles and the two trimmed holders.
            if (accountReference == AccNumConnectable)
            {
                response.payload.connectableAccount = "Y";
            }

            // Every detail call succeeds; no code or message is set on the response.
            return response;
        }

        /// <summary>
        /// requestDetails is never read, so even a null request gets NotSupportedException rather
        /// than ArgumentNullException.
        /// </summary>
        public object getPaymentTransaction(GetPaymentTransactionRequestType requestDetails)
        {   
            // Every call throws, so callers cannot use this method.
            throw new NotSupportedException();
        }
    }
}
