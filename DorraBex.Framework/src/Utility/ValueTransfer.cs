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
        /// <param name="i">Model property information</param>
        /// <param name="t">Model data</param>
        /// <param name="value">The value to be set into the model data from the input track</param>
        public static void SetModelValue(PropertyInfo i, object t, string value)
        {
            // Ensure track empty values are placed into empty model data
            if (value.IsNullOrEmpty())
                value = null;

            // Only nullable types are handled; a plain int or bool property falls through to the
            // exception.
            if (i.PropertyType == typeof(bool?))
            {
                i.SetValue(t, value.Bool(), null);
            }
            else if (i.PropertyType == typeof(int?))
            {
                i.SetValue(t, value.Int(), null);
            }
            else if (i.PropertyType == typeof(uint?))
            {
                i.SetValue(t, value.Uint(), null);
            }
            else if (i.PropertyType == typeof(decimal?))
            {
                i.SetValue(t, value.Decimal(), null);
            }
            else if (i.PropertyType == typeof(DateTime?))
            {
                i.SetValue(t, value.DateTime(), null);
            }
            else if (i.PropertyType == typeof(string))
            {
                i.SetValue(t, value, null);
            }
            else if (i.PropertyType.IsNullableEnum())
            {
                int pot;
                // Text that is not an integer, or an int that is not defined in the enum, sets the
                // property to null.
                i.SetValue(t, int.TryParse(value, out pot) ? ParseValue(i.PropertyType, pot) : null, null);
            }
            else
            {
                // A property type with no branch above throws rather than being skipped.
                throw new InvalidOperationException("Unknown property type '" + i.PropertyType.Name + "' in mapping function.");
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
            var t = propertyType.GetGenericArguments().First();

            // Undefined values return null instead of an enum holding an unnamed number; flag
            // combinations are rejected too.
            if (!Enum.IsDefined(t, value))
            {
                return null;
            }

            return Enum.Parse(t, value.ToString());
        }
    }
}
