using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Represents the method that handles a task event.
	/// </summary>
	public delegate void TaskEventHandler(object sender, TaskEventArgs e);

	/// <summary>
	/// Provides information about a task.
	/// </summary>
	public class TaskEventArgs : EventArgs
	{
		#region Constructors
		/// <summary>
		///		Creates a new <see cref="TaskEventArgs"/>.
		/// </summary>
		/// <param name="task">
		///		Task associated with this event.
		/// </param>
		public TaskEventArgs(ITask task)
		{
			// Stored as given. Null is not rejected here.
			this.task = task;
		}
		#endregion

		#region Public Accessors
		/// <summary>
		///	Gets the task associated with this event.
		/// </summary>
		public ITask Task
		{
			get
			{
				return this.task;
			}
		}
		#endregion

		#region Private Fields
		private ITask task;
		#endregion
	}
}
