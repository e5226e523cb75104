namespace DorraBex.DataModel
{
    #region Using Directives


    using DorraBex.Framework.Utility;
    using Enums;
    using RelevanceRules.Attributes;
    using Framework.Model;
    using LegacyIntegration.Attributes;
    using LegacyIntegration.Attributes.Mapping;

    #endregion

    /// <summary>
    /// Defines a property address model.
    /// </summary>
    public class PropertyAddress : Address
    {
        #region Fields

        private PropertyLocation? _location;
        private KfiPropertyLocation? _kfiLocation;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PropertyAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public PropertyAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Location.
        /// </summary>
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbPropertyIn", LegacyXmlDataNodeType.Value, FormType.Dip, IllustrationType.Unknown)]
        [LegacyXmlMappingProperty("cmbPropertyIn", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        public PropertyLocation? Location
        {
            // Location maps to the legacy "cmbPropertyIn" field on both the DIP and FAF
            // forms, so a change here reaches both.
            get { return this._location; }
            // Setting Location does not update KfiLocation; the two are stored separately and must
            // be kept consistent by the caller.
            set { this.SetField(ref this._location, value, () => this.Location); }
        }

        /// <summary>
        /// Gets or sets KFI Location.
        /// </summary>
        [Kfi]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cboCountryOfProperty", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public KfiPropertyLocation? KfiLocation
        {
            // KfiLocation uses its own enum and feeds "cboCountryOfProperty" only on the
            // KFI form, so the offer form never reads Location.
            get { return this._kfiLocation; }
            // SetField goes through the model base, so a change here follows the same path as the
            // other model properties.
            set { this.SetField(ref this._kfiLocation, value, () => this.KfiLocation); }
        }
        #endregion
    }
}
