namespace DorraBex.Utilities.Tasks
{
    /// <summary>
    /// The result of one run of a TaskRepetitionLimiter's work.
    /// </summary>
    public interface ITaskRepetitionLimiterResult
    {
    }
}
