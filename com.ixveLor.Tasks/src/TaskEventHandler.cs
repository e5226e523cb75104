using System;

namespace com.ixveLor.Tasks
{
	/// <summary>
	/// Represents the method that handles a task event.
	/// </summary>
	public delegate void TaskEventHandler(object sender, TaskEventArgs e);

}
