/*
 * Presents one repayment strategy record for editing and builds the list of strategy types its
 * selector may offer. Each editable property reads and writes straight through to the wrapped
 * RepaymentVehicle, and each matching Visible flag asks that record whether the field is relevant.
 * UpdateTypeFilter rebuilds TypeItemSource from an order chosen by the form's illustration type.
 * It runs at construction and again when the form's illustration or form type changes, when the
 * record's Type changes, or when IsFirstRepaymentVehicle changes. That rebuild drops historical
 * types and the first-strategy-only type, and it can switch IsEnabled off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    public class RepaymentVehicleViewModel : ViewModelBase
    {
        /// <summary>
        /// The data record that every passthrough property reads and writes; this class keeps no
        /// copy of those values.
        /// </summary>
        private readonly RepaymentVehicle _vehicle;        
        /// <summary>
        /// Shared form state whose IllustrationType picks which type order the selector uses, and
        /// whose change events trigger rebuilds of TypeItemSource.
        /// </summary>
        private readonly FormMetadata _formMetaData;
        /// <summary>
        /// Starts false, so SaleOfThisProperty stays out of the type list until a caller sets
        /// IsFirstRepaymentVehicle to true.
        /// </summary>
        private bool _isFirstRepaymentVehicle;
        /// <summary>
        /// Residential lists SaleOfOtherProperty first; the buy-to-let order below differs only in
        /// swapping the first two entries. Order here is the order shown in the selector.
        /// </summary>
        private readonly RepaymentVehicleType[] _residentialRepaymentVehicleTypeOrder = new[]
        {
            RepaymentVehicleType.SaleOfOtherProperty,
            RepaymentVehicleType.SaleOfThisProperty,
            RepaymentVehicleType.ManagedInvestmentPlans,
            RepaymentVehicleType.EndowmentPolicy,
            RepaymentVehicleType.SharePortfolio,
            RepaymentVehicleType.Pension,
            RepaymentVehicleType.RemunerationBonus,
            RepaymentVehicleType.SaleOfThisMainResidence,
            RepaymentVehicleType.Other,
            RepaymentVehicleType.OwnResources,
            RepaymentVehicleType.YouHaveNotToldUs,
            RepaymentVehicleType.RetirementSavingPlan,
            RepaymentVehicleType.LifeProtectionPlan,
            RepaymentVehicleType.NoProvisionMade,
            RepaymentVehicleType.UnitTrust,
            RepaymentVehicleType.CashISA,
            RepaymentVehicleType.OccupationalPensionPlan,
            RepaymentVehicleType.PersonalPensionPlan,
            RepaymentVehicleType.Inheritance,
            RepaymentVehicleType.Overpayments };

        /// <summary>
        /// Used when the illustration type is BuyToLet, which puts SaleOfThisProperty at the top of
        /// the selector.
        /// </summary>
        private readonly RepaymentVehicleType[] _btlRepaymentVehicleTypeOrder = new[]
        {
            RepaymentVehicleType.SaleOfThisProperty,
            RepaymentVehicleType.SaleOfOtherProperty,
            RepaymentVehicleType.ManagedInvestmentPlans,
            RepaymentVehicleType.EndowmentPolicy,
            RepaymentVehicleType.SharePortfolio,
            RepaymentVehicleType.Pension,
            RepaymentVehicleType.RemunerationBonus,
            RepaymentVehicleType.SaleOfThisMainResidence,
            RepaymentVehicleType.Other,
            RepaymentVehicleType.OwnResources,
            RepaymentVehicleType.YouHaveNotToldUs,
            RepaymentVehicleType.RetirementSavingPlan,
            RepaymentVehicleType.LifeProtectionPlan,
            RepaymentVehicleType.NoProvisionMade,
            RepaymentVehicleType.UnitTrust,
            RepaymentVehicleType.CashISA,
            RepaymentVehicleType.OccupationalPensionPlan,
            RepaymentVehicleType.PersonalPensionPlan,
            RepaymentVehicleType.Inheritance,
            RepaymentVehicleType.Overpayments };

        public RepaymentVehicleViewModel(RepaymentVehicle vehicle, FormMetadata formMetaData) : base(vehicle)
        {
            _vehicle = vehicle;
            _formMetaData = formMetaData;
            // Only IllustrationType and FormType changes on the form state rebuild the list; other
            // form properties are ignored here.
            _formMetaData.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => _formMetaData.IllustrationType)|| args.PropertyName == StringUtils.StringFrom.Expr(() => _formMetaData.FormType))
                {
                    UpdateTypeFilter();
                }
            };
            // Changes on the record are routed by property name through HandleLocalProperty, which
            // decides whether the label or the type list needs refreshing.
            vehicle.PropertyChanged += (sender, args) => HandleLocalProperty(args.PropertyName);

            // Builds the first list straight away; if IllustrationType is still null at this
            // point, the list stays empty until a later change triggers a rebuild.
            UpdateTypeFilter();
        }

        /// <summary>
        /// A Type change raises ValueText, because that label depends on Type, and then rebuilds
        /// the list, since the selected type decides whether a historical type stays listed and
        /// whether the blank entry is offered.
        /// </summary>
        private void HandleLocalProperty(string propertyName)
        {
            if (propertyName == StringUtils.StringFrom.Expr(() => Type))
            {
                OnPropertyChanged(() => ValueText);
                UpdateTypeFilter();
            }
            else if (propertyName == StringUtils.StringFrom.Expr(() => _formMetaData.FormType)
                     || propertyName == StringUtils.StringFrom.Expr(() => _formMetaData.IllustrationType))
            {
                UpdateTypeFilter();
            }
        }

        /// <summary>
        /// Builds a fresh list of key and description pairs and assigns it to TypeItemSource in one
        /// step, so bound selectors receive a whole new list rather than one edited in place.
        /// </summary>
        private void UpdateTypeFilter()
        {
            var newItemSource = new List<KeyValuePair<string, string>>();

            var allowedOrder = new RepaymentVehicleType[] { };

            // With no illustration type there is no order to choose from, so the method returns
            // and leaves the current TypeItemSource unchanged.
            if (_formMetaData.IllustrationType == null)
                return;

            // Any illustration type other than Residential or BuyToLet leaves allowedOrder empty,
            // so the list holds at most the blank entry added below.
            if (_formMetaData.IllustrationType.Value == IllustrationType.Residential)
                allowedOrder = _residentialRepaymentVehicleTypeOrder;
            else if (_formMetaData.IllustrationType.Value == IllustrationType.BuyToLet)
                allowedOrder = _btlRepaymentVehicleTypeOrder;

            // The blank pair lets the selector show no selection while Type is unset; once a type
            // is chosen, the next rebuild leaves it out.
            if (!Type.HasValue)
            {
                newItemSource.Add(new KeyValuePair<string, string>("", ""));
            }

            // Example: with Residential, Type unset and IsFirstRepaymentVehicle false, the result
            // is the blank pair, then SaleOfOtherProperty, ManagedInvestmentPlans, EndowmentPolicy
            // and onwards in array order, with SaleOfThisProperty and any historical types left
            // out.
            foreach (var item in allowedOrder)
            {
                // The key is the enum member name and the display text comes from
                // EnumHelpers.GetEnumDescription, so a selected key maps back to a
                // RepaymentVehicleType by name.
                var kvp = new KeyValuePair<string, string>(item.ToString(), EnumHelpers.GetEnumDescription(item));

                // SaleOfThisProperty is offered only on the first strategy in the list; setting
                // IsFirstRepaymentVehicle re-runs this filter through HandleLocalPropertyChanged.
                if(kvp.Key == RepaymentVehicleType.SaleOfThisProperty.ToString() && !IsFirstRepaymentVehicle)
                    continue;

                // A type that RepaymentVehicle.IsHistoricalRepaymentType marks as historical is
                // kept only when it is the record's current Type, so existing data still shows.
                // Keeping it also sets IsEnabled to false, and nothing in this method sets it back
                // to true.
                if (RepaymentVehicle.IsHistoricalRepaymentType(item))
                {
                    if (Type != item)
                        continue;
                    else
                        IsEnabled = false;
                }

                newItemSource.Add(kvp);
            }

            TypeItemSource = newItemSource;
        }

        /// <summary>
        /// Base-class hook for changes raised by this view model itself; only
        /// IsFirstRepaymentVehicle matters here, because it decides whether SaleOfThisProperty is
        /// offered.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => IsFirstRepaymentVehicle))
            {
                UpdateTypeFilter();
            }
        }

        #region ViewModel logic

        /// <summary>
        /// Like the other Passthrough properties below, the getter and setter go straight to the
        /// record, so there is no local field to keep in sync.
        /// </summary>
        [Passthrough("")]
        [Label("Whose strategy is this?")]
        public Whose? Whose
        {
            get { return _vehicle.Whose; }
            set { _vehicle.Whose = value; }
        }

        /// <summary>
        /// Visibility is decided by the record's IsRelevant, keyed by the record's own property
        /// name; only this flag carries CollapseWhenInvisible.
        /// </summary>
        [CollapseWhenInvisible]
        public bool WhoseVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.Whose));

        /// <summary>
        /// Writing Type changes the record; when the record reports that change,
        /// HandleLocalProperty refreshes ValueText and the type list.
        /// </summary>
        [Passthrough("")]
        [Label("Type of strategy")]
        public RepaymentVehicleType? Type
        {
            get { return _vehicle.Type; }
            set { _vehicle.Type = value; }
        }

        public bool TypeVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.Type));

        [Passthrough("")]
        [Label("Name of provider")]
        public string Provider
        {
            get => _vehicle.Provider;
            set => _vehicle.Provider = value;

        }

        public bool ProviderVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.Provider));

        [Passthrough("")]
        [Label("Current value of strategy")]
        public int? Value
        {
            get => _vehicle.Value;
            set => _vehicle.Value = value;
        }

        public bool ValueVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.Value));

        [Passthrough("")]
        [Label("Monthly contribution")]
        public decimal? MonthlyContribution
        {
            get => _vehicle.MonthlyContribution;
            set => _vehicle.MonthlyContribution = value;
        }

        public bool MonthlyContributionVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.MonthlyContribution));

        [Passthrough("")]
        [Label("Policy number / reference")]
        public string PolicyNumber
        {
            get => _vehicle.PolicyNumber;
            set => _vehicle.PolicyNumber = value;
        }

        public bool PolicyNumberVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.PolicyNumber));

        [Passthrough("")]
        [Label("Declared maturity amount")]
        public int? DeclaredMaturityAmount
        {
            get => _vehicle.DeclaredMaturityAmount;
            set => _vehicle.DeclaredMaturityAmount = value;
        }

        public bool DeclaredMaturityAmountVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.DeclaredMaturityAmount));

        [Passthrough("")]
        [Label("Start date")]
        public DateTime? StartDate
        {
            get => _vehicle.StartDate;
            set => _vehicle.StartDate = value;
        }

        public bool StartDateVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.StartDate));

        [Passthrough("")]
        [Label("Maturity date")]
        public DateTime? MaturityDate
        {
            get => _vehicle.MaturityDate;
            set => _vehicle.MaturityDate = value;
        }

        public bool MaturityDateVisible => _vehicle.IsRelevant(StringUtils.StringFrom.Expr(() => _vehicle.MaturityDate));

        /// <summary>
        /// Starts as an empty list, so bindings read a non-null value before the first rebuild.
        /// </summary>
        private List<KeyValuePair<string, string>> _typeItemSource = new List<KeyValuePair<string, string>>();

        public List<KeyValuePair<string, string>> TypeItemSource
        {
            get => _typeItemSource;
            // Only UpdateTypeFilter assigns this, through the private setter; SetField handles the
            // change notification for bindings.
            private set => SetField(ref _typeItemSource, value, () => TypeItemSource);
        }

        public bool IsFirstRepaymentVehicle
        {
            get => _isFirstRepaymentVehicle;
            set => SetField(ref _isFirstRepaymentVehicle, value, () => IsFirstRepaymentVehicle);
        }

        /// <summary>
        /// Starts true; UpdateTypeFilter sets it to false when the record holds a historical type.
        /// </summary>
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetField(ref _isEnabled, value, () => IsEnabled);
        }

        /// <summary>
        /// Computed from Type on every read with no backing field, which is why HandleLocalProperty
        /// raises its change whenever Type changes.
        /// </summary>
        public string ValueText
        {
            get
            {
                // Sale of other property entries record equity in the property, so the value field is
                // relabelled; every other type uses the default label.
                if (Type == RepaymentVehicleType.SaleOfOtherProperty)
                    return "Current value of equity in property";
                else
                    return "Current value of strategy";
            }
        }

        #endregion
    }
}
