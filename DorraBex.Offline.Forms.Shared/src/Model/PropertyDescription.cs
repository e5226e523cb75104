/*
 * Reads a property's type, tenure and postcode from the field elements under one property node.
 * Each accessor throws InvalidOperationException when its field element is absent. The two enum
 * accessors return null for an out-of-scope field, a missing value attribute, or a value that is
 * not a defined member of the enum.
 */
using System;
using System.Xml;

using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class PropertyDescription : IPropertyDescription
    {
        private readonly XmlNode _propertyData;
        
        public PropertyDescription(XmlNode propertyData)
        {
            _propertyData = propertyData;
        }

        public PropertyType? PropertyType
        {
            get
            {
                var fieldNode = _propertyData.SelectSingleNode("field[@name='cmbPropertyType']");
                
                if (fieldNode == null)
                {
                    throw new InvalidOperationException("'cmbPropertyType' does not exist in the property data.");
                }

                return GetEnumValueOrNullFromValueField<PropertyType>(fieldNode);
            }
        }

        public TenureType? TenureType
        {
            get
            {
                var fieldNode = _propertyData.SelectSingleNode("field[@name='cmbTenure']");

                if (fieldNode == null)
                {
                    throw new InvalidOperationException("'cmbTenure' does not exist in the property data.");
                }

                return GetEnumValueOrNullFromValueField<TenureType>(fieldNode);
            }
        }

        public string PostCode
        {
            get
            {
                var fieldNode = _propertyData.SelectSingleNode("field[@name='postcodeProperty']");

                if (fieldNode == null)
                {
                    throw new InvalidOperationException("'postcodeProperty' does not exist in the property data.");
                }

                // The postcode is taken from the element text, not a value attribute, and passed
                // through StringFrom.XmlNullable.
                return StringFrom.XmlNullable(fieldNode.InnerText);
            }
        }

        private static T? GetEnumValueOrNullFromValueField<T>(XmlNode fieldNode) where T : struct, IConvertible
        {
            T? value = default(T?);
            
            // Only in-scope fields with a value attribute are parsed. Everything else gives null.
            if (fieldNode.IsInScope())
            {
                var attribute = fieldNode.Attributes["value"];
                
                if (attribute != null)
                {
                    value = GetEnumValueOrNullFromDataValue<T>(attribute.Value);
                }
            }
            
            return value;
        }

        private static T? GetEnumValueOrNullFromDataValue<T>(string stringValue) where T : struct, IConvertible
        {
            T? nullableValue = default(T?);

            int intValue;

            // The value must parse as an int and be defined in T. Example: "2" gives the member
            // numbered 2 if T has one, while "99" with no such member, "abc" or "" give null.
            if (!String.IsNullOrEmpty(stringValue) && Int32.TryParse(stringValue, out intValue))
            {
                nullableValue = Enum.IsDefined(typeof(T), intValue) ? (T?)Enum.Parse(typeof(T), stringValue) : default(T?);
            }

            return nullableValue;
        }
    }
}
