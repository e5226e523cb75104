/*
 * Makes sure a .NET runtime of major version 2 or later is present before the update continues.
 * Execute checks the latest version reported by SystemInfoHelper. If that version is too old, the
 * user is asked whether to open the download address, and Yes starts it and may wait for it. The
 * check is then repeated; if it still fails, the task logs and throws InvalidRuntimeException. The
 * data class carries the download address.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Win32;
using System.Windows.Forms;

using DorraBex.Utilities.Logging;

using com.ixveLor.Management;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    /// <summary>
    /// Carries a fixed message and no inner exception.
    /// </summary>
    public class InvalidRuntimeException : Exception
    {
        public InvalidRuntimeException()
            : base("The .Net 2.0 Runtime must be installed on the client.")
        { }
    }

    [TaskData(typeof(CheckDotNet2RuntimeInstalledTaskData))]
    public class CheckDotNet2RuntimeInstalledTask : TaskProcessorBase
    {
        /// <summary>
        /// Execute assigns this field, and LaunchDownloadUrl reads the address to start from it.
        /// </summary>
        private CheckDotNet2RuntimeInstalledTaskData mTaskData;

        public override void Execute()
        {
            mTaskData = (CheckDotNet2RuntimeInstalledTaskData)TaskData;
            if (mTaskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            if (!this.IsDotNet2RuntimeInstalled())
            {
                this.PromptUserToDownloadDotNet2Runtime();
            }

            // Checked again because the prompt may have led to an install. A No answer, or an
            // install that has not finished, reaches the exception.
            if (!this.IsDotNet2RuntimeInstalled())
            {
                Logging.Log.InfoFormat("The .Net 2.0 Runtime is not installed.", "Information");
                throw new InvalidRuntimeException();
            }
        }

        private bool IsDotNet2RuntimeInstalled()
        {
            string latestDotNetVersion = SystemInfoHelper.GetDotNetLatestVersion();
            Logging.Log.InfoFormat("Detected {0} as the latest .Net runtime.", latestDotNetVersion);

            // Only the first character of the version string is parsed, so "4.8" gives 4. "None"
            // (no runtime found) counts as no 2.0 runtime. An empty string throws
            // ArgumentOutOfRangeException, and another non-digit first character throws
            // FormatException.
            if (latestDotNetVersion == "None")
            {
                return false;
            }

            int majorVersion = int.Parse(latestDotNetVersion.Substring(0, 1));
            // For "1.1" the first character gives 1 and the result is false; "2.0" or "4.8" gives
            // at least 2 and the result is true.
            if(majorVersion < 2)
            {
                Logging.Log.InfoFormat("{0} is not being considered as .Net 2.0 or later.", latestDotNetVersion);
                return false;
            }
            else
            {
                Logging.Log.InfoFormat("{0} is considered as .Net 2.0 or later.", latestDotNetVersion);
                return true;
            }
        }

        private void PromptUserToDownloadDotNet2Runtime()
        {
            DialogResult result = MessageBox.Show(
              "The system has detected you do not have the Microsoft .Net Framework Version 2.0 installed on your machine.  Without this you will be unable to upgrade and therefore unable to submit business.  Do you want to download the required components now?",
              ".Net 2 Runtime Required",
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Hand,
              MessageBoxDefaultButton.Button1,
              MessageBoxOptions.DefaultDesktopOnly);

            // Any answer other than Yes returns without action, so Execute's second check fails.
            if (result == DialogResult.Yes)
            {
                this.LaunchDownloadUrl();
            }
        }

        /// <summary>
        /// With the default shell execute, a URL opens in its registered handler. The call blocks
        /// until the started process exits, when a new process was started.
        /// </summary>
        private void LaunchDownloadUrl()
        {
            Logging.Log.InfoFormat("Attempting to invoke {0}", mTaskData.SourceUri);
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(mTaskData.SourceUri);

            System.Diagnostics.Process downloadProcess = new System.Diagnostics.Process();
            downloadProcess.StartInfo = info;
            bool started = downloadProcess.Start();
            Logging.Log.InfoFormat("Started {0}...", mTaskData.SourceUri);
            if (started)
            {
                downloadProcess.WaitForExit();
            }
            Logging.Log.InfoFormat("Process {0} has completed", mTaskData.SourceUri);

            return;
        }
    }

    [Serializable()]
    public class CheckDotNet2RuntimeInstalledTaskData
	{
        private string mSourceUri;

        /// <summary>
        /// Leaves mSourceUri null. The one-argument constructor also stores its argument as given;
        /// only the SourceUri setter turns null into an empty string.
        /// </summary>
        public CheckDotNet2RuntimeInstalledTaskData()
        { }

        public CheckDotNet2RuntimeInstalledTaskData(string sourceUri)
        {
            mSourceUri = sourceUri;
        }

		[XmlAttribute(AttributeName="sourceUri")]
		public string SourceUri
		{
			get
			{
                return mSourceUri;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

                mSourceUri = value;
			}
		}
	}
}
