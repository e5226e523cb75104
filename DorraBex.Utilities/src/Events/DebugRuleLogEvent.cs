using System.Collections.Generic;

namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published when a rule writes a result while rule debugging is on: which rule ran, the
    /// change that started it, the property it wrote and the outcome, with the rule results
    /// standing on that property.
    /// </summary>
    public class DebugRuleLogEvent
    {
        public DebugRuleLogEvent(object rule, object sourceModel, string sourcePropertyName, object targetModel,
                                 string targetPropertyName, bool ruleResult, bool isRelevant, bool hasError)
        {
            Rule = rule;
            SourceModel = sourceModel;
            SourcePropertyName = sourcePropertyName;
            TargetModel = targetModel;
            TargetPropertyName = targetPropertyName;
            RuleResult = ruleResult;
            IsRelevant = isRelevant;
            HasError = hasError;
        }

        public object Rule { get; private set; }
        public object SourceModel { get; private set; }
        public string SourcePropertyName { get; private set; }
        public object TargetModel { get; private set; }
        public string TargetPropertyName { get; private set; }
        public bool RuleResult { get; private set; }
        public bool IsRelevant { get; private set; }
        public bool HasError { get; private set; }

        /// <summary>One "rule = result" line per relevance rule standing on the target property.</summary>
        public List<string> RelevanceState { get; set; }

        /// <summary>One "rule = result" line per validation rule standing on the target property.</summary>
        public List<string> ValidationState { get; set; }
    }
}
