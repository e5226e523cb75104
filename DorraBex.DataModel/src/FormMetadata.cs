namespace DorraBex.DataModel
{
    using System;
    using Enums;
    using Framework.Extensions;
    using Framework.Model;
    using LegacyIntegration.Attributes.Mapping;
    using RelevanceRules.Attributes;
    using Shared.Utilities;
    using Shared.Utilities.Enums;
    using Utilities;
    using Framework.Validation.Attributes;
    using FormType = Enums.FormType;
    using IllustrationType = Enums.IllustrationType;
    using LegacyFormType = Enums.FormType;

    /// <summary>
    /// Metadata class
    /// </summary>
    [LegacyXmlMappingModelBase("form_properties")]
    public class FormMetadata : ModelBase
    {
        #region Fields

        /// <summary>
        /// FormType and IllustrationType here are the Enums types; the mapping attributes name the
        /// same FormType as LegacyFormType.
        /// </summary>
        private FormType? _formType;
        private IllustrationType? _illustrationType;
        private Platform? _platform;
        private string _applicationNumber;
        private uint? _intermediary;
        private uint? _route;
        private string _saveId;
        private DateTime? _createdAt;
        private TransactionStatus? _transactionStatus;
        private string _kfiDocumentId;
        private string _modifiedInVersion;
        private ModelCollection<OnlineOffer> _onlineOffers;
        private bool? _isJoint;

        #endregion

        #region Constructor

        public FormMetadata(ModelBase parent)
            : base(parent)
        {
            // The offers collection is created once, here. Its private setter keeps it from being
            // replaced, so Reset leaves existing offers in place.
            OnlineOffers = ModelCollection<OnlineOffer>.CreateAndPopulate(this, 0, 30);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the backend version that the form was last modified in.
        /// </summary>
        /// <value>The modified in version.</value>
        [LegacyXmlMappingProperty("modifiedInVersion",
            LegacyXmlDataNodeType.Value)]
        public string ModifiedInVersion
        {
            get => _modifiedInVersion;
            set => SetField(ref _modifiedInVersion, value, () => ModifiedInVersion);
        }

        /// <summary>
        /// Gets or sets the platform.
        /// </summary>
        /// <value>The platform.</value>
        [LegacyXmlMappingIgnore(LegacyFormType.Kfi)]
        [LegacyXmlMappingProperty("platform",
            LegacyXmlDataNodeType.Value)]
        public Platform? Platform
        {
            // Not mapped for legacy KFI forms. Initialise overwrites this from
            // configuration on every call, so a value set here does not survive that call.
            get => _platform;
            set => SetField(ref _platform, value, () => Platform);
        }

        /// <summary>
        /// Gets or sets the type of the form.
        /// </summary>
        /// <value>The type of the form.</value>
        public FormType? FormType
        {
            get => _formType;
            set => SetField(ref _formType, value, () => FormType);
        }

        /// <summary>
        /// Gets or sets the type of the illustration.
        /// </summary>
        /// <value>The type of the illustration.</value>
        [LegacyXmlMappingModelBase("..")]
        [LegacyXmlMappingProperty("grpIllustrationType",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Kfi)]
        public IllustrationType? IllustrationType
        {
            // Mapped from grpIllustrationType for legacy KFI forms only.
            get => _illustrationType;
            set => SetField(ref _illustrationType, value, () => IllustrationType);
        }

        /// <summary>
        /// Intermediary see reference table for ID
        /// </summary>
        [Mandatory]
        [LegacyXmlMappingModelBase("..")]
        [LegacyXmlMappingProperty("cmbIntermediary",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Dip)]
        [LegacyXmlMappingProperty("cboIntermediary",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Faf)]
        [LegacyXmlMappingProperty("cboIntermediary",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Kfi)]
        public uint? Intermediary
        {
            // The legacy control name differs by form: cmbIntermediary for DIP,
            // cboIntermediary for FAF and KFI.
            get => _intermediary;
            set => SetField(ref _intermediary, value, () => Intermediary);
        }

        /// <summary>
        /// Adviser route/network see reference table for ID
        /// </summary>
        [Mandatory]
        [LegacyXmlMappingModelBase("..")]
        [LegacyXmlMappingProperty("cmbRoute",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Dip)]
        [LegacyXmlMappingProperty("cboNetwork",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Faf)]
        [LegacyXmlMappingProperty("cboNetwork",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Kfi)]
        public uint? Route
        {
            // Route is read from cmbRoute on DIP forms but from cboNetwork on FAF
            // and KFI forms.
            get => _route;
            set => SetField(ref _route, value, () => Route);
        }

        /// <summary>
        /// Reference (case Id) from central system
        /// </summary>
        [ProductTransfer]
        [KfiT7]
        [RegEx("^(?:\\d{8}|\\d{12}-\\d{3})$", "Incorrect format")]
        public string ApplicationNumber
        {
            // Example values that match the pattern: 12345678 and 123456789012-345.
            get => _applicationNumber;
            set => SetField(ref _applicationNumber, value, () => ApplicationNumber);
        }

        /// <summary>   
        /// Unique storage id allocated to Form Data by storage provider (e.g. file path or guid).
        /// SaveID cannot be changed once it has been set.
        /// </summary>
        public string SaveId
        {
            // Write-once. After the field is non-null, any further assignment throws, even one
            // that repeats the same value or passes null. Assigning null while it is still null is
            // allowed and leaves it open. Reset clears the field directly, and that is the only
            // path in this class that allows a new id afterwards.
            get => _saveId;
            set
            {
                if (_saveId != null)
                {
                    throw new InvalidOperationException("SaveId already has a value and must not now be changed");
                }

                SetField(ref _saveId, value, () => SaveId);
            }
        }

        /// <summary>
        /// Gets or sets the created on date.
        /// CreatedAt cannot be changed once it has been set.
        /// </summary>
        /// <value>The CreatedAt date.</value>
        public DateTime? CreatedAt
        {
            // Write-once, like SaveId. After a value is stored, any assignment throws, including
            // null. Reset writes the field directly to restamp it.
            get => _createdAt;
            set
            {
                if (_createdAt.HasValue)
                {
                    throw new InvalidOperationException("CreatedAt already has a value and must not now be changed");
                }

                SetField(ref _createdAt, value, () => CreatedAt);
            }
        }
        
        /// <summary>
        /// Gets or sets the modified on date.
        /// </summary>
        /// <value>The ModifiedAt date.</value>
        public DateTime? ModifiedAt { get; set; }
        
        /// <summary>
        /// Summary Status
        /// </summary>
        public SummaryStatus? SummaryStatus { get; set; }

        /// <summary>
        /// alow us to set/track applications as gone thru the system
        /// </summary>
        public TransactionStatus? TransactionStatus
        {
            get => _transactionStatus;
            set => SetField(ref _transactionStatus, value, () => TransactionStatus);
        }

        /// <summary>
        /// reference from the KFI
        /// </summary>
        [KfiT7]
        public string KfiDocumentId
        {
            get => _kfiDocumentId;
            set => SetField(ref _kfiDocumentId, value, () => KfiDocumentId);
        }

        /// <summary>
        /// Plain auto-property, like ModifiedAt and SummaryStatus, so it does not go through
        /// SetField.
        /// </summary>
        public string SubmissionMessageId { get; set; }

        [ProductTransfer]
        [KfiT7]
        public ModelCollection<OnlineOffer> OnlineOffers
        {
            get => _onlineOffers;
            private set => SetField(ref _onlineOffers, value, () => OnlineOffers);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Clears the submission values. Platform, Intermediary, Route, the form and illustration
        /// types, KfiDocumentId, IsJoint and OnlineOffers are left unchanged.
        /// </summary>
        public void Reset()
        {
            ApplicationNumber = null;
            ModifiedAt = null;
            ModifiedInVersion = null;
            SubmissionMessageId = null;
            SummaryStatus = null;
            TransactionStatus = null;
            // Written through the field because the write-once setter would throw. It is restamped
            // rather than cleared, so a following Initialise keeps this time.
            _createdAt = DateTime.UtcNow;
            // Written through the field to get round the write-once guard, so a new SaveId can be
            // assigned afterwards.
            _saveId = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialises the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        public static void Initialise(IExposeMetadata data)
        {
            // data and data.Metadata must not be null. The version and ModifiedAt are overwritten
            // on every call.
            data.Metadata.ModifiedInVersion = SystemOptions.ProductVersion.ToString();
            // Each DateTime.UtcNow call is separate, so on a first call CreatedAt can be a few
            // ticks later than ModifiedAt.
            data.Metadata.ModifiedAt = DateTime.UtcNow;

            // This check is required because CreatedAt is write-once and its setter throws if it
            // is assigned again.
            if (!data.Metadata.CreatedAt.HasValue)
            {
                data.Metadata.CreatedAt = DateTime.UtcNow;
            }

            // Defaults to None only when unset; an existing status is kept.
            if (!data.Metadata.TransactionStatus.HasValue)
            {
                data.Metadata.TransactionStatus = Shared.Utilities.Enums.TransactionStatus.None;
            }
            
            // Runs last. If the configured name is unknown it throws after the fields above have
            // already been updated.
            SetPlatform(data);
        }

        /// <summary>
        /// Sets the platform.
        /// </summary>
        /// <param name="data">The data.</param>
        private static void SetPlatform(IExposeMetadata data)
        {
            // check on whether the value is in the app config
            if (SystemOptions.Platform == null)
            {
                // When no platform is configured, the value falls back to ThickClient.
                data.Metadata.Platform = Enums.Platform.ThickClient;
            }
            else
            {
                // The name is checked before parsing so that an unknown name fails with a message
                // naming the config entry and its value. Platform keeps its previous value in that
                // case.
                if (!Enum<Platform>.IsNameDefined(SystemOptions.Platform))
                {
                    throw new InvalidOperationException("The app.config entry 'Client.Platform' contains a value '" +
                                                        SystemOptions.Platform +
                                                        "' which does not exist in the Platform enumeration.");
                }

                data.Metadata.Platform = Enum<Platform>.ParseName(SystemOptions.Platform);
            }
        }

        #endregion

        [ComputedColumn]
        [Dip]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingModelBase("..")]
        [LegacyXmlMappingProperty("grpbxJoint.yesNoJoint",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Dip)]
        [LegacyXmlMappingProperty("grpbxJointApplication.yesNoJointApplication",
            LegacyXmlDataNodeType.Value,
                LegacyFormType.Faf)]
        public bool? IsJoint
        {
            // Mapped for DIP and FAF under different control names. No mapping is
            // declared for legacy KFI forms.
            get => _isJoint;
            set => SetField(ref _isJoint, value, () => IsJoint);
        }
    }
}
