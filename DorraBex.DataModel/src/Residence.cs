/*
 * Holds one residence's answers as nullable properties. Each property has a private backing field
 * and is written through ModelBase.SetField, which takes that field by ref, the new value and an
 * expression naming the property. Attributes on each property tag the stages it belongs to (Dip,
 * Faf, ProductTransfer) and declare its checks, such as mandatory, ranges, formats and date
 * limits. They also name the legacy XML field and node type it maps to for each form and
 * illustration type. The constructor hands the parent to the base class and creates the address as
 * a child of this residence. No property reads or changes another.
 */
#region

using System;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

#endregion

namespace DorraBex.DataModel
{
    /// <summary>
    /// Shared by an applicant's current and previous addresses, so IsCurrentAddress and
    /// DateMovedOut only carry stage tags for Faf. Nullable fields stay null until the applicant
    /// answers.
    /// </summary>
    public class Residence : ModelBase
    {
        #region ctor
        /// <summary>
        /// The address is created here with this residence as its parent, so Address is never null
        /// after construction unless a caller assigns null.
        /// </summary>
        public Residence(ModelBase parent) : base(parent)
        {
            // Passing this, not the constructor's parent argument, makes the residence itself the
            // parent of its address, one level below its own parent.
            _address = new ResidenceAddress(this);
        }
        #endregion

        #region Address
        private ResidenceAddress _address;

        /// <summary>
        /// Unlike the other properties, Address has only stage tags, with no Mandatory, validation
        /// or legacy mapping attribute on this property.
        /// </summary>
        [Dip]
        [Faf]
        public ResidenceAddress Address
        {
            get { return _address; }
            // The lambda must name this same property; it is passed as an expression rather than a
            // string, so a rename keeps the two in step.
            set { SetField(ref _address, value, () => Address); }
        }
        #endregion

        #region NatureOfOccupancy
        private NatureOfOccupancy? _natureOfOccupancy;

        /// <summary>
        /// A single mapping with FormType.Unknown and IllustrationType.Unknown serves both stages
        /// under one field name. Most other properties here give one mapping per form, and their
        /// Faf field name differs.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbNatureOfOccupancy", LegacyXmlDataNodeType.Value, FormType.Unknown, IllustrationType.Unknown)]
        public NatureOfOccupancy? NatureOfOccupancy
        {
            get { return _natureOfOccupancy; }
            set { SetField(ref _natureOfOccupancy, value, () => NatureOfOccupancy); }
        }
        #endregion

        #region ResidentialStatusDetail
        /// <summary>
        /// Unlike its neighbours, this property has no LegacyXmlUpdate tag. Its two mappings name
        /// the field differently per form: plain for Dip, and prefixed with addressCurrent. for
        /// Faf. For example, "Flat 3, rear" uses only allowed characters and is twelve long, so it
        /// passes both patterns and Length(1, 40), while 41 characters would fail the length check.
        /// </summary>
        private string _residentialStatusDetail;

