/*
 * Builds XPath strings that locate a model object, or one of its properties, inside a legacy XML
 * document, using mapping attributes chosen by form type and illustration type. The public entry
 * points first check that a mapping exists. The two GetLegacyXmlPathInner overloads then recurse
 * upward through Parent and PropertyNameOnParent. Each level adds an element name, a 1-based
 * collection item step, or a field[@name] step ending in text() or @value. CombineXPath joins the
 * steps and turns the whole path null if any step is null, so an ignored level hides everything
 * below it; CollapseParents then removes "element/.." pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.DataModel.Enums;
using System.Text;

namespace DorraBex.DataModel.LegacyIntegration
{
    public static class LegacyModelXPathGenerator
    {
        /// <summary>
        /// Returns null for a null model or when no model-base mapping applies. A root model needs
        /// a mapping on its own type, and an item held directly in a model collection needs one on
        /// the collection's first generic argument. Any other nested model is resolved as the
        /// property it occupies on its parent.
        /// </summary>
        public static string GetLegacyXmlPath(this ModelBase model, FormType formType = FormType.Unknown, IllustrationType illustrationType = IllustrationType.Unknown)
        {
            if (model == null)
            {
                return null;
            }

            if (model.Parent == null)
            {
                var mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(model.GetType(), formType, illustrationType);
                if (mapping == null)
                    return null;

                return GetLegacyXmlPathInner(model, formType, illustrationType);
            }

            if (model.Parent.GetType().IsModelCollection())
            {
                // The collection type is assumed to be generic with the element type as its first
                // argument; the item's own runtime type is not consulted here.
                var mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(model.Parent.GetType().GetGenericArguments()[0], formType, illustrationType);
                if (mapping == null)
                    return null;

                return GetLegacyXmlPathInner(model, formType, illustrationType);
            }

            // This routes through the property overload, so the result is the parent's path down
            // to this model's element.
            return CollapseParents(GetLegacyXmlPath(model.Parent, model.PropertyNameOnParent, formType, illustrationType));
        }

        /// <summary>
        /// GetMapping acts only as a gate. An ignore attribute makes it return non-null, but the
        /// inner call then returns null for that property, so the final result is still null.
        /// </summary>
        public static string GetLegacyXmlPath(this ModelBase model, string propertyName, FormType formType = FormType.Unknown, IllustrationType illustrationType = IllustrationType.Unknown)
        {
            if (GetMapping(model, propertyName, formType, illustrationType)==null)
                return null;
            
            return CollapseParents(GetLegacyXmlPathInner(model, propertyName, formType, illustrationType));
        }

        /// <summary>
        /// Finds the attribute that decides whether a property has any legacy location. An ignore
        /// attribute wins outright. Otherwise a property mapping is tried, then a collection
        /// mapping for collection-typed properties, where IgnoreMapping yields null. Last comes a
        /// model-base mapping, first on the property and then on the property's type.
        /// </summary>
        private static LegacyXmlMappingAttribute GetMapping(ModelBase model, string propertyName, FormType formType, IllustrationType illustrationType)
        {
            LegacyXmlMappingAttribute mapping;
            // When the model is itself a collection, propertyName is never looked up, and the
            // answer comes from the element type's mapping.
            if (model.GetType().IsModelCollection())
            {
                mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(model.GetType().GetGenericArguments()[0], formType, illustrationType);
                if (mapping == null)
                    return null;
            }
            else
            {
                // A property name that does not exist on the runtime type is reported as an
                // exception, not as null.
                var prop = model.GetType().GetProperty(propertyName);
                if (prop == null)
                    throw new NullReferenceException("The propertyName '" + propertyName + "' could not be found on the type '" + model.GetType().Name + "'");
                mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingIgnore>(prop, formType, illustrationType, model.GetType());
                if (mapping != null)
                    return mapping;
                mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingPropertyAttribute>(prop, formType, illustrationType, model.GetType());
                if (mapping == null && prop.PropertyType.IsModelCollection())
                {
                    mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingCollectionAttribute>(prop, formType, illustrationType, model.GetType());
                    if (mapping != null && ((LegacyXmlMappingCollectionAttribute)mapping).IgnoreMapping)
                        return null;
                }
                if (mapping == null && prop.PropertyType.IsModelBase())
                {
                    mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(prop, formType, illustrationType, model.GetType()) ??
                              GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(prop.PropertyType, formType, illustrationType);
                }
            }
            return mapping;
        }

        private static string GetLegacyXmlPathInner(ModelBase model, string propertyName, FormType formType, IllustrationType illustrationType)
        {
            if (model == null)
            {
                return string.Empty;
            }

            var prop = model.GetType().GetProperty(propertyName);
            if (prop == null)
                throw new NullReferenceException("The propertyName '" + propertyName + "' could not be found on the type '" + model.GetType().Name + "'. The property name on parent is " + model.PropertyNameOnParent);

            LegacyXmlMappingAttribute mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingIgnore>(prop, formType, illustrationType, model.GetType());
            if (mapping != null)
                return null;

            if (prop.PropertyType.IsModelCollection())
            {
                var elementName = string.Empty;
                mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingCollectionAttribute>(prop, formType, illustrationType, model.GetType());
                // A collection with IgnoreMapping or no attribute contributes an empty name, and
                // CombineXPath drops empty segments, so its items sit directly under the owner's
                // element.
                if (mapping != null && !((LegacyXmlMappingCollectionAttribute)mapping).IgnoreMapping)
                {
                    elementName = mapping.ElementName;
                }

                return CombineXPath(GetLegacyXmlPathInner(model, formType, illustrationType),
                    elementName);
            }

            
            if (prop.PropertyType.IsModelBase())
            {
                var elementName = string.Empty;
                // An attribute on the property overrides the one declared on the property's type,
                // so the same model type can appear under different element names.
                mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(prop, formType, illustrationType, model.GetType()) ??
                          GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(prop.PropertyType, formType, illustrationType);
                if (mapping != null)
                {
                    elementName = mapping.ElementName;
                }

                return CombineXPath(GetLegacyXmlPathInner(model, formType, illustrationType),
                    elementName);
            }

            // A plain property with no property mapping has no legacy location, and the null
            // spreads through every enclosing CombineXPath.
            var mappingProp = GetLegacyXmlMappingAttribute<LegacyXmlMappingPropertyAttribute>(prop, formType, illustrationType, model.GetType());
            if (mappingProp == null)
                return null;

            var modelNodeName = string.Empty;
            // An optional model-base attribute on a plain property inserts a wrapping element. For
            // example, ElementName "Address" and property ElementName "Street" with DataNodeType
            // Text give "Address/field[@name='Street']/text()".
            var modelNodeMapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(prop, formType, illustrationType, model.GetType());
            if (modelNodeMapping != null)
            {
                modelNodeName = modelNodeMapping.ElementName + "/";
            }

            var fieldNameXPathPart = string.Format("{0}field[@name='{1}']", modelNodeName, mappingProp.ElementName);
            var dataNode = string.Empty;
            // Any DataNodeType other than Text or Value leaves dataNode empty, so the path stops
            // at the field element.
            switch (mappingProp.DataNodeType)
            {
                case LegacyXmlDataNodeType.Text:
                    dataNode = "text()";
                    break;
                case LegacyXmlDataNodeType.Value:
                    dataNode = "@value";
                    break;
            }

            // Because && binds tighter than ||, this reads as "no parent, or a collection item
            // inside a collection". In those cases the model's own path, including any item index,
            // is the prefix. Otherwise the prefix comes from the parent and the property this
            // model occupies on it.
            if (model.Parent == null || model is ModelCollectionItem && model.Parent is IModelCollection)
            {
                return CombineXPath(GetLegacyXmlPathInner(model, formType, illustrationType),
                    fieldNameXPathPart,
                    dataNode);
            }

            return CombineXPath(GetLegacyXmlPathInner(model.Parent, model.PropertyNameOnParent, formType, illustrationType),
                fieldNameXPathPart,
                dataNode);
        }

        /// <summary>
        /// Builds the path of the model object itself. A collection item gets an indexed step under
        /// its collection's owner. A nested model is resolved as the property it occupies on its
        /// parent. A root gets its own model-base element name, or an empty name if it has no
        /// mapping.
        /// </summary>
        private static string GetLegacyXmlPathInner(ModelBase model, FormType formType, IllustrationType illustrationType)
        {
            if (model == null)
            {
                return string.Empty;
            }

            string xpath = string.Empty;
            if (model is ModelCollectionItem && model.Parent != null && model.Parent is IModelCollection)
            {
                xpath = GetCollectionPath((ModelCollectionItem) model, formType, illustrationType);

                // Uses the grandparent with the collection's property name, so the collection
                // element name (added in the property overload) comes before the item step. For
                // example, root "Policy", collection element "Drivers" and the second item with
                // element "Driver" give "Policy/Drivers/Driver[2]".
                return CombineXPath(GetLegacyXmlPathInner(model.Parent.Parent, model.Parent.PropertyNameOnParent, formType, illustrationType),
                    xpath);
            }

            if (model.Parent != null)
            {
                return CombineXPath(GetLegacyXmlPathInner(model.Parent, model.PropertyNameOnParent, formType, illustrationType),
                    xpath);
            }

            var mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(model.GetType(), formType, illustrationType);
            if (mapping != null)
            {
                xpath = mapping.ElementName;
            }

            // Only a root reaches this line, so model.Parent is null and the recursive call
            // returns an empty string, leaving just the root's element name.
            return CombineXPath(GetLegacyXmlPathInner(model.Parent, formType, illustrationType),
                xpath);
        }

        /// <summary>
        /// Returns the indexed step for one collection item, or null when the collection property
        /// is ignored. A missing collection attribute throws, because the item cannot be placed
        /// without one.
        /// </summary>
        private static string GetCollectionPath(ModelCollectionItem modelCollectionItem, FormType formType, IllustrationType illustrationType)
        {
            if (!(modelCollectionItem.Parent is IModelCollection))
                return string.Empty;

            var parent = modelCollectionItem.Parent;
            // The position comes from the item's place in InnerList, so reordering the collection
            // changes the generated path.
            var index = ((IModelCollection)parent).InnerList.Cast<ModelCollectionItem>().ToList().IndexOf(modelCollectionItem);

            var prop = parent.Parent.GetType().GetProperty(parent.PropertyNameOnParent);
            if (prop == null)
                throw new NullReferenceException("Cannot find collection with property name '" + parent.PropertyNameOnParent + "' on type '" +
                                                 parent.Parent.GetType().Name);
            var mapping = GetLegacyXmlMappingAttribute<LegacyXmlMappingIgnore>(prop, formType, illustrationType, parent.Parent.GetType());
            if (mapping != null)
                return null;

            var mappingCollection = GetLegacyXmlMappingAttribute<LegacyXmlMappingCollectionAttribute>(prop, formType, illustrationType, parent.Parent.GetType());
            if (mappingCollection == null)
                throw new NullReferenceException("Cannot find a '" + typeof (LegacyXmlMappingCollectionAttribute).Name + "' on the collection property '" + parent.PropertyNameOnParent + "' on type '" + parent.Parent.GetType().Name + "'. Either add the attribute or filter out the property using Form/Illustration Type and " + typeof (LegacyXmlMappingIgnore).Name + ".");
            // With IgnoreMapping only the first item maps, and it adds an empty step that shares
            // the owner's path. Every other item returns null and so has no legacy location.
            if (mappingCollection.IgnoreMapping)
            {
                if (((IModelCollection)parent).InnerList.Cast<ModelCollectionItem>().ToList().IndexOf(modelCollectionItem) != 0)
                    return null;

                return string.Empty;
            }
            var mappingModel = GetLegacyXmlMappingAttribute<LegacyXmlMappingModelBaseAttribute>(modelCollectionItem.GetType(), formType, illustrationType);
            if (mappingModel == null)
                return string.Empty;
            var elementName = mappingModel.ElementName;
            // XPath positions start at 1, so the zero-based list index is shifted. For example,
            // index 0 becomes "Element[1]".
            return string.Format("{0}[{1}]", elementName, index + 1);
        }

        /// <summary>
        /// GetCustomAttributes(true) also collects attributes inherited from base types, and
        /// passing the type itself as modelType lets attributes scoped by DerivedType be matched.
        /// </summary>
        internal static T GetLegacyXmlMappingAttribute<T>(Type modelType, FormType formType, IllustrationType illustrationType) where T : LegacyXmlMappingAttribute
        {
            return GetLegacyXmlMappingAttribute<T>(modelType.GetCustomAttributes(true).OfType<T>().ToList(), formType, illustrationType, modelType);
        }

        internal static T GetLegacyXmlMappingAttribute<T>(PropertyInfo propertyInfo, FormType formType, IllustrationType illustrationType, Type modelType) where T : LegacyXmlMappingAttribute
        {
            return GetLegacyXmlMappingAttribute<T>(propertyInfo.GetCustomAttributes(true).OfType<T>().ToList(), formType, illustrationType, modelType);
        }

        /// <summary>
        /// Picks one attribute through eight ordered tries. First come attributes whose DerivedType
        /// equals modelType: exact form and illustration, then form with Unknown illustration, then
        /// Unknown form with the illustration, then both Unknown. The same four tries are then
        /// repeated for DerivedType typeof(object). Within each try, the first matching attribute
        /// in list order wins.
        /// </summary>
        private static T GetLegacyXmlMappingAttribute<T>(IEnumerable<LegacyXmlMappingAttribute> customAttributes, FormType formType, IllustrationType illustrationType, Type modelType)
                where T: LegacyXmlMappingAttribute
        {
            // Materialises the sequence once so that the repeated FirstOrDefault scans do not
            // enumerate it again.
            var attributes = customAttributes as IList<LegacyXmlMappingAttribute> ?? customAttributes.ToList();
            if (!attributes.Any())
                return null;


            var mapping = attributes
                .FirstOrDefault(m => m.FormType == formType && m.IllustrationType == illustrationType && m.DerivedType == modelType) as T;

            if (mapping == null)
            {
                mapping = attributes
                    .FirstOrDefault(
                        m =>
                            m.FormType == formType && m.IllustrationType == IllustrationType.Unknown && m.DerivedType == modelType) as T;

                if (mapping == null)
                {
                    mapping = attributes
                        .FirstOrDefault(
                            m => m.FormType == FormType.Unknown && m.IllustrationType == illustrationType && m.DerivedType == modelType) as T;
                    if (mapping == null)
                    {
                        mapping = attributes
                            .FirstOrDefault(
                                m => m.FormType == FormType.Unknown && m.IllustrationType == IllustrationType.Unknown && m.DerivedType == modelType) as T;

                        if (mapping == null)
                        {
                            mapping = attributes
                                .FirstOrDefault(
                                    m =>
                                        m.FormType == formType && m.IllustrationType == illustrationType && m.DerivedType == typeof(object)) as T;

                            if (mapping == null)
                            {
                                mapping = attributes
                                    .FirstOrDefault(
                                        m =>
                                            m.FormType == formType && m.IllustrationType == IllustrationType.Unknown &&
                                            m.DerivedType == typeof (object)) as T;

                                if (mapping == null)
                                {
                                    mapping = attributes
                                        .FirstOrDefault(
                                            m =>
                                                m.FormType == FormType.Unknown && m.IllustrationType == illustrationType &&
                                                m.DerivedType == typeof (object)) as T;
                                    if (mapping == null)
                                    {
                                        mapping = attributes
                                            .FirstOrDefault(
                                                m =>
                                                    m.FormType == FormType.Unknown &&
                                                    m.IllustrationType == IllustrationType.Unknown &&
                                                    m.DerivedType == typeof(object)) as T;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return mapping;
        }

        private static string CombineXPath(params string[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var value in values)
            {
                if (value == null)
                    return null;
                if (sb.Length > 0 && !string.IsNullOrEmpty(value))
                    sb.Append("/");
                sb.Append(value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Remove "elem1/elem2/../" instances in the xpath by merging the elements into a collapsed absolute path
        /// </summary>
        /// <param name="xpath">The path to simplify</param>
        /// <returns>The simplified path</returns>
        private static string CollapseParents(string xpath)
        {
            // Paths without ".." are returned unchanged, and so are null or empty ones.
            if (string.IsNullOrEmpty(xpath) || xpath.IndexOf("..") < 0)
                return xpath;

            var parts = xpath.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i] == "..")
                {
                    // nuke the occurrence and the element before it
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (!string.IsNullOrEmpty(parts[j]))
                        {
                            parts[j] = null;
                            parts[i] = null;
                            break;
                        }
                    }
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i] != null)
                {
                    sb.Append(parts[i]);
                    // Whether a separator follows is decided by array position, not by whether any
                    // later part survived.
                    if (i < parts.Length - 1)
                        sb.Append("/");
                }
            }
            return sb.ToString();
        }
    }
}
