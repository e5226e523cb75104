/*
 * Sub-tab view models for a property's details, valuation and tenure charges, each registering its
 * data model under a tag name and exposing properties that read and write straight through to it.
 * Most properties have a visible flag computed from the data model's IsRelevant for that
 * property's name. PropertyDetail2ViewModel also listens to a separate loan model so the
 * primary-residence question can be hidden for shared-ownership loans, and PropertyDetailViewModel
 * nests a PropertyAddressViewModel over the details' address as a registered child.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Employment;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.PropertyViewModels
{
    public class PropertyDetail2ViewModel : SubTabViewModelBase
    {
        private readonly PropertyDetails _propertyDetails;
        private readonly NewLoanDataModel _newLoanDataModel;

        public PropertyDetail2ViewModel(PropertyDetails propertyDetails, NewLoanDataModel newLoanDataModel)
        {
            _propertyDetails = RegisterDataModel(TagNames.PropertyDetails, propertyDetails);
            // The loan model is only stored, not registered, so its changes reach this view model
            // solely through the handler below.
            _newLoanDataModel = newLoanDataModel;

            // IsPrimaryResidenceVisible depends on the loan model's IsSharedOwnership, so a change
            // to that property is re-announced as a change to the visible flag; changes to any
            // other loan property are ignored.
            _newLoanDataModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => _newLoanDataModel.IsSharedOwnership))
                {
                    OnPropertyChanged(StringFrom.Expr(() => IsPrimaryResidenceVisible));
                }
            };
        }

        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsPrimaryResidence
        {
            get { return _propertyDetails.IsPrimaryResidence; }
            set { _propertyDetails.IsPrimaryResidence = value; }
        }

        /// <summary>
        /// Shown only when the details model marks the question relevant and the loan is not a
        /// relevant shared-ownership case: with IsSharedOwnership relevant and true the flag is
        /// false, while a null or false value, or an irrelevant one, leaves the details model's
        /// answer in charge.
        /// </summary>
        public bool IsPrimaryResidenceVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IsPrimaryResidence)) && !(_newLoanDataModel.IsRelevant(StringFrom.Expr(() => _newLoanDataModel.IsSharedOwnership)) && _newLoanDataModel.IsSharedOwnership == true);

        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsSelfBuild
        {
            get { return _propertyDetails.IsSelfBuild; }
            set { _propertyDetails.IsSelfBuild = value; }
        }

        public bool IsSelfBuildVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IsSelfBuild));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsPrivateSale
        {
            get { return _propertyDetails.IsPrivateSale; }
            set { _propertyDetails.IsPrivateSale = value; }
        }

        public bool IsPrivateSaleVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IsPrivateSale));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsExLocalAuthority
        {
            get { return _propertyDetails.IsExLocalAuthority; }
            set { _propertyDetails.IsExLocalAuthority = value; }
        }

        public bool IsExLocalAuthorityVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IsExLocalAuthority));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsExMinistryOfDefenceOrHousingAssociation
        {
            get { return _propertyDetails.IsExMinistryOfDefenceOrHousingAssociation; }
            set { _propertyDetails.IsExMinistryOfDefenceOrHousingAssociation = value; }
        }

        /// <summary>
        /// Unlike its neighbours, the relevance key is built from the data-model member expression
        /// rather than the view-model property.
        /// </summary>
        public bool IsExMinistryOfDefenceOrHousingAssociationVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => _propertyDetails.IsExMinistryOfDefenceOrHousingAssociation));

        [Passthrough(TagNames.PropertyDetails)]
        public int? YearBuilt
        {
            get { return _propertyDetails.YearBuilt; }
            set { _propertyDetails.YearBuilt = value; }
        }

        public bool YearBuiltVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => YearBuilt));

        /// <summary>
        /// This is the details model's own shared-ownership answer, separate from the loan model's;
        /// changing it raises no notification for IsPrimaryResidenceVisible.
        /// </summary>
        [Passthrough(TagNames.PropertyDetails)]
        public bool? IsSharedOwnership
        {
            get { return _propertyDetails.IsSharedOwnership; }
            set { _propertyDetails.IsSharedOwnership = value; }
        }

        public bool IsSharedOwnershipVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IsSharedOwnership));

        /// <summary>
        /// Left empty, so local property changes need no extra handling; cross-model updates come
        /// only from the loan-model handler in the constructor.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }

    public class PropertyDetailViewModel : SubTabViewModelBase
    {
        private readonly PropertyDetails _propertyDetails;
        private readonly PropertyAddressViewModel _addressViewModel;

        public PropertyDetailViewModel(PropertyDetails propertyDetails)
        {
            _propertyDetails = RegisterDataModel(TagNames.PropertyDetails, propertyDetails);
            // The child wraps the Address of the details object as passed in, and
            // RegisterChildViewModel is given the Address property expression alongside it; the
            // field it returns is what Address exposes.
            _addressViewModel = RegisterChildViewModel(new PropertyAddressViewModel(propertyDetails.Address),
                () => Address);
        }

        public PropertyAddressViewModel Address
        {
            get { return _addressViewModel; }
        }

        [Passthrough(TagNames.PropertyDetails)]
        public int? LeaseholdRemainingTerm
        {
            get { return _propertyDetails.LeaseholdRemainingTerm; }
            set { _propertyDetails.LeaseholdRemainingTerm = value; }
        }

        public bool LeaseholdRemainingTermVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => LeaseholdRemainingTerm));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? BuiltWithinSixMonths
        {
            get { return _propertyDetails.BuiltWithinSixMonths; }
            set { _propertyDetails.BuiltWithinSixMonths = value; }
        }

        public bool BuiltWithinSixMonthsVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => BuiltWithinSixMonths));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? BuilderRegistered
        {
            get { return _propertyDetails.BuilderRegistered; }
            set { _propertyDetails.BuilderRegistered = value; }
        }

        public bool BuilderRegisteredVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => BuilderRegistered));

        /// <summary>
        /// Unlike the surrounding properties, the label lives in this view model, not the data
        /// model, and is changed through SetField with its own property expression.
        /// </summary>
        private string _builderRegisteredLabel;
        public string BuilderRegisteredLabel
        {
            get { return _builderRegisteredLabel; }
            set { SetField(ref _builderRegisteredLabel, value, () => BuilderRegisteredLabel); }
        }

        [Passthrough(TagNames.PropertyDetails)]
        public string BuilderName
        {
            get { return _propertyDetails.BuilderName; }
            set { _propertyDetails.BuilderName = value; }
        }

        public bool BuilderNameVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => BuilderName));

        [Passthrough(TagNames.PropertyDetails)]
        public bool? PropertyCustomerReceiveDiscounts
        {
            get { return _propertyDetails.PropertyCustomerReceiveDiscounts; }
            set { _propertyDetails.PropertyCustomerReceiveDiscounts = value; }
        }

        public bool PropertyCustomerReceiveDiscountsVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => PropertyCustomerReceiveDiscounts));

        [Passthrough(TagNames.PropertyDetails)]
        public int? IncentivesAmount
        {
            get { return _propertyDetails.IncentivesAmount; }
            set { _propertyDetails.IncentivesAmount = value; }
        }

        public bool IncentivesAmountVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => IncentivesAmount));


        /// <summary>
        /// Free text kept alongside the discount flag and amount; each of the three has its own
        /// visible flag, so IsRelevant decides which of them appear.
        /// </summary>
        [Passthrough(TagNames.PropertyDetails)]
        public string PropertyDiscountDetails
        {
            get { return _propertyDetails.PropertyDiscountDetails; }
            set { _propertyDetails.PropertyDiscountDetails = value; }
        }

        public bool PropertyDiscountDetailsVisible =>
            _propertyDetails.IsRelevant(StringFrom.Expr(() => PropertyDiscountDetails));

        /// <summary>
        /// Empty override: the details tab reacts to no local property changes of its own.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }

    public class ValuationViewModel : SubTabViewModelBase
    {
        private readonly Valuation _valuation;

        public ValuationViewModel(Valuation valuation)
        {
            _valuation = RegisterDataModel(TagNames.Valuation, valuation);
        }

        [Passthrough(TagNames.Valuation)]
        public ValuationType? Type
        {
            get { return _valuation.Type; }
            set { _valuation.Type = value; }
        }

        /// <summary>
        /// Exposes only the valuation type; the relevance key here is built from the data-model
        /// member expression, as with the ex-MoD flag above.
        /// </summary>
        public bool TypeVisible =>
            _valuation.IsRelevant(StringFrom.Expr(() => _valuation.Type));

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }

    /// <summary>
    /// Registers a PropertyDetails model under the same tag as the details tabs and exposes only
    /// the two annual charges, neither of which has a visible flag.
    /// </summary>
    public class TenureChargesViewModel : SubTabViewModelBase
    {
        private readonly PropertyDetails _propertyDetails;

        public TenureChargesViewModel(PropertyDetails propertyDetails)
        {
            _propertyDetails = RegisterDataModel(TagNames.PropertyDetails, propertyDetails);
        }

        /// <summary>
        /// Both charges are nullable decimals, so an unanswered charge stays null rather than
        /// becoming zero.
        /// </summary>
        [Passthrough(TagNames.PropertyDetails)]
        public decimal? AnnualGroundRent
        {
            get { return _propertyDetails.AnnualGroundRent; }
            set { _propertyDetails.AnnualGroundRent = value; }
        }

        [Passthrough(TagNames.PropertyDetails)]
        public decimal? AnnualServiceCharges
        {
            get { return _propertyDetails.AnnualServiceCharges; }
            set { _propertyDetails.AnnualServiceCharges = value; }
        }

        /// <summary>
        /// Empty override: no local change needs handling.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
