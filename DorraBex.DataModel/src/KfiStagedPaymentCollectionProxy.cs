/*
 * Presents the Amount values of a staged-payment collection as nine flat, numbered properties so
 * that legacy form fields tbStagedPaymentAmount1 to 9 can bind to them by name. Each
 * PaymentAmountN property reads and writes item N-1 of AllItemsForLegacy directly and keeps no
 * copy of its own. The constructor builds a map from proxy names to collection items and
 * subscribes to each item's ErrorsChanged. When an item reports a change in its Amount errors, the
 * change is raised again under the matching proxy name, and GetErrors uses the map to answer
 * queries for those names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Offline.Storage;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel
{
    public class KfiStagedPaymentCollectionProxy : ModelBase
    {
        private ModelCollection<StagedPayment> _stagedPaymentCollection;
        /// <summary>
        /// Keyed by proxy name, for example "PaymentAmount3", mapping to the item at index 2. It is
        /// filled only in the constructor, so items added to the collection later are not in it.
        /// </summary>
        private Dictionary<string, StagedPayment> _propertyNameToCollectionItemMap = new Dictionary<string, StagedPayment>();

        public KfiStagedPaymentCollectionProxy(ModelBase parent, ModelCollection<StagedPayment> stagedPaymentCollection)
            : base(parent)
        {
            _stagedPaymentCollection = stagedPaymentCollection;

            // Keys are made for as many items as the collection holds at this point, not for the
            // nine properties, so the map and the properties agree only for indices 0 to 8.
            for (int i = 0; i < _stagedPaymentCollection.AllItemsForLegacy.Count; i++)
            {
                StagedPayment collectionStagedPayment = _stagedPaymentCollection.AllItemsForLegacy[i];
                _propertyNameToCollectionItemMap[GetProxyPropertyNameForCollectionIndex(i)] = collectionStagedPayment;
                // Without this subscription, an Amount validation change on an item would not
                // reach anything bound to the proxy's PaymentAmountN name.
                collectionStagedPayment.ErrorsChanged += (sender, args) => HandleStagedPaymentErrorsChanged(sender, args);
            }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount1", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount1
        {
            // Fixed index 0. This getter and setter need the collection to hold at least one item,
            // and the later properties need correspondingly more.
            get { return _stagedPaymentCollection.AllItemsForLegacy[0].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[0].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount2", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount2
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[1].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[1].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount3", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount3
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[2].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[2].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount4", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount4
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[3].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[3].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount5", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount5
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[4].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[4].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount6", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount6
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[5].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[5].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount7", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount7
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[6].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[6].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount8", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount8
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[7].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[7].Amount = value; }
        }

        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount9", LegacyXmlDataNodeType.Value, FormType.Kfi, IllustrationType.Unknown)]
        public int? PaymentAmount9
        {
            get { return _stagedPaymentCollection.AllItemsForLegacy[8].Amount; }
            set { _stagedPaymentCollection.AllItemsForLegacy[8].Amount = value; }
        }

        private void HandleStagedPaymentErrorsChanged(object sender, DataErrorsChangedEventArgs args)
        {
            StagedPayment collectionStagePayment = (StagedPayment)sender;

            // Only Amount errors are re-raised, because Amount is the only item property the proxy
            // exposes. Errors on other properties of the item are ignored here.
            if (args.PropertyName == StringFrom.Expr(() => collectionStagePayment.Amount))
            {
                // The position is looked up at the moment of the event rather than captured at
                // subscription, so the name follows the item's current index.
                int indexOfStagePayment = _stagedPaymentCollection.AllItemsForLegacy.IndexOf(collectionStagePayment);
                // Reverses the 1-based naming. An item found at index 4 is raised as
                // "PaymentAmount5", matching the property that reads AllItemsForLegacy[4].
                string proxyPropertyName = GetProxyPropertyNameForCollectionIndex(indexOfStagePayment);
                OnErrorsChanged(proxyPropertyName);
            }
        }

        private string GetProxyPropertyNameForCollectionIndex(int collectionItemIndex)
        {
            // Proxy names are 1-based while collection indices are 0-based: index 0 gives
            // "PaymentAmount1" and index 8 gives "PaymentAmount9".
            return "PaymentAmount" + (collectionItemIndex + 1);
        }

        /// <summary>
        /// Returns only the Amount errors of the mapped item. A property name not in the map, such
        /// as null or an unrelated name, gets an empty error set.
        /// </summary>
        public override IEnumerable GetErrors(string propertyName)
        {
            StagedPayment collectionItem;
            if (string.IsNullOrEmpty(propertyName) || !_propertyNameToCollectionItemMap.TryGetValue(propertyName, out collectionItem))
            {
                return new object[0];
            }
            // The item is asked using the same Amount property name that
            // HandleStagedPaymentErrorsChanged compares against, so notifications and queries
            // refer to the same errors.
            return collectionItem.GetErrors(StringFrom.Expr(() => collectionItem.Amount));
        }
    }
}
