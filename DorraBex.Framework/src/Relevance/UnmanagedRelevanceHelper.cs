using DorraBex.Framework.Model;

namespace DorraBex.Framework.Relevance
{
    /// <summary>
    /// Unmanaged relevance : Helper class
    /// Provides a mechanism to 'override' the relevance results for a 
    /// single PropertyName in a single ModelBase
    /// This class, like a relevance rule, manages its RuleId internally.
    /// That is, there will only be one per single property per model
    /// (i.e. there isn't an associated bindingid e.g. for a rule that 
    /// applies to an collection of models)
    /// </summary>
    public static class UnmanagedRelevanceHelper
    {
        /// <summary>
        /// ruleId takes the place of a binding id, so calling again with the same ruleId and
        /// property replaces the earlier override.
        /// </summary>
        public static void OverrideRelevance(
            ModelBase model,
            string ruleId,
            string propertyName,
            bool isRelevant)
        {
            // BindingId = RuleId. Bindings are for managed rules.
            var setRuleResult = new RelevanceResult(
                "OverrideRelevance",
                ruleId,
                propertyName,
                isRelevant);

            // This goes straight to the model's state without a binding, so the engine's debug
            // output never lists it.
            model.RelevanceState.Update(propertyName, setRuleResult);
        }
    }
}
