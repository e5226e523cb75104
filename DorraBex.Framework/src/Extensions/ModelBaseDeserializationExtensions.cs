/*
 * Fills an existing model tree from XML by reflection, matching each element's local name to a
 * public property of the current model. The public ReadXml starts the recursion with no object
 * name. Each nested object or collection recurses with its property's name, so the recursive call
 * returns when it reaches that element's end tag. Value text goes to DeserializeValue, which
 * parses strings and nullable primitives. Collection items are filled in order, adding items as
 * needed up to MaxCount, while nested objects are read into the instances their properties already
 * hold.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Extensions
{
    public static class ModelBaseDeserializationExtensions
    {
        public static void ReadXml(this ModelBase modelBase, XmlReader reader)
        {
            // A null name means the top-level loop never stops on an end tag and reads until the
            // reader has no more nodes.
            ReadXml(modelBase, reader, null);
        }

        private static void ReadXml(ModelBase modelBase, XmlReader reader, string currentObjectName)
        {
            // An empty element has no content and no end tag node, so there is nothing to read.
            if (reader.IsEmptyElement) return;

            // Only relevant, non-ignored properties with a public setter or a model type are
            // filled; ToDictionary throws if two of them share a name.
            var properties = modelBase.GetType().GetModelProperties()
                .Where(pi => modelBase.IsRelevant(pi.Name))
                .Where(pi => !pi.GetCustomAttributes(false).Any(a => a is XmlIgnoreAttribute))
                .Where(pi => pi.GetSetMethod() != null || pi.PropertyType.IsModelBase()).ToDictionary(pi => pi.Name, pi => pi);
            PropertyInfo currentProperty = null;

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // TryGetValue sets currentProperty to null for an unknown element, so the
                        // text that follows it is dropped by DeserializeValue.
                        properties.TryGetValue(reader.LocalName, out currentProperty);
                        // Empty elements are not recursed into, because they produce no EndElement
                        // node and the child loop would run on into the parent's content.
                        // Collections are tested first because the object test also accepts
                        // collection types.
                        if (ReaderHasReachedTheStartOfACollection(currentProperty) && !reader.IsEmptyElement)
                            ReadXml(currentProperty.GetValue(modelBase, null) as IModelCollection, reader, currentProperty.Name);
                        else if (ReaderHasReachedTheStartOfAnObject(currentProperty) && !reader.IsEmptyElement)
                            ReadXml(currentProperty.GetValue(modelBase, null) as ModelBase, reader, currentProperty.Name);
                        break;

                    case XmlNodeType.EndElement:
                        // Ends this level on the end tag named after the property that started it;
                        // end tags of value elements fall through.
                        if (ReaderHasReachedTheEndOfAnObject(reader, currentObjectName))
                            return;
                        break;

                    case XmlNodeType.Text:
                        // Text goes to the property of the last element seen, e.g. <Age>42</Age>
                        // for an int? Age sets 42.
                        DeserializeValue(modelBase, currentProperty, reader.Value);
                        break;
                }
            }
        }

        private static void ReadXml(IModelCollection modelCollection, XmlReader reader, string currentObjectName)
        {
            // i is the index of the next item to fill; each direct child element fills item i.
            int i = 0;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Elements beyond MaxCount are ignored, as are their children, since only
                        // the end tag named currentObjectName ends the loop. Example: with Count
                        // 1, MaxCount 2 and three item elements, the first fills item 0, the
                        // second calls Add then fills item 1, and the third is skipped.
                        if (i < modelCollection.MaxCount)
                        {
                            if (i >= modelCollection.Count) modelCollection.Add();
                            // The item's element name is passed so the item's ReadXml returns on
                            // its end tag; for an empty item element it returns at once, leaving
                            // the item unchanged.
                            ReadXml(modelCollection.InnerList.OfType<ModelCollectionItem>().Skip(i).First(), reader,
                                reader.LocalName);
                            i++;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (ReaderHasReachedTheEndOfAnObject(reader, currentObjectName))
                            return;
                        break;
                    default:
                        break;
                }
            }
        }

        private static bool ReaderHasReachedTheStartOfACollection(PropertyInfo currentProperty)
        {
            return currentProperty != null && currentProperty.PropertyType.IsModelCollection();
        }

        private static bool ReaderHasReachedTheStartOfAnObject(PropertyInfo currentProperty)
        {
            return currentProperty != null && (currentProperty.PropertyType.IsModelBase() || currentProperty.PropertyType.IsModelCollection());
        }

        private static bool ReaderHasReachedTheEndOfAnObject(XmlReader reader, string currentObjectName)
        {
            return currentObjectName != null && reader.LocalName == currentObjectName;
        }

        private static void DeserializeValue(ModelBase target, PropertyInfo property, string propertyValue)
        {
            // Elements with no matching property are ignored.
            if (property == null) return;
            // Strings are set as they are; string is not generic, so no branch below runs for it.
            if (property.PropertyType == typeof(string)) property.SetValue(target, propertyValue, null);
            // Only Nullable<T> types are parsed; properties of other non-string types get nothing
            // from the text, and a nullable of any type not listed here throws
            // InvalidOperationException.
            if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                var type = property.PropertyType.GetGenericArguments().First();
                if (type == typeof(DateTime))
                {
                    // DateTime text is read in UTC mode, matching how WriteXml writes it.
                    property.SetValue(target, XmlConvert.ToDateTime(propertyValue, XmlDateTimeSerializationMode.Utc), null);
                    return;
                }
                if (type == typeof(Int32))
                {
                    // Parse throws FormatException or OverflowException on text that is not a
                    // number or is out of range.
                    property.SetValue(target, Int32.Parse(propertyValue), null);
                    return;
                }
                if (type == typeof(Int64))
                {
                    property.SetValue(target, Int64.Parse(propertyValue), null);
                    return;
                }
                if (type == typeof(Decimal))
                {
                    // Invariant culture reads the XmlConvert form written by WriteXml, e.g. 12.50,
                    // whatever the current locale.
                    property.SetValue(target, Decimal.Parse(propertyValue, CultureInfo.InvariantCulture), null);
                    return;
                }
                if (type == typeof(UInt32))
                {
                    property.SetValue(target, UInt32.Parse(propertyValue), null);
                    return;
                }
                if (type == typeof(Boolean))
                {
                    property.SetValue(target, Boolean.Parse(propertyValue), null);
                    return;
                }
                // Enums are read from their integer text; text that is not an integer or not a
                // defined member leaves the property unchanged. Example: "2" sets the member with
                // value 2, while an undefined "7" is skipped.
                if (type.IsEnum)
                {
                    var intValue = 0;
                    if (Int32.TryParse(propertyValue, out intValue))
                    {
                        if (Enum.IsDefined(type, intValue))
                        {
                            property.SetValue(target, Enum.Parse(type, propertyValue), null);
                            return;
                        }
                    }
                }
                else throw new InvalidOperationException("Attempt to deserialise unsupported type for property: " + property.Name);

            }
        }
    }
}
