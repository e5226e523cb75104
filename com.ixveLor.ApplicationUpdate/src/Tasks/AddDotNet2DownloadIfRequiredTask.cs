using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    /// <summary>
    /// Represents the typed data expected by the <see cref="AddDotNet2DownloadIfRequiredTask"/>.
    /// </summary>
    [Serializable]
    public class AddDotNet2DownloadIfRequiredTaskData
    {
        /// <summary>
        /// Both fields are read elsewhere through Length checks, so the property setters below turn
        /// null into an empty string.
        /// </summary>
        private string _sourceUri;
        private string _target;

        /// <summary>
        /// Creates a default instance.  The <see cref="SourceUri"/> 
        /// and <see cref="Target"/> are set to empty strings.
        /// </summary>
        public AddDotNet2DownloadIfRequiredTaskData()
            : this(string.Empty)
        {

        }

        /// <summary>
        /// Creates an instance with a source URI to use to download the required runtime.
        /// </summary>
        /// <param name="sourceUri">Location of the runtime; a fully qualified URI.</param>
        public AddDotNet2DownloadIfRequiredTaskData(string sourceUri)
            : this(sourceUri, string.Empty)
        {

        }

        /// <summary>
        /// Creates an instance with a source URI and a target destination.
        /// </summary>
        /// <param name="sourceUri">Location of the runtime; a fully qualified URI.</param>
        /// <param name="target">Target location to save the runtime; a file and path.</param>
        public AddDotNet2DownloadIfRequiredTaskData(string sourceUri, string target)
        {
            // Values passed to the constructors are stored as given, without the null-to-empty
            // mapping of the setters.
            _sourceUri = sourceUri;
            _target = target;
        }

        /// <summary>
        /// Gets or sets a location to download the .net 2.0 FX.
        /// Must be a fully qualified URI.
        /// </summary>
        [XmlAttribute(AttributeName = "sourceUri")]
        public string SourceUri
        {
            get
            {
                return _sourceUri;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                _sourceUri = value;
            }
        }

        /// <summary>
        /// Target to save the .NET 2.0 executable to.  Must be a filename
        /// located in a path declared in an earlier, previously mandatory
        /// <see cref="com.ixveLor.ApplicationUpdate.Configuration.Download"/>.
        /// </summary>
        [XmlAttribute(AttributeName = "target")]
        public string Target
        {
            get
            {
                return _target;
            }
            // Null is stored as an empty string, so the session's Target.Length checks always have
            // a string to test.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                _target = value;
            }
        }

    }

    /// <summary>
    /// Represents a precondition task that ensures the .net 2.0 FX is installed,
    /// and automatically adds it to the session and downloads and activates if 
    /// required.
    /// </summary>
	[TaskData(typeof(AddDotNet2DownloadIfRequiredTaskData))]
	public class AddDotNet2DownloadIfRequiredTask : TaskProcessorBase
	{
        /// <summary>
        /// Root key whose InstallRoot value gives the folder holding one subfolder per installed
        /// runtime version.
        /// </summary>
        private const string s_dotNetFramworkRegKey = @"SOFTWARE\Microsoft\.NETFramework";

        private AddDotNet2DownloadIfRequiredTaskData _taskData;

        /// <summary>
        /// Execute method for task.
        /// </summary>
        public override void Execute()
        {
            // TaskData is only set by initialization, so a null here means Execute ran before the
            // task was initialized.
            _taskData = (AddDotNet2DownloadIfRequiredTaskData) TaskData;

            if (_taskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            // Order matters: the user is told first, then the download and its installer task are
            // put ahead of every existing entry.
            if (!IsDotNet2RuntimeInstalled())
            {
                PromptUserToDownloadDotNet2Runtime();

                AddDotNet2RuntimeDownload();

                AddInstallDotNet2RuntimeActivationTask();
            }
        }

        /// <summary>
        /// Queries the local registry for the install path of the runtime.
        /// A return of true indicates that the version of the runtime is 2.x
        /// or later.
        /// </summary>
        /// <returns></returns>
        private bool IsDotNet2RuntimeInstalled()
        {
            string version = GetDotNetLatestVersion();

            Logging.Log.InfoFormat("Detected {0} as the latest .Net runtime.", version);

            // "None" is the value GetDotNetLatestVersion returns when no runtime folder with
            // mscorlib.dll was found.
            if (version == "None")
            {
                return false;
            }

            // Only the first character is read as the major version; for "2.0.50727" that gives 2.
            int major = int.Parse(version.Substring(0, 1));

            if (major < 2)
            {
                Logging.Log.InfoFormat("{0} is not being considered as .Net 2.0 or later.", version);
                return false;
            }

            Logging.Log.InfoFormat("{0} is considered as .Net 2.0 or later.", version);
            return true;
        }

        /// <summary>
        /// Prompts the user with a message indicating that they must download
        /// and install the runtime before proceeding.
        /// </summary>
        private void PromptUserToDownloadDotNet2Runtime()
        {
            // This blocks until the user clicks OK. DefaultDesktopOnly shows the box on the active
            // desktop even when this process has no window.
            MessageBox.Show("We are updating the software for DorraBex Online, this will happen automatically but may take a few moments to complete.",
                            "Mandatory Update Required",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Inserts a new download for the runtime into the Session.
        /// </summary>
        private void AddDotNet2RuntimeDownload()
        {
            Logging.Log.Info("Adding the .Net 2.0 Framework to downloads.");

            // The download is added to every update method, since the one to be selected is not
            // known while preconditions are still running.
            foreach (com.ixveLor.ApplicationUpdate.Configuration.UpdateMethod method in Session.ManifestUpdateMethods)
            {
                com.ixveLor.ApplicationUpdate.Configuration.Download newDownload =
                    new com.ixveLor.ApplicationUpdate.Configuration.Download(_taskData.SourceUri, _taskData.Target);

                // The source URI is used as an absolute URI instead of being appended to the
                // method's base source path.
                newDownload.OverrideBaseSource = true;

                // Index 0 makes the runtime the first file downloaded.
                method.Downloads.Insert(0, newDownload);

                // Save re-serializes the manifest, so the inserted download survives reopening the
                // session.
                Session.Save();
            }
        }

        /// <summary>
        /// Inserts a task for activation of the runtime; a commandline installation of the downloaded file.
        /// </summary>
        private void AddInstallDotNet2RuntimeActivationTask()
        {
            Logging.Log.Info("Adding an activation task to run the .Net 2.0 Framework installer.");

            foreach (com.ixveLor.ApplicationUpdate.Configuration.UpdateMethod method in Session.ManifestUpdateMethods)
            {
                RunProcessTaskData runInstaller =
                    new RunProcessTaskData(_taskData.Target, @"/q:a /c:""install.exe /qb!""", true);

                com.ixveLor.ApplicationUpdate.Configuration.Task installDotNetTask =
                    new com.ixveLor.ApplicationUpdate.Configuration.Task("Install .Net 2.0",
                                                                       Type.GetType(
                                                                           "com.ixveLor.ApplicationUpdate.Tasks.RunProcessTask"),
                                                                       runInstaller,
                                                                       true);

                // Index 0 runs the runtime installer before any other activation task of the
                // method.
                method.ActivationTasks.Insert(0, installDotNetTask);

                Session.Save();
            }
        }

        /// <summary>
        /// Get the version number of the most recent version of the .NET Framework that is 
        /// installed on this machine by checking the registry for information about all
        /// of the .NET Framework versions which have been installed. 
        /// </summary>
        /// <returns>Returns a string containing the most recent version that is installed,
        /// or else "None" if version 1.0 or newer version of the FX could not be found.</returns>
        private static string GetDotNetLatestVersion()
        {
            // Retrieve the registry key containing all of the versions of the .NET
            // Framework which have been installed.

            RegistryKey netFxBaseKey = Registry.LocalMachine.OpenSubKey(s_dotNetFramworkRegKey);

            // Sentinel kept until a qualifying folder is found; IsDotNet2RuntimeInstalled compares
            // against this exact string.
            string mostRecentVersion = "None";


            if (netFxBaseKey != null)
            {
                string installPath = netFxBaseKey.GetValue("InstallRoot") as string;
                DirectoryInfo installRoot = new DirectoryInfo(installPath);

                if (installRoot.Exists)
                {
                    // for each directory that is installed, check to see if it's the most recent
                    // by comparing the directory names (i.e. v1.0.3705, v1.1.4322, etc) - the
                    // greater one is the most recent since they use the .NET Framework version
                    // numbering
                    DirectoryInfo[] dirs = installRoot.GetDirectories();


                    foreach (DirectoryInfo dir in dirs)
                    {
                        // does this directory have the mscorlib.dll in it for the CLR?  If not,
                        // ignore it since this directory must not have the CLR library in it.

                        if (dir.Exists && dir.GetFiles("mscorlib.dll").Length == 1)
                        {
                            // Turns a folder name such as "v2.0.50727" into "2.0.50727".
                            string version = dir.Name.Replace("v", string.Empty);


                            // Versions are ranked by string comparison of these names, so the
                            // greatest name wins.
                            if (string.Compare(version, mostRecentVersion) > 0 || mostRecentVersion == "None")
                            {
                                mostRecentVersion = version;
                            }
                        }
                    }
                }
            }

            return mostRecentVersion;
        }

    }
}
