namespace com.ixveLor.Tasks
{
	/// <summary>
	/// The declaration order fixes the values 0 to 3. Stopped is 0, so a default-initialised state
	/// reads as stopped; reordering the members changes that.
	/// </summary>
	public enum TaskRunnerState
    {
        /// <summary>
        /// Indicates that the task runner is stopped.
        /// </summary>
        /// <remarks>
        /// This state is reached by calling <see cref="Dispose"/> or
        /// having never been started.
        /// </remarks>
        Stopped,

        /// <summary>
        /// Indicates that the task runner is busy executing tasks.
        /// </summary>
        Busy,

        /// <summary>
        /// Indicates that the task runner is attempting to stop but
        /// is currently busy with the completion of the current task
        /// and the cleanup of data.
        ///	</summary>
        /// <remarks>
        ///	Once in this state attempts to start the task runner using
        /// <see cref="Run"/> will result in an <see cref="InvalidOperationException"/>
        /// being raised. To force the task runner to enter the <see cref="TaskRunnerState.Stopped"/>
        /// state immediately, invoke <see cref="Dispose"/>.
        ///	</remarks>
        Stopping,

        /// <summary>
        /// Indicates that the task runner is currently idle and is waiting for new
        /// tasks.
        /// </summary>
        /// <remarks>
        /// When in this state, placing new tasks on the threadpool will result
        /// in them being serviced.
        ///	</remarks>
        Idle,
    }
}
