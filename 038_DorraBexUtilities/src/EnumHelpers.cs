using System;
using System.ComponentModel;
using System.Reflection;

namespace DorraBex.Utilities
{
    public static class EnumHelpers
    {
        /// <summary>
        /// The text of the member's [Description], or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>
        /// True for Nullable&lt;E&gt; where E is an enum.
        /// </summary>
        public static bool IsNullableEnum(this Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            return underlying != null && underlying.IsEnum;
        }
    }
}
