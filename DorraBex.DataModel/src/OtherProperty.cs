/*
 * Describes a property record as a Loan subtype tied to a parent model. It holds mortgage and
 * buy-to-let flags, rental income, value, repayment method, tenure, annual charges and postcode.
 * Each value lives in a private nullable field and is written only through the base SetField
 * helper, which receives the field by reference and a lambda naming the property. Attributes set
 * each field's stages (Dip, Faf, ProductTransfer), its legacy XML node name, whether the KFI form
 * skips it, and its validation rules. The first four properties have no stage or KFI attributes;
 * the later ones add both and name the BuyToLet illustration type in their mapping.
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
    /// <summary>
    /// The model-base attribute supplies the name under which the legacy XML mapping refers to this
    /// type; all loan members come from Loan.
    /// </summary>
    [LegacyXmlMappingModelBase("OtherProperty")]
    public class OtherProperty : Loan
    {
        /// <summary>
        /// The parent goes straight to Loan's constructor and no field is initialised here, so
        /// every property of this class starts as null.
        /// </summary>
        public OtherProperty(ModelBase parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Nullable, so an unanswered question (null) stays distinct from an explicit no (false).
        /// </summary>
        private bool? _hasMortgage;

        /// <summary>
        /// Unlike most later properties, this mapping names no IllustrationType, and the property
        /// has no stage or KFI-ignore attribute.
        /// </summary>
        [LegacyXmlMappingProperty("yesNoHasMortgage", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        public bool? HasMortgage
        {
            get { return _hasMortgage; }
            set
            {
                SetField(ref _hasMortgage, value, () => HasMortgage);
            }
        }

        private bool? _isBuyToLet;

        [LegacyXmlMappingProperty("yesNoIsBuyToLet", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        public bool? IsBuyToLet
        {
            get { return _isBuyToLet; }
            set
            {
                SetField(ref _isBuyToLet, value, () => IsBuyToLet);
            }
        }

        /// <summary>
        /// Has the same attribute set as HasMortgage and IsBuyToLet, and is mapped at every stage,
        /// KFI included.
        /// </summary>
        private bool? _isSelfSupportingBuyToLet;

        [LegacyXmlMappingProperty("yesNoIsSelfSupportingBuyToLet", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        public bool? IsSelfSupportingBuyToLet
        {
            get { return _isSelfSupportingBuyToLet; }
            set { this.SetField(ref this._isSelfSupportingBuyToLet, value, () => this.IsSelfSupportingBuyToLet); }
        }

        private int? _monthlyRentalIncome;

        /// <summary>
        /// Stored as int, so only whole pounds can be held. The bounds are the nearest-pound
        /// Monetary constants, not the decimal ones used for ResidenceOptional.MonthlyRent.
        /// </summary>
        [LegacyXmlMappingProperty("tbMonthlyRentalIncome", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? MonthlyRentalIncome
        {
            get { return _monthlyRentalIncome; }
            set { this.SetField(ref this._monthlyRentalIncome, value, () => this.MonthlyRentalIncome); }
        }

        private DateTime? _firstLetDate;

        /// <summary>
        /// Excluded from the KFI XML mapping, so it maps only at the other stages.
        /// Accepted dates run from 1 Jan 1800 up to the day before today.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("dfFirstLetDate", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory]
        [DateBeforeToday("The date must be before today")]
        [DateAfter(1799, 12, 31)]
        public DateTime? FirstLetDate
        {
            get { return _firstLetDate; }
            set { this.SetField(ref this._firstLetDate, value, () => this.FirstLetDate); }
        }

        private int? _propertyValue;

        /// <summary>
        /// Starts the group of properties that are tagged for the Dip, Faf and ProductTransfer
        /// stages, name IllustrationType.BuyToLet in their mapping and are skipped on the KFI form.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("tbOtherPropertyPropertyValue", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? PropertyValue
        {
            get { return _propertyValue; }
            set { this.SetField(ref this._propertyValue, value, () => this.PropertyValue); }
        }

        private RepaymentMethod? _repaymentMethod;

        /// <summary>
        /// Unlike the neighbouring fields, this one has no KFI exclusion, so it is mapped at the
        /// KFI stage as well. It is the only field in this class with
        /// LegacyXmlPadValueForTransform.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("cmbOtherPropertyRepaymentMethod", LegacyXmlDataNodeType.Text, IllustrationType=IllustrationType.BuyToLet)]
        [Mandatory]
        [LegacyXmlPadValueForTransform]
        public RepaymentMethod? RepaymentMethod
        {
            get { return _repaymentMethod; }
            set { this.SetField(ref this._repaymentMethod, value, () => this.RepaymentMethod); }
        }

        private PropertyTenure? _tenure;

        /// <summary>
        /// Tenure carries no value rules beyond Mandatory; the two annual charge properties below
        /// add whole-pound range checks.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("cmbOtherPropertyTenure", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory]
        public PropertyTenure? Tenure
        {
            get { return _tenure; }
            set { this.SetField(ref this._tenure, value, () => this.Tenure); }
        }

        private int? _annualGroundRent;

        /// <summary>
        /// The custom Mandatory message asks for whole pounds because the value is an int; a
        /// fractional amount cannot be stored here.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("tbOtherPropertyAnnualGroundRent", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory("Please enter the yearly ground rent of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualGroundRent
        {
            get { return _annualGroundRent; }
            set { this.SetField(ref this._annualGroundRent, value, () => this.AnnualGroundRent); }
        }

        /// <summary>
        /// Mirrors AnnualGroundRent in type, range, stages and mapping; only the node name and
        /// message differ.
        /// </summary>
        private int? _annualServiceCharges;

        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("tbOtherPropertyAnnualServiceCharges", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory("Please enter the yearly service charge of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AnnualServiceCharges
        {
            get { return _annualServiceCharges; }
            set { this.SetField(ref this._annualServiceCharges, value, () => this.AnnualServiceCharges); }
        }

        private string _postcode;

        /// <summary>
        /// The anchored pattern expects one or two capital letters, one or two digits and an
        /// optional letter (or the literal GIR), then a hyphen or space, one digit, and two
        /// characters that are neither digits nor C, I, K, M, O or V. For example, "AB12 3XY"
        /// matches as AB, 12, no letter, space, 3, XY; "AB12 3CY" fails on the excluded C;
        /// "AB123XY" fails for lack of a separator.
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("tbOtherPropertyPostcode", LegacyXmlDataNodeType.Text, IllustrationType = IllustrationType.BuyToLet)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Mandatory]
        [RegEx("[a-zA-Z0-9\\- ]+", "^([A-Z]{1,2}\\d{1,2}[A-Z]?|GIR)(-| )\\d{1}[^CIKMOV0-9]{2}$", "Postcode is invalid")]
        public string Postcode
        {
            get { return this._postcode; }
            set { this.SetField(ref _postcode, value, () => this.Postcode); }
        }

    }
}
