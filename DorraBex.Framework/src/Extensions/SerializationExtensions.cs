/*
 * Writes a model tree as XML through reflection, one element per property named after the
 * property, in the shape ReadXml reads back. Nested models recurse, and collections write one
 * element per item named after the item's runtime type. Enums carry their name and description as
 * attributes with the integer as text, and other values are written as text.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.Framework.Model;
using DorraBex.Utilities;

namespace DorraBex.Framework.Extensions
{
    public static class ModelBaseSerializationExtensions
    {
        public static void WriteXml(this ModelBase modelBase, XmlWriter writer)
        {
            // Same filter as the reader, plus getter-only properties marked with
            // SerialiseAttribute; the reader skips those, since it needs a setter.
            foreach (var property in modelBase.GetType().GetModelProperties()
                .Where(pi => modelBase.IsRelevant(pi.Name))
                .Where(pi => !pi.GetCustomAttributes(false).Any(a => a is XmlIgnoreAttribute))
                .Where(pi => pi.GetSetMethod() != null || pi.PropertyType.IsModelBase() || pi.GetCustomAttributes(false).Any(a => a is SerialiseAttribute)))
            {       
               
                writer.WriteStartElement(property.Name);
                var val = property.GetValue(modelBase, null);

                // A null value leaves an empty element, which the reader treats as no value.
                if (val != null)
                {
                    // Collections are tested before models.
                    if (val.GetType().IsModelCollection()) WriteCollectionXml(writer, (IEnumerable)val);
                    else if (val.GetType().IsModelBase()) ((ModelBase)val).WriteXml(writer);
                    
                    else if (val.GetType().IsEnum) WriteEnumValue(writer, val);
                    
                    // Ensure DateTime values write as UTC
                    else if (val is DateTime) writer.WriteString(XmlConvert.ToString((DateTime)val, XmlDateTimeSerializationMode.Utc));

                    // Decimals are written in the invariant form that ReadXml parses.
                    else if (val is decimal) writer.WriteString(XmlConvert.ToString((decimal)val));

                    else writer.WriteString(val.ToString());

                }

                writer.WriteEndElement();
            }
            
        }

        // Snapshotting should save onto the name, description and the value
        private static void WriteEnumValue(XmlWriter writer, object val)
        {
            // Attributes must be written before WriteString, since XmlWriter cannot add them once
            // text has started. The (int) cast needs an enum whose underlying type is int.
            writer.WriteAttributeString("enumName", val.ToString());
            writer.WriteAttributeString("enumDesc", EnumHelpers.GetEnumDescription((Enum)val));
            writer.WriteString(((int)val).ToString());
        }

        private static void WriteCollectionXml(XmlWriter writer, IEnumerable collection)
        {
            foreach (var item in collection.OfType<ModelCollectionItem>())
            {
                // The element is named after the item's runtime type, so ReadXml's item recursion
                // ends on this end tag.
                writer.WriteStartElement(item.GetType().Name);
                item.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Marker that makes WriteXml include a property that has no public setter.
    /// </summary>
    public class SerialiseAttribute : Attribute
    {
    }

}
