/*
 * Runs queued tasks one at a time on thread-pool threads. ProcessNextTask takes the head of the
 * TaskList, sets Busy and queues ExecuteTask. ExecuteTask raises the started, complete or error
 * events, clears the current task, sets taskWaitEvent and calls ProcessNextTask again, so the
 * chain continues until the list empties and the runner goes Idle. New items wake an idle runner
 * through TaskAvailable, while Stop and Abort wait on taskWaitEvent for a running task to finish
 * before reporting Stopped.
 */
using System;
using System.Threading;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Provides background execution of <see cref="ITask"/> objects.
	/// </summary>
	public class TaskRunner
	{
		#region Fields
		TaskRunnerState state;
		TaskList tasks;
		ITask currentTask;
		int currentTaskThreadId;
		#endregion
		
		#region Constructors
		public TaskRunner() : this(new TaskList())
		{
		}
		

		public TaskRunner(TaskList tasks)
		{
			if( tasks == null ) throw new ArgumentNullException("tasks");

			this.state = TaskRunnerState.Stopped;
			this.tasks = tasks;
			// The runner begins Stopped, and TaskAvailable ignores that state, so items added
			// before Start wait until Start.
			this.tasks.TaskAvailable += new EventHandler(this.TaskAvailable);
		}
		#endregion

		public TaskList Tasks {
			get {
				return tasks;
			}
		}

		#region Event handling
		public event EventHandler StateChanged;
		public event TaskEventHandler TaskComplete;
		public event TaskEventHandler TaskStarted;
		public event TaskErrorEventHandler TaskError;
		
		public void Start()
		{
			// Passing true skips the Idle/Busy check so a Stopped runner can resume; if a task is
			// still current, nothing new is taken.
			ProcessNextTask(true);
		}
		#endregion

		
		public void Stop()
		{
			Stop(false);
		}


		public void Abort()
		{
			Stop(true);
		}

		private void Stop(bool abort)
		{
			// Waiting on taskWaitEvent from the task's own thread would never return, because the
			// event is set only after the task ends.
			if( currentTaskThreadId == Thread.CurrentThread.ManagedThreadId )
				throw new InvalidOperationException("Cannot call stop on task runner from within task thread");

			lock( syncRoot ) {
				if( state == TaskRunnerState.Stopped ) return;

				// The event is signaled whenever no task is running, so a zero-timeout wait that
				// succeeds means Stopped can be set at once.
				if( state == TaskRunnerState.Idle || taskWaitEvent.WaitOne(0, false)) {
					SetState(TaskRunnerState.Stopped);
				}
				else {
					ITask task = currentTask;
					if( task != null ) {
						try {
							// This only asks the task to stop; the runner still waits below for
							// its thread to finish.
							if( abort ) task.Abort();
						}
						catch { }
						SetState(TaskRunnerState.Stopping);
					}
	
					// Blocks the caller, with syncRoot released, until the running task's finally
					// sets the event.
					Monitor.Exit(syncRoot);
					try {
						taskWaitEvent.WaitOne();
					}
					finally {
						Monitor.Enter(syncRoot);
					}
					// The worker's later ProcessNextTask(false) ignores Stopping and Stopped, so
					// no further task is taken.
					SetState(TaskRunnerState.Stopped);
				}
			}
		}


		#region OnXXX methods
		protected virtual void OnStateChanged()
		{
			if( StateChanged != null ) {
				// Handler exceptions are swallowed so a throwing subscriber cannot break the state
				// machine or the worker thread.
				try {
					StateChanged(this, new EventArgs());
				}
				catch { }
			}
		}

		protected virtual void OnTaskStarted()
		{
			if( TaskStarted != null ) {
				try {
					TaskStarted(this, new TaskEventArgs(currentTask));
				}
				catch { }
			}
		}


		protected void OnTaskComplete()
		{
			if( TaskComplete != null ) {
				try {
					TaskComplete(this, new TaskEventArgs(currentTask));
				}
				catch { }
			}
		}


		protected void OnTaskError(Exception e)
		{
			if( TaskError != null ) {
				try {
					TaskError(this, new TaskErrorEventArgs(currentTask, e));
				}
				catch { }
			}
		}
		#endregion

		#region State properties
		public bool IsBusy {
			get {
				return state == TaskRunnerState.Busy;
			}
		}


		public bool IsIdle {
			get {
				return state == TaskRunnerState.Idle;
			}
		}


		public bool IsStopping {
			get {
				return state == TaskRunnerState.Stopping;
			}
		}


		public TaskRunnerState State {
			get {
				return state;
			}
		}


		private readonly object syncRoot = new Object();

		private ManualResetEvent taskWaitEvent = new ManualResetEvent(true);
		#endregion


		#region Threading and task execution
		private void SetState(TaskRunnerState value)
		{
			// Monitor locks are reentrant, so callers already holding syncRoot can call this; the
			// event fires only on an actual change and runs while the lock is held.
			lock( syncRoot ) {
				if( state != value ) {
					state = value;
					OnStateChanged();
				}
			}
		}


		private void ExecuteTask(object o)
		{			
			try {
				// Recorded so Stop can detect being called from the task's own thread.
				currentTaskThreadId = Thread.CurrentThread.ManagedThreadId;

				lock( syncRoot ) {
					// If Stop completed after the task was queued, the task is not run and the
					// finally below drops it.
					if( state != TaskRunnerState.Idle && state != TaskRunnerState.Busy )
						return;
	
					// Reset before Busy under the lock, so a Stop that sees Busy blocks until the
					// finally sets the event.
					taskWaitEvent.Reset();

					SetState(TaskRunnerState.Busy);
				}

				try {
					this.OnTaskStarted();
					currentTask.Execute();
					this.OnTaskComplete();
				}
				catch( Exception e ) {
					// AbortedException is reported as completion; any other exception goes out
					// through TaskError.
					if( !(e is AbortedException) )
						this.OnTaskError(e);
					else
						this.OnTaskComplete();
				}
				
				// launch next task

			}
			finally {
				currentTask = null;
				currentTaskThreadId = -1;
				// Waiters in Stop are released only after currentTask is cleared, so they observe
				// no running task.
				taskWaitEvent.Set();
			}

			// Reached only after a normal run; it takes the next task unless Stop has moved the
			// runner out of Idle or Busy.
			ProcessNextTask(false);
		}


		private void ProcessNextTask(bool start)
		{
		
			lock( syncRoot ) {
				if( (!start) && state != TaskRunnerState.Idle && state != TaskRunnerState.Busy ) return;

				if( currentTask == null ) {

                    if( tasks != null ) {
                        // Holding the list's SyncRoot makes reading and removing the head one
                        // step, so nothing else locking it can remove that item in between.
                        lock( tasks.SyncRoot ) {
                            if( tasks.Count > 0 ) {
                                currentTask = tasks[0];
                                tasks.RemoveAt(0);
                            }
                        }
                    }
                    
                    if( currentTask != null ) {
                        // Busy is set before queuing, so the worker's state check in ExecuteTask
                        // passes.
                        SetState(TaskRunnerState.Busy);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteTask));
                    }
					else {
						SetState(TaskRunnerState.Idle);
					}
				}
			}
		}


		public ITask Current {
			get {
				return currentTask;
			}
		}


		public object SyncRoot {
			get {
				return syncRoot;
			}
		}
		#endregion



		#region Event handlers
		/// <summary>
		/// Runs on the adding thread; a task is started only when the runner is Idle or Busy and
		/// has no current task.
		/// </summary>
		void TaskAvailable(object sender, EventArgs e)
		{
			ProcessNextTask(false);
		}
		#endregion
	}
}
