namespace DorraBex.Utilities.Tasks
{
    /// <summary>
    /// Arguments of a TaskRepetitionLimiter run; the limiter deep-clones them before each pass.
    /// </summary>
    public interface ITaskRepetitionLimiterArguments : IDeepCloneable<ITaskRepetitionLimiterArguments>
    {
    }
}
