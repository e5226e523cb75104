/*
 * Defines an address model with nine properties. Each property keeps a private backing field, and
 * every write goes through the base class's SetField along with a lambda that names the property.
 * Attributes on each property declare which forms or flows it belongs to and which legacy XML node
 * carries it for a given form and Address subclass. They also declare the length, capitalisation
 * and pattern rules its text must meet. The constructor sets IsUkAddress to true when it is still
 * unset, so a new instance starts out as a UK address.
 */
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Every property here is nullable, including the Country enum and the IsUkAddress flag, so an
    /// unset value stays distinguishable from a chosen one.
    /// </summary>
    public class Address : ModelBase
    {
        /// <summary>
        /// The parent model goes straight to the ModelBase constructor, and nothing else in this
        /// class reads it.
        /// </summary>
        public Address(ModelBase parent)
            : base(parent)
        {
            // This check runs after the base constructor has finished, so a value already present
            // at that point is kept and only a null becomes true. The assignment goes through the
            // property setter, and so through SetField, rather than writing the field directly.
            if (!IsUkAddress.HasValue)
                IsUkAddress = true;
        }

        /// <summary>
        /// Backing field for IsUkAddress. It is the one property here without LegacyXmlUpdate, and
        /// it has no DIP mapping, so only its two FAF paths name it in the legacy XML.
        /// </summary>
        private bool? _isUkAddress;
        /// <summary>
        /// Mandatory, yet mapped only for contract and employer addresses on the FAF form.
        /// Property, residence and accountant addresses carry this flag only in the model.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [LegacyXmlMappingProperty("yesNoIsUkAddressContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.yesNoIsUkAddress", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]

        public bool? IsUkAddress
        {
            get { return _isUkAddress; }
            set { SetField(ref _isUkAddress, value, () => IsUkAddress); }
        }

        private string _flatFloorNumber;
        /// <summary>
        /// No length, capitalisation or pattern rule is declared for FlatFloorNumber. Its mappings
        /// cover DIP property and residence addresses and FAF current and optional residence
        /// addresses, with no contract, accountant or employer path.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbFlatFloorNumberProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbFlatFloorNumber2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbFlatFloorNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbFlatFloorNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]

        public string FlatFloorNumber
        {
            get { return _flatFloorNumber; }
            set { SetField(ref _flatFloorNumber, value, () => FlatFloorNumber); }
        }

        private string _buildingName;
        /// <summary>
        /// Mappings vary by form and subclass: DIP names carry suffixes such as Prop or 2, while
        /// FAF uses dotted paths such as addressCurrent.tbHouseName or the Contract suffix, and
        /// each entry names the DerivedType it is for. The pattern allows only letters, spaces,
        /// apostrophes, ampersands and hyphens, so "Rose Cottage" passes but "Flat 2" fails on the
        /// digit. Because of the *, an empty string also matches.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbHouseNameProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbHouseName2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbHouseName", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbHouseName", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbHouseNameContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbHouseName", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbHouseName", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 25)]
        [CamelCase]
        [RegEx(@"^[A-Za-z '&-]*$", "Incorrect format")]
        public string BuildingName
        {
            get { return _buildingName; }
            set { SetField(ref _buildingName, value, () => BuildingName); }
        }

        private string _buildingNumber;
        /// <summary>
        /// Unlike the name fields, this pattern admits digits, slashes and hyphens but no spaces.
        /// "12/3A" fits both the pattern and the six-character limit, while "12 A" fails on the
        /// space and "1234567" fails on length.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbHouseNumberProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbHouseNumber2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbHouseNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbHouseNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbHouseNumberContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbHouseNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbHouseNumber", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 6)]
        [CapitaliseFirstLetter]
        [RegEx(@"^[A-Za-z0-9\/-]*$", "Incorrect format")]
        public string BuildingNumber
        {
            get { return _buildingNumber; }
            set { SetField(ref _buildingNumber, value, () => BuildingNumber); }
        }

        private string _street;
        /// <summary>
        /// Street shares BuildingName's pattern but allows 30 characters, so "1st Avenue" is
        /// rejected for its digit, while BuildingNumber does accept digits.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStreetProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbStreet2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbStreet", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbStreet", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbStreetContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbStreet", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbStreet", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 30)]
        [CamelCase]
        [RegEx(@"^[A-Za-z '&-]*$", "Incorrect format")]
        public string Street
        {
            get { return _street; }
            set { SetField(ref _street, value, () => Street); }
        }

        private string _district;
        /// <summary>
        /// Same rules as Street: up to 30 characters of letters, spaces, apostrophes, ampersands
        /// and hyphens, with CamelCase declared.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbDistrictProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbDistrict2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbDistrict", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbDistrict", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbDistrictContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbDistrict", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbDistrict", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 30)]
        [CamelCase]
        [RegEx(@"^[A-Za-z '&-]*$", "Incorrect format")]
        public string District
        {
            get { return _district; }
            set { SetField(ref _district, value, () => District); }
        }

        private string _town;
        /// <summary>
        /// The Town pattern drops the apostrophe that Street and District allow, so "King's Lynn"
        /// fails while "Stoke-on-Trent" passes. Apart from PostalCode, Town is the only text
        /// property marked CapitaliseAllLetters.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbTownProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbTown2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbTown", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbTown", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbTownContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbTown", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbTown", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 30)]
        [CapitaliseAllLetters]
        [RegEx(@"^[A-Za-z &-]*$", "Incorrect format")]
        public string Town
        {
            get { return _town; }
            set { SetField(ref _town, value, () => Town); }
        }

        private string _county;
        /// <summary>
        /// County uses Town's pattern without apostrophes but, like Street, is marked CamelCase
        /// rather than CapitaliseAllLetters.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbCountyProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("tbCounty2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.tbCounty", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbCounty", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("tbCountyContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.tbCounty", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.tbCounty", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(0, 30)]
        [CamelCase]
        [RegEx(@"^[A-Za-z &-]*$", "Incorrect format")]
        public string County
        {
            get { return _county; }
            set { SetField(ref _county, value, () => County); }
        }

        /// <summary>
        /// Backing field for the Country enum. Unlike IsUkAddress, the constructor gives it no
        /// default, so it stays null until assigned even though the property is marked Mandatory.
        /// </summary>
        private Country? _country;
        /// <summary>
        /// Mandatory, but it has no KfiT7 attribute and no DIP mapping. It reaches the
        /// legacy forms only for contract and employer addresses, written as the field's Value
        /// rather than Text.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbCountryContract", LegacyXmlDataNodeType.Value, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.cmbCountry", LegacyXmlDataNodeType.Value, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Mandatory]
        public Country? Country
        {
            get { return _country; }
            set { SetField(ref _country, value, () => Country); }
        }

        private string _postalCode;
        /// <summary>
        /// Two patterns are given, and the second is anchored. Traced on "SW1A 1AA", it matches SW
        /// as the letters, 1 as the digit, A as the optional letter, a space as separator, 1 as the
        /// single digit, then AA as two final characters that may not be C, I, K, M, O, V or a
        /// digit. "GIR 0AA" matches through the GIR branch. "SW1A1AA" fails for lack of a
        /// separator, and a lowercase outward part such as "sw1a" fails because those letter
        /// classes are upper case only. The length range of 1 to 8 fits "SW1A 1AA" exactly.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("postcodeProp", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(PropertyAddress))]
        [LegacyXmlMappingProperty("postcode2", LegacyXmlDataNodeType.Text, formType: FormType.Dip, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrent.postcode1", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceAddress))]
        [LegacyXmlMappingProperty("addressCurrentOptional.postcode1", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ResidenceOptionalAddress))]
        [LegacyXmlMappingProperty("postcodeContract", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(ContractAddress))]
        [LegacyXmlMappingProperty("grpAccountant.accountantAddress.postcode1", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(AccountantAddress))]
        [LegacyXmlMappingProperty("grpEmployerAddress.employersAddress.postcode1", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(EmployerAddress))]
        [Length(1, 8)]
        [CapitaliseAllLetters]
        [RegEx(@"[a-zA-Z0-9\- ]+", @"^([A-Z]{1,2}\d{1,2}[A-Z]?|GIR)(-| )\d{1}[^CIKMOV0-9]{2}$", "Postcode is invalid")]
        public string PostalCode
        {
            get { return _postalCode; }
            // The setter applies none of the length, capitalisation or pattern rules declared
            // above; it passes the raw value, null included, straight to SetField.
            set { SetField(ref _postalCode, value, () => PostalCode); }
        }
    }
}
