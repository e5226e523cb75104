/*
 * Holds the occupier details of a form: a count, a yes/no flag for whether any occupiers exist,
 * and a collection of Occupier entries. The collection is created once, in the constructor, and is
 * sized from the configured maximum.
 */
using System.Collections.Generic;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel
{
    public class Occupiers : ModelBase
    {
        private int? _numberOfOccupiers;
        private bool? _hasOccupiers;
        private ModelCollection<Occupier> _list;

        public Occupiers(ModelBase parent)
            : base(parent)
        {
            // When no configuration is resolved, the limit falls back to 10 occupiers.
            IDataModelConfiguration dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            int collectionLimit = dataModelConfiguration == null ? 10 : dataModelConfiguration.MaximumOccupiers;

            // The private setter is used so that the assignment goes through SetField, like the
            // other properties. Callers outside the class cannot replace the collection
            // afterwards.
            List = ModelCollection<Occupier>.CreateAndPopulate(this, 1, collectionLimit);
        }

        [Mandatory()]
        [Dip()]
        [LegacyXmlUpdate()]
        [LegacyXmlMappingProperty("cmbNumberOfOccupiers", LegacyXmlDataNodeType.Value, FormType.Dip, IllustrationType.Unknown)]
        public int? NumberOfOccupiers
        {
            get
            {
                return _numberOfOccupiers;
            }

            set
            {
                // The property expression passed here gives the base class the property name to
                // report the change under.
                SetField(ref _numberOfOccupiers, value, () => NumberOfOccupiers);
            }
        }

        [Mandatory()]
        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingProperty("yesNoAreThereAnyOccupiers", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Unknown)]
        public bool? HasOccupiers
        {
            get
            {
                return _hasOccupiers;
            }

            set
            {
                SetField(ref _hasOccupiers, value, () => HasOccupiers);
            }
        }

        [Faf]
        [ProductTransfer]
        [LegacyXmlMappingCollection("Dependants_list", FormType.Faf, IllustrationType.Unknown)]
        public ModelCollection<Occupier> List
        {
            get
            {
                return _list;
            }

            private set
            {
                SetField(ref _list, value, () => List);
            }
        }
    }
}
