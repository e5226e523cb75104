namespace com.ixveLor.Tasks
{
	/// <summary>
	/// The dialog treats any Result other than None as completion. ProgressChanged may be raised on
	/// any thread, and the dialog marshals its updates to the UI thread.
	/// </summary>
	public interface ITask
	{
		/// <summary>
		/// Causes the task to execute.
		/// </summary>
		void Execute();

		/// <summary>
		/// Causes the task to be aborted.
		/// </summary>
		/// <remarks>
		///		The task is notified that an abort has been requested. It is
		///		then responsible for terminating the task as quickly as possible.
		///		<para>
		///			No guarantee is given as to how quickly an abort can be performed.
		///		</para>
		/// </remarks>
		void Abort();

		/// <summary>
		/// Gets the result of the task.
		/// </summary>
		TaskResult Result { get; }

		/// <summary>
		/// Occurs when the task progress has changed.
		/// </summary>
		event ProgressChangedEventHandler ProgressChanged;

		/// <summary>
		/// Gets a value indicating whether the task reports progress.
		/// </summary>
		/// <remarks>
		/// Progress is reported through the <see cref="ProgressChanged"/> event.
		/// </remarks>
		bool ReportsProgress { get; }

		/// <summary>
		/// Gets a description of the task.
		/// </summary>
		string Description { get; }
	}

	/// <summary>
	/// Provides a description of the task progress.
	/// </summary>
	public interface ITaskWithMessage
	{
		/// <summary>
		/// Gets the current task progress.
		/// </summary>
		string Message { get; }
	}
}
