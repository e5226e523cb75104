using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DorraBex.Utilities.Attributes;

namespace DorraBex.Utilities
{
    public static class EnumHelpers
    {
        /// <summary>
        /// The text of the member's [Description], or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>
        /// True when the member carries [ReadOnly(true)] (a value kept only for old data); false for null.
        /// </summary>
        public static bool IsEnumReadOnly(Enum value)
        {
            FieldInfo field = value == null ? null : value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (ReadOnlyAttribute)Attribute.GetCustomAttribute(field, typeof(ReadOnlyAttribute));
            return attribute != null && attribute.IsReadOnly;
        }

        /// <summary>
        /// True for Nullable&lt;E&gt; where E is an enum.
        /// </summary>
        public static bool IsNullableEnum(this Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            return underlying != null && underlying.IsEnum;
        }

        /// <summary>
        /// The members of an enum type to offer in a list: name as key, description as value, in
        /// [Order] order (members without one after, as declared). Members kept only for old data
        /// ([ReadOnly(true)]) are left out.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetBindableList(Type enumType)
        {
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => (Enum)field.GetValue(null))
                .Where(value => !IsEnumReadOnly(value))
                .OrderBy(value =>
                {
                    var order = (OrderAttribute)Attribute.GetCustomAttribute(enumType.GetField(value.ToString()), typeof(OrderAttribute));
                    return order == null ? int.MaxValue : order.Order;
                })
                .Select(value => new KeyValuePair<string, string>(value.ToString(), value.GetEnumDescription()))
                .ToList();
        }
    }
}
