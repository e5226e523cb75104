namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Names one subscription made on an EventAggregator, so it can be removed again.
    /// </summary>
    public sealed class SubscriptionToken
    {
    }
}
