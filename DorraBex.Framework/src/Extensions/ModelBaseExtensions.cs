/*
 * Walks and queries a tree of ModelBase objects linked by Parent and by model-typed or
 * collection-typed properties. ForEachProperty and ForEachCollection recurse depth-first through
 * property values and collection items. FindAllInstancesOfType builds on ForEachProperty to gather
 * every matching object, and AnyItemHasErrors and ForEachDeclaredProperty use it in turn. The rule
 * helpers filter the relevance and validation state dictionaries by property key, while Copy and
 * GetPropertyPath give a serialised clone and a readable path for one object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation;

namespace DorraBex.Framework.Extensions
{
    public static class ModelBaseExtensions
    {
        public static T GetFirstAncestorOfType<T>(this ModelBase child) where T : ModelBase
        {
            // The search starts at the parent, so the child itself is never returned; the result
            // is null when no ancestor is a T.
            if (child.Parent == null) return default(T);
            if (child.Parent is T) return child.Parent as T;
            return GetFirstAncestorOfType<T>(child.Parent);
        }

        public static Boolean AnyItemHasErrors(this ModelBase modelItem)
        {
            // The search includes modelItem itself, since FindAllInstancesOfType adds the root
            // when it matches.
            return modelItem.FindAllInstancesOfType(typeof(ModelBase)).Any(modelBase => modelBase.HasErrors);
        }

        internal static IDictionary<String, IList<ValidationResult>> GetFailedRelevantValidationRules(this ModelBase modelItem)
        {
            // Without relevance state, no validation failures are reported at all.
            if (!modelItem.HasRelevance) return new Dictionary<String, IList<ValidationResult>>(0);

            var failedRelevanceResults = GetRuleResults(modelItem.RelevanceState.State, (RelevanceResult x) => !x.IsRelevant);

            // Drops failures on keys whose relevance rules failed. Example: validation fails on A
            // and B and relevance fails on B, so only A is returned.
            return GetRuleResults(modelItem.ValidationState.State, (ValidationResult x) => !x.IsValid)
             .Where(x => !failedRelevanceResults.ContainsKey(x.Key))
             .ToDictionary(x => x.Key, x => x.Value);
        }

        internal static IDictionary<String, IList<RelevanceResult>> GetFailedRelevanceRules(this ModelBase modelItem)
        {
            return GetRuleResults(modelItem.RelevanceState.State, (RelevanceResult x) => !x.IsRelevant);
        }

        private static IDictionary<String, IList<TResult>> GetRuleResults<TResult>(IDictionary<String, IList<TResult>> state, Predicate<TResult> filterPredicate) where TResult : RuleResult
        {
            var failedRules = new Dictionary<String, IList<TResult>>();

            foreach (var message in state)
            {
                var matchedRules = message.Value
                    .Where(x => filterPredicate(x)).ToList();

                // Keys with no matching result are left out, so an empty dictionary means nothing
                // matched.
                if (matchedRules.Any()) failedRules.Add(message.Key, matchedRules);
            }

            return failedRules;
        }

        public static void ForEachProperty(this ModelBase model, Action<ModelBase, PropertyInfo> callback, Boolean recursive = true)
        {
            ForEachProperty(model, callback, false, recursive);
        }

        internal static void ForEachRelevantProperty(this ModelBase model, Action<ModelBase, PropertyInfo> callback, Boolean recursive = true)
        {
            ForEachProperty(model, callback, true, recursive);
        }

        private static void ForEachProperty(ModelBase model, Action<ModelBase, PropertyInfo> callback, Boolean relevantOnly, Boolean recursive = true)
        {
            // Works in pre-order: the callback sees a model's property before the walk descends
            // into its value. In relevant-only mode, irrelevant properties are skipped by the
            // callback but their values are still walked.
            foreach (var property in model.GetType().GetModelProperties())
            {
                if (!relevantOnly || model.IsRelevant(property.Name))
                {
                    callback(model, property);
                }

                if (!recursive) continue;

                if (property.PropertyType.IsModelCollection())
                {
                    var value = (IModelCollection)property.GetValue(model, null);
                    // Relevant-only mode enumerates the collection itself, otherwise its
                    // InnerList. Nested model and collection values must be non-null, as they are
                    // dereferenced here.
                    var values = relevantOnly ? (IEnumerable)value : value.InnerList;
                    foreach (var item in values)
                    {
                        ForEachProperty(item as ModelBase, callback, relevantOnly, recursive);
                    }
                }
                else if (property.PropertyType.IsModelBase())
                {
                    ForEachProperty(property.GetValue(model, null) as ModelBase, callback, relevantOnly, recursive);
                }
            }
        }

        public static void ForEachCollection(this ModelBase model, Action<IModelCollection, PropertyInfo> callback)
        {
            // Each collection is passed to the callback before its items are searched for nested
            // collections.
            foreach (var property in model.GetType().GetModelProperties())
            {
                if (property.PropertyType.IsModelCollection())
                {
                    var value = (IModelCollection)property.GetValue(model, null);
                    callback(value, property);
                    foreach (var item in value.InnerList)
                    {
                        ForEachCollection(item as ModelBase, callback);
                    }
                }
                else if (property.PropertyType.IsModelBase())
                {
                    ForEachCollection(property.GetValue(model, null) as ModelBase, callback);
                }
            }
        }

        public static void ForEachDeclaredProperty(this ModelBase model, Action<Type, PropertyInfo> callback)
        {
            var instances = model.FindAllInstancesOfType(typeof(ModelBase));
            // Each runtime type is reported once, however many instances it has; three Address
            // objects give one pass over Address's properties.
            var distinctTypesInModel = instances.GroupBy(x => x.GetType()).Select(x => x.Key);

            foreach (var type in distinctTypesInModel)
            {
                foreach (var property in type.GetModelProperties())
                {
                    callback(type, property);
                }
            }
        }

        internal static List<ModelBase> FindAllInstancesOfType(this ModelBase model, Type instancesOfType)
        {
            if (!instancesOfType.IsModelBase())
                throw new ArgumentException("Type being seached for (" + instancesOfType.Name + ") must be a subclass of ModelBase");

            var instances = new List<ModelBase>();
            // The root counts when it is itself an instance.
            if (instancesOfType.IsInstanceOfType(model)) instances.Add(model);

            // The walk covers the whole tree, not only relevant properties.
            ForEachProperty(model, (m, pi) =>
            {
                // A collection whose first generic argument matches contributes every item of its
                // InnerList; otherwise a property typed as a match contributes its value, which
                // may be null.
                if (pi.PropertyType.IsModelCollection() &&
                    instancesOfType.IsAssignableFrom(
                        pi.PropertyType.GetGenericArguments().First()))
                {
                    instances.AddRange(
                        ((IModelCollection)pi.GetValue(m, null)).InnerList.Cast<ModelBase>());
                }
                else if (instancesOfType.IsAssignableFrom(pi.PropertyType))
                {
                    instances.Add(pi.GetValue(m, null) as ModelBase);
                }
            });

            return instances;
        }

        public static T Copy<T>(this T source) where T : ModelBase
        {
            var serialiser = new XmlSerializer(typeof(T));

            using (var stream = new MemoryStream())
            {
                serialiser.Serialize(stream, source);
                // Serialize leaves the stream at its end, so it is rewound before reading back;
                // the result is a new object graph built from the XML, or null if it is not a T.
                stream.Seek(0, SeekOrigin.Begin);
                return serialiser.Deserialize(stream) as T;
            }
        }

        public static String GetPropertyPath(this ModelBase model)
        {
            if (model.Parent == null) return model.GetType().Name;
            // Collection items are indexed by their position in InnerList, e.g. Order.Lines[1] for
            // the second line; IndexOf gives -1 if the item is not found.
            if (model.Parent is IModelCollection) return model.Parent.GetPropertyPath() + "[" + (model.Parent as IModelCollection).InnerList.Cast<ModelBase>().ToList().IndexOf(model) + "]";
            return model.Parent.GetPropertyPath() + "." + model.PropertyNameOnParent;
        }

    }
}
