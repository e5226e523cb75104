/*
 * Holds the yes/no answer about further properties and a collection of OtherProperty entries. The
 * constructor sizes the collection from an IDataModelConfiguration resolved through the service
 * locator. HasErrors joins the base check with the collection's own check.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel
{
    public class OtherProperties : ModelBase
    {
        public OtherProperties(ModelBase parent) : base(parent)
        {
            var dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

            // If the locator returns no configuration, the limit falls back to 20.
            var maxOtherPropertyCount = dataModelConfiguration?.MaximumOtherPropertyCount ?? 20;

            Properties = ModelCollection<OtherProperty>.CreateAndPopulate(this, 1, maxOtherPropertyCount);
        }
        private bool? _hasOtherProperties;
        [LegacyXmlMappingProperty("yesNoAnyOtherProperties", LegacyXmlDataNodeType.Value)]
        [Mandatory]
        public bool? HasOtherProperties
        {
            get => _hasOtherProperties;
            set => SetField(ref _hasOtherProperties, value, () => HasOtherProperties);
        }

        private ModelCollection<OtherProperty> _properties;
        [LegacyXmlMappingCollection("OtherProperty_list")]
        public ModelCollection<OtherProperty> Properties
        {
            get => _properties;
            // The setter is private, so within this class only the constructor assigns the
            // collection.
            private set => SetField(ref _properties, value, () => Properties);
        }

        /// <summary>
        /// An error from the collection makes HasErrors true even when this object's own checks
        /// pass.
        /// </summary>
        public override bool HasErrors => base.HasErrors || Properties.HasErrors;
    }
}
