namespace DorraBex.Framework.Relevance.Rules
{
    /// <summary>
    /// Marks a rule the engine binds with the relevance result handler.
    /// </summary>
    public interface IRelevanceRule
    {
    }
}
