using System;
using System.Linq;
using System.Reflection;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Framework.Utility
{
    /// <summary>
    /// Facilitates the migration of values to and from track into model data
    /// </summary>
    public class ValueTransfer
    {
        /// <summary>
        /// Allows a value to be set consistent with the expected output type (from given string value)
        /// </summary>
        /// <param name="propertyInfo">Model property information</param>
        /// <param name="modelData">Model data</param>
        /// <param name="value">The value to be set into the model data from the input track</param>
        public static void SetModelValue(PropertyInfo propertyInfo, object modelData, string value)
        {
            // Ensure track empty values are placed into empty model data
            if (value.IsNullOrEmpty())
                value = null;

            // Only nullable types are handled; a plain int or bool property falls through to the
            // exception.
            if (propertyInfo.PropertyType == typeof(bool?))
            {
                propertyInfo.SetValue(modelData, value.Bool(), null);
            }
            else if (propertyInfo.PropertyType == typeof(int?))
            {
                propertyInfo.SetValue(modelData, value.Int(), null);
            }
            else if (propertyInfo.PropertyType == typeof(uint?))
            {
                propertyInfo.SetValue(modelData, value.Uint(), null);
            }
            else if (propertyInfo.PropertyType == typeof(decimal?))
            {
                propertyInfo.SetValue(modelData, value.Decimal(), null);
            }
            else if (propertyInfo.PropertyType == typeof(DateTime?))
            {
                propertyInfo.SetValue(modelData, value.DateTime(), null);
            }
            else if (propertyInfo.PropertyType == typeof(string))
            {
                propertyInfo.SetValue(modelData, value, null);
            }
            else if (propertyInfo.PropertyType.IsNullableEnum())
            {
                int parsedValue;
                // Text that is not an integer, or an int that is not defined in the enum, sets the
                // property to null.
                propertyInfo.SetValue(modelData, int.TryParse(value, out parsedValue) ? ParseValue(propertyInfo.PropertyType, parsedValue) : null, null);
            }
            else
            {
                // A property type with no branch above throws rather than being skipped.
                throw new InvalidOperationException("Unknown property type '" + propertyInfo.PropertyType.Name + "' in mapping function.");
            }
        }

        /// <summary>
        /// Provided types and a value converts it to the correct output
        /// </summary>
        /// <param name="propertyType">Provides a type of numerical value to convert to nullable enumeration</param>
        /// <param name="value">The value to be converted</param>
        /// <returns></returns>
        public static object ParseValue(Type propertyType, int value)
        {
            // This assumes a Nullable<TEnum>, so the first generic argument is the enum type.
            var enumType = propertyType.GetGenericArguments().First();

            // Undefined values return null instead of an enum holding an unnamed number; flag
            // combinations are rejected too.
            if (!Enum.IsDefined(enumType, value))
            {
                return null;
            }

            return Enum.Parse(enumType, value.ToString());
        }
    }
}
