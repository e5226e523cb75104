/*
 * Runs background tasks through a TaskRunner and mirrors them in a progress dialog whose
 * visibility follows the runner. Runner state changes and dialog progress both set a private
 * visible flag, which acts only on real changes. Each change is marshalled onto the dialog's UI
 * thread, where the dialog is filled from the runner's current and queued tasks and shown, or
 * hidden and emptied. RunLogonTasks aborts any earlier run and queues the fixed logon sequence,
 * and AddTask lets other code append tasks to a running sequence.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage;
using com.ixveLor.Tasks;
using com.ixveLor.Tasks.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application
{
    public class TaskController
    {
        /// <summary>
        /// The runner and dialog are made once in the constructor and kept for the controller's
        /// lifetime. Both are exposed through the properties below.
        /// </summary>
        private TaskRunner taskRunner;
        private TaskProgressDialog taskDialog;
        /// <summary>
        /// Set while a visibility update is queued on the dialog thread, so that at most one such
        /// update is pending at a time.
        /// </summary>
        private bool inEvent = false;
        /// <summary>
        /// The last visibility set. The setter compares against it so that repeated equal values
        /// cause no work.
        /// </summary>
        private bool taskDialogVisible = false;

        /// <summary>
        /// The state handler is attached to the runner once here. RunLogonTasks only reattaches the
        /// error handler.
        /// </summary>
        public TaskController()
        {
            // init dialog
            taskDialog = new TaskProgressDialog();
            taskDialog.ProgressChanged += new ProgressChangedEventHandler(TaskDialogProgressChanged);
            taskDialog.Closing += new System.ComponentModel.CancelEventHandler(TaskDialogClosing);
            taskDialog.NameColumn.Width = 200;
            taskDialog.DetailsColumn.Width = 150;
            taskDialog.Width = 494;
            taskDialog.Height = 334;
            // init runner
            taskRunner = new TaskRunner();
            taskRunner.StateChanged += new EventHandler(TaskRunnerStateChanged);
        }

        /// <summary>
        /// Must be called from code able to abort and restart the runner. Any tasks left from an
        /// earlier call are aborted and cleared before the new list is added.
        /// </summary>
        public void RunLogonTasks(bool showDialog)
        {
            taskRunner.Abort();
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times logons run.
            taskRunner.TaskError -= new TaskErrorEventHandler(taskRunner_TaskError);
            taskRunner.TaskError += new TaskErrorEventHandler(taskRunner_TaskError);
            // Tasks are added in this order, starting with the storage backup. The product
            // download is added only when that system option is enabled.
            taskRunner.Tasks.Clear();
            taskRunner.Tasks.Add(new BackupTask("Storage"));
            taskRunner.Tasks.Add(new DownloadSystemParametersTask());
            taskRunner.Tasks.Add(new DownloadUserAndIMPITask());
            taskRunner.Tasks.Add(new UpgradeStorageTask());
            if (SystemOptions.IsProductDownloadEnabled)
            {
                taskRunner.Tasks.Add(new ProductDownloadTask());
            }
            // The task receives this controller, which gives it access to AddTask and the runner.
            taskRunner.Tasks.Add(new CheckForComponentUpdatesTask(this));
            taskRunner.Tasks.Add(new LoadRefDataTask());
            taskRunner.Start();

        }
        public TaskProgressDialog TaskDialog
        {
            get { return this.taskDialog; }
        }

        public TaskRunner TaskRunner
        {
            get { return this.taskRunner; }
        }

        /// <summary>
        /// Null is rejected before any thread switch, so the caller sees the exception. Off the UI
        /// thread, the call queues itself on the dialog thread with BeginInvoke and returns at
        /// once. The task is then added to both lists when the queued call runs.
        /// </summary>
        public void AddTask(ITask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task", "The added task cannot be null");
            }
            if (this.TaskDialog.InvokeRequired)
            {
                lock (this.TaskDialog)
                {
                    this.TaskDialog.BeginInvoke(new AddTaskDelegate(this.AddTask), new object[] { task });
                }
            }
            else
            {
                // Adding to both lists on the UI thread keeps the dialog showing every task the
                // runner holds.
                this.TaskRunner.Tasks.Add(task);
                this.TaskDialog.Tasks.Add(task);
            }
        }

        /// <summary>
        /// The dialog stays visible until progress reaches 100, then requests hiding. For example,
        /// 99 keeps it shown, and 100 hides it.
        /// </summary>
        void TaskDialogProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.TaskDialogVisible = taskDialog.Progress.PercentageComplete != 100;
        }

        private bool TaskDialogVisible
        {
            get { return this.taskDialogVisible; }
            set
            {
                // The compare-and-set is locked so that two threads setting the same value raise
                // only one change.
                lock (this)
                {
                    if (taskDialogVisible != value)
                    {
                        taskDialogVisible = value;
                        TaskDialogVisibleChanged();
                    }
                }

            }
        }

        /// <summary>
        /// Idle hides the dialog and Busy shows it; any other runner state leaves visibility as
        /// it is.
        /// </summary>
        void TaskRunnerStateChanged(object sender, EventArgs e)
        {
            switch (this.taskRunner.State)
            {
                case TaskRunnerState.Idle:
                    TaskDialogVisible = false;
                    break;
                case TaskRunnerState.Busy:
                    TaskDialogVisible = true;
                    break;
            }
        }

        private void TaskDialogVisibleChanged()
        {
            // On a worker thread, only the first change queues a UI call. Later changes just
            // update the flag, and the queued call reads whichever value is newest when it runs.
            if (this.taskDialog.InvokeRequired)
            {
                lock (this)
                {
                    if (!this.inEvent)
                    {
                        this.inEvent = true;
                        this.taskDialog.BeginInvoke(new MethodInvoker(this.TaskDialogVisibleChanged));
                    }
                }
            }
            else
            {
                lock (this)
                {
                    // The flag is cleared before the dialog is updated, so a change arriving
                    // during the update queues a fresh call.
                    this.inEvent = false;
                }
                if (this.taskDialogVisible)
                {
                    this.ShowTaskDialog();
                }
                else
                {
                    this.HideTaskDialog();
                }
            }
        }

        /// <summary>
        /// Reads the runner's current and queued tasks under both SyncRoot locks, so the lists
        /// can't change mid-copy.
        /// </summary>
        private void ShowTaskDialog()
        {
            // store a list of all current tasks in the dialog
            Hashtable currentTasks = new Hashtable();
            foreach (ITask task in this.taskDialog.Tasks)
            {
                currentTasks.Add(task, null);
            }
            // copy all of the scheduled tasks to the task dialog
            lock (this.taskRunner.SyncRoot)
            {
                ITask runnerCurrent = this.taskRunner.Current;
                if ((runnerCurrent != null) && !currentTasks.ContainsKey(runnerCurrent))
                {
                    this.taskDialog.Tasks.Add(runnerCurrent);
                }
                lock (this.taskRunner.Tasks.SyncRoot)
                {
                    foreach (ITask task in this.taskRunner.Tasks)
                    {
                        if (!currentTasks.ContainsKey(task))
                        {
                            this.taskDialog.Tasks.Add(task);
                        }
                    }
                }
            }
            // show the task dialog
            this.taskDialog.Show();
            this.taskDialog.Refresh();
        }

        /// <summary>
        /// Clearing on hide means the next show rebuilds the list from the runner.
        /// </summary>
        private void HideTaskDialog()
        {
            this.taskDialog.Hide();
            this.taskDialog.Tasks.Clear();
        }

        // This code was added to prevent the Dialog from closing while
        // tasks are executing.
        private void TaskDialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any value below 100 blocks the close, so the dialog can only be closed once the work
            // is complete.
            if (this.TaskDialog.Progress.PercentageComplete != 100)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Task errors are only logged here. Nothing is shown to the user or changed in the runner.
        /// </summary>
        private void taskRunner_TaskError(object sender, TaskErrorEventArgs e)
        {
            DorraBex.Utilities.Logging.Logging.Log.Error(e.Exception.Message, e.Exception);
        }

        /// <summary>
        /// Matches AddTask, so it can be queued through BeginInvoke.
        /// </summary>
        private delegate void AddTaskDelegate(ITask task);
    }
}
