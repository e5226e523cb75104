/*
 * Runs work on a background thread and merges repeated requests into one run. A Run during a run
 * only marks the work dirty and stores the newest arguments; the worker loop then repeats the work
 * until no request is pending and returns only the last result. _lockObj guards the dirty and idle
 * flags and the stored arguments shared between Run and the loop.
 */
namespace DorraBex.Utilities.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Logging;

    public class TaskRepetitionLimiter<TResult> : IDisposable
        where TResult : class, ITaskRepetitionLimiterResult
    {
        private readonly object _lockObj = new object();
        private readonly string _taskName;
        private readonly Func<ITaskRepetitionLimiterArguments, TResult> _work;
        private readonly Action<TResult> _completionHandler;
        private readonly Action<Exception> _exceptionHandler;
        private volatile bool _isIdle = true;
        private string _callStack;

        // This is present BY DESIGN. The volatile on _disposed is ok.
        private volatile bool _disposed;
        private volatile bool _isDirty;
        private ITaskRepetitionLimiterArguments _taskRepetitionLimiterArguments;

        public TaskRepetitionLimiter(string taskName, Func<TResult> work, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
            : this(taskName, workState => work(), completionHandler, exceptionHandler)
        {
        }

        public TaskRepetitionLimiter(string taskName, Func<ITaskRepetitionLimiterArguments, TResult> work, Action<TResult> completionHandler = null, Action<Exception> exceptionHandler = null)
        {
            _taskName = taskName;
            _work = work;
            _completionHandler = completionHandler;
            _exceptionHandler = exceptionHandler ?? (ex => Logging.Log.Error(@"Background Task Runner Failed", ex));
        }

        public bool IsIdle
        {
            get { return _isIdle; }
        }

        public void Run(ITaskRepetitionLimiterArguments arguments = null)
        {
            lock (_lockObj)
            {
                // Later calls overwrite earlier arguments. For example, Run(a), Run(b) and Run(c)
                // while busy lead to one more pass, using c.
                _taskRepetitionLimiterArguments = arguments;
                _isDirty = true;
                if (!_isIdle)
                    return;

                var scheduler = TaskScheduler.Current;

                if (SynchronizationContext.Current != null)
                    scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                _isIdle = false;
                _callStack = Environment.StackTrace;
                // The work runs on the default pool scheduler. The continuation uses the scheduler
                // captured here, so handlers run on the synchronization context of the Run call
                // that started this cycle, if it had one.
                Task.Factory.StartNew(Work, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).ContinueWith(WorkCompleted, scheduler);
            }
        }

        private TResult Work()
        {
            var resultToReturn = default(TResult);
            while (true)
            {
                ITaskRepetitionLimiterArguments args = null;
                lock (_lockObj)
                {
                    if (!_isDirty)
                    {
                        // Idle is set under the same lock that Run takes. A Run arriving after
                        // this point starts a new task; one arriving before it is picked up by
                        // another pass of this loop.
                        _isIdle = true;
                        break;
                    }

                    _isDirty = false;
                    if (_taskRepetitionLimiterArguments != null)
                        args = _taskRepetitionLimiterArguments.DeepClone();
                }
                resultToReturn = _work(args);
            }
            return resultToReturn;
        }

        private void WorkCompleted(Task<TResult> t)
        {
            // A fault is logged with the stack captured at the Run call that started the task,
            // even if the limiter has already been disposed.
            if (t.IsFaulted)
                Logging.Log.Error(GetType().Name + " was running async task '" + _taskName + "' with stack trace : \n" + _callStack + "\n but failed with exception : \n" + t.Exception + "\n");

            if (_disposed)
            {
                return;
            }

            if (t.IsFaulted && t.Exception != null && _exceptionHandler != null)
            {
                // A throw from the work leaves the loop without resetting idle, so idle is reset
                // here. InnerException unwraps the original exception from the task's
                // AggregateException.
                _exceptionHandler(t.Exception.InnerException);
                lock (_lockObj)
                {
                    _isIdle = true;
                }
            }
            else if (_completionHandler != null)
            {
                // On success, the loop has already set idle before the handler runs.
                _completionHandler(t.Result);
            }
        }

        #region Implementation of IDisposable

        protected void Dispose(bool disposing)
        {
            // Disposal only stops the handlers from being called; a loop that is already running
            // goes on to finish.
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
