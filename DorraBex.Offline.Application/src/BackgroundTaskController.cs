/*
 * Queues tasks on a single TaskRunner and starts it. The TaskError handler subscribed in the
 * constructor writes any exception raised by a task to the log.
 */
using System;
using com.ixveLor.Tasks;
using com.ixveLor.ServiceModel;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Application
{
    public class BackgroundTaskController
    {

        #region Private fields
        private TaskRunner taskRunner;
        #endregion

        #region Constructor

        public BackgroundTaskController()
        {
            taskRunner = new TaskRunner();
            taskRunner.TaskError += new TaskErrorEventHandler(taskRunner_TaskError);
        }

        #endregion

        #region Public methods

        public void AddTask(ITask task)
        {
            // Null is rejected here, before it can reach the runner's task list.
            if (task == null)
            {
                throw new ArgumentNullException("task", "The added task cannot be null");
            }

            taskRunner.Tasks.Add(task);
        }

        public void Start()
        {
            taskRunner.Start();
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Logs the exception message together with the full exception; the handler does nothing
        /// else.
        /// </summary>
        private void taskRunner_TaskError(object sender, TaskErrorEventArgs e)
        {
            Logging.Log.Error(e.Exception.Message, e.Exception);
        }

        #endregion

       
    }
}
