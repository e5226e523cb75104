using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Events;

namespace DorraBex.Framework.RuleEngine
{
    /// <summary>
    /// Rule Engine
    /// At its heart, a RuleEngine is a set of dependencies intended to
    /// compute a value based on other values. When an input value changes
    /// the engine automatically recalculates the output value that may depend
    /// upon it (directly or indirectly). 
    /// </summary>
    /// <remarks>
    /// The rule engine enhances the standard dependency system of the WPF
    /// framework.
    /// WPF dependencies are created between a DependencyObject and any
    /// DependencyProperty that it declares.
    /// You cannot chain together DependencyObjects to form a dependency
    /// chain that isn't part of a visual tree. The access of WPF dependency
    /// properties studiedly avoids circular dependencies.
    /// For example, the ActualHeight and Height dependency properties:
    /// http://msdn.microsoft.com/en-us/library/system.windows.frameworkelement.actualheight.aspx)
    /// </remarks>
    public sealed class RuleEngine: IDisposable, IRuleEngineMetaData
    {
        /// <summary>
        /// Exposed so internal code can reach every binding this engine created; the list is filled
        /// only by BindRuleSet.
        /// </summary>
        internal List<RuleModelBinding> Bindings => _bindings;
        readonly List<RuleModelBinding> _bindings = new List<RuleModelBinding>();
        
        /// <summary>
        /// Both rule sets stay null until BindAndMonitor finishes binding; RulesMetaData relies on
        /// them being set.
        /// </summary>
        IEnumerable<IRelevanceRule> _relevanceRules;
        ICollection<IValidationRule> _validationRules;
        /// <summary>
        /// Cached after the first read of RulesMetaData and never rebuilt, so it reflects the rule
        /// sets as they were then.
        /// </summary>
        ReadOnlyCollection<RuleMetaData> _rules;
        
        /// <summary>
        /// Imports the specified rules into a model and uses them 
        /// to monitor changes to the observed vars.
        /// Any changes that occur require the monitored attach's
        /// output have their state updated and thus potentially
        /// causing the rules to run recheck as well.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="relevanceRules">The relevance rules to execute
        /// on the specified model</param>
        /// <param name="validationRules">The validation rules to execute
        /// on the specified model</param>
        public static RuleEngine BindAndMonitor(
            ModelBase model,
            IEnumerable<IRelevanceRule> relevanceRules,
            ICollection<IValidationRule> validationRules)
        {
            // A model that is already attached gets null back instead of a second engine, so
            // callers must handle a null result.
            var attachedModel = model as IRuleEngineAttached;
            if (attachedModel != null && attachedModel.IsRuleEngineAttached)
            {
                return null;
            }

            // Every rule is later cast to RuleBase, so a rule that only implements the interface
            // is rejected here before anything is bound.
            if (relevanceRules.Any(r => r as RuleBase == null))
            {
                throw new ArgumentException(
                    "All relevance rules should subclass RelevanceRule<T>",
                    nameof(relevanceRules));
            }

            if (validationRules.Any(r => r as RuleBase == null))
            {
                throw new ArgumentException(
                    "All validation rules should subclass ValidationRule<T>",
                    nameof(validationRules));
            }

            // Declared rules are added to the caller's collection before binding, so they are
            // bound and reported alongside the passed rules.
            validationRules.AddDeclaredRules(model);

            var engine = new RuleEngine();
            engine.BindRuleSet(
                model,
                relevanceRules.Cast<RuleBase>(),
                RelevanceResultHandler);

            engine.BindRuleSet(
                model,
                validationRules.Cast<RuleBase>(),
                ValidationResultHandler);

            // The flag is set before any rule runs, so a re-entrant BindAndMonitor call during
            // execution returns null.
            if (attachedModel != null)
            {
                attachedModel.IsRuleEngineAttached = true;
            }
            // All bindings start listening before any rule executes, so outputs written by one
            // rule reach rules that depend on them.
            foreach (var binding in engine._bindings)
            {
                binding.ListenForChanges();
            }
            foreach (var binding in engine._bindings)
            {
                binding.ExecuteRule();
            }

            engine._relevanceRules = relevanceRules;
            engine._validationRules = validationRules;

            return engine;
        }

        ReadOnlyCollection<RuleMetaData> IRuleEngineMetaData.RulesMetaData
        {
            get
            {
                // The metadata is built once on first access and the same read-only list is
                // returned afterwards.
                if (_rules != null)
                {
                    return _rules;
                }

                var result = new List<RuleMetaData>();
                // Union drops a rule object that appears in both sets, so it is described only
                // once.
                var ruleSet = _validationRules.Cast<RuleBase>()
                    .Union(_relevanceRules.Cast<RuleBase>());
                foreach (var rule in ruleSet)
                {
                    var inputsKeyValuePairs = 
                        from i in rule.Inputs
                        select new {Direction = ModelBaseRuleMetaDataType.Input, Property = i};
                    var outputsKeyValuePairs = 
                        from o in rule.Outputs
                        select new { Direction = ModelBaseRuleMetaDataType.Output, Property = o };

                    var keyValueList = inputsKeyValuePairs.Union(outputsKeyValuePairs);
                    var newRuleMetaData = new RuleMetaData
                    {
                        RuleType = rule.GetType(),
                        PropertyMetaData = new List<RulePropertyMetaData>()
                    };
                    result.Add(newRuleMetaData);

                    foreach (var kv in keyValueList)
                    {
                        newRuleMetaData.PropertyMetaData.Add(new RulePropertyMetaData
                        {
                            NameOnDataModel = ((System.Linq.Expressions.MemberExpression)kv.Property.Value.Body).Member.Name,
                            NameOnRule = kv.Property.Key.Name,
                            RuleType = rule.GetType(),
                            PropertyType = GetPropertyType(((System.Linq.Expressions.MemberExpression)kv.Property.Value.Body).Member.DeclaringType),
                            Direction = kv.Direction
                        });
                    }
                }

                _rules = result.AsReadOnly();
                return _rules;
            }
        }

