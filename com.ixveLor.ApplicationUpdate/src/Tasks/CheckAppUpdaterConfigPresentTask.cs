/*
 * Checks whether a fixed-name .exe.config file exists in the configured folder and, if not,
 * schedules its creation. Execute caches the task data in _taskData and tests for the file after
 * variable substitution. If the file is missing, it inserts a CreateAppUpdaterConfigTask at the
 * front of every update method's activation tasks, saving the session after each insertion.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.Utilities.Logging;
using com.ixveLor.ApplicationUpdate.Configuration;
using com.ixveLor.ApplicationUpdate.Utility;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    [TaskData(typeof(CheckAppUpdaterConfigPresentTaskData))]
    public class CheckAppUpdaterConfigPresentTask : TaskProcessorBase
    {
        public override void Execute()
        {
            _taskData = (CheckAppUpdaterConfigPresentTaskData)TaskData;

            if (_taskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            if (!this.IsAppUpdaterConfigPresent())
            {
                this.AddCreateAppUpdaterConfigActivationTask();
            }
        }

        private bool IsAppUpdaterConfigPresent()
        {
            // An empty LocationPath makes Path.Combine return just the file name, so the check
            // then looks in the current directory.
            return File.Exists(Path.Combine(ReplaceVariables(_taskData.LocationPath), "CysaLix.exe.config"));
        }

        private void AddCreateAppUpdaterConfigActivationTask()
        {
            foreach (UpdateMethod method in Session.ManifestUpdateMethods)
            {
                // The variables stay unresolved here; CreateAppUpdaterConfigTask substitutes them
                // when it runs.
                CreateAppUpdaterConfigTaskData taskInformation = new CreateAppUpdaterConfigTaskData(@"${$ApplicationPath}\..\${NewVersion}");
                Task newTask = new Task("Create a CysaLix.exe.config file", typeof(CreateAppUpdaterConfigTask), taskInformation);
                // Index 0 puts the new task ahead of the method's existing activation tasks.
                method.ActivationTasks.Insert(0, newTask);
                Session.Save();
            }
        }

        private CheckAppUpdaterConfigPresentTaskData _taskData;
    }

    [Serializable()]
    public class CheckAppUpdaterConfigPresentTaskData
    {
        public CheckAppUpdaterConfigPresentTaskData() : this(string.Empty)
        { }

        public CheckAppUpdaterConfigPresentTaskData(string locationPath)
        {
            LocationPath = locationPath;
        }

        [XmlAttribute(AttributeName="locationPath")]
        public string LocationPath
        {
            get
            {
                return _locationPath;
            }
            set
            {
                if ( value == null )
                {
                    value = string.Empty;
                }

                _locationPath = value;
            }
        }

        string _locationPath;
    }
}
