/*
 * Supplies the drop-down items of interest rates for the mortgage's chosen product type, drawn
 * from a product data view. The constructor picks the product-transfer view or the main product
 * view by form type. It builds the list once at start and again whenever the mortgage detail view
 * model reports a TypeOfProduct change. Rebuilding clears the items and refills them in one pass,
 * raising a single reset notification. A product type that maps to no product category leaves the
 * list empty.
 */
namespace DorraBex.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Data;
    using System.ComponentModel;

    using DorraBex.DataModel;
    using DorraBex.DataModel.Enums;
    using DorraBex.Products;

    public class ProductInterestRateItemSourceViewModel : ObservableCollection<KeyValuePair<string, string>>
    {
        private readonly MortgageDetailViewModel _mortgageDetailViewModel;
        private readonly ProductInterestRateProvider _productInterestRateProvider;

        public ProductInterestRateItemSourceViewModel(FormMetadata metadata, MortgageDetailViewModel mortgageDetailViewModel)
        {
            // Product-transfer forms read rates from their own product view. Every other form type
            // uses the main view.
            var productView = metadata.FormType == FormType.ProductTransfer ? ProductViews.ProductTransferView : ProductViews.MainView;
            // An explicit cast, so any returned object that is not a DataView throws
            // InvalidCastException.
            var dataView = (DataView)ProductManager.Instance.GetProductView(productView);

            _productInterestRateProvider = new ProductInterestRateProvider(dataView);

            _mortgageDetailViewModel = mortgageDetailViewModel;
            // Matched by the literal property name, which must equal the name of the TypeOfProduct
            // property for updates to arrive.
            _mortgageDetailViewModel.PropertyChanged += 
                (sender, args) => 
                { if (args.PropertyName == "TypeOfProduct") 
                    UpdateProductInterestRates(_mortgageDetailViewModel.TypeOfProduct); 
                };
            
            // Without this call the list stays empty until TypeOfProduct first changes.
            UpdateProductInterestRates(_mortgageDetailViewModel.TypeOfProduct); // set correct initial value here
        }

        /// <summary>
        /// Adds to the inner Items list, which raises no per-item events. It then raises Count, the
        /// indexer ("Item[]") and one Reset, so bound controls refresh once rather than once per
        /// item.
        /// </summary>
        private void AddRange(IEnumerable<KeyValuePair<string, string>> range)
        {
            foreach (var item in range)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clearing Items raises no event of its own. The single notification comes from AddRange.
        /// </summary>
        private void Reset(IEnumerable<KeyValuePair<string, string>> range)
        {
            Items.Clear();
            AddRange(range);
        }

        private void UpdateProductInterestRates(TypeOfProduct? typeOfProduct)
        {
            // Get product type from type of product
            DorraBex.Products.ProductType? productType = null;
            // Only the two listed values map to a product category. Null and any other value go to
            // default, leaving productType null so the list ends up empty.
            switch (typeOfProduct)
            {
                case TypeOfProduct.LessThanFiveYearFixedTrackerOrOther:
                    productType = DorraBex.Products.ProductType.LessThanFiveYearFixedOrTracker;
                    break;
                case TypeOfProduct.FiveYearFixedOrLonger:
                    productType = DorraBex.Products.ProductType.FiveYearFixedOrLonger;
                    break;
                default:
                    Clear();
                    break;
            }

            // Repopulate interest rate drop down options, if there are product type is fixed or variable
            if (productType.HasValue)
            {
                var uniqueProductInterestRates = _productInterestRateProvider.GetUniqueProductInterestRatesForType(productType.Value);

                // The first entry has a null key and empty text, giving a blank choice ahead of
                // the rates. For example, rates 2.5 and 3.1 give (null, ""), ("2.5", "2.5"),
                // ("3.1", "3.1").
                var list = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(null, string.Empty) };
                list.AddRange(uniqueProductInterestRates.Select(i => new KeyValuePair<string, string>(i.Rate.ToString(), i.Rate.ToString())).ToList());

                Reset(list);
            }
            else
            {
                // Reached whenever productType is null, so an unmapped type always leaves no
                // options.
                Clear();
            }
        }
    }
}