        /// <summary>
        /// Both patterns accept only letters, digits, hyphen, apostrophe, space, ampersand, full
        /// stop, comma and the pound sign. The anchored pattern also matches an empty string, so
        /// only Length(1, 40) rejects blank input.
        /// </summary>
        [LegacyXmlMappingProperty("tbResidentialStatusDetail", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("addressCurrent.tbResidentialStatusDetail", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [Dip]
        [Faf]
        [ProductTransfer]
        [Mandatory]
        [Length(1, 40)]
        [RegEx(@"[a-zA-Z0-9-' &\.,£]+", @"^[a-zA-Z0-9-' &\.,£]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string ResidentialStatusDetail
        {
            get { return _residentialStatusDetail; }
            set { SetField(ref _residentialStatusDetail, value, () => ResidentialStatusDetail); }
        }
        #endregion

        #region IsSharedWithApplicant2
        /// <summary>
        /// This question is tagged for Dip and Faf but not ProductTransfer. It maps to a yes/no
        /// value field whose name gains the addressCurrent. prefix under Faf.
        /// </summary>
        private bool? _isSharedWithApplicant2;

        [Dip]
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoResidenceSharedWithApplicant2", LegacyXmlDataNodeType.Value, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("addressCurrent.yesNoResidenceSharedWithApplicant2", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        public bool? IsSharedWithApplicant2
        {
            get { return _isSharedWithApplicant2; }
            set { SetField(ref _isSharedWithApplicant2, value, () => IsSharedWithApplicant2); }
        }
        #endregion

        #region MonthlyRent
        private decimal? _monthlyRent;

        /// <summary>
        /// Both mappings use the same field name and pass FormType.Unknown positionally. A named
        /// attribute argument is assigned after the attribute's constructor runs, so one instance
        /// ends with FormType set to Dip and the other to Faf. Unlike the ground rent and service
        /// charge below, this amount is a decimal bounded by the Monetary MinValue and MaxValue
        /// constants rather than the nearest-pound ones.
        /// </summary>
        [Mandatory]
        [Dip]
        [Faf]
        [ProductTransfer]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        [DecimalPrecision(2, true)]
        [Unit(UnitType.Currency)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbExistingMortgageMonthlyRent", LegacyXmlDataNodeType.Value, FormType.Unknown, IllustrationType.Unknown, FormType = FormType.Dip)]
        [LegacyXmlMappingProperty("tbExistingMortgageMonthlyRent", LegacyXmlDataNodeType.Value, FormType.Unknown, IllustrationType.Unknown, FormType = FormType.Faf)]
        public decimal? MonthlyRent
        {
            get { return _monthlyRent; }
            set { SetField(ref _monthlyRent, value, () => MonthlyRent); }
        }
        #endregion

        #region IsCurrentAddress
        private bool? _isCurrentAddress;

        /// <summary>
        /// Tagged Faf without Dip, so on a Dip form this question is not part of the stage at all,
        /// while a Faf residence must answer it.
        /// </summary>
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("yesNoCurrentAddress", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        public bool? IsCurrentAddress
        {
            get { return _isCurrentAddress; }
            set { SetField(ref _isCurrentAddress, value, () => IsCurrentAddress); }
        }
        #endregion

        #region DateMovedIn
        private DateTime? _dateMovedIn;

        /// <summary>
        /// No date limit is declared here, unlike DateMovedOut. The Dip field is named dfDateMoved2
        /// while Faf uses dfDateMovedIn, and both are written as text nodes.
        /// </summary>
        [Dip]
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dfDateMoved2", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("dfDateMovedIn", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        public DateTime? DateMovedIn
        {
            get { return _dateMovedIn; }
            set { SetField(ref _dateMovedIn, value, () => DateMovedIn); }
        }
        #endregion

        #region DateMovedOut
        private DateTime? _dateMovedOut;

        /// <summary>
        /// A move-out date must fall after 31 December 1799 and before today. A value equal to
        /// today's date is rejected with the message given here.
        /// </summary>
        [Faf]
        [Mandatory]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dfDateMovedOut", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Unknown)]
        [DateBeforeToday("The date must be before today")]
        [DateAfter(1799, 12, 31)]
        public DateTime? DateMovedOut
        {
            get { return _dateMovedOut; }
            set { SetField(ref _dateMovedOut, value, () => DateMovedOut); }
        }
        #endregion

        #region Tenure
        private PropertyTenure? _tenure;

        /// <summary>
        /// LegacyXmlMappingIgnore keeps this value out of Kfi forms. Both mappings apply only under
        /// IllustrationType.BuyToLet, and the enum is written as a text node rather than a value
        /// node.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlMappingIgnore(FormType.Kfi, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("cmbExistingMortgageTenure", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.BuyToLet)]
        [LegacyXmlMappingProperty("addressCurrent.cmbExistingMortgageTenure", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [Mandatory]
        public PropertyTenure? Tenure
        {
            get { return _tenure; }
            set { SetField(ref _tenure, value, () => Tenure); }
        }
        #endregion

        #region AnnualGroundRent
        /// <summary>
        /// Held in whole pounds, so a yearly ground rent of 250.75 cannot be stored. The allowed
        /// range is 0 to 9,999,999.
        /// </summary>
        private int? _annualGroundRent;

        /// <summary>
        /// This follows the same mapping pattern as Tenure: ignored for Kfi, mapped only for
        /// IllustrationType.BuyToLet, with the addressCurrent. prefix under Faf. The Mandatory
        /// message doubles as the whole-pounds hint shown to the user, because the int field cannot
        /// keep pence.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("tbExistingMortgageAnnualGroundRent", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.BuyToLet)]
        [LegacyXmlMappingProperty("addressCurrent.tbExistingMortgageAnnualGroundRent", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [Mandatory("Please enter the yearly ground rent of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualGroundRent
        {
            get { return _annualGroundRent; }
            set { SetField(ref _annualGroundRent, value, () => AnnualGroundRent); }
        }
        #endregion

        #region AnnualServiceCharges
        /// <summary>
        /// Whole pounds, with the same range as AnnualGroundRent.
        /// </summary>
        private int? _annualServiceCharges;

        /// <summary>
        /// Matches AnnualGroundRent attribute for attribute. Only the legacy field names and the
        /// Mandatory message differ, so the two share the same nearest-pound range and Kfi
        /// exclusion.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("tbExistingMortgageAnnualServiceCharges", LegacyXmlDataNodeType.Text, FormType.Dip, IllustrationType.BuyToLet)]
        [LegacyXmlMappingProperty("addressCurrent.tbExistingMortgageAnnualServiceCharges", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.BuyToLet)]
        [Mandatory("Please enter the yearly service charge of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualServiceCharges
        {
            get { return _annualServiceCharges; }
            set { SetField(ref _annualServiceCharges, value, () => AnnualServiceCharges); }
        }
        #endregion
    }
}
