/*
 * Requests monthly repayment quotes for the products in a filtered product list that are not yet
 * quoted, then writes the results back onto those product view models. RequestMissingQuotes stops
 * early, raising QuotingFinshed, when there are no products, when relevant loan elements or
 * additional borrowing have errors on quoting properties, or when every product is already quoted.
 * Otherwise it raises QuotingStarted and passes a QuotingArguments snapshot to a task limiter,
 * whose callbacks are OnQuotingRun for the work, then OnQuotingCompleted or OnQuotingException.
 * OnQuotingRun forecasts future balances and fetches quotes, and completion applies them to the
 * data model and each product. The _quotesFailed flag limits the error message box to one per
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Services;
using DorraBex.Offline.Storage;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.RemoteServices.Mapping;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.Tasks;
using DorraBex.ViewModels.Services;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Holds the quoting flow for one product transfer model; the limiter built in the constructor
    /// owns when and how OnQuotingRun is invoked.
    /// </summary>
    internal class QuotingServices
    {
        private readonly ProductTransferDataModel _model;
        private readonly FilteredProductViewModel _filteredProductViewModel;
        private readonly FutureBalanceCalculator _balanceCalc;
        private readonly TaskRepetitionLimiter<QuotingResult> _quotingTaskLimiter;
        private readonly IModalDialogService _dialogService;
        /// <summary>
        /// Set once by HandleQuotesError and never cleared, so later failures stay silent.
        /// </summary>
        private bool _quotesFailed = false;

        /// <summary>
        /// Static, so every constructed instance rebuilds these arrays and all instances share the
        /// latest values.
        /// </summary>
        public static string[] AdditionalBorrowingProperties { get; private set; }
        public static string[] LoanElementProperties { get; private set; }

        public event EventHandler QuotingStarted;
        /// <summary>
        /// Raised on each early return in RequestMissingQuotes and again in both limiter callbacks,
        /// whether or not quotes arrived.
        /// </summary>
        public event EventHandler QuotingFinshed;
        /// <summary>
        /// Raised only after products have been marked quoted by a non-null result.
        /// </summary>
        public event EventHandler QuotingCompleted;

        public QuotingServices(ProductTransferDataModel model, ITaskRepetitionFactory taskRepetitionFactory,
            FilteredProductViewModel filteredProductViewModel)
        {
            InitialisePropertyNameArrays();
            _model = model;
            _filteredProductViewModel = filteredProductViewModel;
            _balanceCalc = new FutureBalanceCalculator(model);
            // The label and three callbacks wire this instance into the limiter: run, completion
            // and exception handling.
            _quotingTaskLimiter = taskRepetitionFactory.CreateFor<QuotingResult>("Product Quotes", OnQuotingRun, OnQuotingCompleted, OnQuotingException);
            _dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();
        }

        public void RequestMissingQuotes(Mortgage mortgage)
        {
            if(!_filteredProductViewModel.Any())
            {
                OnQuotingFinshed();
                return;
            }

            if(HasModelValidationError(mortgage))
            {
                OnQuotingFinshed();
                return;
            }

            // Only unquoted products are requested; for example, if three products are listed and
            // one is quoted, two scheme codes are sent.
            var schemeCodes = _filteredProductViewModel.Where(p => !p.Value.Quoted).Select(p => p.Value.ProductCode).ToArray();

            if(schemeCodes.IsEmpty())
            {
                OnQuotingFinshed();
                return;
            }

            OnQuotingStarted();
            // QuotingArguments copies the mortgage data into value objects, so later edits to the
            // mortgage do not change this request.
            _quotingTaskLimiter.Run(new QuotingArguments(schemeCodes, mortgage));
        }

        /// <summary>
        /// Builds the property name lists that HasModelValidationError checks; the null locals only
        /// give the expressions a type to take property names from.
        /// </summary>
        private static void InitialisePropertyNameArrays()
        {
            AdditionalBorrowing ab = null;
            AdditionalBorrowingProperties = new[]
                                            {
                                                (StringFrom.Expr(() => ab.Term)),
                                                (StringFrom.Expr(() => ab.Amount)),
                                                (StringFrom.Expr(() => ab.RepaymentMethod)),
                                                (StringFrom.Expr(() => ab.CapitalRepaymentAmount)),
                                                (StringFrom.Expr(() => ab.InterestOnlyAmount))
                                            };
            LoanElement le = null;
            LoanElementProperties = new[]
                                    {
                                        (StringFrom.Expr(() => le.Term)),
                                        (StringFrom.Expr(() => le.RepaymentMethod)),
                                        (StringFrom.Expr(() => le.CapitalRepaymentAmount)),
                                        (StringFrom.Expr(() => le.InterestOnlyAmount))
                                    };
        }

        /// <summary>
        /// Elements without relevance are ignored, so an error on an unused loan element does not
        /// block quoting.
        /// </summary>
        private static bool HasModelValidationError(Mortgage mortgage)
        {
            var additionalBorrowingHasValidationError = mortgage.AdditionalBorrowing.HasRelevance && mortgage.AdditionalBorrowing.HasError(AdditionalBorrowingProperties);
            var existingQuotingElementHasValidationError = mortgage.LoanElements.Any(loanElement => loanElement.HasRelevance && loanElement.HasError(LoanElementProperties));
            return additionalBorrowingHasValidationError || existingQuotingElementHasValidationError;
        }

        /// <summary>
        /// Runs through the limiter; returning null signals that nothing should be applied, and
        /// OnQuotingCompleted then only raises QuotingFinshed.
        /// </summary>
        private QuotingResult OnQuotingRun(ITaskRepetitionLimiterArguments arguments)
        {
            var quotingArguments = arguments as QuotingArguments;
            if(quotingArguments == null)
            {
                throw new ArgumentException("Cannot cast to QuotingArguments", "arguments");
            }
            try
            {
                // Additional borrowing is passed as null when it had no relevance at request time.
                var futureBalanceResult = _balanceCalc.GetFutureBalances(quotingArguments.LoanElements, quotingArguments.AdditionalBorrowingLoanElement);
                // With no forecast or no loan components there is nothing to quote against, so the
                // method falls through to return null.
                if(futureBalanceResult != null && !futureBalanceResult.LoanComponents.IsEmpty())
                {
                    var loanComponents = futureBalanceResult.LoanComponents
                        .Select(t => t.LoanComponentType)
                        .ToArray();
                    // Only the component types are sent for quoting; the full components are kept
                    // in the result for splitting payments per loan element later.
                    var getProductQuotesResponse = GetProductQuotes(quotingArguments.SchemeCodes, loanComponents);
                    if(getProductQuotesResponse != null)
                    {
                        return new QuotingResult
                               {
                                    BalanceForecastResult = new BalanceForecastResult
                                                            {
                                                                ErcAmount = futureBalanceResult.ErcAmount,
                                                                LoanComponents = futureBalanceResult.LoanComponents
                                                            },
                                    GetProductQuotes = getProductQuotesResponse,
                                    SchemeCodes = quotingArguments.SchemeCodes
                               };
                    }
                }
            }
            catch(IntermediaryPlatformException ex)
            {
                // Only IntermediaryPlatformException is handled here; other exceptions leave this
                // method and are not caught.
                ex.WriteStandardLogging();
                HandleQuotesError();
            }

            return null;
        }

        /// <summary>
        /// Returns null, meaning no quotes, when the model has no preferred review date or the
        /// platform call reports an exception.
        /// </summary>
        private GetMortgageQuotesResponsePayloadType GetProductQuotes(string[] productSchemeCodes, LoanComponentType[] loanComponents)
        {
            if(!_model.PreferredReviewDate.HasValue)
            {
                return null;
            }

            var result = ServiceHelper.Call(() =>
                new IntermediaryPlatform().GetMortgageQuotes(_model.PreferredReviewDate.Value, productSchemeCodes, loanComponents), null);

            if(result.HasException)
            {
                return null;
            }
            return result.Result;
        }

        /// <summary>
        /// QuotingFinshed is raised first, before any product is updated.
        /// </summary>
        private void OnQuotingCompleted(QuotingResult result)
        {
            OnQuotingFinshed();
            if(result == null)
            {
                return;
            }

            // The products are picked again at completion, limited to those in the request. A
            // product added since the request went out stays unquoted for a later request.
            var quotingProducts = _filteredProductViewModel.Where(p => !p.Value.Quoted && result.SchemeCodes.Contains(p.Value.ProductCode)).Select(p => p.Value).ToArray();
            if(quotingProducts.IsEmpty())
            {
                return;
            }

            // The forecast balances and early repayment charge are written to the new mortgage
            // once per result, before the products are filled in.
            FutureBalanceCalculator.UpdateDataModel(_model.NewMortgage, result.BalanceForecastResult.LoanComponents, result.BalanceForecastResult.ErcAmount);

            foreach(var productViewModel in quotingProducts)
            {
                // Takes the first quote for the product whose fees are not added to the loan; a
                // product with only fee-added quotes gets no payment figures.
                var quote = result.GetProductQuotes.mortgageQuoteResponses.FirstOrDefault(q =>
                                                                                          q.productSchemeCode == productViewModel.ProductCode &&
                                                                                          !q.areFeesAddedToLoan
                    );

                if(quote != null)
                {
                    // Uses the first regular repayment entry and formats it as currency in the
                    // current culture.
                    productViewModel.NewMonthlyPayment = quote.regularMonthlyRepaymentDetails[0].totalPaymentAmount.amount.ToString("C");
                    // Current monthly payment is the sum across the current mortgage's loan
                    // elements, with a missing payment counted as zero.
                    productViewModel.MonthlyPayment = ((Mortgage) _model.CurrentMortgage).LoanElements.Sum(le => le.MonthlyPayment.GetValueOrDefault()).ToString("C");
                    productViewModel.QuoteElements.Clear(); 
                    // Each group yields one entry in QuoteElements, in the order the loan element
                    // ids first appear in the components.
                    var loanCompoenentsGroupedByLoanElement =  result.BalanceForecastResult.LoanComponents.GroupBy(t => t.LoanElementId).ToList();
                    foreach(var lc in loanCompoenentsGroupedByLoanElement)
                    {
                        var quantity = 0M;
                        foreach (var loanComponent in lc)
                        {
                            // Index is used as a one-based position into the quote's per-element
                            // repayments; for example, components with Index 1 and 2 under the
                            // same loan element add entries 0 and 1.
                            quantity += quote.regularMonthlyRepaymentDetails[0].loanElementRepaymentDetails[loanComponent.Index - 1].paymentAmount.amount;
                        }
                        productViewModel.QuoteElements.Add(quantity);
                    }
                }
                // Set even when no matching quote was found, so that product is not requested
                // again.
                productViewModel.Quoted = true;
            }

            OnQuotingCompleted();
        }

        private void OnQuotingException(Exception ex)
        {
            Logging.Log.Error("Product Quoting Failed", ex);
            OnQuotingFinshed();
            HandleQuotesError();
        }

        /// <summary>
        /// Shows the message only on the first failure from either OnQuotingRun or
        /// OnQuotingException.
        /// </summary>
        private void HandleQuotesError()
        {
            if(_quotesFailed)
            {
                return;
            }

            _quotesFailed = true;
            _dialogService.ShowMessageBox("We have been unable to display monthly repayment amounts and overall cost information. If you wish to see this information you can generate a Illustration.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
        }

        protected virtual void OnQuotingCompleted()
        {
            var handler = QuotingCompleted;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnQuotingStarted()
        {
            var handler = QuotingStarted;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnQuotingFinshed()
        {
            var handler = QuotingFinshed;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Carries everything OnQuotingCompleted needs, including the scheme codes requested, so
        /// completion can skip products added later.
        /// </summary>
        private class QuotingResult : ITaskRepetitionLimiterResult
        {
            public BalanceForecastResult BalanceForecastResult { get; set; }
            public GetMortgageQuotesResponsePayloadType GetProductQuotes { get; set; }
            public string[] SchemeCodes { get; set; }
        }

        /// <summary>
        /// Request snapshot given to the limiter; cloning copies arrays and value objects so a
        /// clone shares no mutable state with the source.
        /// </summary>
        private class QuotingArguments : ITaskRepetitionLimiterArguments, IDeepCloneable<ITaskRepetitionLimiterArguments>, IDeepCloneable
        {
            public string[] SchemeCodes { get; private set; }
            public GetBalanceForecastRequestMappings.LoanElementValueObject[] LoanElements { get; private set; }
            public GetBalanceForecastRequestMappings.LoanElementValueObject AdditionalBorrowingLoanElement { get; private set; }

            /// <summary>
            /// Used only by DeepClone, which sets the properties directly.
            /// </summary>
            private QuotingArguments()
            {
            }

            public QuotingArguments(string[] schemeCodes, Mortgage mortgage)
            {
                // Copies the array so the caller's scheme code array can change without affecting
                // this request.
                SchemeCodes = schemeCodes.Select(c => c).ToArray();
                LoanElements = mortgage.LoanElements.Select(le => new GetBalanceForecastRequestMappings.LoanElementValueObject(le)).ToArray();
                // Without relevance the additional borrowing stays null, and DeepClone preserves
                // that null.
                if(mortgage.AdditionalBorrowing.HasRelevance)
                {
                    AdditionalBorrowingLoanElement = new GetBalanceForecastRequestMappings.LoanElementValueObject(mortgage.AdditionalBorrowing);
                }
            }

            public ITaskRepetitionLimiterArguments DeepClone()
            {
                return new QuotingArguments
                {
                    SchemeCodes = SchemeCodes.ToArray(),
                    LoanElements = LoanElements.Select(le => le.DeepClone()).ToArray(),
                    AdditionalBorrowingLoanElement = AdditionalBorrowingLoanElement == null ? null : AdditionalBorrowingLoanElement.DeepClone()
                };
            }
            /// <summary>
            /// The non-generic interface forwards to the typed clone so both return the same deep
            /// copy.
            /// </summary>
            object IDeepCloneable.DeepClone()
            {
                return DeepClone();
            }
        }

        /// <summary>
        /// Holds the forecast parts kept from OnQuotingRun for use in OnQuotingCompleted.
        /// </summary>
        private class BalanceForecastResult
        {
            public decimal? ErcAmount { get; set; }
            public List<FutureBalanceCalculator.LoanComponent> LoanComponents { get; set; }
        }
    }
}
