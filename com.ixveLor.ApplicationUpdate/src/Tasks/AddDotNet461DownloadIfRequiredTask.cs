/*
 * Reads the .NET Framework 4.x release value from the registry and, when it maps to a version
 * below 4.6.1, shows a message and then changes every update method in the session manifest so the
 * runtime installer is downloaded and run first. Execute loads the task data and asks
 * IsDotNet461RuntimeInstalled, which relies on GetDotNetLatestVersion and CheckFor45PlusVersion.
 * Only when that check fails does it show the prompt, add the download, and then add the
 * activation task. The download and the installer task are both built from the same Target value
 * in the task data.
 */
using System;
using System.Windows.Forms;
using com.ixveLor.ApplicationUpdate.Configuration;
using Microsoft.Win32;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    [TaskData(typeof(AddDotNet461DownloadIfRequiredTaskData))]
    public class AddDotNet461DownloadIfRequiredTask : TaskProcessorBase
    {
        private AddDotNet461DownloadIfRequiredTaskData _taskData;
        private const string DotNetFramworkRegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";

        public override void Execute()
        {
            // A null result here is reported as the task never having been initialized, so Execute
            // must not run before task data is assigned.
            _taskData = (AddDotNet461DownloadIfRequiredTaskData) TaskData;
            if (_taskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }
            // All three steps run only when the detected version is below 4.6.1; on a machine at
            // or above it, the manifest is left untouched.
            if (!IsDotNet461RuntimeInstalled())
            {
                PromptUserToDownloadDotNet461Runtime();
                AddDotNet461RuntimeDownload();
                AddInstallDotNet461RuntimeActivationTask();
            }
        }

        private bool IsDotNet461RuntimeInstalled()
        {
            var required = new Version(4, 6, 1, 0);
            var dotNet = GetDotNetLatestVersion();
            Logging.Log.InfoFormat("Detected {0} as the latest .Net runtime.", dotNet);
            if (dotNet < required)
            {
                Logging.Log.InfoFormat("{0} is not being considered as .Net 4.6.1 or later.", dotNet);
                return (false);
            }
            Logging.Log.InfoFormat("{0} is considered as .Net 4.6.1 or later.", dotNet);
            return (true);
        }

        private void PromptUserToDownloadDotNet461Runtime()
        {
            // The box is modal, so Execute waits here until the user clicks OK, and the manifest
            // is changed only after it closes.
            MessageBox.Show(
                "We are updating the software for DorraBex Online, this will happen automatically but may take a few moments to complete.",
                "Mandatory Update Required", MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        private void AddDotNet461RuntimeDownload()
        {
            Logging.Log.Info("Adding the .Net 4.6.1 Framework to downloads.");
            // Each update method gets its own new Download inserted at index 0, ahead of its
            // existing downloads, and the session is saved after every insertion.
            foreach (UpdateMethod updateMethod in Session.ManifestUpdateMethods)
            {
                var download = new Download(_taskData.SourceUri, _taskData.Target) {OverrideBaseSource = true};
                updateMethod.Downloads.Insert(0, download);
                Session.Save();
            }
        }

        private void AddInstallDotNet461RuntimeActivationTask()
        {
            Logging.Log.Info("Adding an activation task to run the .Net 4.6.1 Framework installer.");
            foreach (UpdateMethod updateMethod in Session.ManifestUpdateMethods)
            {
                // The installer is run from Target with passive, prompt-restart arguments, and the
                // task is inserted at index 0 so it comes before that method's other activation
                // tasks.
                var taskData = new RunProcessTaskData(_taskData.Target, "/passive /promptrestart", true);
                var myNewTask = new Task("Install .Net 4.6.1", Type.GetType("com.ixveLor.ApplicationUpdate.Tasks.RunProcessTask"), taskData, true);
                updateMethod.ActivationTasks.Insert(0, myNewTask);
                Session.Save();
            }
        }

        /// <summary>
        ///     Use the Registry to determine which version of .Net is installed on the PC.
        /// </summary>
        /// <returns>The latest version of .Net installed on the PC.</returns>
        private static Version GetDotNetLatestVersion()
        {
            using (
                RegistryKey ndpKey =
                    Registry.LocalMachine.OpenSubKey(DotNetFramworkRegKey))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    return CheckFor45PlusVersion((int) ndpKey.GetValue("Release"));
                }
                // Unable to determine .Net version.
                return new Version(0, 0, 0, 0);
            }
        }

        /// <summary>
        ///     Map the release number in the Registry to a version number.
        /// </summary>
        /// <param name="releaseKey">The release number from the Registry.</param>
        /// <returns>The .Net version number corresponding to the Release Key.</returns>
        private static Version CheckFor45PlusVersion(int releaseKey)
        {
            if (releaseKey >= 394802)
            {
                return new Version(4, 6, 2, 0);
            }
            if (releaseKey >= 394254)
            {
                return new Version(4, 6, 1, 0);
            }
            if (releaseKey >= 393295)
            {
                return new Version(4, 6, 0, 0);
            }
            if ((releaseKey >= 379893))
            {
                return new Version(4, 5, 2, 0);
            }
            if ((releaseKey >= 378675))
            {
                return new Version(4, 5, 1, 0);
            }
            if ((releaseKey >= 378389))
            {
                return new Version(4, 5, 0, 0);
            }
            return new Version(0, 0, 0, 0);
        }
    }
}
