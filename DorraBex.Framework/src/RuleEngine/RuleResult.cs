namespace DorraBex.Framework.RuleEngine
{
    /// <summary>
    /// Base for rule outcomes; BindingId and DependencyKey identify which binding produced the
    /// result and which property it targets.
    /// </summary>
    public abstract class RuleResult
    {
        internal RuleResult(
            string ruleName,
            string bindingId,
            string dependencyKey,
            int? index)
        {
            RuleName = ruleName;
            BindingId = bindingId;
            DependencyKey = dependencyKey;
            Index = index;
        }

        internal string RuleName { get; private set; }

        /// <summary>
        /// The binding identifier is associated with a particular root object and the
        /// relevance rule that is being evaluated.  This allows a particular rule
        /// instance to execute once for each instance of an associated object.
        /// This property is intended to prevent a value updated by an inactive 
        /// relevance instance from affecting the state of a field.
        /// Example:
        /// Bindings use dependency keys such as "Age", "MarketingMessageItem[].IsRelevant"
        /// Ages don't have an index since the rule only executes once per Age.
        /// IsRelevants do have an index - one per rule but one per instance in the collection
        /// e.g. one for each MarketingMessageItem instance.
        /// 
        /// Therefore, each rule may execute multiple times with a different index.
        /// For example:
        /// Age, 0 -> ContactDetailsModel.RelevanceState.Age
        /// IsRelevant, 0 -> ContactDetailsModel.RelevanceState["MarketingMessageItem[0].IsRelevant"]
        /// IsRelevant, 1 -> ContactDetailsModel.RelevanceState["MarketingMessageItem[1].IsRelevant"]
        /// IsRelevant, 2 -> ContactDetailsModel.RelevanceState["MarketingMessageItem[2].IsRelevant"]
        /// 
        /// This allows each relevance rule to update the state for the
        /// binding represented (e.g. the ContactDetailsModel instance, the
        /// relevance rule (e.g. IsRelevant)
        /// </summary>
        /// <value>The binding identifier.</value>
        internal string BindingId { get; private set; }

        /// <summary>
        /// The property key the result applies to, e.g. "Age" or
        /// "MarketingMessageItem[].IsRelevant".
        /// </summary>
        internal string DependencyKey { get; private set; }

        /// <summary>
        /// If the rule applies to a collection of targets rather than a single
        /// specific property, this provides the index of the instance in the
        /// collection to which this result applies.
        /// </summary>
        /// <value>The index.</value>
        public int? Index { get; private set; }

        public override string ToString()
        {
            // The rule name is concatenated into the format string, so a name containing braces
            // makes string.Format throw a FormatException.
            return string.Format("RuleName = " + RuleName + ", BindingId = {0}", BindingId);
        }
    }
}
