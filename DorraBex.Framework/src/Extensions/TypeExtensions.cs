/*
 * Classifies types for the model framework: which properties count as model properties, which
 * types are models or model collections, and which property types are allowed as values.
 * IsModelCollection and IsModelBase cache their IsAssignableFrom answer per type in static
 * dictionaries. The ModelBase helpers at the end walk the Parent chain to find an enclosing
 * collection or collection item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Each cache maps a type to its answer, added once on the first query for that type.
        /// </summary>
        private static readonly IDictionary<Type, Boolean> ModelCollections = new Dictionary<Type, Boolean>();
        private static readonly IDictionary<Type, Boolean> ModelBases = new Dictionary<Type, Boolean>();

        public static IEnumerable<PropertyInfo> GetModelProperties(this Type type)
        {
            // Properties declared by ModelBase itself or by a model collection type are excluded,
            // leaving those declared on model subclasses.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(x => (x.DeclaringType != typeof(ModelBase)) && !x.DeclaringType.IsModelCollection());
        }

        public static Boolean IsModelCollection(this Type type)
        {
            Boolean value;
            if (ModelCollections.TryGetValue(type, out value)) return value;
            value = typeof(IModelCollection).IsAssignableFrom(type);
            ModelCollections.Add(type, value);
            return value;
        }

        public static Boolean IsModelBase(this Type type)
        {
            Boolean value;
            if (ModelBases.TryGetValue(type, out value)) return value;
            value = typeof(ModelBase).IsAssignableFrom(type);
            ModelBases.Add(type, value);
            return value;
        }

        /// <summary>
        /// The type's name as written in C#, e.g. List&lt;Address&gt; rather than List`1.
        /// </summary>
        public static string GetFriendlyName(this Type type)
        {
            if (!type.IsGenericType) return type.Name;
            // Example: for Dictionary`2 over String and List`1 of Int32, the text before the
            // backtick and the recursive argument names give Dictionary<String, List<Int32>>.
            return type.Name.Substring(0, type.Name.IndexOf('`')) + "<" +
                   string.Join(", ", type.GetGenericArguments().Select(GetFriendlyName)) + ">";
        }

        internal static Boolean IsNotValidTypeForModel(this Type type)
        {
            return !IsValidModelType(type);
        }

        internal static Boolean IsValidModelType(this Type type)
        {
            // Accepts models, any Nullable<T> and string; a plain int is not valid.
            if (IsModelBase(type)) return true;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)) return true;
            return type == typeof(String);
        }

        internal static Boolean IsModelValueProperty(this Type type)
        {
            return type.IsValidForDependency();
        }

        internal static Boolean IsNotValidForDependency(this Type type)
        {
            return !type.IsValidForDependency();
        }

        internal static Boolean IsValidForDependency(this Type type)
        {
            // && binds before ||, so this means any Nullable<T>, or string.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>) || type == typeof(String);
        }

        internal static Boolean IsModelBaseInCollection(this ModelBase type)
        {
            return type.FindFirstParentModelCollection() != null;
        }

        internal static IModelCollection FindFirstParentModelCollection(this ModelBase childObject)
        {
            if (childObject == null) return null;
            // The object itself is checked first, so a collection returns itself; the result is
            // null when nothing in the chain is a collection.
            if (childObject is IModelCollection) return childObject as IModelCollection;
            return FindFirstParentModelCollection(childObject.Parent);
        }

        internal static ModelCollectionItem FindFirstParentModelCollectionItemInCollection(this ModelBase childObject)
        {
            if (childObject == null) return null;
            // Returns the nearest object, starting with childObject itself, that is a collection
            // item whose parent is a collection.
            if (childObject is ModelCollectionItem && childObject.Parent is IModelCollection) return childObject as ModelCollectionItem;
            return FindFirstParentModelCollectionItemInCollection(childObject.Parent);
        }
    }
}
