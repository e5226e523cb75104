namespace com.ixveLor.ApplicationUpdate
{
	/// <summary>
	/// Interface that needs to be implemented by all task processors.
	/// </summary>
	public interface ITaskProcessor
	{
		/// <summary>
		/// Initializes the processor with the update session and its task data.
		/// </summary>
		void Initialize(UpdateSession session, object taskData);

		/// <summary>
		/// Executes the task.
		/// </summary>
		void Execute();
	}
}
