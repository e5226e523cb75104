/*
 * Presents the current mortgage step of a product transfer. It shows the applicant names, address,
 * balance, valuation and loan-to-value text, and passes the customer's answers straight through to
 * the ProductTransferDataModel. The constructor subscribes to change events on the current
 * mortgage, its property and address, the applicants and the loan element collection, and turns
 * them into change notifications for the derived text properties. Loan elements are mirrored as
 * numbered ExistingLoanElementViewModel items, which are rebuilt from the model on any collection
 * change that is not an add. The nested OverridesViewModel holds a valuation estimate and writes
 * it, or the current valuation, into the new mortgage property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.ValidationRules;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class CurrentMortgageViewModel : SubTabViewModelBase, ICurrentMortgageViewModel
    {
        #region Fields

        private readonly ProductTransferDataModel _model;

        private readonly IModalDialogService _dialogService;

        private OverridesViewModel _overrides;

        /// <summary>
        /// Comma-separated applicant names, recomputed by UpdateNames on each applicant change.
        /// </summary>
        private string _formattedNames;
        private ObservableCollection<ExistingLoanElementViewModel> _loanElements;
        /// <summary>
        /// Cache for PreferredReviewDates; null means the list is rebuilt on the next read.
        /// </summary>
        private List<DateTime> _preferredReviewDates;
        /// <summary>
        /// Set once the interest-only warning has been shown, so it appears at most once for each
        /// instance of this view model.
        /// </summary>
        private bool _interstOnlyMessageShown;

        #endregion

        public CurrentMortgageViewModel(ProductTransferDataModel model,IModalDialogService dialogService)
        {            
            // _model holds the instance that RegisterDataModel returns, and every later
            // subscription is made on that instance.
            _model = RegisterDataModel("", model);
            // The overrides get the new mortgage's property and the current mortgage's property;
            // they copy the current valuation now and then track it through their own
            // subscription.
            Overrides = RegisterChildViewModel(new OverridesViewModel(_model.NewMortgage.Property, _model.CurrentMortgage.Property), () => Overrides);
            _dialogService = dialogService;

            _model.CurrentMortgage.PropertyChanged += (s, a) => HandleCurrentMortgagePropertyChanged(a.PropertyName);

            _model.Applicants.PropertyChanged += (s, a) => UpdateNames();
            // The applicants handler only fires on later changes, so the names are formatted once
            // here for the initial state.
            UpdateNames();

            _model.CurrentMortgage.Property.PropertyChanged += (s, a) => HandlePropertyPropertyChanged(a.PropertyName);

            // Any address field change re-notifies FormattedAddress, which is rebuilt in full on
            // each read.
            _model.CurrentMortgage.Property.Address.PropertyChanged += (s, a) => OnPropertyChanged(() => FormattedAddress);

            LoanElements = new ObservableCollection<ExistingLoanElementViewModel>();
            foreach (LoanElement le in _model.CurrentMortgage.LoanElements)
            {
                CreateViewModelFor(le);
            }

            // Elements already in the model were wrapped by the loop above. From here on only
            // later changes arrive through this handler.
            _model.CurrentMortgage.LoanElements.CollectionChanged += LoanElementsOnCollectionChanged;
            // Property changes reported by the loan element collection go to
            // OnLoanElementPropertyChanged, which reacts to product expiry alone.
            _model.CurrentMortgage.LoanElements.PropertyChanged += (sender, args) => OnLoanElementPropertyChanged(args.PropertyName);
        }

        #region Event Handlers

        #region Collections

        /// <summary>
        /// If new loan elements added to the model then make sure we create view models for them
        /// </summary>
        /// <param name="s">The source</param>
        /// <param name="args">The event args</param>
        private void LoanElementsOnCollectionChanged(object s, NotifyCollectionChangedEventArgs args)
        {
            // Additions are wrapped directly. Any other change rebuilds the view models from the
            // model so LoanElements and the part numbers stay in step.
            if (args.Action != NotifyCollectionChangedAction.Add)
            { 
                // Clearing first makes the rebuild number the parts from 1 again and hand the
                // current mortgage to the first element, matching the model's order.
                LoanElements.Clear();
                foreach (LoanElement le in _model.CurrentMortgage.LoanElements)
                {
                    CreateViewModelFor(le);
                }
                return;
            }

            // The first item in NewItems is wrapped and appended, numbered after the view models
            // already present.
            CreateViewModelFor((LoanElement) args.NewItems[0]);
        }

        #endregion

        #region Mortgage

        /// <summary>
        /// Wraps one loan element and appends it; both the label and whether the mortgage is passed
        /// depend on how many view models already exist. For example, with none present the element
        /// gets the current mortgage and "Part 1", and with two present it gets null and "Part 3".
        /// </summary>
        private void CreateViewModelFor(LoanElement le)
        {
            ExistingMortgage cm = LoanElements.Count == 0 ? _model.CurrentMortgage : null;
            
            LoanElements.Add(new ExistingLoanElementViewModel(cm, "Part " + (LoanElements.Count + 1) , le));
        }
        
        #endregion

        #region Client data

        private void HandleCurrentMortgagePropertyChanged(string propertyName)
        {
            ExistingMortgage cm = _model.CurrentMortgage;
            // cm serves only to name the secured loan amount in the comparison; a change to that
            // amount alters the loan-to-value figure.
            if (propertyName == StringFrom.Expr(() => cm.SecuredLoanAmount))
            {
                OnPropertyChanged(() => LtvText);
            }
        }

        #endregion

        #region Property
        private void HandlePropertyPropertyChanged(string propertyName)
        {
            var p = _model.CurrentMortgage.Property;
            if (propertyName == StringFrom.Expr(() => p.PropertyValue))
            {
                // The new mortgage property takes the current valuation only while it has no value
                // of its own; a value already set there is kept.
                if (!_model.NewMortgage.Property.PropertyValue.HasValue)
                {
                    _model.NewMortgage.Property.PropertyValue = _model.CurrentMortgage.Property.PropertyValue;
                }

                // Both texts read the current valuation, so both are re-notified.
                OnPropertyChanged(() => ValuationText);
                OnPropertyChanged(() => LtvText);
            }
        }
        #endregion

        #region History

        private void OnLoanElementPropertyChanged(string propertyName)
        {
            LoanElement le = null;
            // le is only used inside the expression passed to StringFrom.Expr, whose result is
            // compared with the changed property's name.
            if (propertyName == StringFrom.Expr(() => le.ProductExpiry))
            {
                // Dropping the cache makes the next read of PreferredReviewDates rerun the date
                // rule against the new expiry.
                _preferredReviewDates = null;
                OnPropertyChanged(()=>PreferredReviewDates);
            }
        }

        #endregion
        #endregion

        #region Private Methods

        private void UpdateNames()
        {
            // FormatName returns null for applicants without a surname; those results are dropped
            // before joining, so no empty entries or doubled separators appear.
            FormattedNames = _model.Applicants
                .Select(FormatName)
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ConcatenateWith(", ");
        }

        /// <summary>
        /// Builds one display name. It returns null without a surname, the title and surname
        /// without a forename, and otherwise the title, the forename's first character with a dot,
        /// and the surname. For example, forename "Sam" and surname "Reed" give the title's
        /// description followed by "S. Reed".
        /// </summary>
        private static string FormatName(Person person)
        {
            if (string.IsNullOrWhiteSpace(person.Surname))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(person.Forename))
            {
                return String.Format("{0} {1}", person.Title.GetEnumDescription(), person.Surname);
            }

            return String.Format("{0} {1}. {2}", person.Title.GetEnumDescription(), person.Forename.FirstOrDefault(), person.Surname);
        }
        #endregion

        #region Overrides

        public override void InitButtons()
        {
            base.InitButtons();

            // Remove the previous step button
            Buttons.RemoveAll(b => b.Key == "<< _Previous Step");
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The applicants' names formatted for display
        /// </summary>
        public string FormattedNames
        {
            get { return _formattedNames; }
            set { SetField(ref _formattedNames, value, () => FormattedNames); }
        }

        /// <summary>
        /// The formatted address based on the current mortgage
        /// </summary>
        public string FormattedAddress
        {
            get
            {
                Address address = _model.CurrentMortgage.Property.Address;
                // Building number and street are first joined with a space into one line. For
                // example, number "12", street "High Street" and town "Ayton", with nothing else
                // set, give "12 High Street, Ayton".
                string[] lines =
                {
                    address.BuildingName,
                    (new[] {address.BuildingNumber, address.Street}).Where(s => !string.IsNullOrWhiteSpace(s)).ConcatenateWith(" "),
                    address.District,
                    address.Town,
                    address.County,
                    address.PostalCode
                };

                // Null or empty lines are skipped, so missing fields leave no empty entries
                // between the commas.
                return lines.Where(s => !string.IsNullOrEmpty(s)).ConcatenateWith(", ");
            }
        }

        public ObservableCollection<ExistingLoanElementViewModel> LoanElements
        {
            get { return _loanElements; }
            set { SetField(ref _loanElements, value, () => LoanElements); }
        }

        #endregion

        #region Overrides

        [Passthrough]
        [Label("Would your customer like to change their repayment term or mortgage type?")]
        public bool? CurrentMortgageRequiresChange
        {
            get { return _model.CurrentMortgageRequiresChange; }
            set { _model.CurrentMortgageRequiresChange = value; }
        }

        public bool CurrentMortgageRequiresChangeVisible
        {
            // Visibility comes from the data model's relevance rules for this answer's name.
            get { return _model.IsRelevant(StringFrom.Expr(() => CurrentMortgageRequiresChange)); }
        }

        [Passthrough]
        [Label("Would your customer like to apply for additional borrowing?")]
        public bool? RequiresAdditionalBorrowing
        {
            get { return _model.RequiresAdditionalBorrowing; }
            set { _model.RequiresAdditionalBorrowing = value; }
        }

        public bool RequiresAdditionalBorrowingVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => RequiresAdditionalBorrowing)); }
        }

        [Passthrough]
        [Label("Preferred product transfer date")]
        public DateTime? PreferredReviewDate
        {
            get { return _model.PreferredReviewDate; }
            set { _model.PreferredReviewDate = value; }
        }

        [Passthrough]
        [Label("Is this an advised sale?")]
        public bool? AdvisedSale
        {
            get { return _model.AdvisedSale; }
            set { _model.AdvisedSale = value; }
        }

        [Passthrough]
        [Label("Reason for execution only?")]
        public NonAdvisedReason? NonAdvisedReason
        {
            get { return _model.NonAdvisedReason;}
            set { _model.NonAdvisedReason = value; }
        }

        public bool NonAdvisedReasonVisible
        {
            // The relevance check is keyed on the model's NonAdvisedReason member.
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.NonAdvisedReason)); }
        }

        /// <summary>
        /// The mortgage's current outstanding balance
        /// </summary>
        public string OutstandingBalance
        {
            // Formatted as currency in the current culture; a missing balance shows the missing
            // data symbol instead.
            get { return _model.CurrentMortgage.OutstandingBalance.HasValue ? _model.CurrentMortgage.OutstandingBalance.Value.ToString("C") : Formatting.MissingDataSymbol; }
        }

        /// <summary>
        /// The mortgage's current repayment amount
        /// </summary>
        public string RepaymentAmount
        {
            get { return _model.CurrentMortgage.RepaymentAmount.HasValue ? _model.CurrentMortgage.RepaymentAmount.Value.ToString("C") : Formatting.MissingDataSymbol; }
        }

        /// <summary>
        /// Any overrides that the user has made on this case
        /// </summary>
        public OverridesViewModel Overrides
        {
            get { return _overrides; }
            set { SetField(ref _overrides, value, () => Overrides); }
        }
        #endregion

        #region Strings

        public string Header
        {
            get { return "If your customer wishes to make an overpayment on their current mortgage before completing a product transfer please arrange for them to call us to make this before proceeding."; }
        }

        #endregion

        #region Local Property Handlers

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Reacts only to a change of Selected, and only until the warning has been shown once.
            if (args.PropertyName == StringFrom.Expr(() => Selected) && !_interstOnlyMessageShown)
            {
                // The warning depends on the new mortgage's repayment method, not the current
                // mortgage's.
                if (_model.NewMortgage.RepaymentMethod == RepaymentMethod.InterestOnly)
                {
                    _dialogService.ShowMessageBox(ApplicationStrings.Messages.InterestOnlyAdvice, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    // The flag is set only after showing, so a later change of Selected can still
                    // show the warning if the method becomes interest-only then.
                    _interstOnlyMessageShown = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Lazily builds and caches the valid review dates; reading it can also set
        /// PreferredReviewDate as a side effect.
        /// </summary>
        public List<DateTime> PreferredReviewDates
        {
            get
            {
                if (_preferredReviewDates == null)
                {
                    ModelCollection<LoanElement> loanElements = _model.CurrentMortgage.LoanElements;
                    if (loanElements == null || loanElements.IsEmpty())
                    {
                        // A missing or empty element list returns null without caching anything,
                        // so each later read tries again.
                        return null; //don't throw an exception here
                    }

                    _preferredReviewDates = new List<DateTime>();

                    if ( loanElements.IsEmpty())
                    {
                        return _preferredReviewDates;
                    }

                    // The rule is given the current product expiry date and supplies the valid
                    // dates, which replace the empty list created above.
                    var rule = new CurrentMortgagePreferredReviewDateRule(ServiceLocator.Instance.Resolve<IDateTimeService>());

                    rule.ProductExpiryDate = ExpiryDate;

                    _preferredReviewDates = rule.ValidDates;

                    // Set default.
                    if (!PreferredReviewDate.HasValue)
                    {
                        // When no date has been chosen yet, the first valid date becomes the
                        // default; this write happens inside the getter.
                        PreferredReviewDate = _preferredReviewDates.FirstOrDefault();
                    }
                }

                return _preferredReviewDates;
            }
        }

        public DateTime? ExpiryDate
        {
            get
            {
                return _model.CurrentMortgage.ProductExpiryDate;
            }
        }

        public string LtvText
        {
            get 
            {
                // When LoanToValue.Calculate returns null, the missing data symbol is shown.
                // Otherwise P0 formats the ratio as a whole-number percentage, so 0.753 shows as
                // 75 with a culture-dependent percent sign.
                decimal? ltv = LoanToValue.Calculate(_model.CurrentMortgage);
                return string.Format("Current LTV is {0}", ltv.HasValue ? ltv.Value.ToString("P0") : Formatting.MissingDataSymbol);
            }
        }

        public string ValuationText
        {
            get
            {
                // C0 formats the valuation as currency with no decimal places.
                string value = _model.CurrentMortgage.Property.PropertyValue.HasValue 
                                    ? _model.CurrentMortgage.Property.PropertyValue.Value.ToString("C0")
                                    : Formatting.MissingDataSymbol;
                
                return string.Format("Current Valuation is {0}", value);
            }
        }

        #region OverridesViewModel class

        /// <summary>
        /// Holds an estimated valuation for the new mortgage. CurrentValuation follows the current
        /// mortgage property through the handler set up in the constructor.
        /// </summary>
        public class OverridesViewModel : ViewModelBase
        {
            #region Fields
            private readonly PropertyDetails _newMortgageProperty;
            private int? _estimatedValue;
            #endregion

            public int? CurrentValuation { get; set; }

            public OverridesViewModel(PropertyDetails newMortgageProperty, PropertyDetails currentMortgageProperty)
                : base(newMortgageProperty)
            {
                _newMortgageProperty = newMortgageProperty;

                CurrentValuation = currentMortgageProperty.PropertyValue;

                // Keeping CurrentValuation in step means that clearing the estimate later restores
                // the latest current valuation rather than the one seen at construction.
                currentMortgageProperty.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == StringFrom.Expr(() => currentMortgageProperty.PropertyValue))
                    {
                        CurrentValuation = currentMortgageProperty.PropertyValue;
                    }
                };

                // An estimate is picked up only when the new mortgage value is relevant, present
                // and unequal to the current valuation, with a missing current valuation counted
                // as 0. For example, current 200000 and new 250000 give an estimate of 250000,
                // while equal values leave it null.
                if (_newMortgageProperty.IsRelevant(StringFrom.Expr(() => _newMortgageProperty.PropertyValue)))
                {
                    if (_newMortgageProperty.PropertyValue.HasValue)
                    {
                        if (_newMortgageProperty.PropertyValue != currentMortgageProperty.PropertyValue.GetValueOrDefault())
                        {
                            _estimatedValue = _newMortgageProperty.PropertyValue;
                        }
                    }
                }
            }

            #region Actual properties

            [Passthrough]
            public int? PropertyValue
            {
                get { return _estimatedValue; } 
                set 
                { 
                    _estimatedValue = value;
                    // Clearing the estimate writes the current valuation back into the new
                    // mortgage; for example, setting null with CurrentValuation 200000 stores
                    // 200000.
                    _newMortgageProperty.PropertyValue = _estimatedValue.HasValue ? _estimatedValue : CurrentValuation;
                }
            }

            public bool PropertyValueVisible
            {
                get { return _newMortgageProperty.IsRelevant(StringFrom.Expr(() => PropertyValue)); }
            }
            #endregion
            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args){}   
      }
        #endregion
    }
}
