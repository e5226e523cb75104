using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace DorraBex.Registration.Core.Xml
{
    /// <summary>
    /// Controls the output of an XmL fragment representing the registration core object whilst supporting
    /// the ReadXml methods.
    /// </summary>
    internal class DefaultXmlComposer : IXmlComposer
    {
        /// <summary>
        /// Writes each public property of the target object to the supplied <see cref="XmlWriter"/>.
        /// Collections are written as an element holding one <c>Value</c> element per item.
        /// </summary>
        /// <param name="writer">The writer to write to.</param>
        /// <param name="target">The object whose properties are written.</param>
        public void ComposeXml(XmlWriter writer, object target)
        {
            // Only public readable properties are written; each getter is invoked, so every one
            // must have a public get accessor.
            Type targetType = target.GetType();
            System.Reflection.PropertyInfo[] properties = targetType.GetProperties();
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                object propertyValue = property.GetGetMethod().Invoke(target, null);
                // A null value is written as an element with empty content.
                if (propertyValue == null)
                {
                    Serialize(property.Name, propertyValue, writer);
                }
                else if (typeof(ICollection).IsAssignableFrom(propertyValue.GetType()))
                {
                    ICollection collection = (ICollection) propertyValue;
                    writer.WriteStartElement(property.Name);
                    foreach (object item in collection)
                    {
                        Serialize("Value", item, writer);
                    }
                    writer.WriteEndElement();
                }
                else
                {
                    Serialize(property.Name, propertyValue, writer);
                }
            }

        }


        /// <summary>
        /// Serializes an object to a supplied <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="propertyName">The name to call the property.</param>
        /// <param name="property">The object instance.</param>
        /// <param name="writer">The writer to write to.</param>
        private void Serialize(String propertyName, object property, XmlWriter writer)
        {
            // Nested serializable objects are written by XmlSerializer under their own type name,
            // not the property name.
            if ((property != null) && (typeof(IXmlSerializable).IsAssignableFrom(property.GetType()))) 
            {
                XmlSerializer propertySerializer = new XmlSerializer(property.GetType());
                propertySerializer.Serialize(writer, property);
            }
            else if ((property != null) && (typeof(DateTime).IsAssignableFrom(property.GetType())))
            {
                DateTime dateTime = (DateTime) property;
                // The sortable format keeps seconds but drops fractions and the time zone.
                writer.WriteElementString(propertyName, dateTime.ToString("s"));
            }
            else if ((property != null) && (property is Boolean || property is bool)) 
            {
                // XmlConvert writes lowercase true and false, which the readers' boolean parsing
                // accepts.
                writer.WriteElementString(propertyName, XmlConvert.ToString((bool) property));
            }
            else
            {
                // Other values, including enums, are written with Convert.ToString, so enums
                // appear by name and can be parsed back.
                writer.WriteElementString(propertyName, Convert.ToString(property));
            }
        }

    }
}
