namespace com.ixveLor.Tasks
{
	/// <summary>
	/// None must stay first. It is the default value 0, so a result never set reads as not
	/// finished, and the dialog treats every other value as complete.
	/// </summary>
	public enum TaskResult
    {
        /// <summary>
        /// Indicates that the task has yet to be completed.
        /// </summary>
        None,
        /// <summary>
        /// Indicates that the task was completed successfully.
        /// </summary>
        Success,
        /// <summary>
        /// Indicates that the task failed to complete.
        /// </summary>
        Failure,
        /// <summary>
        /// Indicates that the task was aborted before it could successfully complete.
        /// </summary>
        Aborted
    }
}
