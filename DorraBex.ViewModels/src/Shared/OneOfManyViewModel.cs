/*
 * Shows a model collection one item at a time through an ObservableCollection of item view models.
 * SynchroniseItems keeps two parallel lists, _models and Items, matched by index to the items
 * enumerated from the collection, and it runs again on each collection or relevance change. The
 * add, delete and move commands change the collection or the selected index, and changes to Items
 * or CurrentIndex refresh the commands' CanExecute state. Item errors and relevance are raised
 * again as the section's own, and HasErrors counts only items that are relevant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.Shared
{
    /// <summary>
    /// A list section showing one item at a time: one view model per relevant item of the model
    /// collection, kept in the collection's order, with commands to add, delete and move between
    /// items. The items' errors and relevance are passed up as the section's own.
    /// </summary>
    public abstract class OneOfManyViewModel<TModel, TViewModel> : ViewModelBase, IOneOfManyViewModel
        where TModel : ModelCollectionItem
        where TViewModel : class, IViewModel
    {
        private readonly ModelCollection<TModel> _dataContext;
        private readonly Func<TModel, TViewModel> _factoryMethod;
        /// <summary>
        /// Maps each model to its view model, so a model that stays keeps its view model through
        /// resynchronisation.
        /// </summary>
        private readonly Dictionary<TModel, TViewModel> _viewModels = new Dictionary<TModel, TViewModel>();
        /// <summary>
        /// Parallel to Items: _models[i] is the model behind Items[i]. Deletion depends on this to
        /// find the model of the item shown.
        /// </summary>
        private readonly List<TModel> _models = new List<TModel>();
        private int _currentIndex = -1;
        private string _statusTextPrefix;

        protected OneOfManyViewModel(ModelCollection<TModel> dataContext, Func<TModel, TViewModel> factoryMethod)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            if (factoryMethod == null)
            {
                throw new ArgumentNullException("factoryMethod");
            }

            _dataContext = dataContext;
            _factoryMethod = factoryMethod;
            Items = new ObservableCollection<TViewModel>();

            var addItem = new DelegateCommand(o => ExecuteAddItem(), o => CanAddItem());
            var deleteItem = new DelegateCommand(o => ExecuteDeleteItem(), o => CanDeleteItem());
            var moveNext = new DelegateCommand(o => SetSelectedIndex(CurrentIndex + 1), o => CurrentIndex + 1 < Count);
            var movePrevious = new DelegateCommand(o => SetSelectedIndex(CurrentIndex - 1), o => CurrentIndex > 0);
            AddItem = addItem;
            DeleteItem = deleteItem;
            MoveNext = moveNext;
            MovePrevious = movePrevious;
            Reset = new DelegateCommand(o => SetSelectedIndex(0), o => Count > 0);
            SelectItem = new DelegateCommand(o => SetSelectedIndex(Convert.ToInt32(o)), o => o != null);

            // This runs before the Items handler below is attached, so the first items reach
            // neither HandleLocalCollectionChanged nor CollectionChanged listeners.
            SynchroniseItems();
            // Set directly, without notification: construction always starts on the first item,
            // whatever index the synchronisation chose.
            _currentIndex = Count > 0 ? 0 : -1;

            Items.CollectionChanged += (sender, args) =>
            {
                // The subclass hook runs first, then outside listeners, then Count, StatusText and
                // the commands whose test depends on the list.
                HandleLocalCollectionChanged(this, args);
                var handler = CollectionChanged;
                if (handler != null)
                {
                    handler(this, args);
                }

                OnPropertyChanged("Count");
                OnPropertyChanged("StatusText");
                addItem.RaiseCanExecuteChanged();
                deleteItem.RaiseCanExecuteChanged();
                moveNext.RaiseCanExecuteChanged();
                movePrevious.RaiseCanExecuteChanged();
            };
            PropertyChanged += (sender, args) =>
            {
                // The move tests read CurrentIndex, so they must be asked again whenever it
                // changes.
                if (args.PropertyName == "CurrentIndex")
                {
                    moveNext.RaiseCanExecuteChanged();
                    movePrevious.RaiseCanExecuteChanged();
                }
            };

            // Each change to the collection, or to its relevance, rebuilds the alignment in full.
            _dataContext.CollectionChanged += (sender, args) => SynchroniseItems();
            _dataContext.RelevanceChanged += (sender, propertyName) => SynchroniseItems();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #region Items

        /// <summary>
        /// The item view models, in the order of the relevant items of the model collection.
        /// </summary>
        public ObservableCollection<TViewModel> Items { get; private set; }

        /// <summary>
        /// Each relevant item of the collection with its view model, in the collection's order.
        /// </summary>
        public IEnumerable<KeyValuePair<TModel, TViewModel>> ViewModels
        {
            // Follows _models, so pairs come in the same order as Items. The list is a copy taken
            // at the call.
            get { return _models.Select(model => new KeyValuePair<TModel, TViewModel>(model, _viewModels[model])).ToList(); }
        }

        IEnumerable<IViewModel> IOneOfManyViewModel.ViewModels
        {
            get { return Items.Cast<IViewModel>().ToList(); }
        }

        /// <summary>
        /// A fixed size list has as many items as its collection: none can be added or deleted.
        /// </summary>
        public bool IsFixedSize { get; protected set; }

        public int Count
        {
            // Counts view models, not the collection's items. Add and delete tests use the
            // collection's own counts instead.
            get { return Items.Count; }
        }

        /// <summary>
        /// The position of the item shown; -1 while there are none.
        /// </summary>
        public int CurrentIndex
        {
            get { return _currentIndex; }
        }

        public TViewModel SelectedItem
        {
            get { return _currentIndex >= 0 && _currentIndex < Items.Count ? Items[_currentIndex] : null; }
        }

        public int IndexOf(IViewModel viewModel)
        {
            return Items.IndexOf(viewModel as TViewModel);
        }

        /// <summary>
        /// Shows the item at the index, held within the items there are.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
            // Clamped into range: with 3 items, 5 becomes 2 and -4 becomes 0. With no items it is
            // always -1.
            var newIndex = Items.Count == 0 ? -1 : Math.Max(0, Math.Min(index, Items.Count - 1));
            if (newIndex == _currentIndex)
            {
                return;
            }

            _currentIndex = newIndex;
            OnPropertyChanged("CurrentIndex");
            OnPropertyChanged("SelectedItem");
            OnPropertyChanged("StatusText");
        }

        public string StatusTextPrefix
        {
            get { return _statusTextPrefix; }
            set { SetField(ref _statusTextPrefix, value, () => StatusTextPrefix); }
        }

        /// <summary>
        /// For example "Loan 2 of 3".
        /// </summary>
        public string StatusText
        {
            // With no items and prefix "Loan ", CurrentIndex -1 gives "Loan 0 of 0".
            get { return string.Format("{0}{1} of {2}", StatusTextPrefix, CurrentIndex + 1, Count); }
        }

        #endregion

        #region Commands

        public ICommand AddItem { get; private set; }
        public ICommand DeleteItem { get; private set; }
        public ICommand MovePrevious { get; private set; }
        public ICommand MoveNext { get; private set; }
        public ICommand Reset { get; private set; }
        public ICommand SelectItem { get; private set; }

        /// <summary>
        /// By default an item can be added while the list is not fixed and the collection has free slots.
        /// </summary>
        protected virtual bool CanAddItem()
        {
            // Execute can be called without CanExecute, so ExecuteAddItem repeats this test.
            return !IsFixedSize && _dataContext.Count < _dataContext.MaxCount;
        }

        protected virtual bool CanDeleteItem()
        {
            // Needs an item shown, and keeps the collection at or above its minimum size.
            return !IsFixedSize && SelectedItem != null && _dataContext.Count > _dataContext.MinCount;
        }

        private void ExecuteAddItem()
        {
            if (!CanAddItem())
            {
                return;
            }

            // SetSelectedIndex clamps, so Count - 1 shows the last view model present after the
            // add.
            _dataContext.Add();
            // The new item comes last among the relevant items, and is shown.
            SetSelectedIndex(Count - 1);
        }

        private void ExecuteDeleteItem()
        {
            if (!CanDeleteItem())
            {
                return;
            }

            // Saved before the removal, because the resynchronisation it may cause can move
            // CurrentIndex.
            var index = CurrentIndex;
            _dataContext.Remove(_models[index]);
            // The same position now shows the next item, or the last one if the end was removed.
            // For example, deleting index 2 of 3 leaves Count 2, and Min(2, 1) shows index 1.
            SetSelectedIndex(Math.Min(index, Count - 1));
        }

        #endregion

        #region Synchronisation

        /// <summary>
        /// Brings the item view models in line with the relevant items of the collection: view
        /// models of items no longer relevant are dropped, new items get one from the factory.
        /// </summary>
        private void SynchroniseItems()
        {
            var relevant = _dataContext.ToList();

            // Walks backwards so that RemoveAt does not shift the positions still to visit.
            for (var i = _models.Count - 1; i >= 0; i--)
            {
                if (!relevant.Contains(_models[i]))
                {
                    var model = _models[i];
                    var viewModel = _viewModels[model];
                    _models.RemoveAt(i);
                    _viewModels.Remove(model);
                    // Unhooked before disposal, so the dropped view model can no longer raise
                    // errors or relevance for this section.
                    viewModel.ErrorsChanged -= HandleItemErrorsChanged;
                    viewModel.RelevanceChanged -= HandleItemRelevanceChanged;
                    Items.RemoveAt(i);
                    viewModel.Dispose();
                }
            }

            // After the first loop _models holds only wanted models. Each position i is then
            // filled from later in the list or by the factory. For example, [A,B,C] with wanted
            // [C,A,D] becomes [A,C], then [C,A], then [C,A,D].
            for (var i = 0; i < relevant.Count; i++)
            {
                var model = relevant[i];
                var existingIndex = _models.IndexOf(model);
                if (existingIndex == i)
                {
                    continue;
                }

                // Positions before i already hold relevant[0..i-1], so an existing model is found
                // later on and moved forward.
                if (existingIndex >= 0)
                {
                    _models.RemoveAt(existingIndex);
                    _models.Insert(i, model);
                    Items.Move(existingIndex, i);
                    continue;
                }

                var viewModel = _factoryMethod(model);
                _viewModels[model] = viewModel;
                _models.Insert(i, model);
                viewModel.ErrorsChanged += HandleItemErrorsChanged;
                viewModel.RelevanceChanged += HandleItemRelevanceChanged;
                Items.Insert(i, viewModel);
            }

            // Selects the last item when the index ran past the end, or when nothing was selected
            // but items now exist. With no items left, SetSelectedIndex sets -1.
            if (_currentIndex >= Items.Count || (_currentIndex < 0 && Items.Count > 0))
            {
                SetSelectedIndex(Items.Count - 1);
            }
            else
            {
                // The index is unchanged, but the view model at it may now be a different one.
                OnPropertyChanged("SelectedItem");
            }
        }

        private void HandleItemErrorsChanged(object sender, DataErrorsChangedEventArgs args)
        {
            // The item's arguments pass through unchanged, so listeners see the item's property
            // name. OnErrorsChanged also raises HasErrors.
            OnErrorsChanged(args);
        }

        private void HandleItemRelevanceChanged(object sender, string propertyName)
        {
            OnRelevanceChanged(propertyName);
        }

        #endregion

        #region Errors and relevance

        public override bool HasErrors
        {
            // Replaces the base rule completely: only the items count, and an item that is not
            // relevant never counts.
            get { return Items.Any(item => item.HasRelevance && item.HasErrors); }
        }

        public override bool HasRelevance
        {
            get { return _dataContext.HasRelevance; }
        }

        #endregion

        /// <summary>
        /// Called for each change to Items after construction, before outside listeners hear of it.
        /// </summary>
        protected abstract void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Removes the item handlers hooked by SynchroniseItems. The base then unhooks the
        /// registered models and children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var viewModel in Items)
                {
                    viewModel.ErrorsChanged -= HandleItemErrorsChanged;
                    viewModel.RelevanceChanged -= HandleItemRelevanceChanged;
                }
            }

            base.Dispose(disposing);
        }
    }
}
