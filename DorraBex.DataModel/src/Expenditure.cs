/*
 * Holds monthly outgoings as nullable whole-pound amounts, plus one shared ownership rent held as
 * a decimal. Each property stores into its private field through SetField. Attributes alone decide
 * which form tags apply, which legacy XML node the property maps to, and which range validates it.
 * The first seven amounts carry legacy mappings for DIP and FAF and are ignored for KFI. Ground
 * rent, service charge and the three remaining-debt amounts declare no legacy mapping at all.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.DataModel.Enums;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    public class Expenditure : ModelBase
    {
        /// <summary>
        /// The int? type lets an unanswered amount stay null rather than reading as a zero
        /// outgoing.
        /// </summary>
        private int? _housekeeping;

        /// <summary>
        /// The legacy ignore is set for KFI through the named FormType argument. The same
        /// node name is mapped on two forms, and on the FAF only for IllustrationType.Residential.
        /// Keep both node names in step when renaming.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsHousekeeping", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsHousekeeping", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Housekeeping
        {
            get { return _housekeeping; }
            // Every setter in this class passes SetField a lambda for its own property, so a
            // pasted setter needs its lambda renamed as well as its field.
            set { SetField(ref _housekeeping, value, () => Housekeeping); }
        }

        private int? _household;

        /// <summary>
        /// This follows the same pattern as Housekeeping: a DIP mapping with no illustration type,
        /// a FAF mapping only for residential illustrations, and a legacy ignore for KFI.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsTaxUtilities", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsTaxUtilities", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Household
        {
            get { return _household; }
            set { SetField(ref _household, value, () => Household); }
        }

        private int? _travel;

        /// <summary>
        /// Travel repeats the Housekeeping attribute set exactly. Its node name appears twice, and
        /// both copies must change together.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsTravel", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsTravel", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Travel
        {
            get { return _travel; }
            set { SetField(ref _travel, value, () => Travel); }
        }

        private int? _investments;

        /// <summary>
        /// The IntRange bounds use the nearest-pound constants, which suit whole-pound values. The
        /// decimal limits in Monetary apply to SharedOwnershipRent instead.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsInvestInsure", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsInvestInsure", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Investments
        {
            get { return _investments; }
            set { SetField(ref _investments, value, () => Investments); }
        }

        private int? _childSupport;

        /// <summary>
        /// Unlike the other outgoings, the FAF mapping for this field has no illustration type
        /// argument.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsChildMaint", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsChildMaint", LegacyXmlDataNodeType.Value, FormType.Faf)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? ChildSupport
        {
            get { return _childSupport; }
            set { SetField(ref _childSupport, value, () => ChildSupport); }
        }

        private int? _childcare;

        /// <summary>
        /// Childcare keeps the Residential restriction on its FAF mapping, unlike ChildSupport just
        /// above.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsChildcare", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsChildcare", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Childcare
        {
            get { return _childcare; }
            set { SetField(ref _childcare, value, () => Childcare); }
        }

        /// <summary>
        /// This is the only decimal in the class, so it can hold pence where the other outgoings
        /// hold whole pounds.
        /// </summary>
        private decimal? _sharedOwnershipRent;

        /// <summary>
        /// It is tagged Residential instead of ProductTransfer and KfiT7, so it has Dip and Faf but
        /// not the two tags the other outgoings share. DecimalPrecision(2, true) limits it to two
        /// decimal places.
        /// </summary>
        [Residential]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingIgnore(default(FormType), FormType = FormType.Kfi)]
        [LegacyXmlMappingProperty("outsSharedOwnershipRent", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("outsSharedOwnershipRent", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [Mandatory]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        [DecimalPrecision(2, true)]
        public decimal? SharedOwnershipRent
        {
            get { return _sharedOwnershipRent; }
            set { SetField(ref _sharedOwnershipRent, value, () => SharedOwnershipRent); }
        }

        private int? _groundRent;

        /// <summary>
        /// From here down, the properties have no Dip, Faf or legacy XML attributes. Each has only
        /// the ProductTransfer and KfiT7 tags, Mandatory, and the whole-pound range, and none of
        /// them declares a legacy node name.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? GroundRent
        {
            get { return _groundRent; }
            set { SetField(ref _groundRent, value, () => GroundRent); }
        }

        private int? _serviceCharge;

        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set { SetField(ref _serviceCharge, value, () => ServiceCharge); }
        }

        private int? _remainingCardDebt;

        /// <summary>
        /// The three remaining-debt properties carry identical attributes and differ only in their
        /// field and property names.
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? RemainingCardDebt
        {
            get { return _remainingCardDebt; }
            set { SetField(ref _remainingCardDebt, value, () => RemainingCardDebt); }
        }

        private int? _remainingLoanDebt;

        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? RemainingLoanDebt
        {
            get { return _remainingLoanDebt; }
            set { SetField(ref _remainingLoanDebt, value, () => RemainingLoanDebt); }
        }

        private int? _remainingMortgageDebt;

        [ProductTransfer]
        [KfiT7]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? RemainingMortgageDebt
        {
            get { return _remainingMortgageDebt; }
            set { SetField(ref _remainingMortgageDebt, value, () => RemainingMortgageDebt); }
        }

        /// <summary>
        /// The constructor only hands the parent to ModelBase. Unlike the collection-holding
        /// models, it builds no children, so every amount starts null.
        /// </summary>
        public Expenditure(ModelBase parent)
            : base(parent)
        {
        }
    }
}
