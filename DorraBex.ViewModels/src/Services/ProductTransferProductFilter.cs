/*
 * Keeps a live list of the products a product transfer may move to, together with the product
 * groups on offer. Filter tests every product against the form data with
 * ProductTransferProductValidator, then narrows the allowed products to the mortgage's chosen
 * ProductGroup. Apply merges that result into _products and _productGroups, raising one collection
 * change per product and a property change for the groups. The constructor runs this once
 * synchronously, then reruns it in the background through _filterTask when the validator's
 * criteria or certain NewMortgage properties change. Refresh raises FilteringStarted, and
 * FilteringCompleted follows a background run whether it succeeds or fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Products;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.Tasks;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// The products a product transfer can be moved to: of all products, those the form data
    /// allows (ProductTransferProductValidator), and of those the ones in the chosen product group.
    /// The groups offered are the groups of the allowed products. The list is worked out again in
    /// the background whenever the form data it rests on changes.
    /// </summary>
    public class ProductTransferProductFilter : IEnumerable<Product>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly ProductTransferDataModel _model;
        /// <summary>
        /// Copied once from the constructor argument; a null sequence gives an empty list, so
        /// Filter never meets null.
        /// </summary>
        private readonly List<Product> _allProducts;
        /// <summary>
        /// Created from the factory with Filter as the work and OnFilteringCompleted and
        /// OnFilteringFailed as its outcomes.
        /// </summary>
        private readonly TaskRepetitionLimiter<FilterResult> _filterTask;
        /// <summary>
        /// The list handed to readers; only Apply changes it.
        /// </summary>
        private List<Product> _products = new List<Product>();
        private List<string> _productGroups = new List<string>();

        public ProductTransferProductFilter(ProductTransferDataModel model, IEnumerable<Product> products, ITaskRepetitionFactory taskRepetitionFactory)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _model = model;
            _allProducts = (products ?? Enumerable.Empty<Product>()).ToList();

            // The first list is worked out at once, so it is there for whoever reads it next.
            Apply(Filter());

            // Must exist before the handlers below are attached, since each of them calls Refresh,
            // which runs this task.
            _filterTask = taskRepetitionFactory.CreateFor<FilterResult>("Product Filtering", Filter, OnFilteringCompleted, OnFilteringFailed);

            // Reruns the filter when anything the validator's criteria rest on changes.
            ProductTransferProductValidator.AttachValidatationCriteriaChangedHandler(model, Refresh);
            model.NewMortgage.PropertyChanged += (sender, args) =>
            {
                var mortgage = model.NewMortgage;
                // Only these four NewMortgage properties start a new run; any other property
                // change is ignored.
                if (args.PropertyName == StringFrom.Expr(() => mortgage.ProductGroup)
                    || args.PropertyName == StringFrom.Expr(() => mortgage.AlternateProduct)
                    || args.PropertyName == StringFrom.Expr(() => mortgage.AlternateProductExpiryDate)
                    || args.PropertyName == StringFrom.Expr(() => mortgage.SecuredLoanAmount))
                {
                    Refresh();
                }
            };
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        public event Action FilteringStarted;
        public event Action FilteringCompleted;

        /// <summary>
        /// The groups of the products the form data allows, in product order.
        /// </summary>
        public IEnumerable<string> ProductGroups
        {
            get { return _productGroups; }
        }

        /// <summary>
        /// Starts working the list out again in the background.
        /// </summary>
        public void Refresh()
        {
            var started = FilteringStarted;
            if (started != null)
            {
                started();
            }

            // The result arrives later through OnFilteringCompleted or OnFilteringFailed.
            _filterTask.Run();
        }

        public IEnumerator<Product> GetEnumerator()
        {
            // Enumerates a copy, so a change applied while a reader is iterating does not break
            // the reader's loop.
            return _products.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private FilterResult Filter()
        {
            // Taken once so that every product in this pass is judged against the same moment.
            var now = DateTime.Now;
            var allowed = _allProducts
                .Where(product => ProductTransferProductValidator.ValidateProductAgainstFormData(product, _model, now).IsAvailable)
                .ToList();
            var group = _model.NewMortgage.ProductGroup;

            // For example, allowed products in groups A, B and A, plus one with no group, give
            // groups [A, B]. With ProductGroup set to B, only the B products are listed; with no
            // group chosen, the list is empty.
            return new FilterResult
            {
                ProductGroups = allowed.Select(product => product.GroupName).Where(name => !string.IsNullOrEmpty(name)).Distinct().ToList(),
                Products = allowed.Where(product => !string.IsNullOrEmpty(group) && product.GroupName == group).ToList()
            };
        }

        private void OnFilteringCompleted(FilterResult result)
        {
            // A null result leaves the current lists as they are, but completion is still
            // announced.
            if (result != null)
            {
                Apply(result);
            }

            var completed = FilteringCompleted;
            if (completed != null)
            {
                completed();
            }
        }

        private void OnFilteringFailed(Exception exception)
        {
            // After a failure the current lists are left unchanged, and FilteringCompleted is
            // still raised.
            Logging.Log.Error("Product filtering failed", exception);
            var completed = FilteringCompleted;
            if (completed != null)
            {
                completed();
            }
        }

        /// <summary>
        /// Products no longer listed are removed and new ones added, each with its own change.
        /// </summary>
        private void Apply(FilterResult result)
        {
            // Removals come first and are copied with ToList because _products changes inside the
            // loop; products are matched with Contains, so by Product's equality.
            foreach (var removed in _products.Where(product => !result.Products.Contains(product)).ToList())
            {
                _products.Remove(removed);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed));
            }

            // New products are appended at the end, so a product kept from the last run keeps its
            // place rather than following the result's order.
            foreach (var added in result.Products.Where(product => !_products.Contains(product)).ToList())
            {
                _products.Add(added);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added));
            }

            // Announced only when the groups differ in content or order; for example, [A, B]
            // becoming [B, A] counts as a change.
            if (!result.ProductGroups.SequenceEqual(_productGroups))
            {
                _productGroups = result.ProductGroups;
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(StringFrom.Expr(() => ProductGroups)));
                }
            }
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Carries both lists from a run to Apply in one object.
        /// </summary>
        private class FilterResult : ITaskRepetitionLimiterResult
        {
            public List<string> ProductGroups { get; set; }
            public List<Product> Products { get; set; }
        }
    }
}
