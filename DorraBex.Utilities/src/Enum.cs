using System;

namespace DorraBex.Utilities
{
    /// <summary>
    /// Typed helpers over <see cref="System.Enum"/> for the enumeration T; names are matched
    /// case-sensitively.
    /// </summary>
    public static class Enum<T>
    {
        /// <summary>
        /// True when name is exactly the name of a member of T (a number is not a name).
        /// </summary>
        public static bool IsNameDefined(string name)
        {
            return name != null && Array.IndexOf(System.Enum.GetNames(typeof(T)), name) >= 0;
        }

        /// <summary>
        /// Returns the member of T with the given name; throws ArgumentException for an unknown name.
        /// </summary>
        public static T ParseName(string name)
        {
            if (!IsNameDefined(name))
            {
                throw new ArgumentException(string.Format("'{0}' is not a name of {1}", name, typeof(T).Name), "name");
            }
            return (T)System.Enum.Parse(typeof(T), name);
        }

        /// <summary>
        /// True when name is the name of a member of T whatever its case.
        /// </summary>
        public static bool IsNameDefinedIgnoreCase(string name)
        {
            if (name == null)
            {
                return false;
            }
            foreach (string memberName in System.Enum.GetNames(typeof(T)))
            {
                if (string.Equals(memberName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the member of T with the given name whatever its case; throws ArgumentException for
        /// an unknown name.
        /// </summary>
        public static T ParseNameIgnoreCase(string name)
        {
            if (!IsNameDefinedIgnoreCase(name))
            {
                throw new ArgumentException(string.Format("'{0}' is not a name of {1}", name, typeof(T).Name), "name");
            }
            return (T)System.Enum.Parse(typeof(T), name, true);
        }

        /// <summary>
        /// True when the number is the value of a member of T, whatever integral type it is given as.
        /// </summary>
        public static bool IsValueDefined(object value)
        {
            return value != null && System.Enum.IsDefined(typeof(T), System.Enum.ToObject(typeof(T), value));
        }

        /// <summary>
        /// Returns the member with the given number. T may be a nullable enumeration, whose members are
        /// those of the enumeration it wraps. With no number, or one no member has, this returns null
        /// when allowNull is true and throws ArgumentException otherwise.
        /// </summary>
        public static T ParseValue(int? value, bool allowNull)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value.HasValue && System.Enum.IsDefined(enumType, System.Enum.ToObject(enumType, value.Value)))
            {
                return (T)System.Enum.ToObject(enumType, value.Value);
            }
            if (allowNull)
            {
                return default(T);
            }
            throw new ArgumentException(string.Format("'{0}' is not a value of {1}", value, enumType.Name), "value");
        }

        /// <summary>
        /// The text of the member's [Description], or its name when it has none.
        /// </summary>
        public static string Description(T value)
        {
            return EnumHelpers.GetEnumDescription((System.Enum)(object)value);
        }

        /// <summary>
        /// The member's [Shortname], or its description when it has none.
        /// </summary>
        public static string Shortname(T value)
        {
            var field = typeof(T).GetField(value.ToString());
            var attribute = field == null ? null : (Attributes.ShortnameAttribute)Attribute.GetCustomAttribute(field, typeof(Attributes.ShortnameAttribute));
            return attribute == null ? Description(value) : attribute.Shortname;
        }
    }
}
