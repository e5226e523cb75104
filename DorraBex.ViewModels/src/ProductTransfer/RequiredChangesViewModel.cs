/*
 * Builds the required-changes tab of a product transfer: one RequiredChangeElementViewModel per
 * loan element of the current mortgage, each paired by position with the new mortgage's element.
 * Children are created at construction and whenever an element is added to the current mortgage,
 * and every change to the collection renumbers their Index. Child flag changes are relayed as two
 * aggregate visibilities. When CurrentMortgageRequiresChange makes the tab irrelevant, every child
 * is cleared.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    using DataModel;
    using ViewModels.Tabs;
    using Utilities.StringUtils;

    public class RequiredChangesViewModel : SubTabViewModelBase
    {
        private readonly ProductTransferDataModel _model;
        private ObservableCollection<RequiredChangeElementViewModel> _requiredChanges;

        public RequiredChangesViewModel(ProductTransferDataModel model) : base(model.NewMortgage.LoanElements)
        {
            _model = model;
            // Relays CurrentMortgageRequiresChange as HasRelevance, which in turn drives the
            // clearing in HandleLocalPropertyChanged.
            _model.PropertyChanged += (o, a) =>
                                          {
                                              if (a.PropertyName == StringFrom.Expr(() => _model.CurrentMortgageRequiresChange))
                                              {
                                                  OnPropertyChanged(StringFrom.Expr(() => HasRelevance));
                                              }
                                          };

            // The collection and its reindex handler exist before the loop below, so each Add
            // numbers the new child.
            RequiredChanges = new ObservableCollection<RequiredChangeElementViewModel>();
            RequiredChanges.CollectionChanged += (sender, args) =>
            {
                ReIndexRequiredChanges();
            };

            foreach (var existingLoanElement in _model.CurrentMortgage.LoanElements)
            {
                CreateViewModelFor(existingLoanElement);
            }

            _model.CurrentMortgage.LoanElements.CollectionChanged += (o, args) => HandleExistingLoanElementAdded(args);
        }

        private void ReIndexRequiredChanges()
        {
            var index = 0;
            foreach (var change in RequiredChanges)
            {
                change.Index = index++;
            }
        }

        private void HandleExistingLoanElementAdded(NotifyCollectionChangedEventArgs args)
        {
            // Only additions create children, and only the first of NewItems; removals,
            // replacements and resets leave RequiredChanges as it is.
            if (args.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }
            CreateViewModelFor(args.NewItems[0] as LoanElement);
        }

        private void CreateViewModelFor(LoanElement existingLoanElement)
        {
            // Pairing is by position: the existing element at index 1 is matched with the new
            // element at index 1 and labelled "Part 2". A new mortgage with fewer elements throws
            // here.
            var index = _model.CurrentMortgage.LoanElements.IndexOf(existingLoanElement);
            if (index >= _model.NewMortgage.LoanElements.Count)
            {
                throw new Exception(string.Format("Existing Loan Element doesn't have a matching new Loan Element (index {0})", index));
            }
            var newLoanElement = _model.NewMortgage.LoanElements[index];
            var requiredChange = new RequiredChangeElementViewModel("Part " + (index + 1), existingLoanElement, newLoanElement);
            requiredChange.PropertyChanged += ChangeViewModelPropertyChanged;
            RequiredChanges.Add(requiredChange);
        }

        private void ChangeViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The literal names match the child's TermChange and RepaymentMethodChange properties,
            // so a flag change on any child refreshes the matching aggregate visibility.
            switch(e.PropertyName)
            {
                case "TermChange":
                    OnPropertyChanged(StringFrom.Expr(() => NewTermVisibility));
                    break;
                case "RepaymentMethodChange":
                    OnPropertyChanged(StringFrom.Expr(() => NewRepaymentTypeVisibility));
                    break;

            }
        }

        public override bool HasRelevance
        {
            get
            {
                // A null CurrentMortgageRequiresChange counts as not relevant.
                return _model.CurrentMortgageRequiresChange ?? false;
            }
        }

        public ObservableCollection<RequiredChangeElementViewModel> RequiredChanges
        {
            get
            {
                return _requiredChanges;
            }
            set
            {
                SetField(ref _requiredChanges, value, () => RequiredChanges);
            }
        }

        public string Header
        {
            get
            {
                return "Please use the following fields to amend the term or mortgage type. Once you click on ‘change’ new fields will appear to allow you to enter your new details. You can change the number of years your customer will have remaining for their mortgage term but it isn’t possible to change the number of months. If the repayment type is changed to part & part you will need to enter how much of your borrowing is to be on interest only.";
            }
        }

        public Visibility NewTermVisibility
        {
            get
            {
                // Visible when at least one child has its term change switched on. The null check
                // covers RequiredChanges being set to null through its public setter.
                if (RequiredChanges != null && RequiredChanges.Any(rc => rc.TermVisible))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility NewRepaymentTypeVisibility
        {
            get
            {
                // Same rule as NewTermVisibility, applied to the repayment method flag.
                if (RequiredChanges != null && RequiredChanges.Any(rc => rc.RepaymentMethodVisible))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // When relevance drops to false, every child resets its flags, which puts the existing
            // term and repayment method back on the new elements.
            if (args.PropertyName == StringFrom.Expr(() => HasRelevance) && !HasRelevance)
            {
                foreach (var requiredChange in RequiredChanges)
                {
                    requiredChange.Clear();
                }
            }
        }
    }
}
