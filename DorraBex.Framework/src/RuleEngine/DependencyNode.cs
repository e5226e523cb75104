/*
 * Builds a tree of model instances reachable from an anchor, where the nodes reached at the end of
 * each dependency expression record that expression's key. CreateDependencyTree walks each
 * expression one segment at a time, starting from the root. A segment that yields a collection
 * fans out into one node per ModelCollectionItem, and a segment that yields a plain model value
 * becomes a single child node. A node is reused when the same instance or collection is reached
 * again from the same parent, so expressions that share a path prefix also share branches.
 * DependencyCollectionNode groups the item nodes of one collection under its parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.RuleEngine
{
    internal sealed class DependencyCollectionNode
    {
        public DependencyCollectionNode(IModelCollection collectionInstance)
            : this(collectionInstance, new List<DependencyNode>())
        {
        }

        public DependencyCollectionNode(IModelCollection collectionInstance, List<DependencyNode> items)
        {
            Items = items;
            CollectionInstance = collectionInstance;
        }

        public List<DependencyNode> Items { get; private set; }
        public IModelCollection CollectionInstance { get; private set; }
    }

    internal sealed class DependencyNode
    {
        internal DependencyNode()
        {
            OneToOne = new List<DependencyNode>();
            OneToMany = new List<DependencyCollectionNode>();
            PropertyNames = new Dictionary<DependencyKey, string>();
        }

        public ModelBase Instance { get; internal set; }
        public IDictionary<DependencyKey, string> PropertyNames { get; private set; }

        public List<DependencyNode> OneToOne { get; private set; }
        public List<DependencyCollectionNode> OneToMany { get; private set; }

        internal static DependencyNode CreateDependencyTree(ModelBase anchorInstance, IEnumerable<KeyValuePair<DependencyKey, LambdaExpression>> dependencyExpressions)
        {
            var root = new DependencyNode { Instance = anchorInstance };

            //Iterate the distinct field names and build a tree of dependencies. 
            foreach (var field in dependencyExpressions)
            {
                // Each expression restarts at the root; this list is the current level of nodes
                // that the next segment is applied to.
                var dependencyNodes = new List<DependencyNode> { root };

                //Split the expression on its collections.
                var lambdaDescription = field.Value.SplitOnCollections();
                // Each compiled segment is later called through DynamicInvoke with a single
                // argument, the current node's instance.
                var exprList = lambdaDescription.Item1.Select(expr => expr.Compile()).ToList();
                var keyName = lambdaDescription.Item2;

                foreach (var expr in exprList)
                {
                    var newList = new List<DependencyNode>();
                    foreach (var instance in dependencyNodes)
                    {
                        // A segment that yields no ModelBase ends this branch, so no key is
                        // recorded beneath it.
                        var modelItem = expr.DynamicInvoke(instance.Instance) as ModelBase;
                        if (modelItem == null)
                        {
                            continue;
                        }

                        if (modelItem.GetType().IsModelCollection())
                        {
                            var modelItemCollection = modelItem as IModelCollection;
                            // A collection already attached to this parent reuses its existing
                            // item nodes instead of getting a second collection node.
                            if (instance.OneToMany.FirstOrDefault(dn => dn.CollectionInstance == modelItemCollection) == null)
                            {
                                // For example, a collection holding 3 items turns this one node
                                // into 3 nodes on the next level.
                                var newNodes = modelItemCollection.InnerList
                                    .OfType<ModelCollectionItem>()
                                    .Select(g => new DependencyNode { Instance = g })
                                    .ToList();

                                var dependencyNode = new DependencyCollectionNode(modelItemCollection);
                                dependencyNode.Items.AddRange(newNodes);
                                instance.OneToMany.Add(dependencyNode);
                                newList.AddRange(newNodes);
                            }
                            else
                            {
                                var dependencyNode = instance.OneToMany.FirstOrDefault(dn => dn.CollectionInstance == modelItemCollection);
                                newList.AddRange(dependencyNode.Items);
                            }
                        }
                        else
                        {
                            // A matching child under this same parent is reused, so two
                            // expressions passing through the same instance end on one node.
                            var childNode = instance.OneToOne.FirstOrDefault(x => x.Instance == modelItem);
                            if (childNode == null)
                            {
                                childNode = new DependencyNode { Instance = modelItem };
                                instance.OneToOne.Add(childNode);
                            }
                            newList.Add(childNode);
                        }
                    }

                    // If every instance on the level yields null or there are no items, the level
                    // becomes empty and later segments and the key have no effect.
                    dependencyNodes = newList;
                }

                foreach (var dependencyNode in dependencyNodes)
                {
                    // The key is recorded on every node left on the final level. Dictionary.Add
                    // throws if the same key reaches one node twice.
                    dependencyNode.PropertyNames.Add(new KeyValuePair<DependencyKey, string>(field.Key, keyName));
                }
            }

            return root;
        }
    }
}
