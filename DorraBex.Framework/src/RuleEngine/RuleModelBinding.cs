/*
 * Binds one rule to concrete model instances and reruns it when they change. Create flattens a
 * DependencyNode tree into DependencyInfo records, which the constructor splits into inputs and
 * outputs and validates against the rule's fields. ListenForChanges subscribes to ModelChanged on
 * each input instance, and a change to a mapped property leads to ExecuteRule. That method copies
 * model values into the rule's fields, runs the rule, and routes each RuleResult to the matching
 * output instance or instances through the RuleResultHandler. Collection inputs are copied by
 * compiled expressions held in a static cache, and Dispose removes the subscriptions and disposes
 * the rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using Expression = System.Linq.Expressions.Expression;
using System.Windows.Threading;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Validation;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Events;

namespace DorraBex.Framework.RuleEngine
{
    internal class RuleModelBinding : IDisposable
    {
        private const BindingFlags AllInstanceProperties = BindingFlags.Instance | BindingFlags.Public |
                                                           BindingFlags.NonPublic;

        /// <summary>
        /// Looked up once so the compiled copy expressions can call IsRelevant on each collection
        /// item.
        /// </summary>
        private static readonly MethodInfo ModelBaseIsRelevantMethodInfo =
            typeof(ModelBase).GetMethod("IsRelevant", new[] { typeof(string) });

        /// <summary>
        /// The source sequence that the compiled copy expressions filter and project.
        /// </summary>
        private static readonly PropertyInfo ModelCollectionInnerListPropertyInfo =
            typeof(IModelCollection).GetProperty("InnerList");

        /// <summary>
        /// Static and shared by every binding, keyed by the target runtime type and field name
        /// only. The first expression compiled for a given rule type and field is reused for all
        /// later calls until ClearExpressionCache empties the cache.
        /// </summary>
        private static readonly Dictionary<Tuple<Type, string>, Action<IModelCollection, object>>
            CachedCopyExpressions =
                new Dictionary<Tuple<Type, string>, Action<IModelCollection, object>>();

        private readonly List<DependencyInfo> _inputs;
        private readonly List<DependencyInfo> _outputs;
        private readonly RuleBase _rule;
        private readonly RuleResultHandler _resultHandler;

        /// <summary>
        /// A fresh GUID per binding, stamped onto the rule before each execution.
        /// </summary>
        private readonly string _uniqueBindingId = Guid.NewGuid().ToString();

        internal RuleModelBinding(List<DependencyInfo> dependencyInfos, RuleBase rule,
                                  RuleResultHandler resultHandler)
        {
            DependencyInfos = dependencyInfos;
            _inputs = dependencyInfos.WithType(DependencyType.Input);
            _outputs = dependencyInfos.WithType(DependencyType.Output);

            _rule = rule;
            _resultHandler = resultHandler;

            // Runs in the constructor, so a mismatched binding fails before any change handlers
            // are attached.
            ValidateArguments();
        }

        internal List<DependencyInfo> DependencyInfos { get; private set; }

        internal string BindingId
        {
            get { return _uniqueBindingId; }
        }

        internal Type RuleType
        {
            get { return _rule.GetType(); }
        }

        /// <summary>
        /// Nothing reruns the rule until this is called; Dispose removes the same handlers.
        /// </summary>
        internal void ListenForChanges()
        {
            foreach (var dependencyInfo in _inputs)
            {
                dependencyInfo.Instance.ModelChanged += ModelChangeHandler;
            }
        }

        private void ModelChangeHandler(ModelBase sender, string propertyName)
        {
            // Maps the sender back to its input record; a sender that is not one of the inputs
            // throws.
            var dependencyInstance = _inputs.FirstOrDefault(t => t.Instance == sender);

            if (dependencyInstance == null)
                throw new Exception();

            // Only changes to properties that are mapped to a rule field trigger execution; other
            // property changes are ignored.
            if (dependencyInstance.KeyedPropertyNames.Values.Contains(propertyName))
            {
                ExecuteRule(sender, propertyName);
            }
        }

        internal void ExecuteRule()
        {
            // The null source and property name are used only by the debug logging.
            ExecuteRule(null, null);
        }

        internal void ExecuteRule(ModelBase sourceModelBase, string changedPropertyName)
        {
            // Set before Execute so the rule reports this binding's id while it runs.
            _rule.BindingId = _uniqueBindingId;

            // Inputs are copied first so Execute sees current model values.
            ForEachInputInstance(CopyModelValueToRule);

            var results = _rule.Execute();

            InvokeResultHandler(results, sourceModelBase, changedPropertyName);
        }

        private static void CopyModelValueToRule(RuleBase rule, FieldInfo ruleFieldInfo,
                                                 LambdaExpression ruleInputLambda, ModelBase modelInstance,
                                                 PropertyInfo modelPropertyInfo)
        {
            // target is an array
            if (ruleFieldInfo.FieldType.IsArray)
            {
                ParameterExpression collectionItemTypeParameterExpression;
                // Rebuilds the lambda's member chain starting at the AnyInstance member, and
                // returns the parameter that stands for one collection item.
                var propertyPath = GetCollectionPropertyPathFromLambda(ruleInputLambda.Body,
                                                                       out collectionItemTypeParameterExpression);

                // The source is the instance's first parent collection, so the array gets one
                // element for each item of that collection of the item type, not only for this
                // instance.
                CopyCollectionToArray(modelInstance.FindFirstParentModelCollection(),
                                      collectionItemTypeParameterExpression, rule, ruleFieldInfo.Name,
                                      ruleFieldInfo.FieldType.GetElementType(), propertyPath, modelPropertyInfo.Name);
            }
            else
            // target is a not an array
            {
                // A property that is not relevant reaches the rule as null rather than as its
                // stored value.
                if (modelInstance.IsRelevant(modelPropertyInfo.Name))
                    ruleFieldInfo.SetValue(rule, modelPropertyInfo.GetValue(modelInstance, null));
                else
                    ruleFieldInfo.SetValue(rule, null);
            }
        }

        /// <summary>
        /// When re-running a generator, we need to clear the cache as the expression property order could have changed
        /// </summary>
        internal static void ClearExpressionCache()
        {
            CachedCopyExpressions.Clear();
        }

        internal static void CopyCollectionToArray(IModelCollection sourceCollection,
                                                   ParameterExpression sourceCollectionItemTypeParameterExpression,
                                                   object target, string targetPropertyName,
                                                   Type targetPropertyElementType, Expression propertyLambda,
                                                   string propertyName)
        {
            // The key ignores the source item type and property path, so these must stay the same
            // for a given rule type and field.
            var key = new Tuple<Type,  string>(target.GetType(), targetPropertyName);

            Action<IModelCollection, object> cachedExpression;

            if (CachedCopyExpressions.ContainsKey(key))
            {
                cachedExpression = CachedCopyExpressions[key];
            }
            else
            {
                var sourceCollectionParameterExpression = Expression.Parameter(typeof(IModelCollection), "sourceCollection");
                var targetParameterExpression = Expression.Parameter(typeof(object), "targetObject");

                // Compiles (sourceCollection, targetObject) => ((TargetType)targetObject).field =
                // sourceCollection.InnerList.OfType<TItem>().Select(item =>
                // owner.IsRelevant(propertyName) ? item.path : null).ToArray(). Here owner is the
                // object holding the final property, and items that are not TItem are skipped.
                // Example: for the path p.Address.Zip, each element is p.Address.Zip when
                // p.Address.IsRelevant("Zip") is true, and null otherwise.
                cachedExpression =
                    Expression.Lambda<Action<IModelCollection, object>>(
                        Expression.Assign(
                            Expression.PropertyOrField(Expression.Convert(targetParameterExpression, target.GetType()),
                                                       targetPropertyName),
                            Expression.Call(typeof(Enumerable), "ToArray", new[] { targetPropertyElementType },
                                            Expression.Call(typeof(Enumerable), "Select",
                                                            new[] { sourceCollectionItemTypeParameterExpression.Type, targetPropertyElementType },
                                                            Expression.Call(typeof(Enumerable), "OfType", new[] { sourceCollectionItemTypeParameterExpression.Type },
                                                                            Expression.Property(sourceCollectionParameterExpression, ModelCollectionInnerListPropertyInfo)),
                                                            Expression.Lambda(Expression.Condition(
                                                                Expression.Call((propertyLambda as MemberExpression).Expression,
                                                                                ModelBaseIsRelevantMethodInfo, Expression.Constant(propertyName)),
                                                                propertyLambda, Expression.Constant(null, targetPropertyElementType)),
                                                                sourceCollectionItemTypeParameterExpression)))),
                        sourceCollectionParameterExpression, targetParameterExpression).Compile();

                CachedCopyExpressions.Add(key, cachedExpression);
            }

            // Assigns the freshly built array to the rule's field.
            cachedExpression.Invoke(sourceCollection, target);
        }

        /// <summary>
        /// Not currently complete, but works enough for the limited scenarios that we have
        /// Things I know don't work:
        /// 1.  Hard-coded model collection indexes (eg. MyCollection[2].)
        /// </summary>
        private static Expression GetCollectionPropertyPathFromLambda(Expression expr, out ParameterExpression collectionItemTypeParameterExpression)
        {
            // Recurses from the outermost member inward until it reaches AnyInstance. Example: for
            // m.Items.AnyInstance.Amount, Amount recurses on m.Items.AnyInstance, which yields a
            // parameter p of the item type, and the result is p.Amount. Everything before
            // AnyInstance is dropped, and a chain that reaches a non-member node first throws
            // InvalidOperationException.
            var memberExpr = expr as MemberExpression;

            if (memberExpr == null)
                throw new InvalidOperationException("Can only have member expressions");

            if (memberExpr.Member.Name  == "AnyInstance")
            {
                collectionItemTypeParameterExpression = Expression.Parameter(memberExpr.Type);

                return collectionItemTypeParameterExpression;
            }

            return Expression.Property(GetCollectionPropertyPathFromLambda(memberExpr.Expression, out collectionItemTypeParameterExpression),
                                       memberExpr.Member.Name);
        }

        private void InvokeResultHandler(IEnumerable<RuleResult> results, ModelBase sourceModelBase, string changedPropertyName)
        {
            foreach (var singleResult in results)
            {
                // Results are matched to outputs by key name, and the first output record with
                // that key supplies the instance and the property name.
                var dependencyMatchingResult = _outputs.FirstOrDefault(
                    di => di.KeyedPropertyNames.Keys.Any(k => k.Name == singleResult.DependencyKey));

                if (dependencyMatchingResult == null)
                    throw new InvalidOperationException(string.Format("No output dependency could be found with the key '{0}'",
                                                                      singleResult.DependencyKey));

                var modelInstance = dependencyMatchingResult.Instance;

                // The property name taken here is also used for every collection item in the
                // branch below.
                var outputProperty = dependencyMatchingResult.KeyedPropertyNames.FirstOrDefault(
                    k => k.Key.Name == singleResult.DependencyKey);

                // The rule's own output lambda for the key decides whether the result targets
                // collection items or a single instance.
                if (_rule.Outputs.First(i => i.Key.Name == singleResult.DependencyKey).Value.IsParentModelCollection())
                {
                    // handle multiple outputs ie. collection

                    if (_rule.Outputs.First(i => i.Key.Name == singleResult.DependencyKey).Value.HasTwoOrMoreModelCollections())
                    {
                        throw new InvalidOperationException("An Output lambda on rule '" + _rule.GetType().Name + "' contains two AnyInstance references which is currently not supported. Implement your rule from ValidationRuleWorkaround<> or RelevanceRuleWorkaround<> for the time being.");
                    }
                    else
                    {

                        // Gathers every output record with this key, one per collection item
                        // instance.
                        var alreadyNotifiedDependencies = _outputs.Where(
                            i => i.KeyedPropertyNames.Keys.Any(k => k.Name == singleResult.DependencyKey)).ToList();

                        // An indexed result is delivered once to the matching item, and an
                        // unindexed one once to every item.
                        if (alreadyNotifiedDependencies.Count > 0)
                        {
                            if (singleResult.Index.HasValue)
                            {
                                var modelCollectionItemIndex = singleResult.Index.Value;

                                // An indexed result goes only to the item whose parent collection
                                // index equals Index; if no item matches, the result is dropped.
                                var otherModelInstance = alreadyNotifiedDependencies.FirstOrDefault(
                                    di => di.Instance.FindFirstParentModelCollectionItemInCollection().Index == modelCollectionItemIndex);

                                if (otherModelInstance != null)
                                {
                                    _resultHandler(otherModelInstance.Instance, outputProperty.Value,
                                                   singleResult);
                                }
                            }
                            else
                            {
                                foreach (var instance in alreadyNotifiedDependencies)
                                {
                                    _resultHandler(instance.Instance, outputProperty.Value,
                                                   singleResult);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Only this single-instance branch raises debug information.
                    _resultHandler(modelInstance, outputProperty.Value, singleResult);
                    
                    // add logging
                    DebugInformation(modelInstance, outputProperty.Value, singleResult, _rule, sourceModelBase,
                                     changedPropertyName);
                }
            }
        }

        internal event DebugEvent DebugChanged;

        private void DebugInformation(ModelBase dependencyInstance, string dependencyProperty, RuleResult result, RuleBase rule
                                      , ModelBase sourceModelBase, string sourceChangedPropertyName)
        {
            // Both options must be on; otherwise no debug event is built.
            if (SystemOptions.ShowDebugOutputWindow && SystemOptions.ShowDebugRules)
            {
                // A result that is not a RelevanceResult is read as a ValidationResult for its
                // IsValid flag.
                OnDebugChanged(new DebugRuleLogEvent(rule, sourceModelBase, sourceChangedPropertyName, dependencyInstance
                                                     , dependencyProperty, result is RelevanceResult ? ((RelevanceResult)result).IsRelevant : ((ValidationResult)result).IsValid,
                                                     dependencyInstance.IsRelevant(dependencyProperty), dependencyInstance.HasError(dependencyProperty)),
                               dependencyInstance.RelevanceState, dependencyInstance.ValidationState);
            }
        }

        private void ValidateArguments()
        {
            // Only IBusinessRule rules may have no outputs.
            if (_outputs.IsEmpty() && !(_rule is IBusinessRule))
                throw new ArgumentException("Outputs collection must contain at least one DependencyInfo");

            if (_inputs.Any(d => d.KeyedPropertyNames.IsEmpty()))
                throw new ArgumentException("Each dependency instance must have at least one keyed property name set");

            if (_outputs.Any(d => d.KeyedPropertyNames.IsEmpty()))
                throw new ArgumentException("Each dependency instance must have at least one keyed property name set");

            // Checks each mapped input pair against the rule's field types through the same walk
            // used for copying.
            ForEachInputInstance(ValidateRuleFieldAndModelPropertyTypes);
        }

        private static void ValidateRuleFieldAndModelPropertyTypes(RuleBase rule, FieldInfo ruleFieldInfo,
                                                                   LambdaExpression ruleInputLambda,
                                                                   ModelBase modelInstance,
                                                                   PropertyInfo modelPropertyInfo)
        {
            // check all rule field types are assignable from the model property info
            if ((!ruleFieldInfo.FieldType.IsArray && ruleFieldInfo.FieldType != modelPropertyInfo.PropertyType)
                || (ruleFieldInfo.FieldType.IsArray && modelPropertyInfo.PropertyType != ruleFieldInfo.FieldType.GetElementType()))
                throw new ArgumentException("Rule input dependency field type mismatch: Rule '" + rule.Name +
                                            "' has field '" + ruleFieldInfo.Name +
                                            "' of type '" + ruleFieldInfo.FieldType +
                                            "' which does not match the model property '" + modelPropertyInfo.Name +
                                            "' which has type '" + modelPropertyInfo.PropertyType + "'");

            // An input lambda that goes through a collection must feed an array field, because its
            // values come from many items.
            if (ruleInputLambda.IsParentModelCollection() && !ruleFieldInfo.FieldType.IsArray)
                throw new ArgumentException("Rule input dependency array reference error: Rule '" + rule.Name +
                                            "' has field '" + ruleFieldInfo.Name +
                                            "' which is mapped to an input that uses 'AnyInstance'." +
                                            "Either remove 'AnyInstance' from the input lambda or change the rule field to an array.");
        }

        private delegate void ForEachInputInstanceCallback(RuleBase rule, FieldInfo ruleFieldInfo,
                                                           LambdaExpression ruleInputLambda, ModelBase modelInstance,
                                                           PropertyInfo modelPropertyInfo);

        /// <summary>
        /// Visits every key and property pair of every input instance, in input order.
        /// </summary>
        private void ForEachInputInstance(ForEachInputInstanceCallback callback)
        {
            foreach (var dependencyInfo in _inputs)
            {
                // dependency information - input instance that we have a rule that depends on
                var modelInstance = dependencyInfo.Instance;

                foreach (var item in dependencyInfo.KeyedPropertyNames)
                {
                    // get the field on rule corresponding to that input instance
                    var ruleValueFieldName = item.Key;
                    var modelPropertyName = item.Value;

                    // The key name selects a public field on the rule, and its lambda comes from
                    // Inputs, which may trigger AddInputs.
                    var ruleFieldInfo = _rule.GetType().GetField(ruleValueFieldName.Name);
                    // First throws if the rule never declared an input with this key.
                    var ruleInputLambda = _rule.Inputs.First(r => r.Key.Name == ruleValueFieldName.Name).Value;

                    // Model properties are found whether public or non-public.
                    var modelPropertyInfo = modelInstance.GetType().GetProperty(modelPropertyName,
                                                                                AllInstanceProperties);

                    callback(_rule, ruleFieldInfo, ruleInputLambda, modelInstance, modelPropertyInfo);
                }
            }
        }

        public static RuleModelBinding Create(DependencyNode dependencyTree, RuleBase rule,
                                              RuleResultHandler resultHandler)
        {
            var dependencyInstances = new List<DependencyInfo>();

            Create(dependencyInstances, dependencyTree);

            return new RuleModelBinding(dependencyInstances, rule, resultHandler);
        }

        /// <summary>
        /// Depth-first: the node's own instance if it maps any properties, then its one-to-one
        /// children (not recursed into), then each item of each one-to-many, each handled as a
        /// subtree.
        /// </summary>
        private static void Create(List<DependencyInfo> dependencyInstances, DependencyNode dependencyTree)
        {
            // add root instances
            if (dependencyTree.PropertyNames.Any())
            {
                dependencyInstances.Add(new DependencyInfo(dependencyTree.Instance, dependencyTree.PropertyNames));
            }

            // add one to one dependencies
            if (dependencyTree.OneToOne.Any())
            {
                dependencyInstances.AddRange(dependencyTree.OneToOne.Select(x => new DependencyInfo(x.Instance, x.PropertyNames)));
            }

            // iterate one to manys
            if (dependencyTree.OneToMany.Any())
            {
                foreach (var oneToMany in dependencyTree.OneToMany.SelectMany(oneToMany => oneToMany.Items))
                {
                    Create(dependencyInstances, oneToMany);
                }
            }
        }

        public delegate void RuleResultHandler(ModelBase dependencyInstance, string dependencyProperty, RuleResult result);

        protected virtual void OnDebugChanged(DebugRuleLogEvent logevent, RelevanceState relevanceState, ValidationState validationState)
        {
            // Copied to a local so that removing the last handler on another thread cannot null it
            // between the check and the call.
            DebugEvent handler = DebugChanged;
            if (handler != null)
            {
                var dispatcher = Application.Current.Dispatcher;

                // Handlers run on the application's UI dispatcher, synchronously through Invoke
                // when called from another thread.
                if (dispatcher.CheckAccess())
                {
                    handler(this, logevent, relevanceState, validationState);
                }
                else
                {
                    dispatcher.Invoke(handler, this, logevent, relevanceState, validationState);    
                }
            }
        }

        public override string ToString()
        {
            return "BindingId = " + _uniqueBindingId + ", Rule = " + _rule.GetType().Name;
        }

        public void Dispose()
        {
            // ModelChanged handlers added by ListenForChanges are removed before the rule is disposed.
            foreach (var dependencyInfo in _inputs)
            {
                dependencyInfo.Instance.ModelChanged -= ModelChangeHandler;
            }

            // The binding owns the rule, so disposing the binding also disposes the rule.
            _rule.Dispose();
        }

        internal delegate void DebugEvent(object sender, DebugRuleLogEvent logEvent, RelevanceState relevanceState, ValidationState validationState);
    }
}
