/*
 * Starts a program from the session's download folder with the configured arguments, and can block
 * until it exits. Execute stores the task data in a field that RunProcess then reads, so
 * RunProcess depends on Execute having run first. RunProcessTaskData carries the target, the
 * arguments and the wait flag as XML attributes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    /// <summary>
    /// Starts a process and if desired waits for that process to exit, for example: it may start a self extracting installer and wait for the installer to finish before applying the next task
    /// </summary>
    [TaskData(typeof(RunProcessTaskData))]
    public class RunProcessTask : TaskProcessorBase
    {
        private RunProcessTaskData _taskData;

        #region Overriden TaskProcessorBase methods

        public override void Execute()
        {
            Logging.Log.Info("Executing RunProcessTask");

            // The cast yields null when TaskData is null, which the next check turns into the
            // not-initialized exception. Data of another type throws InvalidCastException instead.
            _taskData = (RunProcessTaskData)TaskData;

            if (_taskData == null)
                throw ExceptionBuilder.TaskInitializeNotCalled();

            RunProcess();
        }

        #endregion

        #region Private methods

        private void RunProcess()
        {
            // Target is resolved relative to Session.DownloadPath. Path.Combine returns Target
            // alone when it is rooted.
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(Session.DownloadPath, _taskData.Target), _taskData.Arguments);
            Process process = new Process();

            Logging.Log.InfoFormat("-> Target: {0}", startInfo.FileName);
            Logging.Log.InfoFormat("-> Arguments: {0}", startInfo.Arguments);
            Logging.Log.InfoFormat("-> WaitForExit: {0}", _taskData.WaitForExit);

            
            process.StartInfo = startInfo;
            process.Start();

            // Without WaitForExit the method returns as soon as the process has started, so the
            // next task can run while that process is still going.
            if (_taskData.WaitForExit)
                process.WaitForExit();
        }

        #endregion
    }

    [Serializable]
    public class RunProcessTaskData
    {
        #region Constructors

        public RunProcessTaskData() : this(string.Empty) { }

        public RunProcessTaskData(string target) : this(target, string.Empty) { }

        /// <summary>
        /// Unlike the property setters, the constructors store their arguments as given, null
        /// included. Constructors without a waitForExit argument keep the field's initial value of
        /// true.
        /// </summary>
        public RunProcessTaskData(string target, string arguments)
        {
            _target = target;
            _arguments = arguments;
        }

        public RunProcessTaskData(string target, string arguments, bool waitForExit)
        {
            _target = target;
            _arguments = arguments;
            _waitForExit = waitForExit;
        }

        #endregion

        /// <summary>
        /// The initializer true matches DefaultValue(true). XmlSerializer omits the attribute when
        /// the value is true, and a missing attribute on reading leaves the field at true.
        /// </summary>
        private bool _waitForExit = true;
        private string _target;
        private string _arguments;

        [XmlAttribute(AttributeName = "target")]
        public string Target
        {
            get { return _target; }
            set
            {
                if (value == null)
                    value = string.Empty;

                _target = value;
            }
        }

        /// <summary>
        /// XML attribute names are case-sensitive, so these two are read from Arguments and
        /// WaitForExit while the target comes from lowercase target.
        /// </summary>
        [XmlAttribute(AttributeName = "Arguments")]
        public string Arguments
        {
            get { return _arguments; }
            set
            {
                if (value == null)
                    value = string.Empty;

                _arguments = value;
            }
        }

        [XmlAttribute(AttributeName = "WaitForExit")]
        [DefaultValue(true)]
        public bool WaitForExit
        {
            get { return _waitForExit; }
            set { _waitForExit = value; }
        }
    }
}
