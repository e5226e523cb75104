/*
 * Creates a TaskRepetitionLimiter for a named task from a work function that takes either no input
 * or an arguments object, with optional handlers receiving the result or an exception.
 */
using System;

namespace DorraBex.Utilities.Tasks
{
    public interface ITaskRepetitionFactory
    {
        TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
            where TResult : class, ITaskRepetitionLimiterResult;

        TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<ITaskRepetitionLimiterArguments, TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
            where TResult : class, ITaskRepetitionLimiterResult;
    }
}
