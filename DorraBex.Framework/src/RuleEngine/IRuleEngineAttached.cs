/*
 * Exposes a single read-write flag for whether a rule engine is attached.
 */
namespace DorraBex.Framework.RuleEngine
{
    public interface IRuleEngineAttached
    {
        bool IsRuleEngineAttached { get; set; }
    }
}
