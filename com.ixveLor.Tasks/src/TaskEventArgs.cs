using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Provides data for several <see cref="TaskRunner"/> events.
	/// </summary>
	public class TaskEventArgs : EventArgs
	{
		protected ITask task;
		
		
		public TaskEventArgs(ITask task)
		{
			// Task is required; a null throws ArgumentNullException.
			if( task == null ) throw new ArgumentNullException("task");
			this.task = task;
		}
		
		
		public virtual ITask Task {
			get {
				return task;
			}
		}
	}
}
