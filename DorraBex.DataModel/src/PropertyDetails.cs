using System.Linq.Expressions;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>Property Details.</summary>
    /// <remarks>
    /// Including Tenure, Leasehold Details, Valuation, General Details, 
    /// Property Purchase Analysis, New Build Properties and Private Sale / 
    /// Ex-Local Authority Property.
    /// </remarks>
    public class PropertyDetails : ModelBase
    {
        /// <summary>
        /// Every value is nullable, so an unanswered question stays distinct from zero or false.
        /// Ranges, precision and mandatory checks are declared as attributes on each property, not
        /// enforced in the setters.
        /// </summary>
        private int? _propertyValue;
        private int? _discountedPurchasePrice;
        private PropertyAddress _address;
        private PropertyTenure? _tenure;
        private bool? _isPrimaryResidence;
        private decimal? _percentageToPurchase;
        private decimal? _purchasePricePortion;
        private int? _landPurchasePrice;
        private int? _buildCost;
        private decimal? _purchaseEquity;
        private decimal? _purchaseCost;
        private decimal? _annualGroundRent;
        private decimal? _annualServiceCharges;
        private int? _leaseholdRemainingTerm;
        private bool? _isLeaseBasedOnPost2010HcaModel;
        private bool? _isSelfBuild;
        private bool? _isPrivateSale;
        private bool? _isExLocalAuthority;
        private bool? _isExMinistryOfDefenceOrHousingAssociation;
        private bool? _isSharedOwnership;
        private int? _yearBuilt;
        private bool? _builtWithinSixMonths;
        private bool? _builderRegistered;
        private string _builderName;
        private bool? _propertyCustomerReceiveDiscounts;
        private int? _incentivesAmount;
        private string _propertyDiscountDetails;
        private Valuation _valuation;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDetails"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public PropertyDetails(ModelBase parent)
            : base(parent)
        {
            // Address and Valuation are created here with this instance as their parent and
            // assigned through their setters. A new PropertyDetails therefore never starts with
            // either child null, but the public setters still accept any value later.
            Address = new PropertyAddress(this);
            Valuation = new Valuation(this);
        }

        /// <summary>
        /// Property value.
        /// </summary>
        [LegacyXmlMappingProperty("txtPurchasePrice", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbPurchasePrice", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? PropertyValue
        {
            // The same value goes to txtPurchasePrice on KFI forms and to tbPurchasePrice on
            // the other forms. It carries no stage tag, and IntRange limits it to whole numbers
            // of at most seven digits, so 9999999 passes and 10000000 fails.
            get { return _propertyValue; }
            // Each setter passes the property as a lambda rather than a string, so a rename keeps
            // the name in step. The lambda must name the same property whose backing field is
            // passed by ref.
            set { SetField(ref _propertyValue, value, () => PropertyValue); }
        }

        /// <summary>
        /// 020
        /// KFI, DIP, FAF, PT
        /// 
        /// </summary>
        [LegacyXmlMappingProperty("tbPurchasePricePercentage", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbPurchasePricePercentage", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbPurchasePricePercentage", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [DecimalRange("25", "75")]
        [DecimalPrecisionRange(0, 2)]
        [Kfi]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public decimal? PercentageToPurchase
        {
            // Valid values run from 25 to 75 with at most two decimal places, so 37.5 and 62.25
            // pass while 80 or 33.333 fail. The bounds are strings because C# attribute arguments
            // cannot be decimal constants, and the same applies to every DecimalRange below.
            get { return _percentageToPurchase; }
            set { SetField(ref _percentageToPurchase, value, () => PercentageToPurchase); }
        }

        /// <summary>
        /// 030
        /// KFI, DIP, FAF, PT
        /// 
        /// </summary>
        [LegacyXmlMappingProperty("tbPurchasePricePortion", LegacyXmlDataNodeType.Text, FormType.Kfi)]
        [LegacyXmlMappingProperty("tbPurchasePricePortion", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbPurchasePricePortion", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [DecimalRange("0", "9999999")]
        [DecimalPrecision(2, false)]
        [Kfi]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public decimal? PurchasePricePortion
        {
            get { return _purchasePricePortion; }
            set { SetField(ref _purchasePricePortion, value, () => PurchasePricePortion); }
        }

        ///<summary>
        /// 040
        /// KFI, DIP, FAF
        /// 
        /// </summary>
        [LegacyXmlMappingProperty("tbLandPurchasePrice", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbLandPurchasePrice", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Residential]
        [Dip]
        [Faf]
        public int? LandPurchasePrice
        {
            // This property is tagged Residential, and it maps to DIP forms and to
            // FAF forms only for the residential illustration. BuildCost follows the
            // same pattern.
            get { return _landPurchasePrice; }
            set { SetField(ref _landPurchasePrice, value, () => LandPurchasePrice); }
        }

        /// <summary>
        /// 050
        /// KFI, DIP, FAF
        /// 
        /// </summary>
        [LegacyXmlMappingProperty("tbBuildCost", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("tbBuildCost", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Residential]
        [Dip]
        [Faf]
        public int? BuildCost
        {
            get { return _buildCost; }
            set { SetField(ref _buildCost, value, () => BuildCost); }
        }

        /// <summary>
        /// 060
        ///
        /// </summary>
        [LegacyXmlMappingProperty("tbPurchaseEquity", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [DecimalRange("0", "9999999")]
        [DecimalPrecision(2, false)]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public decimal? PurchaseEquity
        {
            // This value maps to the DIP and FAF, and the explicit ignore keeps it off KFI
            // forms. It carries no stage tag.
            get { return _purchaseEquity; }
            set { SetField(ref _purchaseEquity, value, () => PurchaseEquity); }
        }

        /// <summary>
        /// 070
        /// KFI, DIP, FAF, PT
        /// LP - This is not on the old system
        /// </summary>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [DecimalRange("0", "9999999")]
        [DecimalPrecision(2, false)]
        public decimal? PurchaseCost
        {
            // Without a LegacyXmlMappingProperty, only the stage tags and the range and precision
            // rules govern this value.
            get { return _purchaseCost; }
            set { SetField(ref _purchaseCost, value, () => PurchaseCost); }
        }

        /// <summary>
        /// 080
        /// KFI, DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("txtRTBDiscount", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("txtRTBDiscount", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [Residential]
        [Dip]
        [Faf]
        public int? DiscountedPurchasePrice
        {
            get { return _discountedPurchasePrice; }
            set { SetField(ref _discountedPurchasePrice, value, () => DiscountedPurchasePrice); }
        }

        /// <summary>
        /// 110 - 170
        /// KFI, DIP, FAF
        /// LP - The Address is not on the old system
        /// </summary>
        [KfiT7]
        [Dip]
        [Faf]
        [Kfi]
        public PropertyAddress Address
        {
            get { return _address; }
            set { SetField(ref _address, value, () => Address); }
        }

        /// <summary>
        /// 200
        /// KFI, DIP, FAF, PT
        /// 
        /// </summary>
        [LegacyXmlMappingProperty("cmbTenure", LegacyXmlDataNodeType.Value, FormType.Unknown)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public PropertyTenure? Tenure
        {
            // Tenure and the leasehold values after it (ground rent, service charges and remaining
            // term) map to the DIP and FAF only, and KFI forms ignore them. Tenure is
            // written as the selected Value, not as text.
            get { return _tenure; }
            set { SetField(ref _tenure, value, () => Tenure); }
        }

        /// <summary>
        /// 160
        /// KFI, DIP, FAF, PT
        /// </summary>
        [LegacyXmlMappingProperty("ynPrimaryResidence", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoPropertyMainResidence", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        public bool? IsPrimaryResidence
        {
            // The legacy field name differs by form: ynPrimaryResidence for DIP and
            // yesNoPropertyMainResidence for FAF under residential.
            get { return _isPrimaryResidence; }
            set { SetField(ref _isPrimaryResidence, value, () => IsPrimaryResidence); }
        }

        /// <summary>
        /// 220
        /// DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("txtAnnualGroundRent", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [Mandatory("Please enter the yearly ground rent of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [DecimalRange("0", "9999999")]
        [Dip]
        [Faf]
        public decimal? AnnualGroundRent
        {
            get { return _annualGroundRent; }
            set { SetField(ref _annualGroundRent, value, () => AnnualGroundRent); }
        }

        /// <summary>
        /// 230
        /// DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("txtAnnualServiceCharges", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [Mandatory("Please enter the yearly service charge of the applicants property.\nWhole pounds only, decimals will not be recognised.")]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [DecimalRange("0", "9999999")]
        [Dip]
        [Faf]
        public decimal? AnnualServiceCharges
        {
            get { return _annualServiceCharges; }
            set { SetField(ref _annualServiceCharges, value, () => AnnualServiceCharges); }
        }

        /// <summary>
        /// 250
        /// DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("tbRemainingTerm", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        public int? LeaseholdRemainingTerm
        {
            get { return _leaseholdRemainingTerm; }
            set { SetField(ref _leaseholdRemainingTerm, value, () => LeaseholdRemainingTerm); }
        }

        /// <summary>
        /// 260
        /// </summary>
        [LegacyXmlMappingProperty("ynIsLeaseBasedOnPost2010HCA", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlMappingProperty("ynIsLeaseBasedOnPost2010HCA", LegacyXmlDataNodeType.Text, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlUpdate]
        [Dip]
        [Faf]
        [Residential]
        public bool? IsLeaseBasedOnPost2010HcaModel
        {
            // This bool is written as a Text node, like the cb flags further down. The yes/no and
            // yn fields such as IsPrimaryResidence use Value nodes instead.
            get { return _isLeaseBasedOnPost2010HcaModel; }
            set { SetField(ref _isLeaseBasedOnPost2010HcaModel, value, () => IsLeaseBasedOnPost2010HcaModel); }
        }

        /// <summary>
        /// 270
        /// DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("cbSelfBuild", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        public bool? IsSelfBuild
        {
            get { return _isSelfBuild; }
            set { SetField(ref _isSelfBuild, value, () => IsSelfBuild); }
        }

        /// <summary>
        /// 280
        /// DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("cbPrivateSale", LegacyXmlDataNodeType.Text, FormType.Unknown)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        public bool? IsPrivateSale
        {
            get { return _isPrivateSale; }
            set { SetField(ref _isPrivateSale, value, () => IsPrivateSale); }
        }

        /// <summary>
        /// 290
        /// DIP
        /// </summary>
        [LegacyXmlMappingProperty("cbExLocalAuthority", LegacyXmlDataNodeType.Text, FormType.Dip)]
        [LegacyXmlUpdate]
        [Dip]
        public bool? IsExLocalAuthority
        {
            // The value maps only to DIP forms and is tagged for Dip alone.
            get { return _isExLocalAuthority; }
            set { SetField(ref _isExLocalAuthority, value, () => IsExLocalAuthority); }
        }

        /// <summary>
        /// 300
        /// FAF
        /// </summary>
        [LegacyXmlMappingProperty("yesNoPropertyFormerMODOrHA", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Faf]
        public bool? IsExMinistryOfDefenceOrHousingAssociation
        {
            // This is the only mapped property without LegacyXmlUpdate. It maps solely to
            // FAF forms, as a Value node.
            get { return _isExMinistryOfDefenceOrHousingAssociation; }
            set { SetField(ref _isExMinistryOfDefenceOrHousingAssociation, value, () => IsExMinistryOfDefenceOrHousingAssociation); }
        }

        /// <summary>
        /// 310
        /// KFI, DIP, FAF
        /// </summary>
        [LegacyXmlMappingProperty("cbSharedOwnership", LegacyXmlDataNodeType.Text, FormType.Unknown, IllustrationType.BuyToLet)]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [Dip]
        [Faf]
        [BuyToLet]
        public bool? IsSharedOwnership
        {
            // The legacy mapping applies only under the buy-to-let illustration,
            // and KFI forms skip it. The value is still tagged for the BuyToLet, Dip and Faf
            // stages.
            get { return _isSharedOwnership; }
            set { SetField(ref _isSharedOwnership, value, () => IsSharedOwnership); }
        }

        /// <summary>
        /// 320
        /// DIP, FAF
        /// </summary>

        [LegacyXmlMappingProperty("tbPropertyYearBuilt", LegacyXmlDataNodeType.Text, FormType.Faf)]
        [LegacyXmlUpdate]
        [IntRange(0, 9999999)]
        [Dip]
        [Faf]
        public int? YearBuilt
        {
            // This mapping has no IllustrationType argument, so it covers every FAF
            // illustration. The mappings above that pass residential are limited to that
            // illustration.
            get { return _yearBuilt; }
            set { SetField(ref _yearBuilt, value, () => YearBuilt); }
        }

        /// <summary>
        /// 330
        /// </summary>
        [LegacyXmlMappingProperty("yesNoBuiltWithin6Months", LegacyXmlDataNodeType.Value, FormType.Unknown, FormType=FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public bool? BuiltWithinSixMonths
        {
            // Each builder and incentive value from here to PropertyDiscountDetails is Mandatory
            // and tagged only for Faf. Each mapping names Unknown positionally and
            // FAF through the named FormType property.
            get { return _builtWithinSixMonths; }
            set { SetField(ref _builtWithinSixMonths, value, () => BuiltWithinSixMonths); }
        }

        /// <summary>
        /// 340
        /// </summary>
        [LegacyXmlMappingProperty("yesNoBuilderRegistered", LegacyXmlDataNodeType.Value, FormType.Unknown, FormType=FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public bool? BuilderRegistered
        {
            get { return _builderRegistered; }
            set { SetField(ref _builderRegistered, value, () => BuilderRegistered); }
        }

        /// <summary>
        /// 350
        /// </summary>
        [LegacyXmlMappingProperty("tbBuilderName", LegacyXmlDataNodeType.Text, FormType.Unknown, FormType=FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public string BuilderName
        {
            get { return _builderName; }
            set { SetField(ref _builderName, value, () => BuilderName); }
        }

        /// <summary>
        /// 360
        /// FAF
        /// </summary>
        [LegacyXmlMappingProperty("yesNoPropertyCustomerReceiveDiscounts", LegacyXmlDataNodeType.Value, FormType.Unknown, FormType= FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public bool? PropertyCustomerReceiveDiscounts
        {
            get { return _propertyCustomerReceiveDiscounts; }
            set { SetField(ref _propertyCustomerReceiveDiscounts, value, () => PropertyCustomerReceiveDiscounts); }
        }

        /// <summary>
        /// 370
        /// </summary>
        [LegacyXmlMappingProperty("tbIncentivesAmount", LegacyXmlDataNodeType.Text, FormType.Unknown, FormType=FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public int? IncentivesAmount
        {
            get { return _incentivesAmount; }
            set { SetField(ref _incentivesAmount, value, () => IncentivesAmount); }
        }

        /// <summary>
        /// 380
        /// </summary>
        [LegacyXmlMappingProperty("tbPropertyDiscountDetails", LegacyXmlDataNodeType.Text, FormType.Unknown, FormType=FormType.Faf)]
        [LegacyXmlUpdate]
        [Mandatory]
        [Faf]
        public string PropertyDiscountDetails
        {
            get { return _propertyDiscountDetails; }
            set { SetField(ref _propertyDiscountDetails, value, () => PropertyDiscountDetails); }
        }

        /// <summary>
        /// 600
        /// KFI, FAF
        /// LP - This is not on the old system
        /// </summary>
        [Kfi]
        [Faf]
        public Valuation Valuation
        {
            // The Valuation instance has this PropertyDetails as its parent from the constructor.
            // An instance assigned later comes with whatever parent it was built with.
            get { return _valuation; }
            set { SetField(ref _valuation, value, () => Valuation); }
        }
    }
}
