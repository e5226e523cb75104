/*
 * Maps legacy XML paths to the model object and property they address, for one root model, form
 * type and illustration type. The constructor walks each property of the model tree that isn't
 * itself a model, builds its legacy path, and stores the path with collection indices blanked out.
 * Beside each key it stores a chain of navigation steps, recorded while climbing from the
 * property's owner to the root and then reversed to run from the root down. GetModelBase pulls the
 * numeric indices out of an incoming path, finds the chain for its blanked key, and replays it,
 * feeding indices to collection steps from left to right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.LegacyIntegration
{
    public class LegacyModelBaseIndexer
    {
        private readonly ModelBase _rootModel;
        /// <summary>
        /// Keys are legacy paths with every numeric index replaced by "[]". When two properties map
        /// to the same key, the first one registered is kept.
        /// </summary>
        private readonly Dictionary<string, ModelBaseAccessor> _lookups = new Dictionary<string, ModelBaseAccessor>();

        public LegacyModelBaseIndexer(ModelBase rootModel, FormType formType, IllustrationType illustrationType)
        {
            _rootModel = rootModel;

            // The root is registered under its own path with a single step that returns its input
            // and no property, so a lookup on it yields the root with a null PropertyInfo.
            _lookups.Add(
                LegacyModelXPathGenerator.GetLegacyXmlPath(_rootModel, formType, illustrationType),
                new ModelBaseAccessor(new Delegate[] { new ModelBaseDelegate { Function = modelBase => modelBase } }, null)
            );

            rootModel.ForEachProperty((modelBase, propertyInfo) =>
            {
                if (propertyInfo.PropertyType.IsModelBase())
                {
                    return;
                }

                var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(modelBase, propertyInfo.Name, formType, illustrationType);
                if (string.IsNullOrEmpty(legacyXmlPath))
                {
                    return;
                }

                // For example, "a/b[2]/c" becomes the key "a/b[]/c".
                var legacyXmlPathKey = RemoveCollectionXPathIndices(legacyXmlPath);
                if (_lookups.ContainsKey(legacyXmlPathKey))
                {
                    return;
                }

                var mb = modelBase;
                PropertyInfo property = propertyInfo;
                var delegates = new List<Delegate>();

                /*
                 * Reverse the navigation to properties (excluding the subject property itself),
                 * the arrived traversal order is reversed during a back-propagation process.
                 */
                while (true)
                {
                    // The subject property is never a model type, because those were filtered out
                    // above, so the first pass adds nothing here. Later passes add a getter for
                    // the model property that links the current object to its owner. For a
                    // root.A.Items[i].B.Name path the steps are collected as B, Items[i], A and
                    // then reversed to A, Items[i], B.
                    if (property.PropertyType.IsModelBase())
                    {
                        PropertyInfo pi = property;
                        delegates.Add(new ModelBaseDelegate { Function = owner => (ModelBase)pi.GetValue(owner, null) });
                    }

                    // An item sits two levels below the property that owns its collection: item,
                    // then collection, then owner.
                    while (mb is ModelCollectionItem && mb.Parent is IModelCollection)
                    {
                        // The direct parent was a collection object

                        // Go up the path to the collection object
                        mb = mb.Parent;
                        property = mb.Parent.GetType().GetProperty(mb.PropertyNameOnParent);

                        // Go up the path to find the property owner
                        mb = mb.Parent;
                        PropertyInfo pi = property;

                        LegacyXmlMappingCollectionAttribute collectionAttribute = LegacyModelXPathGenerator
                            .GetLegacyXmlMappingAttribute<LegacyXmlMappingCollectionAttribute>(pi, formType, illustrationType, mb.GetType());
                        // A collection marked as ignored or skipped always resolves to its first
                        // item and takes no index from the path. Any other collection takes the
                        // next index.
                        if (collectionAttribute != null &&
                            (collectionAttribute.IgnoreMapping || collectionAttribute is LegacyXmlMappingSkipCollectionAttribute))
                        {
                            delegates.Add(new ModelBaseDelegate
                            {
                                Function = owner =>
                                    ((IModelCollection)pi.GetValue(owner, null)).InnerList
                                        .OfType<ModelCollectionItem>().ToArray()[0]
                            });
                        }
                        else
                        {
                            delegates.Add(new CollectionDelegate
                            {
                                Function = (owner, index) =>
                                    ((IModelCollection)pi.GetValue(owner, null)).InnerList
                                        .OfType<ModelCollectionItem>().ToArray()[index]
                            });
                        }

                        // This stops the inner loop once the collection owner is the root, and the
                        // check below then ends the outer loop.
                        if (mb.Parent == null)
                        {
                            break;
                        }
                    }

                    if (mb.Parent == null)
                    {
                        break;
                    }

                    // Go up the path to find the property owner
                    property = mb.Parent.GetType().GetProperty(mb.PropertyNameOnParent);
                    mb = mb.Parent;
                }

                // The steps are reversed so they run from the root down to the owner of the
                // subject property.
                _lookups.Add(legacyXmlPathKey, new ModelBaseAccessor(Enumerable.Reverse(delegates).ToArray(), propertyInfo));
            }, true);
        }

        internal ModelBaseProperty GetModelBase(string legacyXmlPath)
        {
            var i = 0;
            // Indices are turned into zero-based values in the order they appear, so "x[3]/y[1]"
            // gives [2, 0].
            var indices = GetCollectionIndicesFromXPath(legacyXmlPath);
            var legacyXmlPathKey = RemoveCollectionXPathIndices(legacyXmlPath);

            if (!_lookups.ContainsKey(legacyXmlPathKey))
            {
                return null;
            }

            var accessor = _lookups[legacyXmlPathKey];
            var modelBase = _rootModel;
            foreach (var d in accessor.Delegates)
            {
                if (d is ModelBaseDelegate)
                {
                    modelBase = (d as ModelBaseDelegate).Function(modelBase);
                }
                else if (d is CollectionDelegate)
                {
                    // Each collection step takes the next unused index, which matches the
                    // left-to-right order of collection steps after the reversal.
                    modelBase = (d as CollectionDelegate).Function(modelBase, indices[i++]);
                }
                else
                {
                    // Only ModelBaseDelegate and CollectionDelegate are created by this class.
                    throw new InvalidOperationException("Unknown model delegate");
                }
            }

            return new ModelBaseProperty(modelBase, accessor.PropertyInfo);
        }

        internal class ModelBaseProperty
        {
            public ModelBaseProperty(ModelBase modelBase, PropertyInfo propertyInfo)
            {
                ModelBase = modelBase;
                PropertyInfo = propertyInfo;
            }

            public ModelBase ModelBase { get; private set; }
            public PropertyInfo PropertyInfo { get; private set; }
        }

        private class ModelBaseAccessor
        {
            public ModelBaseAccessor(Delegate[] delegates, PropertyInfo propertyInfo)
            {
                Delegates = delegates;
                PropertyInfo = propertyInfo;
            }

            public Delegate[] Delegates { get; private set; }
            public PropertyInfo PropertyInfo { get; private set; }
        }

        /// <summary>
        /// This empty base class lets both kinds of step share one array. GetModelBase tells them
        /// apart with a type test.
        /// </summary>
        internal class Delegate
        {

        }

        private class ModelBaseDelegate : Delegate
        {
            public Func<ModelBase, ModelBase> Function { get; set; }
        }

        private class CollectionDelegate : Delegate
        {
            public Func<ModelBase, int, ModelBase> Function { get; set; }
        }

        private static int[] GetCollectionIndicesFromXPath(string legacyXmlPath)
        {
            // Skip(1) drops the whole match and keeps only the captured digits. One is subtracted
            // because path indices start at 1.
            return Regex.Matches(legacyXmlPath, @"\[(\d+)\]").Cast<Match>()
                .SelectMany(o => o.Groups.Cast<Capture>().Skip(1).Select(c => int.Parse(c.Value) - 1)).ToArray();
        }

        private static string RemoveCollectionXPathIndices(string legacyXmlPath)
        {
            // This uses the same pattern as the index parser, so keys built in the constructor
            // match keys built during lookup.
            return Regex.Replace(legacyXmlPath, @"\[(\d+)\]", "[]");
        }
    }
}
