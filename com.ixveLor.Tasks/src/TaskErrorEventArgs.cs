using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Provides data for the <see cref="TaskRunner.TaskError"/> event.
	/// </summary>
	public partial class TaskErrorEventArgs : TaskEventArgs
	{
		Exception exception;

		
		public TaskErrorEventArgs(ITask task, Exception exception) : base (task)
		{
			// Exception is required; a null throws ArgumentNullException.
			if( exception == null ) throw new ArgumentNullException("exception");
			this.exception = exception;
		}


		public Exception Exception {
			get {
				return exception;
			}
		}
	}
}
