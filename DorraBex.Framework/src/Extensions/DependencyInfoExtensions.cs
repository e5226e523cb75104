/*
 * Filters dependency records to one DependencyType, dropping records with no key of that type and
 * rebuilding each kept record with the same instance and only its matching keyed entries.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.Framework.Extensions
{
    internal static class DependencyInfoExtensions
    {
        internal static List<DependencyInfo> WithType(this IEnumerable<DependencyInfo> dependencyInfos, DependencyType type)
        {
            return dependencyInfos
                .Where(di => di.KeyedPropertyNames.Any(k => k.Key.Type == type))
                .Select(di => new DependencyInfo(
                    di.Instance,
                    di.KeyedPropertyNames
                        .Where(k => k.Key.Type == type)
                        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)))
                .ToList();
        }
    }
}