        /// <summary>
        /// For a generic declaring type the first type argument is returned, e.g.
        /// List&lt;Address&gt; gives Address; other types come back unchanged.
        /// </summary>
        static Type GetPropertyType(Type propertyType)
        {
            if (!propertyType.IsGenericType)
            {
                return propertyType;
            }
            return propertyType.GetGenericArguments()[0];
        }

        void BindRuleSet(
            ModelBase model,
            IEnumerable<RuleBase> ruleSet,
            RuleModelBinding.RuleResultHandler ruleResultHandler)
        {

            // Sorting by anchor type groups rules that share an anchor, so each type's instances
            // are searched for only once per rule set.
            var orderedRuleSet = ruleSet.OrderBy(rule => rule.AnchorType.FullName);
            var anchorType = (Type)null;
            var anchorInstances = new List<ModelBase>();
            var bindings = new List<RuleModelBinding>();
            foreach (var rule in orderedRuleSet)
            {
                //if the anchor type has changed for the next rule(s), refresh
                //the anchor instances to correctly apply the new rule to the
                //correct instances of the new type
                if (anchorType != rule.AnchorType)
                {
                    anchorType = rule.AnchorType;
                    anchorInstances = model.FindAllInstancesOfType(rule.AnchorType);
                }

                // One binding is made per rule per matching instance; an anchor type with no
                // instances yields no bindings for that rule.
                foreach (var instance in anchorInstances)
                {
                    var allInputsAndOutputs = rule.Inputs.Union(rule.Outputs);
                    var newBinding = RuleModelBinding.Create(
                        DependencyNode.CreateDependencyTree(instance, allInputsAndOutputs),
                        rule,
                        ruleResultHandler);
                    newBinding.DebugChanged += RuleModelBinding_DebugChanged;
                    bindings.Add(newBinding);

                    UpdateModelRuleMetaData(newBinding, rule);
                }
            }
            // Bindings are added only after the whole rule set is processed.
            _bindings.AddRange(bindings);
        }

        /// <summary>
        /// Each instance reached by the binding records, per property, which rule reads or writes
        /// it.
        /// </summary>
        static void UpdateModelRuleMetaData(RuleModelBinding ruleModelBinding, RuleBase rule)
        {
            foreach (var info in ruleModelBinding.DependencyInfos)
            {
                ((IRuleMetaData)info.Instance).Rules.AddRange(
                    info.KeyedPropertyNames.Select(pn => new ModelBaseRuleMetaData
                    {
                        RuleType = rule.GetType(),
                        PropertyName = pn.Value,
                        Direction = pn.Key.Type == DependencyType.Input
                        ? ModelBaseRuleMetaDataType.Input
                        : ModelBaseRuleMetaDataType.Output
                    }));
            }
        }

        /// <summary>
        /// Fills in the relevance and validation results for the target property before publishing
        /// the event to the application.
        /// </summary>
        void RuleModelBinding_DebugChanged(
            object sender,
            DebugRuleLogEvent logEvent,
            RelevanceState relevanceState,
            ValidationState validationState)
        {
            logEvent.RelevanceState = GetStateForDebug<RelevanceResult, RelevanceState>(
                relevanceState,
                        rr => rr.IsRelevant,
                        logEvent.TargetPropertyName);

            logEvent.ValidationState = GetStateForDebug<ValidationResult, ValidationState>(
                validationState,
                rr => rr.IsValid,
                logEvent.TargetPropertyName);

            SystemOptions.ApplicationEvents.Publish(logEvent);
        }

        List<string> GetStateForDebug<T, T1>(T1 state, Func<T, bool> getResultFunc, string targetPropertyName) 
            where T:RuleResult where T1:RuleResultState<T>
        {
            var ruleDebugList = new List<string>();
            // An unknown property name gives an empty list rather than an error.
            if (state.GetPropertyNames().All(pn => pn != targetPropertyName))
            {
                return ruleDebugList;
            }
            foreach (var rule in state.GetPropertyState(targetPropertyName))
            {
                // Results whose binding is not owned by this engine, such as manual overrides, are
                // skipped.
                var ruleModelBinding = _bindings.FirstOrDefault(b => b.BindingId == rule.BindingId);
                if (ruleModelBinding == null)
                {
                    continue;
                }
                ruleDebugList.Add(ruleModelBinding.RuleType.GetFriendlyName() + " = " + getResultFunc(rule));
            }
            return ruleDebugList;
        }

        static void RelevanceResultHandler(ModelBase instance, string propertyName, RuleResult result)
        {
            instance.RelevanceState.Update(propertyName, result as RelevanceResult);
        }

        static void ValidationResultHandler(ModelBase instance, string propertyName, RuleResult result)
        {
            instance.ValidationState.Update(propertyName, result as ValidationResult);
        }

        #region IDisposable

        /// <summary>
        /// Release managed resources.
        /// </summary>
        public void Dispose()
        {
            // Disposing the bindings ends their change listening; the engine keeps its lists and
            // the model's attached flag.
            foreach (var binding in _bindings)
            {
                binding.Dispose();
            }
        }
        #endregion
    }
}
