using System.Reflection;

namespace DorraBex.Utilities
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The public instance property a dotted path such as "Applicant.Address.Postcode" ends
        /// at, read from the object's runtime types; null when a step of the path is missing or
        /// an object on the way is null.
        /// </summary>
        public static PropertyInfo GetPropertyFromPath(this object source, string path)
        {
            string[] names = path.Split('.');
            object current = source;
            PropertyInfo property = null;
            for (int i = 0; i < names.Length; i++)
            {
                if (current == null)
                {
                    return null;
                }
                property = current.GetType().GetProperty(names[i], BindingFlags.Public | BindingFlags.Instance);
                if (property == null)
                {
                    return null;
                }
                if (i < names.Length - 1)
                {
                    current = property.GetValue(current, null);
                }
            }
            return property;
        }
    }
}
