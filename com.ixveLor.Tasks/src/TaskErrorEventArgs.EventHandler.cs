namespace com.ixveLor.Tasks
{
	/// <summary>
	///		Represents the method that handles a task error.
	/// </summary>
	public delegate void TaskErrorEventHandler(object sender, TaskErrorEventArgs e);

	/// <summary>
	///		Provides information about a task error.
	/// </summary>
	public partial class TaskErrorEventArgs : TaskEventArgs
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="TaskErrorEventArgs"/>.
		/// </summary>
		/// <param name="task">Task that has the error</param>
		public TaskErrorEventArgs(ITask task) : base(task)
		{}
		#endregion
	}
}
