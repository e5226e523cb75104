using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Xml;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Utility;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.DataModel.LegacyIntegration
{
    /// <summary>
    /// Two-way binding between a ModelBase tree and its legacy XML form document. Collections are
    /// sized and wired first, then every primitive property is loaded from the XML and hooked for
    /// value and relevance changes.
    /// </summary>
    public static class LegacyModelBinding
    {
        /// <summary>
        /// Binds the legacy xml updates.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="legacyXmlModel">The form's xml model</param>
        /// <param name="formType">Type of the form.</param>
        /// <param name="illustrationType">Type of the illustration.</param>
        /// <param name="changeCallback">Event to be fired when legacy model field changes</param>
        /// <param name="ignoreMissingXmlMappings">Ignore any properties/collections that do not map to part of the legacy xml form</param>
        public static void BindLegacyUpdates(this ModelBase model, XmlNode legacyXmlModel, FormType formType, IllustrationType illustrationType, Action<XmlNode> changeCallback, bool ignoreMissingXmlMappings = false)
        {
            // Collections with no legacy XPath for this form and illustration type are skipped
            // entirely, with no sizing and no event hooks.
            model.ForEachCollection((collection, propertyInfo) =>
                                        {
                                            if (LegacyModelXPathGenerator.GetLegacyXmlPath(collection as ModelBase, formType, illustrationType) == null)
                                            {
                                                return;
                                            }

                                            // if the property has legacy mapping attributes, size the collection to the legacy nodes
                                            var mappingAttribute = LegacyModelXPathGenerator
                                                .GetLegacyXmlMappingAttribute<LegacyXmlMappingCollectionAttribute>(propertyInfo, formType, illustrationType, ((ModelBase)collection).Parent.GetType());

                                            // Sizing only happens when the property carries a
                                            // collection mapping attribute that is not marked
                                            // IgnoreMapping; other mapped collections still get
                                            // the change handlers below.
                                            if (mappingAttribute != null && !mappingAttribute.IgnoreMapping)
                                            {
                                                // If propertyInfo has LegacyXmlMapping attribute, the item collection must have an XPath set
                                                var collectionXPath = LegacyModelXPathGenerator
                                                    .GetLegacyXmlPath(collection.InnerList.Cast<ModelBase>().ToArray()[0], formType, illustrationType);

                                                // The item XPath is built from the first item, so
                                                // the collection must already hold at least one item
                                                // when binding starts.
                                                if (collectionXPath == null)
                                                {
                                                    throw new NullReferenceException("Collection of type '" + collection.GetType().GetGenericArguments().Single() + "' produced a empty XPath node. Have you remembered to annotate the ModelCollectionItem and the Property to the collection?");
                                                }

                                                // strip last nth-child bit off the xpath as this will no longer be required
                                                var collectionNodesXPath = collectionXPath.Substring(0, collectionXPath.LastIndexOf("[", StringComparison.Ordinal));
                                                // Only nodes with no in_scope attribute or
                                                // in_scope='1' count. For example, "/a/b[1]" becomes
                                                // "/a/b[not(@in_scope) or @in_scope='1']", and three
                                                // matching nodes give a collection of three.
                                                var inScopeCollectionXPath = collectionNodesXPath + "[not(@in_scope) or @in_scope='1']";

                                                var legacyNodes = legacyXmlModel.SelectNodes(inScopeCollectionXPath);
                                                // An empty result still leaves one item, because the
                                                // first item is needed as the template for XPaths
                                                // and for cloning new XML nodes.
                                                collection.Count = legacyNodes.Count == 0 ? 1 : legacyNodes.Count;
                                            }

                                            // Collections marked with
                                            // LegacyXmlIgnoreCollectionEventsAttribute keep their
                                            // XML node count fixed, so adding or removing items
                                            // does not clone or delete nodes.
                                            if (!propertyInfo.GetCustomAttributes(typeof(LegacyXmlIgnoreCollectionEventsAttribute), false).Any())
                                            {
                                                // This runs while the collection is changing, before
                                                // the change is applied. An added item's node is
                                                // therefore cloned before the item's own bindings
                                                // look it up.
                                                collection.CollectionChanging += (sender, args) =>
                                                {
                                                    switch (args.Action)
                                                    {
                                                        case NotifyCollectionChangingAction.Add:
                                                            // The first item's node is always the clone source.
                                                            // The copy is appended after the last sibling, with
                                                            // its values cleared.
                                                            var xpath = LegacyModelXPathGenerator.GetLegacyXmlPath(collection.InnerList.Cast<ModelBase>().ToArray()[0], formType, illustrationType);

                                                            CloneLegacyXmlNode(xpath, legacyXmlModel);
                                                            break;

                                                        case NotifyCollectionChangingAction.Move:
                                                            // Move announces a removal (the item then goes to the end).
                                                            // The XPath of the item being removed is resolved
                                                            // while the item is still in the collection, so its
                                                            // position-based path still points at its own node.
                                                            var path = LegacyModelXPathGenerator.GetLegacyXmlPath((ModelCollectionItem)args.ChangingItem, formType, illustrationType);
                                                            var node = legacyXmlModel.SelectSingleNode(path);
                                                            if (node == null)
                                                            {
                                                                throw new NullReferenceException("Cannot delete item from xml since it does not exist at xpath : " + path);
                                                            }

                                                            if (node.ParentNode == null)
                                                            {
                                                                throw new NullReferenceException("'legacyFieldNode' does not have a parent node for xpath : " + path);
                                                            }

                                                            // Deleting any referring elements in the legacy xml also -- This will help these elements not to propagate to the new xml form
                                                            node.ParentNode.RemoveChild(node);
                                                            // Once the node is gone, the later sibling nodes
                                                            // shift down one position, which keeps them in step
                                                            // with the item indexes in the model.
                                                            break;
                                                    }
                                                };
                                            }

                                            // When a new item is added to collection we create a new node, need to sync with the framework's relevance
                                            // When either a value changes or collection itself (when first instantiated) set scope to everything in the new model item
                                            (collection as INotifyCollectionChanged).CollectionChanged += UpdateXmlFieldScopeForNewModelItem(legacyXmlModel, formType, illustrationType, ignoreMissingXmlMappings);

                                            // Needs to be set within section for collection, but based on collection so unclean but effective
                                            ((ModelBase)collection).Parent.RelevanceChanged += (source, propertyName) =>
                                            {
                                                // Only bother checking updates to this collection
                                                if (propertyName != ((ModelBase)collection).PropertyNameOnParent)
                                                {
                                                    // The parent raises this event for all of its
                                                    // properties, so only the property holding this
                                                    // collection is handled here.
                                                    return;
                                                }

                                                var xpath = LegacyModelXPathGenerator.GetLegacyXmlPath((ModelBase)collection, formType, illustrationType);
                                                var legacyNode = legacyXmlModel.SelectSingleNode(xpath);
                                                if (legacyNode == null)
                                                {
                                                    throw new NullReferenceException("The xpath '" + xpath + "' did not find a valid node in the XML model.");
                                                }

                                                // The scope follows the parent's relevance for the
                                                // property named by propertyInfo.
                                                XmlUtils.SetNodeScope(legacyNode, ((ModelBase)collection).Parent.IsRelevant(propertyInfo.Name));
                                            };
                                        });

            // Each primitive property is processed once. Passing true appears to make the walk go
            // into nested models, which is why ModelBase-typed properties are skipped below.
            model.ForEachProperty((modelBase, propertyInfo) =>
                                      {
                                            // only bind legacy updates for primitive property types. ModelBase properties will be visited on their own so should not be double bound.
                                            if (propertyInfo.PropertyType.IsModelBase())
                                            {
                                                return;
                                            }

                                            // A null or empty path means this property has no
                                            // legacy field for the current form and illustration
                                            // type.
                                            var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(modelBase, propertyInfo.Name, formType, illustrationType);

                                            if (string.IsNullOrEmpty(legacyXmlPath))
                                            {
                                                return;
                                            }

                                            // Loading reads from the XML into the model. A missing
                                            // node leaves the model value as it is, but change
                                            // handlers are still attached, and those can create a
                                            // missing text node later.
                                            var initialLegacyXmlNode = legacyXmlModel.SelectSingleNode(legacyXmlPath);

                                            if (initialLegacyXmlNode != null)
                                            {
                                                // The model is set before the handlers below are
                                                // attached, so loading does not write the value
                                                // straight back to the XML.
                                                ValueTransfer.SetModelValue(propertyInfo, modelBase, initialLegacyXmlNode.Value);
                                                SyncLegacyScopeAndFrameworkRelevanceForNode(initialLegacyXmlNode);
                                                // This adds the enumName and enumDesc attributes to
                                                // an existing node at load time, not only after
                                                // edits.
                                                SyncFrameworkEnumMetadataToLegacyXml(modelBase, propertyInfo, initialLegacyXmlNode);
                                            }

                                            modelBase.PropertyChanged += (sender, args) =>
                                                                            {
                                                                                // Only effect the updates for the property passed in
                                                                                if (args.PropertyName != propertyInfo.Name || !((ModelBase)sender).IsRelevant(args.PropertyName))
                                                                                {
                                                                                    // An irrelevant property never writes its value to
                                                                                    // the XML. Its scope is handled by the relevance
                                                                                    // handler instead.
                                                                                    return;
                                                                                }

                                                                                // The path is rebuilt on every change because a
                                                                                // collection item's position, and therefore its
                                                                                // XPath, can shift after removals.
                                                                                var legacyNodePath = LegacyModelXPathGenerator.GetLegacyXmlPath(sender as ModelBase, args.PropertyName, formType, illustrationType);
                                                                                var legacyNode = GetLegacyXmlNode(legacyXmlModel, legacyNodePath);

                                                                                if (legacyNode == null)
                                                                                {
                                                                                    if (ignoreMissingXmlMappings)
                                                                                    {
                                                                                        return;
                                                                                    }
                                                                                    throw new NullReferenceException("The legacy xpath '" + legacyNodePath + "' created from type '" + ((ModelBase)sender).GetType().Name +
                                                                                                        "' and property '" + args.PropertyName +
                                                                                                        "' did not match an element in the xml model. " +
                                                                                                        "This is probably because a legacy mapping attribute has been defined on this property but it should be filtered out by form or illustration type.");
                                                                                }

                                                                                // This writes the framework value in legacy text
                                                                                // form. A null value is written as "{null}".
                                                                                legacyNode.Value = LegacyModelBindingHelpers.GetModelValueForLegacy(propertyInfo, modelBase, legacyNodePath);
                                                                                // The enum metadata must follow the value write so
                                                                                // that enumName and enumDesc match the integer just
                                                                                // stored.
                                                                                SyncFrameworkEnumMetadataToLegacyXml(modelBase, propertyInfo, legacyNode);
                                                                            };

                                            modelBase.RelevanceChanged += (sender, propertyName) =>
                                                                            {
                                                                                if (propertyName != propertyInfo.Name)
                                                                                {
                                                                                    return;
                                                                                }

                                                                                var legacyNodePath = LegacyModelXPathGenerator.GetLegacyXmlPath((ModelBase)sender, propertyName, formType, illustrationType);
                                                                                var legacyNode = GetLegacyXmlNode(legacyXmlModel, legacyNodePath);

                                                                                if (legacyNode == null)
                                                                                {
                                                                                    if (ignoreMissingXmlMappings)
                                                                                    {
                                                                                        return;
                                                                                    }

                                                                                    throw new NullReferenceException("The legacy xpath '" + legacyNodePath + "' created from type '" + ((ModelBase)sender).GetType().Name +
                                                                                                                "' and property '" + propertyName +
                                                                                                                "' did not match an element in the xml model. " +
                                                                                                                "This is probably because a legacy mapping attribute has been defined on this property but it should be filtered out by form or illustration type.");
                                                                                }

                                                                                // Scope attributes sit on the field element, so a
                                                                                // text or @value node is first lifted to its owner.
                                                                                XmlUtils.SetNodeScope(GetFieldNodeIfValueNode(legacyNode), ((ModelBase)sender).IsRelevant(propertyName));
                                                                            };

                                            // Add event handler for calculation callbacks set in fnAfterHandler and fnOnBlurHandler tags of FML.
                                            if (propertyInfo.GetCustomAttributes(typeof(LegacyXmlUpdateAttribute), true).Any())
                                            {
                                                // The instance is not stored; it is expected to
                                                // register itself when constructed.
                                                new LegacyXmlUpdateCallback(legacyXmlModel, modelBase, propertyInfo.Name, changeCallback,
                                                    formType, illustrationType);
                                            }
                                      }, true);
        }

        /// <summary>
        /// New collection items have cloned nodes marked out of scope, so each mapped field's scope
        /// is set from the new item's relevance. Only the first item in NewItems is handled.
        /// </summary>
        private static NotifyCollectionChangedEventHandler UpdateXmlFieldScopeForNewModelItem(XmlNode legacyXmlModel, FormType formType, IllustrationType illustrationType, bool ignoreMissingXmlMappings)
        {
            return (sender, e) =>
                (e.NewItems?[0] as ModelBase)?.ForEachProperty(
                (m, i) =>
                {
                    // check for legacy mapping
                    var legacyNodePath = LegacyModelXPathGenerator.GetLegacyXmlPath(m, i.Name, formType, illustrationType);
                    // Properties with no mapping are skipped here, and missing nodes are skipped
                    // below whatever ignoreMissingXmlMappings says.
                    if (legacyNodePath == null)
                    {
                        return;
                    }

                    var legacyNode = GetLegacyXmlNode(legacyXmlModel, legacyNodePath);
                    if (legacyNode == null)
                    {
                        return;
                    }

                    // use collection item scope
                    XmlUtils.SetNodeScope(GetFieldNodeIfValueNode(legacyNode), m.IsRelevant(i.Name));
                }, true);
        }

        /// <summary>
        /// Returns the node at the path. For a ".../text()" path whose text node does not exist
        /// yet, this creates an empty text node under the parent and returns it. Returns null
        /// otherwise.
        /// </summary>
        private static XmlNode GetLegacyXmlNode(XmlNode legacyXmlModel, string legacyXmlPath)
        {
            var xmlNode = legacyXmlModel.SelectSingleNode(legacyXmlPath);
            if (xmlNode != null)
            {
                return xmlNode;
            }

            // NOTE! A text node may not exist despite framework model instantiation, 
            // Create a new text node to override value of specified nodes! 

            if (legacyXmlPath.EndsWith("/text()"))
            {
                // The path is cut at the last "/text()" to reach the owning element. If that
                // element is also missing, the result is null.
                xmlNode = legacyXmlModel.SelectSingleNode(legacyXmlPath.Substring(0, legacyXmlPath.LastIndexOf("/text()", StringComparison.Ordinal)));
                return xmlNode?.AppendChild(xmlNode.OwnerDocument.CreateTextNode(string.Empty));
            }

            return null;
        }

        private static void CloneLegacyXmlNode(string nodeToClone, XmlNode xmlModel)
        {
            var firstLegacyNode = xmlModel.SelectSingleNode(nodeToClone);
            if (firstLegacyNode == null)
            {
                // An add needs an existing template node to clone; there is none for this path.
                throw new NullReferenceException("XPath '" + nodeToClone + "' returned no results.");
            }

            // Important to note that we clone data before we bind the new data.
            // If we bind the new data to the original framework object the binding to the legacy node will occur when the item is added to the collection.
            // We dont want this to happen as it will make the node in scope.
            var clonedLegacyNode = firstLegacyNode.Clone();

            // select any attributes or elements which hold value (no textnode values, inline text)
            var valueAttributes = clonedLegacyNode.SelectNodes("//field/@value|//field/text()");
            // These nodes are selected from the clone, before unwanted children are removed.
            if (valueAttributes == null)
            {
                throw new NullReferenceException("Failed to find nodes for XPath '//field/@value|//field/text()'");
            }

            // Since we clone, we also clone reference elements within the node! Remove them!
            RemoveUnwantedChildElements(clonedLegacyNode);

            // Before we bind, we want to clear out the values of the data after cloning
            // This is to ensure that any subsequent calculations do not have a knock-on effect on data
            NullXmlElementValues(valueAttributes);

            // The clone is appended as the last child of the template's parent, so it must come
            // after the other siblings to match the new item's position.
            if (firstLegacyNode.ParentNode == null)
            {
                throw new NullReferenceException("'firstLegacyNode' does not have a parent node.");
            }

            firstLegacyNode.ParentNode.AppendChild(clonedLegacyNode);
        }

        /// <summary>
        /// Sets each selected value node to xmlData.NullValue so the cloned item starts empty.
        /// </summary>
        private static void NullXmlElementValues(XmlNodeList valueAttributes)
        {
            for (int i = 0; i < valueAttributes.Count; ++i)
            {
                valueAttributes[i].Value = xmlData.NullValue;
            }
        }

        /// <summary>
        /// In each element that has a mgr_name attribute and is not a field, every child after the
        /// first is removed. Those children are treated as stale reference data copied by the
        /// clone.
        /// </summary>
        private static void RemoveUnwantedChildElements(XmlNode clonedNode)
        {
            // When cloning we are only concerned with data above the field parent node.

            // Select any node which end in not mgr_name e.g.: appLiability, appProduct but not
            var selectNodes = clonedNode.SelectNodes("//*[not(self::field)][@mgr_name]/*[position() != 1]");

            // Check exception because xpath may be badly formed which will also return null!!
            if (selectNodes == null)
            {
                // No matches means there is nothing to strip.
                return;
            }

            // for each child of this element (if above the field element it must be referencing, therefore stale, data)
            for (int i = 0; i < selectNodes.Count; ++i)
            {
                // If node has parent (can't be top level of xml model as xpath starts //) then remove the child node
                var parentNode = selectNodes[i].ParentNode;
                if (parentNode != null)
                {
                    parentNode.RemoveChild(selectNodes[i]);
                }
            }
        }

        /// <summary>
        /// Maps an attribute to its owner element and a text node to its parent element; any other
        /// node is returned as it is.
        /// </summary>
        public static XmlNode GetFieldNodeIfValueNode(XmlNode node)
        {
            // Some xpath's return values, such as ending with "/text() or /@value"
            // Get the parent field node
            var fieldNode = node;

            if (node.NodeType == XmlNodeType.Attribute)
            {
                fieldNode = ((XmlAttribute)node).OwnerElement;
            }
            else if (node.NodeType == XmlNodeType.Text)
            {
                fieldNode = node.ParentNode;
            }

            return fieldNode;
        }

        /// <summary>
        /// Loading a value from a node marks its field as in scope.
        /// </summary>
        public static void SyncLegacyScopeAndFrameworkRelevanceForNode(XmlNode xmlNode)
        {
            XmlUtils.EnsureNodeInScope(GetFieldNodeIfValueNode(xmlNode));
        }

        /// <summary>
        /// Runs only for nullable enum properties. A null value writes empty enumName and enumDesc
        /// attributes.
        /// </summary>
        public static void SyncFrameworkEnumMetadataToLegacyXml(ModelBase modelBase, PropertyInfo propertyInfo, XmlNode xmlNode)
        {
            // If the property is a nullable enum, update the legacy model to include the 
            // corresponding enum name and description
            if (!propertyInfo.PropertyType.IsNullableEnum()) return;

            var value = propertyInfo.GetValue(modelBase, null);

            XmlUtils.CreateOrUpdateAttribute(xmlNode, "enumName",
                value == null ? string.Empty : value.ToString());

            XmlUtils.CreateOrUpdateAttribute(xmlNode, "enumDesc",
                value == null ? string.Empty : EnumHelpers.GetEnumDescription((Enum)value));
        }
    }
}
