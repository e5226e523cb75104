namespace DorraBex.DataModel
{
    using Framework.Model;
    using LegacyIntegration.Attributes.Mapping;
    using RelevanceRules.Attributes;
    using DorraBex.DataModel.Enums;
    using Framework.Validation.Attributes;

    /// <summary>
    /// Financial History for No Competition Model
    /// </summary>
    public class FinancialHistory : ModelBase
    {
        #region Fields

        /// <summary>
        /// Nullable fields keep an unanswered question apart from a false or zero answer.
        /// </summary>
        private int? _howManyBtls;
        private bool? _isPortfolioLandlord;
        private CreditCommitments _creditCommitments;
        private PastArrears _arrears;
        private PastBankruptcies _bankruptcies;
        private CourtJudgements _courtJudgements;
        private OtherProperties _otherProperties;
        private Occupiers _occupiers;
        private bool? _hasMortgagedBtls;

        #endregion

        #region Constructor

        /// <summary>
        /// Every child section is built here with this model as its parent, so the section getters
        /// return non-null values after construction unless a public setter later assigns null.
        /// maxArrears is passed to PastArrears unchanged; this class puts no limit on it.
        /// </summary>
        public FinancialHistory(ModelBase parent, int maxArrears)
            : base(parent)
        {
            CreditCommitments = new CreditCommitments(this);
            Arrears = new PastArrears(this, maxArrears);
            Bankruptcies = new PastBankruptcies(this);
            CourtJudgements = new CourtJudgements(this);
            OtherProperties = new OtherProperties(this);
            // Occupiers has a private setter, so this is the only place it is assigned. The other
            // sections can be replaced from outside.
            Occupiers = new Occupiers(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Customer has mortgaged Buy to Let properties
        /// </summary>
        /// <value>The has mortgaged BTLS.</value>
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.yesNoHasMortgagedBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Kfi)]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.yesNoHasMortgagedBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Dip)]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.yesNoHasMortgagedBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Faf,
                IllustrationType.BuyToLet)]
        [Mandatory]
        public bool? HasMortgagedBtls
        {
            // Mandatory, and mapped to the same legacy node for KFI, DIP
            // and FAF buy-to-let forms. Its relevance markers are Kfi, Dip and Faf only, so it has
            // no ProductTransfer marker.
            get => _hasMortgagedBtls;
            set => SetField(ref _hasMortgagedBtls, value, () => HasMortgagedBtls);
        }

        /// <summary>
        /// How many Buy to Let mortgaged properties
        /// </summary>
        /// <value>The how many BTLS.</value>
        [Kfi]
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.tbHowManyBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Kfi)]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.tbHowManyBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Dip)]
        [LegacyXmlMappingProperty("grpbxHowManyBtls.tbHowManyBtls",
            LegacyXmlDataNodeType.Value,
                FormType.Faf,
                IllustrationType.BuyToLet)]
        [Mandatory, IntRange(1, 99)]
        public int? HowManyBtls
        {
            // Validation accepts 1 to 99 inclusive, so 0 and 100 both fail the range check.
            // Nothing in this class ties the count to HasMortgagedBtls.
            get => _howManyBtls;
            set => SetField(ref _howManyBtls, value, () => HowManyBtls);
        }

        /// <summary>
        /// Is the person a Portfolio Landlord
        /// </summary>
        /// <value>The is portfolio landlord</value>
        [Kfi]
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("yesNoPortfolioLandlord",
            LegacyXmlDataNodeType.Value,
                FormType.Kfi)]
        [LegacyXmlMappingProperty("yesNoPortfolioLandlord",
            LegacyXmlDataNodeType.Value,
                FormType.Dip)]
        [LegacyXmlMappingProperty("yesNoPortfolioLandlord",
            LegacyXmlDataNodeType.Value,
                FormType.Faf,
                IllustrationType.BuyToLet)]
        public bool? IsPortfolioLandlord
        {
            // Unlike the two BTL answers, this one has no Mandatory or range marker.
            get => _isPortfolioLandlord;
            set => SetField(ref _isPortfolioLandlord, value, () => IsPortfolioLandlord);
        }

        /// <summary>
        /// Gets or sets the credit commitments.
        /// </summary>
        /// <value>The credit commitments.</value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public CreditCommitments CreditCommitments
        {
            // This section and the ones below are skipped by legacy XML mapping for KFI
            // forms only. DIP and FAF are not excluded here.
            get => _creditCommitments;
            set => SetField(ref _creditCommitments, value, () => CreditCommitments);
        }

        /// <summary>
        /// Gets or sets the arrears.
        /// </summary>
        /// <value>The arrears.</value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public PastArrears Arrears
        {
            get => _arrears;
            set => SetField(ref _arrears, value, () => Arrears);
        }

        /// <summary>
        /// Gets or sets the bankruptcies.
        /// </summary>
        /// <value>The bankruptcies.</value>
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public PastBankruptcies Bankruptcies
        {
            // Bankruptcies is marked for ProductTransfer and KfiT7 only, not for Dip or Faf like
            // the neighbouring sections.
            get => _bankruptcies;
            set => SetField(ref _bankruptcies, value, () => Bankruptcies);
        }

        /// <summary>
        /// Gets or sets the court judgements.
        /// </summary>
        /// <value>The court judgements.</value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public CourtJudgements CourtJudgements
        {
            get => _courtJudgements;
            set => SetField(ref _courtJudgements, value, () => CourtJudgements);
        }

        /// <summary>
        /// Gets or sets the applicant's other properties.
        /// </summary>
        /// <value>The applicant's other properties.</value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public OtherProperties OtherProperties
        {
            get => _otherProperties;
            set => SetField(ref _otherProperties, value, () => OtherProperties);
        }

        /// <summary>
        /// Gets the occupiers.
        /// </summary>
        /// <value>The occupiers.</value>
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public Occupiers Occupiers
        {
            // Occupiers is the only section here without a KfiT7 marker.
            get => _occupiers;
            private set => SetField(ref _occupiers, value, () => Occupiers);
        }

        #endregion
    }
}
