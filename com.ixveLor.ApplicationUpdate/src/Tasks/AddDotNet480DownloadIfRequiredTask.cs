/*
 * Makes sure the .NET Framework 4.8 runtime gets installed as part of an update. Execute reads the
 * Release value under the framework's registry key and maps it to a version through a descending
 * threshold table. It then compares that version with 4.8. When the version is lower, the user
 * sees an OK-only notice. Every update method in the session manifest then gets the installer
 * download, and in a second pass an activation task that runs the installer. Both are inserted at
 * the front of their lists, and the session is saved after each insertion. The data class carries
 * the installer source URI and the target path.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Win32;
using System.Windows.Forms;

using DorraBex.Utilities.Logging;

using com.ixveLor.ApplicationUpdate.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    [TaskData(typeof(AddDotNet480DownloadIfRequiredTaskData))]
    public class AddDotNet480DownloadIfRequiredTask : TaskProcessorBase
    {
        /// <summary>
        /// GetDotNetLatestVersion opens this key under HKEY_LOCAL_MACHINE and reads only its
        /// Release value.
        /// </summary>
        private const string DotNetFramworkRegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";

        /// <summary>
        /// Execute assigns this field, and the two methods that add the download and the activation
        /// task read it, so they depend on Execute running first.
        /// </summary>
        private AddDotNet480DownloadIfRequiredTaskData mTaskData;

        public override void Execute()
        {
            // A null TaskData casts to null and is rejected below; data of any other type fails
            // here with InvalidCastException.
            mTaskData = (AddDotNet480DownloadIfRequiredTaskData)TaskData;

            if (mTaskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            // The notice offers no choice, so the download and the installer task are added
            // whenever the detected version is below 4.8. Both are built from the same
            // mTaskData.Target path.
            if (!this.IsDotNet480RuntimeInstalled())
            {
                this.PromptUserToDownloadDotNet480Runtime();
                this.AddDotNet480RuntimeDownload();
                this.AddInstallDotNet480RuntimeActivationTask();
            }
        }

        private bool IsDotNet480RuntimeInstalled()
        {
            Version referenceDotNetVersion = new Version(4, 8, 0, 0);
            Version latestDotNetVersion = GetDotNetLatestVersion();

            Logging.Log.InfoFormat("Detected {0} as the latest .Net runtime.", latestDotNetVersion);

            if (latestDotNetVersion < referenceDotNetVersion)
            {
                Logging.Log.InfoFormat("{0} is not being considered as .Net 4.8 or later.", latestDotNetVersion);
                return false;
            }
            else
            {
                Logging.Log.InfoFormat("{0} is considered as .Net 4.8 or later.", latestDotNetVersion);
                return true;
            }
        }

        private void PromptUserToDownloadDotNet480Runtime()
        {
            // DefaultDesktopOnly shows the box on the active desktop. The call blocks until OK is
            // pressed, and its result is ignored.
            MessageBox.Show("We are updating the software for DorraBex Online, this will happen automatically but may take a few moments to complete.",
              "Mandatory Update Required",
              MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk,
              MessageBoxDefaultButton.Button1,
              MessageBoxOptions.DefaultDesktopOnly);
        }

        private void AddDotNet480RuntimeDownload()
        {
            Logging.Log.Info("Adding the .Net 4.8 Framework to downloads.");

            foreach (UpdateMethod method in Session.ManifestUpdateMethods)
            {
                // A new Download is built for each method, so no instance is shared between the
                // methods' lists.
                Download dotNetFx48Download = new Download(mTaskData.SourceUri, mTaskData.Target)
                {
                    OverrideBaseSource = true
                };

                // Index 0 puts the installer ahead of every download already listed for this
                // method.
                method.Downloads.Insert(0, dotNetFx48Download);
                Session.Save();
            }
        }

        private void AddInstallDotNet480RuntimeActivationTask()
        {
            Logging.Log.Info("Adding an activation task to run the .Net 4.8 Framework installer.");

            foreach (UpdateMethod method in Session.ManifestUpdateMethods)
            {
                RunProcessTaskData taskInformation = new RunProcessTaskData(mTaskData.Target, "/passive /promptrestart", true);
                // Type.GetType with a namespace-qualified name and no assembly searches only the
                // calling assembly and mscorlib, and returns null if the type is not found there.
                Task newTask = new Task("Install .Net 4.8", Type.GetType("com.ixveLor.ApplicationUpdate.Tasks.RunProcessTask"), taskInformation, true);
                // Inserted first, so the install task comes before the method's existing
                // activation tasks.
                method.ActivationTasks.Insert(0, newTask);
                Session.Save();
            }
        }

        private static Version GetDotNetLatestVersion()
        {
            Version latestDotNetVersion = new Version(0, 0, 0, 0);

            // OpenSubKey returns null when the key does not exist. That case, or a missing Release
            // value, leaves the result at 0.0.0.0. The value is unboxed as int, so it must be
            // stored as a DWORD or the cast throws.
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(DotNetFramworkRegKey))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    latestDotNetVersion = CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                }
            }

            return latestDotNetVersion;
        }

        /// <summary>
        /// Thresholds are tested from highest to lowest, so the first one the key reaches decides
        /// the version. A Release of 500000 fails 528040, passes 461808 and gives 4.7.2.0. Anything
        /// under 378389, including 0, gives 0.0.0.0.
        /// </summary>
        private static Version CheckFor45PlusVersion(int releaseKey)
        {
            if (releaseKey >= 528040)
            {
                return new Version(4, 8, 0, 0);
            }
            else if (releaseKey >= 461808)
            {
                return new Version(4, 7, 2, 0);
            }
            else if (releaseKey >= 461308)
            {
                return new Version(4, 7, 1, 0);
            }
            else if (releaseKey >= 460798)
            {
                return new Version(4, 7, 0, 0);
            }
            else if (releaseKey >= 394802)
            {
                return new Version(4, 6, 2, 0);
            }
            else if (releaseKey >= 394254)
            {
                return new Version(4, 6, 1, 0);
            }
            else if (releaseKey >= 393295)
            {
                return new Version(4, 6, 0, 0);
            }
            else if (releaseKey >= 379893)
            {
                return new Version(4, 5, 2, 0);
            }
            else if (releaseKey >= 378675)
            {
                return new Version(4, 5, 1, 0);
            }
            else if (releaseKey >= 378389)
            {
                return new Version(4, 5, 0, 0);
            }
            else
            {
                return new Version(0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// The three-argument constructor assigns the fields directly, bypassing the setters, so a null
    /// passed there stays null. Values set through SourceUri or Target, as XmlSerializer does, turn
    /// null into an empty string.
    /// </summary>
    [Serializable]
    public class AddDotNet480DownloadIfRequiredTaskData
    {
        private string mSourceUri;
        private string mTarget;

        public AddDotNet480DownloadIfRequiredTaskData()
            : this(string.Empty)
        { }

        public AddDotNet480DownloadIfRequiredTaskData(string sourceUri)
            : this(sourceUri, string.Empty)
        { }

        public AddDotNet480DownloadIfRequiredTaskData(string sourceUri, string target)
        {
            mSourceUri = sourceUri;
            mTarget = target;
        }

        [XmlAttribute(AttributeName = "sourceUri")]
        public string SourceUri
        {
            get
            {
                return mSourceUri;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                mSourceUri = value;
            }
        }

        [XmlAttribute(AttributeName = "target")]
        public string Target
        {
            get
            {
                return mTarget;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                mTarget = value;
            }
        }
    }
}
