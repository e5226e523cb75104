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
    }
}
