using System.Collections.Generic;
using System.Linq;

namespace DorraBex.Framework.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the maximum value in a generic sequence or the default is no values are specified.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static T MaxOrDefault<T>(this IEnumerable<T> collection)
        {
            // For reference types the fallback is null; for numbers it is zero.
            return MaxOrDefault(collection, default(T));
        }

        /// <summary>
        /// Returns the maximum value in a generic sequence or a default value if a collection of zero length is supplied.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The models.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static T MaxOrDefault<T>(this IEnumerable<T> collection, T defaultValue)
        {
            var defaultMax = defaultValue ?? default(T);
            // An IList is used as is, and any other sequence is materialised once. A null
            // collection yields the default.
            var col = collection as IList<T> ?? collection?.ToList();
            // Max throws on an empty sequence, hence the check. {3, 7, 5} gives 7; an empty int
            // sequence with default -1 gives -1.
            return (collection != null && col.Any())
                       ? col.Max()
                       : defaultMax;
        }
    }
}
