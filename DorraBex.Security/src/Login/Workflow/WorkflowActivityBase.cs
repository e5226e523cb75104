/*
 * Base for a workflow activity whose status goes from Initialized to Started and then to one of
 * Completed, Failed or Aborted. Start stores the context and calls the subclass's StartActivity,
 * which may finish at once or later through Complete, Fail or Abort. Each transition first checks
 * the current status and throws InvalidOperationException if it is wrong. Every real status change
 * raises StatusChanged after the new value is stored.
 */
using System;

namespace DorraBex.Security.Login.Workflow
{
	public abstract class WorkflowActivityBase : IWorkflowActivity
	{
		public void Start(WorkflowContext context)
		{
			ValidateContext(context);
			CheckStatus(WorkflowActivityStatus.Initialized);

			this.context = context;
			Status = WorkflowActivityStatus.Started;

			try
			{
				StartActivity();
			}
			catch (Exception e)
			{
				// An exception from StartActivity marks the activity Failed only while it is still
				// Started; if the subclass already moved it on, the exception is dropped, and this
				// catch never rethrows it.
				if (status == WorkflowActivityStatus.Started)
				{
					Fail(e);
				}
			}
		}

		public bool IsStarted  { get { return status == WorkflowActivityStatus.Started; } }
		public bool IsAborted  { get { return status == WorkflowActivityStatus.Aborted; } }
		public bool IsCompleted { get { return status == WorkflowActivityStatus.Completed; } }
		public bool IsFailed { get { return status == WorkflowActivityStatus.Failed; } }

		protected abstract void StartActivity();
		
		protected virtual void Complete()
		{
			CheckStatus(WorkflowActivityStatus.Started);
			Status = WorkflowActivityStatus.Completed;
		}

		protected virtual void Fail(Exception e)
		{
			CheckStatus(WorkflowActivityStatus.Started);

			failureCause = e;
			Status = WorkflowActivityStatus.Failed;
		}

		protected virtual void ValidateContext(WorkflowContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
		}

		protected WorkflowContext Context { get { return context; } }

		public WorkflowActivityStatus Status 
		{ 
			get { return status; }

			private set 
			{ 
				// Assigning the current value does nothing; otherwise OnStatusChange still sees
				// the old status, and the event fires after the new one is stored.
				if (status != value)
				{
					OnStatusChange(value);
					status = value;
					OnStatusChangeComplete();
				}
			}
		}

		public virtual void Abort()
		{
			// CanAbort is checked before the status, so an activity that cannot be aborted reports
			// that even when it is not Started.
			if (!CanAbort)
			{
				throw new InvalidOperationException("Activity cannot be aborted.");
			}

			CheckStatus(WorkflowActivityStatus.Started);
			Status = WorkflowActivityStatus.Aborted;
		}

		public virtual bool CanAbort { get { return true; } }

		public Exception FailureCause { get { return failureCause; } }

		protected void CheckStatus(WorkflowActivityStatus requiredStatus)
		{
			if (status != requiredStatus)
			{
				throw new InvalidOperationException(
					string.Format("Operation is not valid for activities whose status is \"{0}\" .", status));
			}
		}

		protected virtual void OnStatusChange(WorkflowActivityStatus newValue)
		{	
		}

		protected virtual void OnStatusChangeComplete()
		{
			if (StatusChanged != null)
			{
				StatusChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler StatusChanged;		

		private WorkflowActivityStatus status;
		private WorkflowContext context;
		private Exception failureCause;
		
	}
}
