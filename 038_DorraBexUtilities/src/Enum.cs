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
    }
}
