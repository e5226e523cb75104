/*
 * Holds an optional residence record: an address child built in the constructor, plus occupancy,
 * status detail, sharing, rent, move-in date, tenure and annual charge fields. Each mapped
 * property is tagged with the Faf stage, and its mapping names FormType.Faf. Node names are either
 * plain or prefixed with addressCurrentOptional. The last three properties add ProductTransfer, a
 * BuyToLet illustration type and a Dip ignore, and they drop LegacyXmlUpdate, which four of the
 * first five carry.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    public class ResidenceOptional : ModelBase
    {
        /// <summary>
        /// The address is built here with this object as its parent, so Address is non-null
        /// straight after construction; the setter can still replace it.
        /// </summary>
        public ResidenceOptional(ModelBase parent) 
            : base(parent)
        {
            this._address = new ResidenceOptionalAddress(this);
        }

        private ResidenceOptionalAddress _address;
        public ResidenceOptionalAddress Address
        {
            get { return this._address; }
            set { this.SetField(ref this._address, value, () => this.Address); }
        }

        private NatureOfOccupancy? _natureOfOccupancy;

        /// <summary>
        /// Mapped as a Value node, as are IsSharedWithApplicant2 and MonthlyRent; every other
        /// mapped property here is a Text node.
        /// </summary>
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbNatureOfOccupancyOptional", LegacyXmlDataNodeType.Value, FormType.Faf)]
        public NatureOfOccupancy? NatureOfOccupancy
        {
            get { return _natureOfOccupancy; }
            set { this.SetField(ref this._natureOfOccupancy, value, () => this.NatureOfOccupancy); }
        }

        private string _residentialStatusDetail;

        /// <summary>
        /// Allows letters, digits, spaces, apostrophes, ampersands, full stops, commas and £, up to
        /// 40 characters. The anchored pattern's * also matches empty text, so empty input is
        /// excluded by Mandatory and the Length minimum of 1, not by the pattern.
        /// </summary>
        [Faf]
        [Mandatory]
        [Length(1, 40)]
        [RegEx("[a-zA-Z0-9-' &\\.,£]+", "^[a-zA-Z0-9-' &\\.,£]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbResidentialStatusDetail", LegacyXmlDataNodeType.Text, FormType.Faf)]
        public string ResidentialStatusDetail
        {
            get { return _residentialStatusDetail; }
            set { this.SetField(ref this._residentialStatusDetail, value, () => this.ResidentialStatusDetail); }
        }

        private bool? _isSharedWithApplicant2;

        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("addressCurrentOptional.yesNoResidenceSharedWithApplicant2", LegacyXmlDataNodeType.Value, FormType.Faf)]
        public bool? IsSharedWithApplicant2
        {
            get { return _isSharedWithApplicant2; }
            set { this.SetField(ref this._isSharedWithApplicant2, value, () => this.IsSharedWithApplicant2); }
        }

        private decimal? _monthlyRent;

        /// <summary>
        /// Unlike the int amounts in this class, this is a decimal held to two places, so pence can
        /// be kept (for example 750.50). Its range uses Monetary.MinValue and MaxValue rather than
        /// the nearest-pound bounds.
        /// </summary>
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbExistingMortgageMonthlyRentOptional", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        [DecimalPrecision(2, true)]
        [Unit(UnitType.Currency)]
        public decimal? MonthlyRent
        {
            get { return _monthlyRent; }
            set { this.SetField(ref this._monthlyRent, value, () => this.MonthlyRent); }
        }

        private DateTime? _dateMovedIn;

        /// <summary>
        /// Only a lower date bound is declared here; unlike OtherProperty.FirstLetDate, this
        /// property has no DateBeforeToday attribute.
        /// </summary>
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dfDateMovedInOptional", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [DateAfter(1799, 12, 31)]
        public DateTime? DateMovedIn
        {
            get { return _dateMovedIn; }
            set { this.SetField(ref this._dateMovedIn, value, () => this.DateMovedIn); }
        }

        private PropertyTenure? _tenure;

        /// <summary>
        /// Heads the group that also covers AnnualGroundRent and AnnualServiceCharges. The group
        /// adds the ProductTransfer stage, names IllustrationType.BuyToLet alongside FormType.Faf
        /// in the mapping, and is ignored for the Dip form.
        /// </summary>
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("addressCurrentOptional.cmbExistingMortgageTenure", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Dip)]
        [Mandatory]
        public PropertyTenure? Tenure
        {
            get { return _tenure; }
            set { this.SetField(ref this._tenure, value, () => this.Tenure); }
        }

        private int? _annualGroundRent;

        /// <summary>
        /// An int, so whole pounds only, which matches the custom Mandatory message;
        /// AnnualServiceCharges below follows the same rules.
        /// </summary>
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbExistingMortgageAnnualGroundRent", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Dip)]
        [Mandatory("Please enter the yearly ground rent of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualGroundRent
        {
            get { return _annualGroundRent; }
            set { this.SetField(ref this._annualGroundRent, value, () => this.AnnualGroundRent); }
        }

        private int? _annualServiceCharges;

        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("addressCurrentOptional.tbExistingMortgageAnnualServiceCharges", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Dip)]
        [Mandatory("Please enter the yearly service charge of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualServiceCharges
        {
            get { return _annualServiceCharges; }
            set { this.SetField(ref this._annualServiceCharges, value, () => this.AnnualServiceCharges); }
        }
    }
}
