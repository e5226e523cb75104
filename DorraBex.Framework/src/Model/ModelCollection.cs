using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using DorraBex.Framework.Relevance;
using DorraBex.Shared.Utilities;
using JetBrains.Annotations;

namespace DorraBex.Framework.Model
{
    /// <summary>
    /// Fixed set of item slots. After Populate the inner list only reorders; Add and Remove switch
    /// an item's relevance, and enumeration, Count and the indexer see relevant items only.
    /// </summary>
    public sealed class ModelCollection<T> : ModelBase, IEnumerable<T>, INotifyCollectionChanged, IModelCollection, IModelCollectionRewind
        where T : ModelCollectionItem
    {
        private readonly string _id = Guid.NewGuid().ToString();
        private readonly string _itemTypeName = typeof (T).Name;
        private List<T> _innerList;

        public ModelCollection([CanBeNull] ModelBase parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelCollection{T}"/> class and populates it with instances of
        /// the collection item type.
        /// </summary>
        /// <param name="parent">The parent model.</param>
        /// <param name="minCount">The minimum count.</param>
        /// <param name="maxCount">The maximum count.</param>
        /// <returns></returns>
        public static ModelCollection<T> CreateAndPopulate([CanBeNull] ModelBase parent, int minCount, int maxCount)
        {
            // MinCount is only stored here; Clear applies it, population does not.
            var modelCollection = new ModelCollection<T>(parent) {MinCount = minCount};
            var modelObjects = new List<T>();
            for (int i = 0; i < maxCount; i++)
            {
                // T needs a public constructor taking this collection as its single argument, or
                // Activator throws at runtime. A maxCount of zero or less makes Populate throw.
                modelObjects.Add((T) Activator.CreateInstance(typeof (T), modelCollection));
            }
            modelCollection.Populate(modelObjects);

            return modelCollection;
        }

        /// <summary>
        /// Populates the specified items.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <exception cref="System.InvalidOperationException">ModelCollection must only be Populated once.</exception>
        /// <exception cref="System.ArgumentException">Collection cannot be populated with nothing</exception>
        internal void Populate(IEnumerable<T> items)
        {
            // The slot list is set once; a second call throws before anything is replaced.
            if (_innerList != null)
            {
                throw new InvalidOperationException("ModelCollection must only be Populated once.");
            }

            // Copied so later changes to the source do not alter the slots, and the source is
            // enumerated once.
            _innerList = items.ToList();

            if (_innerList.Count == 0)
            {
                throw new ArgumentException("Collection cannot be populated with nothing", nameof(items));
            }

            // Index values are set before any event so handlers see each item's slot position.
            ReIndexItems();

            OnCollectionChanging(new NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction.Add, _innerList));

            foreach (var item in _innerList)
            {
                item.PropertyChanged += ItemOnPropertyChanged;
                item.ErrorsChanged += ItemOnErrorsChanged;
            }

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _innerList));
        }

        /// <summary>
        /// Called before a collection is going to change (currently implemented for item move only, (i.e. removal)
        /// </summary>
        public event NotifyCollectionPreChangeEventHandler CollectionPreChange;

        /// <summary>
        /// Called just before an action on a collection (e.g. if an item is about to be added or removed)
        /// </summary>
        public event NotifyCollectionChangingEventHandler CollectionChanging;

        /// <summary>
        /// Called after an action on a collection (e.g. if an item has been added or removed)
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Rewinds the item.
        /// </summary>
        /// <param name="changeArgs">The <see cref="NotifyCollectionChangedEventArgs"/> changeArgs instance containing the event data.</param>
        /// <exception cref="System.NotImplementedException">The collection change action '" + changeArgs.Action.ToString() + "' is not supported.</exception>
        void IModelCollectionRewind.RewindItem(NotifyCollectionChangedEventArgs changeArgs)
        {
            // Undoes one change raised by this collection. An Add is undone by making the item
            // irrelevant again. The Move raised by Remove is undone by putting the item back at
            // its old slot and making it relevant. Only the first item of the event data is used.
            // Values wiped by Clear in Remove are not restored.
            switch (changeArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var addedItem = changeArgs.NewItems[0] as T;
                    RelevanceState.Update(addedItem.Id, CreateIrrelevantResult(addedItem.Id));
                    break;
                case NotifyCollectionChangedAction.Move:
                    
                    // Move has been used to remove items from collections when they become irrelevant, hence this code:
                    _innerList.Remove(changeArgs.NewItems[0] as T);
                    var movedItem = changeArgs.OldItems[0] as T;
                    // OldStartingIndex is the position Remove captured before MoveToEnd.
                    _innerList.Insert(changeArgs.OldStartingIndex, movedItem);
                    RelevanceState.Update(movedItem.Id, CreateRelevantResult(movedItem.Id));
                    ReIndexItems();
                    break;
                default:
                    throw new NotImplementedException("The collection change action '" +changeArgs.Action.ToString() + "' is not supported.");
            }
        }

        private void ItemOnErrorsChanged(object sender, DataErrorsChangedEventArgs dataErrorsChangedEventArgs)
        {
            // Child errors and property changes are re-raised on the collection under the child's
            // property name.
            OnErrorsChanged(dataErrorsChangedEventArgs.PropertyName);
        }

        private void ItemOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnPropertyChanged(propertyChangedEventArgs.PropertyName);
        }

        /// <summary>
        /// Total slots, relevant or not. Items are only moved within the list, so this stays at the
        /// populated size.
        /// </summary>
        public int MaxCount => _innerList.Count;

        public T AnyInstance
        {
            get { throw new NotImplementedException("'AnyInstance' property exists solely to support dependency expressions that pass across collections."); }
        }

        public int MinCount { get; set; }

        /// <summary>
        /// The live list including irrelevant slots, not a copy.
        /// </summary>
        public IList<T> AllItemsForLegacy => _innerList;

        public void Add()
        {
            // Takes the first irrelevant slot in list order. Because Remove moves items to the
            // end, recently removed items are reused after older free slots.
            var irrelevantItem = _innerList.FirstOrDefault(i => !RelevanceState.IsRelevant(i.Id));
            if (irrelevantItem == null)
            {
                throw new InvalidOperationException("Cannot add a new item since there are no irrelevant items left in the collection to use.");
            }

            // The item keeps its position; only its relevance changes between the two events.
            OnCollectionChanging(new NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction.Add, irrelevantItem));

            RelevanceState.Update(irrelevantItem.Id, CreateRelevantResult(irrelevantItem.Id));

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, irrelevantItem));
        }

        public void Remove(ModelCollectionItem item)
        {
            Remove((T) item);
        }

        public void Remove(T item)
        {
            // Items already irrelevant or not in this collection are ignored and raise no events.
            var relevantModelObject = RelevantItems().FirstOrDefault(i => i == item);
            if (relevantModelObject == null)
            {
                return;
            }

            // Captured before MoveToEnd so every event, and a later rewind, carries the original
            // slot. The slot count is passed as the new index.
            var indexOfRelevantModelObject = IndexOf(relevantModelObject);
            OnCollectionPreChange(new NotifyCollectionPreChangeEventArgs(NotifyCollectionChangingAction.Move, relevantModelObject, _innerList.Count(), indexOfRelevantModelObject));

            RelevanceState.Update(relevantModelObject.Id, CreateIrrelevantResult(relevantModelObject.Id));

            // Bit of a hack here, having to wipe the item clean. This was originally encapsulated within the 
            // dependency manager OnNoLongerRelevant but was moved to here since we have a variety of functionality that
            // is affected by relevance (errors, setting relevance clears errors, rule execution etc.
            relevantModelObject.Clear();

            OnCollectionChanging(new NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction.Move, relevantModelObject, _innerList.Count(), indexOfRelevantModelObject));
            // This allows the item to move back after being removed.
            MoveToEnd(relevantModelObject);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move,
                relevantModelObject, _innerList.Count(), indexOfRelevantModelObject));
        }

        public int Count
        {
            get
            {
                return RelevantItems().Count();
            }
            // Makes the first value slots relevant and the rest irrelevant by list position,
            // raising no collection events. With 5 slots, Count = 2 leaves slots 0 and 1 relevant;
            // zero or less turns all off.
            set
            {
                var innerListCount = MaxCount;
                for (var index = 0; index < innerListCount; index++)
                {
                    var id = _innerList[index].Id;
                    RelevanceState.Update(id, index < value
                        ? CreateRelevantResult(id)
                        : CreateIrrelevantResult(id));
                }
            }
        }

        public T this[int index]
        {
            get
            {
                // Counts relevant items only: with slots 0 and 2 relevant, this[1] is slot 2. A
                // negative index passes this check and fails in ElementAt.
                if (index >= RelevantItems().Count())
                {
                    throw new IndexOutOfRangeException("The index '" + index + "' is greater than the number of items '"
                                                       + RelevantItems().Count() + "' in the collection of '" + typeof (T).Name + "'");
                }

                return RelevantItems().ElementAt(index);
            }
        }

        public override void Clear()
        {
            // Every slot is cleared, including irrelevant ones, before relevance is reset to the
            // first MinCount slots.
            base.Clear();

            foreach (T innerList in _innerList)
            {
                innerList.Clear();
            }

            Count = MinCount;
        }

        public override bool HasRelevance
        {
            // With no relevant items the collection is irrelevant whatever the parent says.
            get { return RelevantItems().Any() && (Parent == null || Parent.IsRelevant(this)); }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return RelevantItems().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override bool HasErrors
        {
            get { return RelevantItems().Any(item => item.HasErrors); }
        }

        protected override IEnumerable<string> GetPropertyNames()
        {
            // Item Ids serve as property names, matching GetNameOfChild.
            return RelevantItems().Select(ri => ri.Id);
        }

        protected override string GetNameOfChild(ModelBase child)
        {
            var modelChild = child as ModelCollectionItem;
            if (modelChild == null)
            {
                throw new Exception();
            }

            return modelChild.Id;
        }

        /// <summary>
        /// Moves the specified item to the end of the _innerList
        /// </summary>
        /// <param name="relevantItem">model object to move</param>
        private void MoveToEnd(T relevantItem)
        {
            if (_innerList.Remove(relevantItem))
            {
                _innerList.Add(relevantItem);
            }

            ReIndexItems();
        }

        private void ReIndexItems()
        {
            for (int i = 0; i < _innerList.Count; i++)
            {
                _innerList[i].Index = i;
            }
        }

        /// <summary>
        /// Returns all the relevant items in the collection
        /// </summary>
        /// <returns>Relevant items</returns>
        private IEnumerable<T> RelevantItems()
        {
            // Deferred, so relevance is re-read on each enumeration.
            return _innerList.Where(item => RelevanceState.IsRelevant(item.Id));
        }

        /// <summary>
        /// Interface method to support IModelCollection
        /// </summary>
        [NotNull]
        IEnumerable IModelCollection.InnerList => _innerList;

        /// <summary>
        /// Raises the PreChange event.
        /// </summary>
        /// <param name="args">The <see cref="NotifyCollectionPreChangeEventArgs"/> instance containing the event data.</param>
        private void OnCollectionPreChange(NotifyCollectionPreChangeEventArgs args)
        {
            var handler = CollectionPreChange;
            if (handler != null)
            {
                handler(this, args);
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

        private void OnCollectionChanging(NotifyCollectionChangingEventArgs args)
        {
            var handler = CollectionChanging;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public int IndexOf(T modelObject)
        {
            return _innerList.IndexOf(modelObject);
        }

        private RelevanceResult CreateRelevantResult(string itemId)
        {
            return new RelevanceResult($"ModelCollection - {_itemTypeName}", _id, itemId, true, null);
        }

        private RelevanceResult CreateIrrelevantResult(string itemId)
        {
            return new RelevanceResult($"ModelCollection - {_itemTypeName}", _id, itemId, false, null);
        }
    }
}
