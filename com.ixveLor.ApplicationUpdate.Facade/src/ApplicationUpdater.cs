using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using com.ixveLor.ApplicationUpdate.Configuration;
using com.ixveLor.ApplicationUpdate.Facade.Forms;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Facade
{
	/// <summary>
	/// Static driver for one start-up update: it asks the service, shows progress, downloads on a
	/// worker thread, activates the release and prunes old version folders.
	/// </summary>
	public sealed class ApplicationUpdater
	{
		private const string DirRegEx = @"^[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+$";

		private static UpdateProgressForm _progressForm;
		private static UpdateSession _updateSession;
		private static UpdateManager _updateManager;
		private static AssemblyName _assemblyName;

		private static bool _isRestartRequired;

		public static event EventHandler UpdateStarted;
		public static event EventHandler UpdateComplete;
		public static event EventHandler UpdateFailed;

		public static void Initialize(AssemblyName assemblyName)
		{
			if (assemblyName == null)
			{
				throw new ArgumentNullException("assemblyName");
			}

			_assemblyName = assemblyName;

			// Only one UpdateManager is created, so the CheckForUpdates handler is attached once.
			if (_updateManager != null)
			{
				throw new InvalidOperationException("Initialise may only be called once.");
			}
			
			_updateManager = new UpdateManager();
			_updateManager.CheckForUpdates += new CheckForUpdatesEventHandler(OnCheckForUpdates);
		}

		/// <summary>
		/// Attempt to update the client application as a part of the start-up process.
		/// </summary>
		public static void Update()
		{
			if (_updateManager == null)
			{
				throw new InvalidOperationException("Initialize must be called.");
			}

            // The initial window runs on its own thread, so it stays live during the blocking
            // service call below. The catch hides it, so its thread does not outlast an exception.
            InitialProgressForm.Show();
			try
			{
				Logging.Log.Info("Checking for application update.");
				_updateSession = _updateManager.CheckForUpdate(_assemblyName);
                
				if (_updateSession == null)
				{
					Logging.Log.Info("No applicable update.");
					// No update thread will hide the initial window, so it is hidden here.
					InitialProgressForm.Hide();
					// Raised synchronously on the caller's thread; handlers must be attached
					// before Update is called.
					InvokeUpdateComplete();
				}
				else
				{
					Logging.Log.Info("About to fire UpdateStarted event");
					if (UpdateStarted != null) 
					{
						UpdateStarted(null, EventArgs.Empty);
					}

					Logging.Log.Info("About to create progress form");
					_progressForm = new UpdateProgressForm();

					// Reading Handle creates the window handle on this thread. Invoke and
					// BeginInvoke from the update thread need that handle.
					if (_progressForm.Handle == IntPtr.Zero)
					{
						_progressForm.Show();
					}
					
					_progressForm.FormClosing += ProgressFormClosing;

					Logging.Log.Info("About to start update thread");
					// Update returns once this thread starts; the outcome is reported only through
					// the events.
					Thread updateThread = new Thread(UpdateThreadMethod);
					updateThread.Name = "Application Updater";
					updateThread.Start();
				}
			}
			catch
			{
				InitialProgressForm.Hide();
				throw;
			}            
		}

		/// <summary>
		/// Check whether a restart is required following update.
		/// </summary>
		public static bool IsRestartRequired
		{
			get { return _isRestartRequired; }
		}

		private static void InvokeUpdateComplete()
		{
			if (UpdateComplete != null)
			{
				UpdateComplete(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Supplies the manifest to the manager. UpdateManifest stays null when the service returns
		/// null or an empty array; only the first element is read, as XML.
		/// </summary>
		private static void OnCheckForUpdates(object sender, CheckForUpdatesEventArgs args)
		{
			ManifestSerializer manifestSerializer;
			XmlTextReader xmlReader;
			Manifest updateManifest = null;

			String applicationVersion = _assemblyName.Version.ToString();

            string[] returnDetails = new UpdateServiceClient().GetUpdates(applicationVersion, args.CurrentManifestId);

			if( (null != returnDetails) && (returnDetails.Length > 0) )
			{
                xmlReader = new XmlTextReader(returnDetails[0], XmlNodeType.Document, null);
				// Without a resolver, DTD and external entity references are not fetched.
				xmlReader.XmlResolver = null;
				try
				{
					manifestSerializer = new ManifestSerializer();
					updateManifest = manifestSerializer.Deserialize(xmlReader) as Manifest;
				}
				finally
				{
					xmlReader.Close();
				}
			}
			
			args.UpdateManifest = updateManifest;
		}

		private static void UpdateThreadMethod()
		{
			Logging.Log.Info("Update thread begins");

			try
			{
				Logging.Log.Info("About to initialise session");

				try
				{
					if (_updateSession.IsMandatoryUpdate)
					{
						Logging.Log.Info("The updates are mandatory");
						_progressForm.SetUpdateIsMandatory();
					}
					else
					{
						Logging.Log.Info("The updates are NOT mandatory");
					}

					_updateSession.SelectMethod();

					// With no method selected the update cannot be applied, which is reported as a
					// failure; the finally blocks still close the form and the session.
					if (_updateSession.SelectedMethod == null)
					{
						if (UpdateFailed != null)
						{
							UpdateFailed(null, EventArgs.Empty);
						}
						return;
					}

					_updateSession.DownloadProgress += ThreadDownloadProgress;
					_updateSession.DownloadStarted += ThreadDownloadStarted;
					_updateSession.DownloadComplete += ThreadDownloadComplete;

					// The initial window is hidden only after the download handlers are attached,
					// so one window hands over to the other.
					InitialProgressForm.Hide();
					if (_updateSession.State < UpdateSessionState.Downloaded)
					{
						// Invoke runs Show on the thread that created the form and waits for it.
						_progressForm.Invoke(new MethodInvoker(_progressForm.Show));
					}

					bool retry = true;

					// The loop repeats only while the session is in DownloadError and the user picks Retry.
					// Cancel ends the loop, and the state check below then reports failure.
					while (retry)
					{
						try
						{
							_updateSession.Download();
							retry = false;
						}

						catch (Exception)
						{
							if (_updateSession.State == UpdateSessionState.DownloadError)
							{
								// Offline download failure. Give user the chance to reconnect and retry the download.
								var mbr = MessageBox.Show(
								    "Your internet connection has been lost.\nPlease re-connect and click Retry to resume",
								    "DorraBex Online",
									MessageBoxButtons.RetryCancel,
									MessageBoxIcon.Warning);

								if (mbr == DialogResult.Retry)
								{
									// ProgressFormClosing nulls the form when the user closes it;
									// retrying then stops.
									if (_progressForm == null)
									{
										retry = false;
									}
								}
								else
								{
									retry = false;
								}
							}

							else
							{
								if (UpdateFailed != null)
								{
									UpdateFailed(null, EventArgs.Empty);
								}
								throw; // Any other sort of exception is rethrown
							}
							
						}
					}
					
					
					// Activation runs only after a complete download. UpdateComplete is raised
					// here only when activation leaves the session Activated; an activation error
					// (the session is then in ActivationError) is reported as a failure.
					if (_updateSession.State == UpdateSessionState.Downloaded)
					{
						try
						{
							_updateSession.Activate();
						}
						catch (Exception e)
						{
							Logging.Log.Error("Activation of the update failed", e);
						}

						if (_updateSession.State == UpdateSessionState.Activated)
						{
							_isRestartRequired = true;

							if (UpdateComplete != null)
							{
								UpdateComplete(null, EventArgs.Empty);
							}
						}
						else if (UpdateFailed != null)
						{
							UpdateFailed(null, EventArgs.Empty);
						}
					}
					else
					{
						if (UpdateFailed != null)
						{
							UpdateFailed(null, EventArgs.Empty);
						}
					}

					// Runs on both the success and failure paths, but not when an exception
					// escapes the download loop.
					RemoveOldVersions();
				}
				finally
				{
					// Same lock as ProgressFormClosing, so the form cannot be nulled between the
					// check and BeginInvoke. BeginInvoke does not wait for the UI thread.
					lock (typeof(ApplicationUpdater))
					{
						if (_progressForm != null && !_progressForm.IsDisposed)
						{
							try
							{
								_progressForm.BeginInvoke(new MethodInvoker(_progressForm.Close));
							}
							catch (Exception e)
							{
								Logging.Log.Error("Error closing updater form", e);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Log.Error("Application Updater Unhandled Error : ", ex);
				throw;
			}
			finally
			{
				// The session is closed and cleared even on error, so a later ProgressFormClosing
				// sees null and does not prompt or abort.
				if (_updateSession != null)
				{
					_updateSession.Close();
					_updateSession = null;
				}
				InitialProgressForm.Hide();
			}
		}

		/// <summary>
		/// Removes all folders that match the version identifier pattern.
		/// </summary>
		private static void RemoveOldVersions()
		{
			// Scans the parent folder, i.e. the siblings of the current version folder.
			var baseDirectory = Directory.GetCurrentDirectory() + "\\.."; // We don't want to match the current version!
			var directories = Directory.GetDirectories(baseDirectory);

			if (directories.Length > 0)
			{
				var regex = new Regex(DirRegEx);
				// Both the new and the previous version folders are kept.
				var newVersion = _updateSession.ReplaceVariables("${NewVersion}");
				var oldVersion = _updateSession.ReplaceVariables("${OldVersion}");

				foreach (var directory in directories)
				{
					var lastSlash = directory.LastIndexOf("\\", StringComparison.Ordinal);
					var subDirectory = directory.Remove(0, lastSlash + 1);

					// Match directories with a correct pattern, and exclude the new and old versions 
					// (are currently in use, and new will likely contain a mixture of files from last and current version).
					if (regex.IsMatch(subDirectory)
						&& subDirectory != newVersion
						&& subDirectory != oldVersion)
					{
						// An IO failure here propagates out of the update thread after the form
						// close is queued.
						Directory.Delete(directory, true); // Remove recursively!
					}
				}
			}
		}

		/// <summary>
		/// Download handlers are raised on the update thread. They queue work to the form's thread
		/// and skip it once the form is closed or disposed.
		/// </summary>
		private static void ThreadDownloadProgress(object sender, DownloadProgressEventArgs args)
		{
			lock (typeof(ApplicationUpdater))
			{
				if (_progressForm != null && !_progressForm.IsDisposed)
				{
					_progressForm.BeginInvoke(new DownloadProgressEventHandler(_progressForm.OnDownloadProgress), new Object[] { sender, args });
				}
			}
		}

		private static void ThreadDownloadStarted(object sender, DownloadProgressEventArgs args)
		{
			lock (typeof(ApplicationUpdater))
			{
				if (_progressForm != null && !_progressForm.IsDisposed)
				{
					_progressForm.BeginInvoke(new DownloadProgressEventHandler(_progressForm.OnDownloadStarted), new Object[] { sender, args });
				}
			}
		}

		private static void ThreadDownloadComplete(object sender, DownloadProgressEventArgs args)
		{
			lock (typeof(ApplicationUpdater))
			{
				if (_progressForm != null && !_progressForm.IsDisposed)
				{
					_progressForm.BeginInvoke(new DownloadProgressEventHandler(_progressForm.OnDownloadComplete), new Object[] { sender, args });
				}
			}
		}

		/// <summary>
		/// Asks for confirmation only while None or Downloading and when the form's
		/// DialogResult is not OK. Answering No cancels the close.
		/// </summary>
		private static void ProgressFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			lock (typeof(ApplicationUpdater))
			{
				// If the session is being initialised, or it is downloading, the download
				// session can be cancelled without problem.
				if (_updateSession != null &&
					(_updateSession.State == UpdateSessionState.None ||
					_updateSession.State == UpdateSessionState.Downloading))
				{
					if (_progressForm != null && (_progressForm.DialogResult != DialogResult.OK))
					{
						e.Cancel = (MessageBox.Show(
							"Are you sure you want to cancel the update.",
							"Cancel update...",
							MessageBoxButtons.YesNo) != DialogResult.Yes);
					}
				}
		
				if (!e.Cancel)
				{
					// Once the close is accepted, the reference is cleared so the update thread
					// stops posting to the form. Abort is called only in Downloading.
					_progressForm = null;
					if (_updateSession != null && _updateSession.State == UpdateSessionState.Downloading)
					{
						_updateSession.Abort();
					}
				}
			}
		}

		/// <summary>
		/// One shared window serves every Show and Hide call in this class.
		/// </summary>
		private static readonly InitialProgressForm InitialProgressForm = new InitialProgressForm();
	}
}
