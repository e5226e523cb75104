using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using DorraBex.Offline.Forms.Shared;
using System.Windows.Forms;
using DorraBex.Offline.Application;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Application
{
    // This class manages UI / threading concerns for the background update process

    /// <summary>
    /// Class ApplicationUpdateHelper.
    /// </summary>
    public class ApplicationUpdateHelper
    {
        #region Fields
        private static ApplicationUpdateHelper _instance;
        private static volatile object _syncLock = new object();

        private readonly EventHandler _updateComplete;
        private readonly EventHandler _updateFailed;
        /// <summary>
        /// The _restart request
        /// </summary>
        private readonly EventHandler _restartRequired;

        /// <summary>
        /// Indicates whether the application should be restarted after exit (on success or failure)
        /// </summary>
        /// <value><c>true</c> if [restart required]; otherwise, <c>false</c>.</value>
        public bool RestartRequired;
        /// <summary>
        /// Indicates if the application has been updated or not
        /// </summary>
        /// <value><c>true</c> if updating; otherwise, <c>false</c>.</value>
        public bool Updating;

        public Process UpdaterProcess;
        // Name of updater application.
        private const string CysaLixName = "CysaLix.exe";

        #endregion

        #region Constructor
        /// <summary>
        /// Private, so CreateInstance is the only way to construct the helper.
        /// </summary>
        private ApplicationUpdateHelper(EventHandler updateComplete, EventHandler updateFailed, EventHandler restartRequired)
        {
            _updateComplete = updateComplete;
            _updateFailed = updateFailed;
            _restartRequired = restartRequired;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="updateComplete">The update complete.</param>
        /// <param name="updateFailed">The update failed.</param>
        /// <param name="restartRequired">The restart required.</param>
        /// <returns>ApplicationUpdateHelper.</returns>
        public static ApplicationUpdateHelper CreateInstance(EventHandler updateComplete, EventHandler updateFailed, EventHandler restartRequired)
        {
            // The handlers from the first call win. Later calls return the existing instance and
            // ignore their arguments.
            if (_instance == null)
            {
                lock (_syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ApplicationUpdateHelper(updateComplete, updateFailed, restartRequired);
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        /// <exception cref="System.InvalidOperationException">ApplicationUpdateHelper is singleton and has not been intialized.  You must call CreateInstance(IUpdaterFacade) before attempting to access an instance.</exception>
        public static ApplicationUpdateHelper Instance
        {
            get
            {
                // Throws until CreateInstance has been called once.
                if (!HasInstance)
                {
                    throw new InvalidOperationException("ApplicationUpdateHelper is singleton and has not been intialized.  You must call CreateInstance(IUpdaterFacade) before attempting to access an instance.");
                }

                return _instance;
            }
        }
        /// <summary>
        /// A hook to test whether an instance of the class has been initialised.
        /// </summary>
        /// <value><c>true</c> if this instance has instance; otherwise, <c>false</c>.</value>
        public static bool HasInstance
        {
            get { return _instance != null; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes the principal.
        /// </summary>
        /// <returns>System.String.</returns>
        /// <exception cref="System.InvalidOperationException">Unable to initialize update process, the current thread principal has not been assigned.</exception>
        string SerializePrincipal()
        {
            // The principal must be assigned and serializable. It is Base64-encoded because Base64
            // contains no spaces or quotes, so it survives as one quoted command-line argument.
            IPrincipal principal = Thread.CurrentPrincipal;
            if (principal == null)
            {
                throw new InvalidOperationException("Unable to initialize update process, the current thread principal has not been assigned.");
            }

            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.CrossProcess));

            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, principal);

                byte[] formattedPrincipal = stream.ToArray();

                return Convert.ToBase64String(formattedPrincipal);
            }
        }
        /// <summary>
        /// Updates the specified calling assembly.
        /// </summary>
        /// <param name="callingAssembly">The calling assembly.</param>
        /// <param name="appDomain">The application domain.</param>
        /// <param name="baseWebServiceUri">The base web service URI.</param>
        public void Update(string callingAssembly, string appDomain, string baseWebServiceUri)
        {
            // The version is read from the assembly at the given path. When no update is needed,
            // updateComplete is raised synchronously on the calling thread. Otherwise the result
            // arrives later through the Exited event.
            Assembly clientAssembly = Assembly.LoadFrom(callingAssembly);
            string clientAssemblyVersion = clientAssembly.GetName().Version.ToString();

            UpdateServiceClient updateService = new UpdateServiceClient();
            if (updateService.UpdateRequired(clientAssemblyVersion, ""))
            {
                InvokeApplicationUpdater(callingAssembly, appDomain, baseWebServiceUri);
            }
            else
            {
                _updateComplete.Invoke(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Handles the restart request.
        /// </summary>
        public void HandleRestartRequest()
        {
            BriterioMessageBox.Show("BRITERIO has been successfully updated.\n\rPlease click OK to continue.\n\r \n\rThe system will now shut down and automatically restart. You will then be asked to input your login details.", "DorraBex Online Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            _restartRequired.Invoke(null, EventArgs.Empty);
        }
        /// <summary>
        /// Invokes the application updater.
        /// </summary>
        /// <param name="assemblyFilePath">The assembly file path.</param>
        /// <param name="assemblyDirectory">The assembly directory.</param>
        /// <param name="baseWebServiceUri">The base web service URI.</param>
        public void InvokeApplicationUpdater(string assemblyFilePath, string assemblyDirectory, string baseWebServiceUri)
        {
            // A trailing backslash before the closing quote would escape that quote under Windows
            // argument parsing, which would merge the following arguments. For example, C:\App\
            // becomes C:\App.
            if (assemblyDirectory.EndsWith(@"\"))
            {
                assemblyDirectory = assemblyDirectory.Remove(assemblyDirectory.Length - 1);
            }

            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = GetPathToCysaLix();
            // The updater receives, in this order: the assembly path, the directory, the
            // serialized principal, and the service URI.
            processStartInfo.Arguments = String.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", assemblyFilePath, assemblyDirectory, SerializePrincipal(), baseWebServiceUri);
            // Windows 7 or higher, use ShellExecute 
            if (IsWin7OrGreater())
            {
                Logging.Log.Info("Setting up process - is win7+, using shellexecute");

                processStartInfo.UseShellExecute = true;
            }
            else
            {
                Logging.Log.Info("Setting up process - is Vista or XP, using CreateProcess()");
                processStartInfo.UseShellExecute = false;                   // Vista - using CreateProcess
            }
            UpdaterProcess = new Process();
            UpdaterProcess.StartInfo = processStartInfo;
            // This must be set before Start, or Exited never fires. Without a SynchronizingObject,
            // Exited runs on a thread-pool thread, so the handlers below run off the UI thread.
            UpdaterProcess.EnableRaisingEvents = true;
            UpdaterProcess.Exited += new EventHandler(ProcessUpdaterReturnCode);

            bool result = false;
            // If Start throws, the error is logged and updateFailed is raised, since no Exited
            // event follows.
            try
            {
                result = UpdaterProcess.Start();
            }
            catch (Exception exc)
            {
                Logging.Log.Error(exc);
                _updateFailed.Invoke(null, EventArgs.Empty);
            }
            Logging.Log.Info("Process start result: " + result);
        }
        /// <summary>
        /// Processes the VM application updater return code.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ProcessUpdaterReturnCode(object sender, EventArgs e)
        {
            // Exit codes: 0 means success with no restart, 1 success with restart, 2 failure with
            // restart, 3 failure with no restart. Any other code shows an error and counts as a
            // failure. RestartRequired is set before each handler runs, so handlers can read it.
            int exitCode = UpdaterProcess.ExitCode;
            Logging.Log.Info("Return code " + exitCode + " received from ApplicationUpater exe");
            switch (exitCode)
            {
                case 0:
                        RestartRequired = false;

                       // Update Succeeded
                        _updateComplete.Invoke(null, EventArgs.Empty);
                        break;
                case 1:
                        RestartRequired = true;

                        // Updated Succeeded - Restart Required
                        _updateComplete.Invoke(null, EventArgs.Empty);
                        break;
                case 2:
                        RestartRequired = true;

                        // Update Failed - Configuration Changed - Restart Required
                        _updateFailed.Invoke(null, EventArgs.Empty);
                        break;
                case 3: RestartRequired = false;

                        // Software Updated - New Installer Required
                        _updateFailed.Invoke(null, EventArgs.Empty);
                        break;
                default: 
                        // Die hard
                        BriterioMessageBox.Show("A problem occured running the Application Updater.  Please contact your system administrator.", "Application Update Failure.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        RestartRequired = false;

                        _updateFailed.Invoke(null, EventArgs.Empty);
                        break;
            }
        }

        #endregion

        /// <summary>
        /// Lookup order is the entry assembly's folder, then the working directory, then the bare
        /// file name. The entry assembly can be null under an unmanaged host, and any exception
        /// while probing is ignored.
        /// </summary>
        private static string GetPathToCysaLix()
        {
            string path;

            // Okay, try to get it from update path
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    string currentDirectory = Path.GetDirectoryName(entryAssembly.Location);
                    path = Path.Combine(currentDirectory, CysaLixName);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            catch
            {
            }

            // Try to get updater path from current directory
            path = Path.Combine(Directory.GetCurrentDirectory(), CysaLixName);
            if (File.Exists(path))
            {
                return path;
            }

            // Not found -- just return the name and let whatever odd code deal with it
            return CysaLixName;
        }

        /// <summary>
        /// Returns true for any major version above 5 except 6.0. XP and Vista get false. On .NET
        /// Framework without a compatibility manifest, newer Windows versions report 6.2, which
        /// still counts as true.
        /// </summary>
        bool IsWin7OrGreater()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            Version version = osInfo.Version;

            string versionString = String.Format("OS Version: {0}:{1}", version.Major, version.Minor);
            Logging.Log.Info(versionString);

            bool isVistaOrXp = false;

            if (version.Major > 5)                  // Vista = 6.0, Win7 = 6.1, Win2008 = 6.1
            {
                if (version.Major == 6 && version.Minor == 0)
                {
                    // Vista
                    isVistaOrXp = false;
                }
                else
                {
                    // Anything apart from Vista is Win7, so use ShellExecute instead (CreateProcess_ causes an exception bug in Win7)
                    isVistaOrXp = true;
                }
            }

            return isVistaOrXp;
        }
    }
}
