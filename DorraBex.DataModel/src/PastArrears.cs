/*
 * Models whether the applicant has been in arrears, along with a list of arrear entries, and
 * leaves both out of the KFI legacy mapping. Unlike the other history models, the list cap is
 * passed in by the caller instead of being read from configuration.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel
{
    public class PastArrears : ModelBase
    {
        public PastArrears(ModelBase parent, int maxArrears)
            : base(parent)
        {
            // No default applies here, so the caller's maxArrears is used as given.
            Arrears = ModelCollection<Arrear>.CreateAndPopulate(this, 1, maxArrears);
        }

        private bool? _hasArrears;

        /// <summary>
        /// The yes/no answer and its list are both ignored for KFI.
        /// </summary>
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("yesNoBeenInArrears")]
        [Mandatory]
        public bool? HasArrears
        {
            get { return _hasArrears; }
            set { SetField(ref _hasArrears, value, () => HasArrears); }
        }

        private ModelCollection<Arrear> _arrears;

        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingCollection("Arrears_list")]
        public ModelCollection<Arrear> Arrears
        {
            get { return _arrears; }
            private set { SetField(ref _arrears, value, () => Arrears); }
        }

        public override bool HasErrors
        {
            // Errors in any arrear entry also surface through this property.
            get { return base.HasErrors || Arrears.HasErrors; }
        }
    }
}
