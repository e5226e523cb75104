/*
 * An ITaskRepetitionFactory whose limiters ignore the supplied work and handlers. Each limiter
 * runs a function that returns null and gets no completion or exception handler, so on a fault it
 * falls back to logging the error.
 */
using System;

namespace DorraBex.Utilities.Tasks
{
    public class NullTaskRepetitionFactory : ITaskRepetitionFactory
    {
        public TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
         where TResult : class, ITaskRepetitionLimiterResult
        {
            return new TaskRepetitionLimiter<TResult>(taskName, () => null, null, null);
        }

        public TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<ITaskRepetitionLimiterArguments, TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
            where TResult : class, ITaskRepetitionLimiterResult
        {
            return new TaskRepetitionLimiter<TResult>(taskName, () => null, null, null);
        }
    }
}
