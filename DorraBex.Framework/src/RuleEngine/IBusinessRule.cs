using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.Framework.RuleEngine
{
    /// <summary>
    /// Marks a rule that changes the model itself rather than returning results, so it may
    /// declare no outputs. It is bound alongside the relevance rules.
    /// </summary>
    public interface IBusinessRule : IRelevanceRule
    {
    }
}
