namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Specifies the execution state of a <see cref="TaskRunner"/>.
	/// </summary>
	public enum TaskRunnerState {
		/// <summary>No tasks are pending.</summary>
		Idle = 1,
		/// <summary>A task is being executed.</summary>
		Busy = 2,
		/// <summary>The task runner state is transitioning to <see cref="Stopped"/>.</summary>
		Stopping = 3,
		/// <summary>The task runner is not executing any tasks.</summary>
		Stopped = 0,
	}
}
