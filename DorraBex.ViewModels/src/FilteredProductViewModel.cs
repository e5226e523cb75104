/*
 * Presents a product filter's current products as scheme-code/view-model pairs and keeps them in
 * step with the filter's Add and Remove notifications. Products that leave the filter have their
 * view models parked in a side dictionary. When the same scheme code comes back, its existing view
 * model and any quote state are reused rather than rebuilt. Changes to the visible list are
 * re-raised to listeners, through the WPF application dispatcher when raised off its thread.
 * ResetQuotes clears quote state on both visible and parked view models and on the mortgage's
 * payments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.ViewModels.Services;

namespace DorraBex.ViewModels
{
    public class FilteredProductViewModel : INotifyCollectionChanged, IEnumerable<KeyValuePair<string, ProductViewModel>>
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        private readonly ProductTransferProductFilter _productFilter;
        private readonly Mortgage _model;

        /// <summary>
        /// Pairs are appended or inserted in filter order; the alternate product is put first,
        /// whether present at construction or arriving through an Add notification.
        /// </summary>
        private readonly ObservableCollection<KeyValuePair<string, ProductViewModel>> _innerList
            = new ObservableCollection<KeyValuePair<string, ProductViewModel>>();

        /// <summary>
        /// Holds view models the filter has removed, keyed by scheme code, until an Add for that
        /// code brings them back.
        /// </summary>
        private readonly Dictionary<string, ProductViewModel> _filteredOut
            = new Dictionary<string, ProductViewModel>();

        public FilteredProductViewModel(ProductTransferProductFilter productFilter, Mortgage model)
        {
            _productFilter = productFilter;
            _model = model;
            _productFilter.CollectionChanged += ProductFilterOnCollectionChanged;
            foreach (Products.Product product in productFilter)
            {
                // The initial copy flags the alternate product and puts it at the top, as an Add
                // notification does.
                var initial = new KeyValuePair<string, ProductViewModel>(product.SchemeCode, new ProductViewModel(product, _model)
                {
                    IsAlternateProduct = product.SchemeCode == _model.AlternateProduct
                });
                if (initial.Value.IsAlternateProduct)
                {
                    _innerList.Insert(0, initial);
                }
                else
                {
                    _innerList.Add(initial);
                }
            }

            // Hooked only after the initial copy, so filling the list in the constructor raises no
            // CollectionChanged events.
            _innerList.CollectionChanged += (sender, args) => OnCollectionChanged(args);
        }

        private void ProductFilterOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Only Add and Remove actions are acted on; any other action leaves the list as it is.
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Products.Product product in args.NewItems.OfType<Products.Product>())
                    {
                        KeyValuePair<string, ProductViewModel> key;
                        // A returning scheme code reuses its parked view model, keeping its quote
                        // state, and leaves the dictionary; IsAlternateProduct is recomputed
                        // against the mortgage's current AlternateProduct.
                        if (_filteredOut.ContainsKey(product.SchemeCode))
                        {
                            key = new KeyValuePair<string, ProductViewModel>(product.SchemeCode, _filteredOut[product.SchemeCode]);
                            _filteredOut.Remove(product.SchemeCode);
                            key.Value.IsAlternateProduct = product.SchemeCode == _model.AlternateProduct;
                        }
                        else
                        {
                            key = new KeyValuePair<string, ProductViewModel>(product.SchemeCode, new ProductViewModel(product, _model)
                            {
                                IsAlternateProduct = product.SchemeCode == _model.AlternateProduct
                            });
                        }

                        // Example: if the filter adds scheme codes X then Y and Y is the alternate
                        // product, the list ends up Y, X.
                        if (key.Value.IsAlternateProduct)
                        {
                            _innerList.Insert(0, key);
                        }
                        else
                        {
                            _innerList.Add(key);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    var removedSchemes = args.OldItems.OfType<Products.Product>().Select(p => p.SchemeCode);
                    // The matches are copied with ToList first, because removing from an
                    // ObservableCollection while enumerating it throws InvalidOperationException.
                    foreach (var kvp in _innerList.Where(kvp => removedSchemes.Contains(kvp.Key)).ToList())
                    {
                        _innerList.Remove(kvp);
                        // Example: a Remove for scheme X takes the X pair out of the list, which
                        // raises a Remove notification, and parks its view model under X for a
                        // later Add.
                        _filteredOut.Add(kvp.Key, kvp.Value);
                    }
                    break;
            }
        }

        public int Count
        {
            get { return _innerList.Count; }
        }

        public IEnumerator<KeyValuePair<string, ProductViewModel>> GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copied to a local so the null check and the call see the same delegate.
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler == null)
            {
                return;
            }

            // With no WPF Application, or when already on the dispatcher thread, handlers run
            // directly; otherwise Invoke runs them synchronously on the dispatcher thread and the
            // caller waits until they return.
            var currentDispatcher = System.Windows.Application.Current == null ? null : System.Windows.Application.Current.Dispatcher;
            if (currentDispatcher == null || currentDispatcher.CheckAccess())
            {
                handler(this, e);
            }
            else
            {
                currentDispatcher.Invoke(handler, new object[]{ this, e } );
            }
        }

        /// <summary>
        /// Parked view models are cleared as well, so a product the filter adds back shows no
        /// earlier quote; afterwards every loan element and the additional borrowing lose their
        /// monthly payment.
        /// </summary>
        public void ResetQuotes()
        {
            foreach (ProductViewModel productViewModel in _innerList.Select(i => i.Value))
            {
                productViewModel.Quoted = false;
                productViewModel.QuoteElements.Clear();
                productViewModel.ClearNewMonthlyPayment();
            }

            foreach (ProductViewModel productViewModel in _filteredOut.Values)
            {
                productViewModel.Quoted = false;
                productViewModel.QuoteElements.Clear();
                productViewModel.ClearNewMonthlyPayment();
            }

            foreach (LoanElement loan in _model.LoanElements)
            {
                loan.MonthlyPayment = null;
            }

            _model.AdditionalBorrowing.MonthlyPayment = null;
        }
    }
}
