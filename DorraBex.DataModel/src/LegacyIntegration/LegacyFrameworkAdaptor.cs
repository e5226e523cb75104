/*
 * Connects a model tree to a legacy XML form document through XPath strings. The constructor
 * requires form and illustration types on the metadata, builds an index from XPaths to model
 * properties, binds legacy updates with the supplied change callback, and then strips the errors
 * child from each mapped field. After that, the legacy side updates or queries single fields by
 * XPath: each call normalises the path, looks it up in the shared index and answers from the
 * model, falling back to valid, relevant or an empty message when the path is unmapped.
 * TransformLegacyMappedFieldValues is separate and zero-pads marked values in a data node.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Utility;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.LegacyIntegration
{
    public class LegacyFrameworkAdaptor : DorraBex.Shared.Utilities.DataModel.ILegacyFrameworkAdaptor
    {
        /// <summary>
        /// Built once in the constructor and then only read by every XPath lookup.
        /// </summary>
        private readonly LegacyModelBaseIndexer _legacyModelBaseIndexer;

        public LegacyFrameworkAdaptor(ModelBase model, FormMetadata formMetadata, XmlNode legacyXmlModel, Action<XmlNode> legacyFormDataChange, bool ignoreMissingXmlMappings = false)
        {
            // Both nullable types must be set before the helpers convert them; otherwise
            // construction stops here, before any index or binding is created.
            if (!formMetadata.FormType.HasValue
                || !formMetadata.IllustrationType.HasValue)
            {
                throw new InvalidOperationException("Cannot configure mappings since either FormType or IllustrationType do not have a value");
            }

            var formType = LegacyModelBindingHelpers.GetFormType(formMetadata);
            var illustrationType = LegacyModelBindingHelpers.GetIllustrationType(formMetadata);

            _legacyModelBaseIndexer = new LegacyModelBaseIndexer(model, formType, illustrationType);

            LegacyModelBinding.BindLegacyUpdates(model, legacyXmlModel, formType, illustrationType, legacyFormDataChange,
                                                 ignoreMissingXmlMappings);

            // Only fields whose model property yields a mapped XPath lose their errors child;
            // unmapped fields keep theirs.
            RemoveLegacyErrorNodes(legacyXmlModel, model, formMetadata);
        }

        public void LegacyModelChanged(string legacyXPath, String value)
        {
            // Passed by ref, so the local path may gain "/text()"; an unmapped path makes the
            // update a no-op.
            var modelBaseProperty = GetModelBaseProperty(ref legacyXPath);

            if (modelBaseProperty == null)
            {
                // No mapping to a model base property
                return;
            }

            ValueTransfer.SetModelValue(modelBaseProperty.PropertyInfo,
                                           modelBaseProperty.ModelBase, value);
        }

        public bool IsFieldValid(string legacyXPath)
        {
            var modelBaseProperty = GetModelBaseProperty(ref legacyXPath);

            if (modelBaseProperty == null)
            {
                // No mapping to model base property
                return true;
            }

            return !modelBaseProperty.ModelBase.HasError(modelBaseProperty.PropertyInfo.Name);
        }

        public bool IsRelevant(string legacyXPath)
        {
            var modelBaseProperty = GetModelBaseProperty(ref legacyXPath);

            if (modelBaseProperty == null)
            {
                // No mapping to model base property
                return true;
            }

            return modelBaseProperty.ModelBase.IsRelevant(modelBaseProperty.PropertyInfo.Name);
        }

        public string GetError(string legacyXPath)
        {
            var modelBaseProperty = GetModelBaseProperty(ref legacyXPath);

            if (modelBaseProperty == null)
            {
                // No mapping to model base property
                return String.Empty;
            }

            // Casts each error to string and takes the first, or an empty string when there are
            // none: errors "A" and "B" give "A".
            return 
                (from string validationMessage in modelBaseProperty.ModelBase.GetErrors(modelBaseProperty.PropertyInfo.Name)
                select validationMessage).DefaultIfEmpty(String.Empty).First();
        }

        public void TransformLegacyMappedFieldValues(XmlNode dataNode, ModelBase model, FormMetadata formMetadata)
        {
            var formType = LegacyModelBindingHelpers.GetFormType(formMetadata);
            var illustrationType = LegacyModelBindingHelpers.GetIllustrationType(formMetadata);

            model.ForEachProperty((modelBase, propertyInfo) =>
            {
                // Only properties carrying the padding attribute are processed.
                var attrs = propertyInfo.GetCustomAttributes(typeof (LegacyXmlPadValueForTransformAttribute), false);

                if (! attrs.Any())
                {
                    return;
                }

                // Irrelevant properties keep their XML value unchanged, as do properties with no
                // XPath or with no matching node under dataNode.
                if (!modelBase.IsRelevant(propertyInfo.Name))
                {
                    return;
                }

                var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(modelBase, propertyInfo.Name, formType, illustrationType);

                if (legacyXmlPath == null)
                {
                    return;
                }

                XmlNode node = dataNode.SelectSingleNode(legacyXmlPath);

                if (node == null)
                {
                    return;
                }

                // Left-pads to at least two characters: "7" becomes "07", "" becomes "00", while
                // "12" and "123" stay as they are.
                node.Value = node.Value.PadLeft(2, '0');
            }, true);
        }

        private LegacyModelBaseIndexer.ModelBaseProperty GetModelBaseProperty(ref string legacyXPath)
        {
            // A path ending in a predicate such as "form/field[2]" becomes "form/field[2]/text()"
            // before the lookup, and the rewritten path is written back to the caller; the lookup
            // result is null when no model property is mapped.
            if (legacyXPath.EndsWith("]"))
            {
                legacyXPath = legacyXPath + "/text()";
            }

            return _legacyModelBaseIndexer.GetModelBase(legacyXPath);
        }

        /// <summary>
        /// Removes any error nodes from the mapped fields
        /// </summary>
        private static void RemoveLegacyErrorNodes(XmlNode xmlModel, ModelBase model, FormMetadata formMetadata)
        {
            var formType = LegacyModelBindingHelpers.GetFormType(formMetadata);
            var illustrationType = LegacyModelBindingHelpers.GetIllustrationType(formMetadata);

            // For each property in the model tree, the errors child of its mapped field element is
            // removed.
            model.ForEachProperty((modelBase, propertyInfo) =>
            {
                // get the mapping xpath
                var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(modelBase, propertyInfo.Name, formType, illustrationType);

                // Properties with no mapping, or an empty one, leave the XML untouched.
                if (String.IsNullOrEmpty(legacyXmlPath))
                {
                    return;
                }

                // get xml node from mapping xpath
                XmlNode node;

                // handle attribute mappings - they will end with '/text()'
                if (legacyXmlPath.EndsWith("/text()"))
                {
                    // Cuts at the last "/text()", so "data/field/@value/text()" selects
                    // "data/field/@value", the node that owns the text.
                    var index = legacyXmlPath.LastIndexOf("/text()", StringComparison.Ordinal);
                    var parsedLegacyXmlPath = legacyXmlPath.Substring(0, index);
                    node = xmlModel.SelectSingleNode(parsedLegacyXmlPath);
                }
                else
                {
                    node = xmlModel.SelectSingleNode(legacyXmlPath);
                }

                if (node == null)
                {
                    return;
                }

                // An attribute node holds no child elements, so the search moves to its owning
                // element, which must be named field or construction fails with an exception
                // naming the path.
                if (node.NodeType == XmlNodeType.Attribute)
                {
                    node = node.SelectSingleNode("parent::field");
                    if (node == null)
                    {
                        throw new NullReferenceException(("The parent field for " + legacyXmlPath + "' could not be found."));
                    }
                }

                // get error node and delete
                var errorNode = node.SelectSingleNode("errors");
                // Only the first errors child is removed; a field without one is left as it is.
                if (errorNode != null)
                {
                    node.RemoveChild(errorNode);
                }
            }, true);
        }
    }
}
