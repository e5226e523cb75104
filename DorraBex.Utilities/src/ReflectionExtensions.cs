using System;
using System.Linq;
using System.Reflection;

namespace DorraBex.Utilities
{
    /// <summary>
    /// Reflection helpers for types, members and their attributes.
    /// </summary>
    public static class ReflectionExtensions
    {
        /// <summary>
        /// True when the type, or the type a Nullable wraps, is T or derives from it; e.g.
        /// int? for int, or any enum (and nullable enum) for Enum.
        /// </summary>
        public static bool IsTypeOrNullable<T>(this Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return typeof(T).IsAssignableFrom(underlying);
        }

        /// <summary>
        /// True when the type is, derives from or implements a construction of the open generic
        /// type, e.g. List&lt;int&gt; for IEnumerable&lt;&gt;.
        /// </summary>
        public static bool IsAssignableToGenericType(this Type type, Type genericType)
        {
            if (type == null || genericType == null)
            {
                return false;
            }

            if (type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericType))
            {
                return true;
            }

            for (var current = type; current != null; current = current.BaseType)
            {
                if (current.IsGenericType && current.GetGenericTypeDefinition() == genericType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the member carries (or inherits) an attribute of type T.
        /// </summary>
        public static bool HasAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), true).Any();
        }

        /// <summary>
        /// True when the object's type carries (or inherits) an attribute of type T.
        /// </summary>
        public static bool HasAttribute<T>(this object instance) where T : Attribute
        {
            return instance != null && instance.GetType().GetCustomAttributes(typeof(T), true).Any();
        }
    }
}
