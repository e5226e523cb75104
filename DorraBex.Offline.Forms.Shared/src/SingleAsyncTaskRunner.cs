using System;
using System.Windows.Forms;
using com.ixveLor.Tasks;
using DorraBex.Offline.Forms.Tasks;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// This class manages a single task to run asynchronously on a new thread, and
	/// shows the PleaseWaitDialog when necessary.
	/// </summary>
	public class SingleAsyncTaskRunner
	{
		/// <summary>
		/// Both events may be raised on the task runner's thread, not the UI thread.
		/// </summary>
		public event TaskEventHandler TaskComplete;
		public event TaskErrorEventHandler TaskError;

		private TaskRunner taskRunner;
		private PleaseWaitDialog messageBox;
		private bool messageBoxVisible = false;
		private bool inEvent = false;
		private ITask task;

		private object lockObject = new object();

		public SingleAsyncTaskRunner(ITask task)
		{
			this.task = task;
			messageBox = new PleaseWaitDialog();
		}

		public void RunTask()
		{
			taskRunner = new TaskRunner();
			taskRunner.TaskComplete+=new TaskEventHandler(taskRunner_TaskCompleted);
			taskRunner.TaskError+=new TaskErrorEventHandler(taskRunner_TaskError);
			taskRunner.StateChanged+=new EventHandler(taskRunner_TaskStateChanged);

			// If the task needs to show a message, use this as the message on the PleaseWaitDialog
			// (otherwise its just /<i>please wait./</i>).  
			if (typeof(ITaskWithMessage).IsAssignableFrom(task.GetType()))
				messageBox.SetDisplayMessage(((ITaskWithMessage)task).Message);

			taskRunner.Tasks.Add(task);
			taskRunner.Start();
		}

		private void taskRunner_TaskError(object sender, TaskErrorEventArgs e)
		{
			Logging.Log.Error(e.Exception.Message, e.Exception);
			this.OnTaskError(e);
		}

		private void taskRunner_TaskStateChanged(object sender, EventArgs e)
		{
			switch (taskRunner.State)
			{
				case TaskRunnerState.Busy :
					this.MessageBoxVisible = true;
					break;
				case TaskRunnerState.Idle :
					this.MessageBoxVisible = false;
					break;
			}
		}

		private void taskRunner_TaskCompleted(object sender, TaskEventArgs e)
		{
			// Hiding also happens on the Finished state; the property setter ignores a repeat of
			// the same value.
			this.MessageBoxVisible = false;
			this.OnTaskComplete(e);
		}

		public void OnTaskComplete(TaskEventArgs e)
		{
			if (TaskComplete!=null)
			{
				try
				{
					TaskComplete(this, e);
				}
				catch (Exception ex)
				{
					Logging.Log.Error(ex.Message, ex);
					//just catch exceptions in event handers, we don't want to necessarily
					//bring our app down because someone misbehaved.
				}
			}
		}

		public void OnTaskError(TaskErrorEventArgs e)
		{
			if (TaskError!=null)
			{
				try
				{
					TaskError(this, e);
				}
				catch (Exception ex)
				{
					Logging.Log.Error(ex.Message, ex);
					//just catch exceptions in event handers, we don't want to necessarily
					//bring our app down because someone misbehaved.
				}
			}
		}

		#region MessageBoxVisible Property
		private void MessageBoxVisibleChanged()
		{
			// Called from the worker thread, the visibility change is marshalled to the dialog's
			// thread; inEvent stops a second post while one is still pending.
			if (messageBox.InvokeRequired)
			{
				lock (this)
				{
					if (!inEvent)
					{
						inEvent = true;
						// if the messagebox is not on our thread, post this call
						// to the messagebox's thread.
						messageBox.BeginInvoke(new MethodInvoker(this.MessageBoxVisibleChanged));
					}
				}
			}
			else
			{
				lock (lockObject)
				{
					// Cleared before acting so a later change can post again; the dialog reads the
					// current messageBoxVisible, so only the latest state is applied.
					inEvent = false;
				}
				if (messageBoxVisible)
				{
					messageBox.Text = task.Description;
					messageBox.Show();
				}
				else
				{
					messageBox.Hide();
				}
			}
		}

		private bool MessageBoxVisible
		{
			get
			{
				return messageBoxVisible;
			}
			set
			{
				lock (lockObject)
				{
					// Only a real change triggers a show or hide, so repeated Starting or Finished
					// notifications cause no work.
					if (messageBoxVisible!=value)
					{
						messageBoxVisible=value;
						this.MessageBoxVisibleChanged();
					}
				}
			}
		}
		#endregion
	}
}
