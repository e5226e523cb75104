/*
 * Event data naming the workflow activity whose status change is being reported.
 */
using System;

namespace DorraBex.Security.Login.Workflow
{
	public class WorkflowActivityEventArgs : EventArgs
	{
		public WorkflowActivityEventArgs(IWorkflowActivity activity)
		{
			this.activity = activity;
		}

		public IWorkflowActivity Activity { get { return activity; } }
		private IWorkflowActivity activity;
	}
}
