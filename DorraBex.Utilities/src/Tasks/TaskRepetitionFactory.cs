/*
 * An ITaskRepetitionFactory that builds each limiter from exactly the name, work and handlers it
 * is given. The two overloads differ only in whether the work receives the arguments object passed
 * to Run.
 */
using System;

namespace DorraBex.Utilities.Tasks
{
    public class TaskRepetitionFactory : ITaskRepetitionFactory
    {
        public TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
             where TResult : class, ITaskRepetitionLimiterResult
        {
            // Each call makes a new limiter, so two calls with the same task name share no state.
            return new TaskRepetitionLimiter<TResult>(taskName, workHandler, completionHandler, exceptionHandler);
        }

        public TaskRepetitionLimiter<TResult> CreateFor<TResult>(string taskName, Func<ITaskRepetitionLimiterArguments, TResult> workHandler, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
             where TResult : class, ITaskRepetitionLimiterResult
        {
            return new TaskRepetitionLimiter<TResult>(taskName, workHandler, completionHandler, exceptionHandler);
        }
    }
}
