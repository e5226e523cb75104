using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DorraBex.Shared.Utilities
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// True when the sequence has no elements.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>
        /// True when the untyped sequence has no elements.
        /// </summary>
        public static bool IsEmpty(this IEnumerable source)
        {
            return !source.GetEnumerator().MoveNext();
        }

        /// <summary>
        /// The strings joined with the separator between them, e.g. "a/b/c".
        /// </summary>
        public static string ConcatenateWith(this IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }
    }
}
