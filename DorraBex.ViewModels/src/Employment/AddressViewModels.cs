/*
 * Wraps an address data model so views can bind to it: each field property reads and writes
 * straight through to the registered model, and a matching visible flag asks the model whether
 * that field is relevant. A search command sends the current street-level fields to
 * QuickAddressWrapper and copies them back only when the result is Updated.
 * PropertyAddressViewModel adds a property location on top of the same binding pattern.
 */
using System.ComponentModel;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Offline.Forms.Shared;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.Utilities.StringUtils;
using Address = DorraBex.DataModel.Address;

namespace DorraBex.ViewModels.Employment
{
    /// <summary>
    /// Extends the AddressViewModel with the location of the property.
    /// </summary>
    public class PropertyAddressViewModel : AddressViewModel
    {
        /// <summary>
        /// Kept as the derived type because the base class only holds an Address, which has no
        /// Location; it refers to the object passed in, not to whatever RegisterDataModel returned
        /// in the base.
        /// </summary>
        private readonly PropertyAddress _dataModel;

        public PropertyAddressViewModel(PropertyAddress dataModel)
            : base(dataModel)
        {
            _dataModel = dataModel;
        }

        [Passthrough(TagNames.Address)]
        public PropertyLocation? Location
        {
            get { return _dataModel.Location; }
            set { _dataModel.Location = value; }
        }

        /// <summary>
        /// Visibility is read fresh on each access from the model's IsRelevant, keyed by the name
        /// StringFrom.Expr builds from the Location expression; this class raises no change
        /// notification for it.
        /// </summary>
        public bool LocationVisible => _dataModel.IsRelevant(StringFrom.Expr(() => Location));
    }

    /// <summary>
    /// Base properties and commands for views to interact with the Address tag model.
    /// </summary>
    public class AddressViewModel : ViewModelBase
    {
        private readonly Address _dataModel;

        public ICommand AddressSearchCommand { get; set; }

        public AddressViewModel(Address dataModel)
        {
            _dataModel = RegisterDataModel(TagNames.Address, dataModel);

            // The command ignores its parameter and can always execute, so the search is available
            // whatever the fields hold.
            AddressSearchCommand = new DelegateCommand(o => VerifyAddress(), o => true);
        }

        private void VerifyAddress()
        {
            // Country is sent as null rather than taken from the Country property, and whatever
            // the call writes back into it is discarded.
            string country = null;
            // Null fields become empty strings before being passed by reference, so the verifier
            // gets no null for these seven parts; for example a null District goes in as an empty
            // string.
            var building = BuildingName ?? "";
            var buildingNum = BuildingNumber ?? "";
            var street = Street ?? "";
            var district = District ?? "";
            var town = Town ?? "";
            var county = County ?? "";
            var postalCode = PostalCode ?? "";

            var verified = QuickAddressWrapper.VerifyAddress(ref building, ref country, ref buildingNum, ref street, ref district, ref town, ref county, ref postalCode, true);
            // Only an Updated result copies the values back, and it goes through the setters, so
            // the data model changes; FlatFloorNumber and Country are not touched, and any other
            // result leaves every field as it was even if the call changed the locals.
            if (verified == QASSearchResult.Updated)
            {
                BuildingName = building;
                BuildingNumber = buildingNum;
                Street = street;
                District = district;
                Town = town;
                County = county;
                PostalCode = postalCode;
            }
        }

        /// <summary>
        /// Left empty, so a change to a local property of this view model triggers no extra work
        /// here.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        [Passthrough(TagNames.Address)]
        [Label("Is the address a UK Address?")]
        public bool? IsUkAddress
        {
            get { return _dataModel.IsUkAddress; }
            set { _dataModel.IsUkAddress = value; }
        }

        /// <summary>
        /// Each visible flag follows this pattern: it asks the data model's IsRelevant with the
        /// view-model property's name, which matches the data-model property it wraps, and is
        /// recomputed on every read.
        /// </summary>
        [CollapseWhenInvisible]
        public bool IsUkAddressVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => IsUkAddress));

        [Passthrough(TagNames.Address)]
        [Label("Flat/Floor Number")]
        public string FlatFloorNumber
        {
            get { return _dataModel.FlatFloorNumber; }
            set { _dataModel.FlatFloorNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool FlatFloorNumberVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => FlatFloorNumber));

        [Passthrough(TagNames.Address)]
        [Label("House Name")]
        public string BuildingName
        {
            get { return _dataModel.BuildingName; }
            set { _dataModel.BuildingName = value; }
        }

        [CollapseWhenInvisible]
        public bool BuildingNameVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => BuildingName));

        [Passthrough(TagNames.Address)]
        [Label("House Number")]
        public string BuildingNumber
        {
            get { return _dataModel.BuildingNumber; }
            set { _dataModel.BuildingNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool BuildingNumberVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => BuildingNumber));

        [Passthrough(TagNames.Address)]
        [Label("Street")]
        public string Street
        {
            get { return _dataModel.Street; }
            set { _dataModel.Street = value; }
        }

        [CollapseWhenInvisible]
        public bool StreetVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => Street));

        [Passthrough(TagNames.Address)]
        [Label("District")]
        public string District
        {
            get { return _dataModel.District; }
            set { _dataModel.District = value; }
        }

        [CollapseWhenInvisible]
        public bool DistrictVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => District));

        [Passthrough(TagNames.Address)]
        [Label("Town")]
        public string Town
        {
            get { return _dataModel.Town; }
            set { _dataModel.Town = value; }
        }

        [CollapseWhenInvisible]
        public bool TownVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => Town));

        [Passthrough(TagNames.Address)]
        [Label("County")]
        public string County
        {
            get { return _dataModel.County; }
            set { _dataModel.County = value; }
        }

        [CollapseWhenInvisible]
        public bool CountyVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => County));

        [Passthrough(TagNames.Address)]
        [Label("Country")]
        public Country? Country
        {
            get { return _dataModel.Country; }
            set { _dataModel.Country = value; }
        }

        [CollapseWhenInvisible]
        public bool CountryVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => Country));

        [Passthrough(TagNames.Address)]
        [Label("Postcode")]
        public string PostalCode
        {
            get { return _dataModel.PostalCode; }
            set { _dataModel.PostalCode = value; }
        }

        [CollapseWhenInvisible]
        public bool PostalCodeVisible =>
            _dataModel.IsRelevant(StringFrom.Expr(() => PostalCode));
    }
}
