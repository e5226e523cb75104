/*
 * Runs a task body once while tracking busy, aborting and result state. Execute marks the task
 * busy under a lock and calls the subclass's PerformExecute unless Abort was already requested. It
 * then maps the outcome to a TaskResult, which is recorded in a finally. Abort only sets a
 * volatile flag, so a running body sees it through IsAborting and can end early by throwing
 * AbortedException.
 */
using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Abstract class for writing tasks that run in a <see cref="TaskRunner"/>.
	/// </summary>
	public abstract class TaskBase : ITask
	{

		bool isBusy;
		volatile bool isAborting;
		TaskResult result;
		
		protected abstract void PerformExecute();

		
		protected void ReportProgress(ProgressChangedEventArgs e)
		{
			if( ReportsProgress && ProgressChanged != null ) {
				try {
					ProgressChanged(this, e);
				}
				catch {
				}
			}
		}

	
		private void BeginExecute()
		{
			lock( lockObject ) {
				// A second call throws whether the first is still running or has already finished,
				// because a recorded result also blocks re-entry.
				if( isBusy || result != TaskResult.None )
					throw new InvalidOperationException("Execute may only be called once per task.");
				isBusy = true;
			}
		}

		
		private void EndExecute(TaskResult result)
		{
			lock( lockObject ) {		
				this.result = result;
				isBusy = false;
			}
		}

		
		public void Execute()
		{
			TaskResult result = TaskResult.None;
			this.BeginExecute();
			try {
				if( !isAborting ) {
					try {
						this.PerformExecute();
						result = TaskResult.Success;
					}
					catch( AbortedException ) {
						result = TaskResult.Aborted;
					}
					catch( Exception ) {
						result = TaskResult.Failure;
						throw;
					}
				}
				else {
					result = TaskResult.Aborted;
				}
			}
			finally {
				EndExecute(result);
			}
		}

		
		public void Abort()
		{
			this.isAborting = true;
		}

		public event ProgressChangedEventHandler ProgressChanged;

		public virtual bool ReportsProgress {
			get {
				return true;
			}
		}

		public TaskResult Result {
			get {
				return result;
			}
		}

		public virtual string Description {
			get {
				return ToString();
			}
		}

	
		private readonly object lockObject = new object();

		public bool IsBusy {
			get {
				return isBusy;
			}
		}

		public bool IsAborting {
			get {
				return isAborting;
			}
		}
	}
}
