/*
 * Manages a mortgage's repayment vehicles as a sub-tab that shows one vehicle at a time. It keeps
 * a running total of the relevant monthly contributions and caps how many vehicles can be added.
 * The two-argument constructor wires change and relevance events on the collection and builds the
 * nested Details navigator. The three-argument constructor runs it first, then adds Iib handling:
 * the item of a Move is copied into a deleted-vehicles collection if it originated in Iib, and the
 * size of that collection lowers the cap. The cap is re-evaluated after a vehicle's type changes
 * or a Move completes, and lowering it removes the vehicles beyond it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    public class RepaymentVehiclesViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Backing field for TotalMonthlyContribution, which this class recalculates from the
        /// collection.
        /// </summary>
        private decimal _totalMonthlyContribution;

        private readonly ModelCollection<RepaymentVehicle> _repaymentVehicles;
        /// <summary>
        /// Null unless the three-argument constructor was used; each Iib-specific branch tests this
        /// field for null to tell the two variants apart.
        /// </summary>
        private readonly ModelCollection<DeletedIibRepaymentVehicle> _deletedIibRepaymentVehicles;
        private RepaymentVehicleDetailsViewModel _details;

        /// <summary>
        /// Chains to the two-argument constructor first, so _repaymentVehicles and Details exist
        /// before the extra handlers are attached and before UpdateMaxRepaymentVehicles reads them.
        /// </summary>
        public RepaymentVehiclesViewModel(ModelCollection<RepaymentVehicle> repaymentVehicles, ModelCollection<DeletedIibRepaymentVehicle> deletedIibRepaymentVehicles, FormMetadata formMetaData)
            : this(repaymentVehicles, formMetaData)
        {
            _deletedIibRepaymentVehicles = deletedIibRepaymentVehicles;
            _repaymentVehicles.CollectionPreChange += HandleRepaymentVehiclesCollectionPreChange;
            _repaymentVehicles.CollectionChanged += HandleRepaymentVehiclesCollectionChanged;
            // Applies the starting cap at once: 1 if the first vehicle is NoProvisionMade,
            // otherwise 11 minus the number of deleted vehicles, capped at 10.
            UpdateMaxRepaymentVehicles();
        }

        public RepaymentVehiclesViewModel(ModelCollection<RepaymentVehicle> repaymentVehicles, FormMetadata formMetaData)
            : base(repaymentVehicles)
        {
            if (repaymentVehicles == null)
            {
                throw new ArgumentNullException("repaymentVehicles");
            }

            if (formMetaData == null)
            {
                throw new ArgumentNullException("formMetaData");
            }

            _repaymentVehicles = repaymentVehicles;
            // Forwards only the property name; HandleVehicleDetailChanges acts on
            // MonthlyContribution and Type and ignores every other name.
            _repaymentVehicles.PropertyChanged += (sender, args) => HandleVehicleDetailChanges(args.PropertyName);
            // A relevance change can include or exclude a vehicle's contribution, so the total is
            // recomputed; the first-vehicle flag is refreshed as well.
            _repaymentVehicles.RelevanceChanged += (o, s) =>
            {
                SetFirstRepaymentVehicleFlag();
                CalculateTotalMonthlyContribution();
            };

            // Computed before Details exists, since the total reads only the collection.
            CalculateTotalMonthlyContribution();

            // Every vehicle's detail view model gets the form metadata captured here.
            Details = new RepaymentVehicleDetailsViewModel(repaymentVehicles, (rv) => new RepaymentVehicleViewModel(rv,formMetaData));
            Details.PropertyChanged += HandlePropertyChanged;
            Details.CollectionChanged += HandleCollectionChanged;
            // Starting cap of 10; in the Iib variant UpdateMaxRepaymentVehicles may lower it
            // straight after.
            Details.MaxVehicles = 10;
        }

        private void HandleRepaymentVehiclesCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Is this the Iib version of the model?
            if (_deletedIibRepaymentVehicles == null)
            {
                return;
            }

            // Only Add and Move are handled; other collection actions leave the priorities and the
            // cap unchanged.
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in args.NewItems)
                {
                    var repaymentVehicle = item as RepaymentVehicle;

                    if (repaymentVehicle != null)
                    {
                        // Each newly added vehicle in the Iib variant gets ordering priority 1000;
                        // vehicles already in the collection keep their value.
                        repaymentVehicle.IibOrderingPriority = 1000;
                    }
                }
            }
            else if (args.Action == NotifyCollectionChangedAction.Move)
            {
                // The pre-change handler may have added to the deleted collection for this move,
                // so the cap is recalculated once the move is done.
                UpdateMaxRepaymentVehicles();
            }
        }

        private void HandleRepaymentVehiclesCollectionPreChange(object sender, NotifyCollectionPreChangeEventArgs args)
        {
            // Is this the Iib version of the model?
            if (_deletedIibRepaymentVehicles == null)
            {
                return;
            }

            // Acts only for Move, and runs before the change, so the item is copied before the
            // Move completes.
            if (args.Action == NotifyCollectionChangingAction.Move)
            {
                var removedRepaymentVehicle = args.ChangingItem as RepaymentVehicle;

                if (removedRepaymentVehicle != null)
                {
                    // Only vehicles whose IsIibOriginated is true are recorded; null counts as
                    // false.
                    if (removedRepaymentVehicle.IsIibOriginated.GetValueOrDefault())
                    {
                        // Add() appends an entry and the copy targets the last index, which is
                        // that new entry; e.g. with 2 deleted entries already present, the copy
                        // fills index 2.
                        _deletedIibRepaymentVehicles.Add();
                        _deletedIibRepaymentVehicles[_deletedIibRepaymentVehicles.Count - 1].CopyFrom(removedRepaymentVehicle);
                    }
                }
            }
        }

        public RepaymentVehicleDetailsViewModel Details
        {
            get { return _details; }
            set { this.SetField(ref _details, value, () => Details); }
        }

        protected void HandleCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => SummaryText);
        }

        protected void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Only a SelectedItem change updates the first-vehicle flag and the summary text.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => Details.SelectedItem))
            {
                SetFirstRepaymentVehicleFlag();
                OnPropertyChanged(() => SummaryText);
            }
        }

        #region Event Handling

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            
        }

        #endregion

        public override void InitButtons()
        {
            base.InitButtons();
            // The navigation button wraps the Details navigator, which the constructor has already
            // set.
            Buttons.Add(new OneOfManyInNavigationViewModel(_details));
        }

        #region Private methods

        private void SetFirstRepaymentVehicleFlag()
        {
            // Requires a selected item. Only the selected vehicle is written, set to true when the
            // navigator is at index 0 and false otherwise.
            Details.SelectedItem.IsFirstRepaymentVehicle = Details.CurrentIndex == 0;
        }

        private void HandleVehicleDetailChanges(string propertyName)
        {
            // Never read; it only gives the expressions below a typed RepaymentVehicle so that the
            // property names can be produced.
            RepaymentVehicle repaymentVehicle = null;

            if (propertyName == StringUtils.StringFrom.Expr(() => repaymentVehicle.MonthlyContribution))
            {
                CalculateTotalMonthlyContribution();
            }
            else if (propertyName == StringUtils.StringFrom.Expr(() => repaymentVehicle.Type))
            {
                // Changing to a new repayment type can change the max vehicles (actually really a bad idea to change
                // these at the same time but they are off the old app anyway)
                UpdateMaxRepaymentVehicles();
                // Recomputed after the cap update, which may have removed vehicles.
                CalculateTotalMonthlyContribution();
            }
        }

        private void CalculateTotalMonthlyContribution()
        {
            // Sums only contributions that the vehicle marks relevant, with a missing value
            // counting as 0; e.g. 100 relevant, null relevant and 50 not relevant give 100.
            TotalMonthlyContribution = _repaymentVehicles.Sum(rv =>
                                                                {
                                                                    if (!rv.IsRelevant(StringUtils.StringFrom.Expr(() => rv.MonthlyContribution)))
                                                                    {
                                                                        return 0;
                                                                    }
                                                                    else
                                                                    {
                                                                        return rv.MonthlyContribution ?? 0;
                                                                    }
                                                                });
        }

        private void UpdateMaxRepaymentVehicles()
        {
            var maxVehicles = 10;

            // A NoProvisionMade first vehicle limits the collection to one and takes precedence
            // over the Iib rule.
            if (_repaymentVehicles.Count > 0 && _repaymentVehicles.First().Type == RepaymentVehicleType.NoProvisionMade)
            {
                // Only one of these
                maxVehicles = 1;
            }
            else if (_deletedIibRepaymentVehicles != null) // Is this the Iib version of the model?
            {
                // The plus one is for the base amount user enters
                int remainingPositions = (10 + 1) - _deletedIibRepaymentVehicles.Count;
                // Example: 0 deleted gives 11, capped to 10; 3 deleted gives 8; 11 deleted gives
                // 0.
                maxVehicles = remainingPositions < 10 ? remainingPositions : 10; // No more than 10 allowed in iib
            }

            SetMaxRepaymentVehicles(maxVehicles);
        }

        private void SetMaxRepaymentVehicles(int maxRepaymentVehicles)
        {
            // Vehicles are removed only when the cap actually changes; an unchanged cap does
            // nothing.
            if (Details.MaxVehicles != maxRepaymentVehicles)
            {
                Details.MaxVehicles = maxRepaymentVehicles;

                // Need to remove excess RepaymentVehicles
                while (_repaymentVehicles.Count > maxRepaymentVehicles)
                {
                    // Each pass removes the first vehicle past the cap; e.g. 4 vehicles and a cap
                    // of 1 remove index 1 three times, leaving only the first.
                    _repaymentVehicles.Remove(_repaymentVehicles[maxRepaymentVehicles]);
                }
            }
        }

        #endregion

        #region Properties

        public decimal TotalMonthlyContribution
        {
            get { return _totalMonthlyContribution; }
            set { this.SetField(ref _totalMonthlyContribution, value, () => TotalMonthlyContribution); }
        }

        public string SummaryText
        {
            // CurrentIndex is zero-based, hence the +1; e.g. index 1 of 3 vehicles shows "(2 of
            // 3)".
            get { return string.Format("Repayment Strategies ({0} of {1}):", Details.CurrentIndex + 1, Details.Count); }
        }

        public string SubHeaderText
        {
            // Read from the system token store on every access rather than kept.
            get { return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("REPAYMENT_STRATEGY_TEXT"); }
        }

        #endregion

        #region Sub class: RepaymentVehicleDetailsViewModel

        /// <summary>
        /// Navigator over the vehicles whose add command is limited by MaxVehicles.
        /// </summary>
        public class RepaymentVehicleDetailsViewModel : OneOfManyViewModel<RepaymentVehicle, RepaymentVehicleViewModel>
        {
            private int _maxVehicles;

            public RepaymentVehicleDetailsViewModel(ModelCollection<RepaymentVehicle> dataContext, System.Func<RepaymentVehicle, RepaymentVehicleViewModel> factoryMethod)
                : base(dataContext, factoryMethod)
            {
                StatusTextPrefix = "Investment ";
            }

            public int MaxVehicles
            {
                get { return _maxVehicles; }
                set { this.SetField(ref _maxVehicles, value, () => MaxVehicles); }
            }

            protected override bool CanAddItem()
            {
                // Adding is allowed while fewer than MaxVehicles exist; a cap of 0 disables it.
                return Count < MaxVehicles;
            }

            /// <summary>
            /// Both a collection change and a MaxVehicles change ask the add command to re-query
            /// CanAddItem, so its enabled state follows the count and the cap.
            /// </summary>
            protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                ((DelegateCommand)AddItem).RaiseCanExecuteChanged();
            }

            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => MaxVehicles))
                {
                    ((DelegateCommand)AddItem).RaiseCanExecuteChanged();
                }
            }
        }

        #endregion
    }
}
