/*
 * Decides whether a product may be offered on a product-transfer form, and tells callers when the
 * form data behind that decision changes. AttachValidatationCriteriaChangedHandler subscribes to
 * several parts of a ProductTransferDataModel and calls the supplied action when a watched field
 * changes, so the caller can revalidate. The three public validation entry points gather form
 * values, either from loose arguments or from the data model. They pass them to
 * ValidateCandidateProductAgainstFormDataDetails, which runs a fixed sequence of checks and
 * returns the first failure as a ProductValidationResult, or Valid when all pass. Products are
 * looked up through ProductManager, and the portfolio landlord filter flag comes from
 * configuration resolved through the service locator on first use.
 */
using System;
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Products;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessLogic
{
    public class ProductTransferProductValidator
    {
        /// <summary>
        /// Handlers are attached on each call and never removed. The action receives no arguments,
        /// so the caller must read the current form state itself. Subscriptions go to the Metadata,
        /// NewMortgage and FinancialHistory objects present at call time, so objects assigned later
        /// are not watched.
        /// </summary>
        public static void AttachValidatationCriteriaChangedHandler(ProductTransferDataModel dataModel, Action validatationCriteriaChangedHandler)
        {
            dataModel.PropertyChanged += (sender, args) =>
            {
                var ptdm = sender as ProductTransferDataModel;
                // Only IsHelpToBuy on the model itself is watched here; the as-cast guards against
                // a sender of another type.
                if (ptdm != null && args.PropertyName == StringUtils.StringFrom.Expr(() => ptdm.IsHelpToBuy))
                {
                    validatationCriteriaChangedHandler();
                }
            };

            dataModel.Metadata.PropertyChanged += (sender, args) =>
            {
                var metadata = sender as FormMetadata;
                if (metadata != null
                    && args.PropertyName == StringUtils.StringFrom.Expr(() => metadata.IllustrationType)
                        || args.PropertyName == StringUtils.StringFrom.Expr(() => metadata.Intermediary)
                        || args.PropertyName == StringUtils.StringFrom.Expr(() => metadata.Route))
                {
                    validatationCriteriaChangedHandler();
                }
            };

            dataModel.NewMortgage.PropertyChanged += (sender, args) =>
            {
                var newMortgage = sender as Mortgage;
                // Only LoanToValue changes on the new mortgage raise the action.
                if (newMortgage != null && args.PropertyName == StringUtils.StringFrom.Expr(() => newMortgage.LoanToValue))
                {
                    validatationCriteriaChangedHandler();
                }
            };

            dataModel.FinancialHistory.PropertyChanged += (sender, args) =>
            {
                // The null cast serves only to name the property, so this handler reads nothing
                // from the sender.
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => ((FinancialHistory)null).IsPortfolioLandlord))
                {
                    validatationCriteriaChangedHandler();
                }
            };
        }
        /**
         * Unfortunately this cannot be part of the validation rules, simply because these rules are
         * non-validatable ie: mutually-exclusive with respect to the WPF data model. Although we could
         * give some rules a higher priority over others, this causes some implications for the immediate
         * feedback from invalid results.
         */
        public static ProductValidationResult ValidateProductCodeAgainstFormData(string productCode,
                                                                                 string alternateProduct,
                                                                                 DateTime? alternateProductExpiryDate,
                                                                                 bool? isHelpToBuy,
                                                                                 IllustrationType? illustrationType,
                                                                                 uint? intermediary,
                                                                                 uint? route,
                                                                                 decimal? loanAmount,
                                                                                 decimal? totalChargesToPay,
                                                                                 decimal? loanToValue,
                                                                                 bool? isPortfolioLandlord,
                                                                                 DateTime timeOfValidation)
        {
            // A code that ProductManager does not know yields a NotFound result instead of an
            // exception.
            var product = GetProductFromCode(productCode);
            if (product == null)
            {
                return ProductValidationResult.NotFound(productCode);
            }

            // The product counts as the alternate when its scheme code equals the supplied
            // alternate code; for the alternate, the expiry date replaces the withdrawn-date
            // check.
            var productIsAlternate = product.SchemeCode == alternateProduct;
            return ValidateCandidateProductAgainstFormDataDetails(product,
                                                                  productIsAlternate,
                                                                  alternateProductExpiryDate,
                                                                  isHelpToBuy,
                                                                  illustrationType,
                                                                  intermediary,
                                                                  route,
                                                                  loanAmount,
                                                                  totalChargesToPay,
                                                                  loanToValue,
                                                                  isPortfolioLandlord,
                                                                  timeOfValidation);
        }


        public static ProductValidationResult ValidateProductAgainstFormData(Product product, ProductTransferDataModel dataModel, DateTime timeOfValidation)
        {
            // Reads every input from the data model at call time. The charges argument is the
            // TotalChargesToAddToLoan fee total, which is added to the secured loan amount for the
            // loan size checks.
            var productIsAlternate = product.SchemeCode == dataModel.NewMortgage.AlternateProduct;
            return ValidateCandidateProductAgainstFormDataDetails(product,
                productIsAlternate,
                dataModel.NewMortgage.AlternateProductExpiryDate,
                dataModel.IsHelpToBuy,
                dataModel.Metadata.IllustrationType,
                dataModel.Metadata.Intermediary,
                dataModel.Metadata.Route,
                dataModel.NewMortgage.SecuredLoanAmount,
                dataModel.NewMortgage.Fees.TotalChargesToAddToLoan,
                dataModel.NewMortgage.LoanToValue,
                dataModel.FinancialHistory.IsPortfolioLandlord,
                timeOfValidation);
        }

        public static ProductValidationResult ValidateCandidateAltProductAgainstFormData(Product product,
                                                                        DateTime alternateProductExpiryDate,
                                                                        ProductTransferDataModel dataModel,
                                                                        DateTime timeOfValidation)
        {
            // Always treats the product as the alternate, so the supplied expiry date is checked
            // and the product's own withdrawn date is ignored.
            return ValidateCandidateProductAgainstFormDataDetails(product, true, alternateProductExpiryDate, dataModel.IsHelpToBuy, dataModel.Metadata.IllustrationType, dataModel.Metadata.Intermediary, dataModel.Metadata.Route, dataModel.NewMortgage.SecuredLoanAmount, dataModel.NewMortgage.Fees.TotalChargesToAddToLoan, dataModel.NewMortgage.LoanToValue, dataModel.FinancialHistory.IsPortfolioLandlord, timeOfValidation);
        }


        /// <summary>
        /// This method assumes only one product can ever be considered as an alternate so that the 
        /// onus is one the client to supply a plausible combination of product code and alternate in this case.
        ///  
        /// 'true' checks only occur when a value is not 'null'
        /// </summary>
        static ProductValidationResult ValidateCandidateProductAgainstFormDataDetails(Product product,
                                                                               bool isProductAlternate,
                                                                               DateTime? alternateProductExpiryDate,
                                                                               bool? isHelpToBuy,
                                                                               IllustrationType? illustrationType,
                                                                               uint? intermediary,
                                                                               uint? route,
                                                                               decimal? loanAmount,
                                                                               decimal? totalChargesToPay,
                                                                               decimal? loanToValue,
                                                                               bool? isPortfolioLandlord,
                                                                               DateTime timeOfValidation)
        {
            // Checks run in this order and return at the first failure, so a product that breaks
            // several rules reports only the earliest one. Every date comparison uses the date
            // part only, so any time of day counts as that day.
            if (isProductAlternate)
            {
                // A null expiry date becomes DateTime.MinValue, so an alternate without an expiry
                // date is reported as expired for any validation date after that day. An alternate
                // expiring on the validation day itself is still accepted.
                if (alternateProductExpiryDate.GetValueOrDefault(DateTime.MinValue).Date < timeOfValidation.Date)
                {
                    return ProductValidationResult.AlternateProductExpired(alternateProductExpiryDate.GetValueOrDefault(DateTime.MinValue).Date, timeOfValidation.Date);
                }
            }
            else if (product.WithdrawnDate.HasValue)
            {
                // A product withdrawn on the validation day is still valid; it fails from the next
                // day.
                if (product.WithdrawnDate.Value.Date < timeOfValidation.Date)
                {
                    return ProductValidationResult.Withdrawn(product.WithdrawnDate.Value.Date, timeOfValidation.Date);    
                }
            }


            if (!product.IsAvailableTo(intermediary, route))
            {
                return ProductValidationResult.NotAvailableTo(intermediary, route);
            }

            // A product effective from the validation day passes; one starting the next day fails.
            if (product.EffectiveDate.Date > timeOfValidation.Date)
            {
                return ProductValidationResult.Ineffective(product.EffectiveDate.Date, timeOfValidation.Date);
            }

            // A null isHelpToBuy counts as false, so with no answer only products that are not
            // Help To Buy pass.
            if (product.IsHelpToBuy != isHelpToBuy.GetValueOrDefault(false))
            {
                return ProductValidationResult.IsHelpToBuy();
            }

            // Products whose first time buyer availability is anything other than Hide are
            // rejected.
            if (product.Availability.FirstTimeBuyer != AvailabilityType.Hide)
            {
                return ProductValidationResult.FirstTimeBuyer();
            }

            // Only products whose mortgage review availability is Show pass.
            if (product.Availability.MortgageReview != AvailabilityType.Show)
            {
                return ProductValidationResult.NotProductTransfer();
            }

            // The size checks are skipped only when both values are null; if either is present,
            // the missing one counts as 0.
            var checkLoanAmountIsSupplied = loanAmount.HasValue || totalChargesToPay.HasValue;

            // .GetValueOrDefault will return 0 from a null loanAmount or totalChargesToPay to permit pure loanAmount checking only in the case
            // where none of the fee totals are supplied as in the case of the fee screens loading
            var loanAmountTotal = loanAmount.GetValueOrDefault() + totalChargesToPay.GetValueOrDefault();
            // Both loan bounds are exclusive. With loan 150000 and charges 2000, the total 152000
            // fails against a maximum of 152000 and against a minimum of 152000, but passes a
            // maximum of 152001.
            if (checkLoanAmountIsSupplied && product.SecuredDetails.MaximumLoanAmount <= loanAmountTotal)
            {
                return ProductValidationResult.LoanAmountGreaterThanMaxLoanAmount(loanAmountTotal, product.SecuredDetails.MaximumLoanAmount);
            }

            if (checkLoanAmountIsSupplied && product.SecuredDetails.MinimumLoanAmount >= loanAmountTotal)
            {
                return ProductValidationResult.LoanAmountLessThanMinLoanAmount(loanAmountTotal, product.SecuredDetails.MinimumLoanAmount);
            }

            // An LTV equal to the maximum is allowed, because only a strictly greater value fails,
            // while an LTV equal to the minimum fails. A null loanToValue skips both checks.
            if (loanToValue.HasValue && product.SecuredDetails.MaximumLtv < loanToValue.Value)
            {
                return ProductValidationResult.LoanToValueGreaterThanMaxLtv(loanToValue.Value, product.SecuredDetails.MaximumLtv);
            }

            if (loanToValue.HasValue && product.SecuredDetails.MinimumLtv >= loanToValue.Value)
            {
                return ProductValidationResult.LoanToValueLessThanMinimumLtv(loanToValue.Value, product.SecuredDetails.MinimumLtv);
            }

            // The Residential and BuyToLet checks run only when an illustration type is given;
            // other illustration types pass this stage untouched.
            if (illustrationType.HasValue
                && illustrationType.Value == IllustrationType.Residential
                && !product.IsResidential)
            {
                return ProductValidationResult.NotResidential();
            }

            if (illustrationType.HasValue
                && illustrationType.Value == IllustrationType.BuyToLet)
            {
                if (!product.IsBtl)
                {
                    return ProductValidationResult.NotBuyToLet();
                }

                // Both portfolio checks apply only when the configuration flag is on, and a null
                // isPortfolioLandlord passes both of them.
                if (_dataModelConfiguration.Value.PortfolioLandlordProductFilteringFlag
                    && (isPortfolioLandlord == true && product.IsPortfolioLandlord == Products.IsPortfolioLandlord.No))
                {
                    return ProductValidationResult.NotForPortfolioLandlords();
                }

                if (_dataModelConfiguration.Value.PortfolioLandlordProductFilteringFlag
                    && (isPortfolioLandlord == false && product.IsPortfolioLandlord == Products.IsPortfolioLandlord.Yes))
                {
                    return ProductValidationResult.OnlyForPortfolioLandlords();
                }
            }

            return ProductValidationResult.Valid();
        }

        /// <summary>
        /// Only ProductNotFoundException is turned into null; any other exception from the lookup
        /// reaches the caller.
        /// </summary>
        private static Product GetProductFromCode(string productCode)
        {
            Product product = null;
            
            try
            {
                product = ProductManager.Instance.GetProduct(productCode);
            }
            catch (ProductNotFoundException)
            {
                // this will return a null
            }

            return product;
        }

        /// <summary>
        /// Lazy defers resolving the configuration until a buy to let check first reads the flag.
        /// After that, the one resolved instance is shared by all calls.
        /// </summary>
        private static Lazy<IDataModelConfiguration> _dataModelConfiguration = 
            new Lazy<IDataModelConfiguration>(() => ServiceLocator.Instance.Resolve<IDataModelConfiguration>());
    }
}
