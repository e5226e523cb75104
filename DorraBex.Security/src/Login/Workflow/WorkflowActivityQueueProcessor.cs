using System;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Security.Login.Workflow
{
	/// <summary>
	/// Runs queued activities one at a time and starts the next one once the current activity
	/// leaves Started.
	/// </summary>
	public class WorkflowActivityQueueProcessor
	{
		public WorkflowActivityQueueProcessor(WorkflowContext context, WorkflowActivityQueue queue)
		{
			if (queue == null)
			{
				throw new ArgumentNullException("queue");
			}

			this.queue = queue;
			this.context = context;
			this.queue.ActivityAvailable += new EventHandler(QueueActivityAvailable);
		}

		public void Start()
		{
			if (isActive == false)
			{
				isActive = true;

				ProcessNextActivity();
			}
		}

		/// <summary>
		/// Stop only blocks further dequeuing; the current activity keeps running, and its end
		/// starts nothing.
		/// </summary>
		public void Stop()
		{
			if (isActive == true)
			{
				// Setting this flag inhibits queue processing.
				isActive = false;
			}
		}

		public bool IsActive { get { return isActive; } } 
		public WorkflowActivityQueue Queue { get { return queue; } }
		public WorkflowContext Context { get { return context; } }
		
		private void QueueActivityAvailable(object sender, EventArgs e)
		{
			if (isActive)
			{
				ProcessNextActivity();
			}
		}

        public event WorkflowActivityEventHandler ActivityStatusChanged;
		public IWorkflowActivity Current { get {return currentActivity; }	}

		private void ProcessNextActivity()
		{
			lock (syncObject)
			{
				// Stops OnActivityStatusChanged from recursing when an activity changes status
				// inside Start; this loop takes the next activity instead.
				inProcessNextActivity = true;
				try
				{
					// Try to process the next activity until there are no more activities in the queue.
					while (currentActivity == null && queue.Count != 0)
					{
						// Get the activity at the front of the queue.
						currentActivity = queue.Dequeue();

						// Wire up the status changed event handler.
						currentActivity.StatusChanged += new EventHandler(OnActivityStatusChanged);

						try
						{
							// Start the activity.
							currentActivity.Start(context);
						}
						catch
						{
							// A throwing Start clears the slot and propagates, and the rest stay
							// queued until processing is triggered again.
							currentActivity = null;
							throw;
						}
					}
				}
				finally
				{
					inProcessNextActivity = false;
				}
			}
		}

		private void OnActivityStatusChanged(object sender, EventArgs e)
		{
			lock (syncObject)
			{
				// If the event has been fired from the current activity, and the 
				// current activity has completed, start the next activity in the 
				// queue.
				if (currentActivity == sender && currentActivity.Status != WorkflowActivityStatus.Started)
				{
					// Exceptions from ActivityStatusChanged handlers are swallowed, so the queue
					// still advances.
					try
					{
                        // A new delegate removes the earlier one because delegate equality
                        // compares target and method.
                        currentActivity.StatusChanged -= new EventHandler(OnActivityStatusChanged);

					    if (ActivityStatusChanged != null) 
						{
							ActivityStatusChanged(this, new WorkflowActivityEventArgs(currentActivity));
						}
					}
                    catch
					{
					}
					finally
					{
						currentActivity = null;

						// The lock is re-entrant, so a change raised on the same thread during
						// Start reaches here and relies on the flag.
						if (!inProcessNextActivity && isActive)
						{
							ProcessNextActivity();
						}
					}
				}
			}
		}

		private WorkflowActivityQueue queue;

		private IWorkflowActivity currentActivity;

		private bool isActive;
		private bool inProcessNextActivity;

		private WorkflowContext context;

		private object syncObject = new object();
		
		/// <summary>
		/// The handler is attached before enqueueing, so it sees the Started change even when
		/// processing begins immediately.
		/// </summary>
		public void Enqueue(IWorkflowActivity activity, EventHandler statusChangedHandler)
		{
			if (statusChangedHandler != null)
			{
				activity.StatusChanged += statusChangedHandler;
			}

			queue.Enqueue(activity);
		}
	}
}
