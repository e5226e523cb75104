/*
 * Persists one update run for an assembly in a session file and drives it through method
 * selection, download and activation. The manifest's update methods are tried in order, and the
 * first whose precondition tasks succeed is kept. Its downloads are then copied from a
 * hash-matched local file or fetched over HTTP into the download folder, and its activation tasks
 * run afterwards. Each state change, and each Save called by tasks that alter the manifest,
 * binary-serializes the whole object into the open session file, so a later OpenSession resumes at
 * the stored state. Download and task strings may hold ${name} manifest variables or ${$name}
 * session variables, which ReplaceVariables expands.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Configuration;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate
{
	using com.ixveLor.ApplicationUpdate.Configuration;
	using com.ixveLor.ApplicationUpdate.Utility;

	/// <summary>
	/// Represents an update session.
	/// </summary>
	[Serializable]
	public class UpdateSession : IDisposable, ISerializable 
	{
		/// <summary>
		/// Events are not serialized, so handlers attached to one instance never end up in the
		/// session file.
		/// </summary>
		[field: NonSerialized]
		public event DownloadProgressEventHandler DownloadProgress; 
		[field: NonSerialized]
		public event DownloadProgressEventHandler DownloadStarted;
		[field: NonSerialized]
		public event DownloadProgressEventHandler DownloadComplete;
		/// <summary>
		/// Matches ${name} for manifest variables and ${$name} for session variables;
		/// ReplaceVariables tells the two apart by the third character.
		/// </summary>
		private static readonly Regex VariableRegEx = new Regex(@"\$\{[a-z,0-9,\$]+\}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		#region Private Structures

		/// <summary>
		/// Session variables, looked up by case-insensitive string keys and serialized together
		/// with the session.
		/// </summary>
		[Serializable]
		private class VariableDictionary : Hashtable 
		{
			public VariableDictionary() : base( StringComparer.OrdinalIgnoreCase ) {}
			protected VariableDictionary( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

			/// <summary>
			/// Add rejects null keys, null values and non-string keys through OnValidate before
			/// storing.
			/// </summary>
			public override void Add( object key, object value ) 
			{
				OnValidate( key, value );
				base.Add (key, value);
			}

			public override object this[ object key ] 
			{
				get 
			    {
					return base[ key ];
				}
				set 
			    {
					// Assigning null removes the key instead of storing null, so a missing setting
					// leaves the variable undefined; reading an absent key gives null.
					if ( value == null ) 
			        {
						Remove( key );
					} 
					else 
			        {
						OnValidate( key, value );
						base[ key ] = value;
					}
				}
			}

			protected virtual void OnValidate( object key, object value ) 
			{
				if ( key == null ) 
			    {
					throw new ArgumentNullException( "key" );
				}
				if ( value == null ) 
			    {
					throw new ArgumentNullException( "value" );
				}
				string keystr = key as string;
				if ( keystr == null ) 
			    {
					throw new ArgumentException( "variable name must be of type System.String", "key" );
				}
			}
		}

		#endregion

		private Manifest mManifest;
		/// <summary>
		/// Holds the manifest text read from the session file until Save clears it, so an unchanged
		/// manifest is written back with its original whitespace.
		/// </summary>
		private string mManifestXml;

		private string mSessionFilename;
		private FileStream mSessionFile;
		private UpdateSessionState mState;
		private UpdateMethod mSelectedMethod;
		/// <summary>
		/// Index of the download in progress, shared by ProcessDownloads and
		/// DownloaderDownloadProgress so that progress events name the right download.
		/// </summary>
		private int mDownloadIndex;

		private VariableDictionary mVariables = new VariableDictionary();
		private HttpDownloader mDownloader;
		/// <summary>
		/// Volatile because Abort may be called from another thread while the download loops poll
		/// this flag.
		/// </summary>
		private volatile bool mAbort;

		/// <summary>
		/// Creates the session file and its directory if needed; without overwrite, CreateNew
		/// throws when a session file already exists. The stream stays open, shared for reading
		/// only, and every later Save writes through it.
		/// </summary>
		private UpdateSession( string fileName, Manifest manifest, bool overwrite ) 
		{
			FileInfo session = new FileInfo( fileName );
			if ( !session.Directory.Exists ) 
			{
				session.Directory.Create();
			}
			this.mSessionFilename = fileName;
			this.mSessionFile = new FileStream( fileName, 
			                                    overwrite ? FileMode.Create : FileMode.CreateNew, 
			                                    FileAccess.ReadWrite, 
			                                    FileShare.Read );
			// If the first save fails, the file handle is released before the exception
			// propagates.
			try 
			{
				this.mManifest = manifest;
				Save();
			} 
			catch 
			{
				Close();
				throw;
			}
		}

		/// <summary>
		/// Called by BinaryFormatter in OpenSession; the session file stream is not set here, so
		/// OpenSession must attach it before any Save.
		/// </summary>
		protected UpdateSession( SerializationInfo info, StreamingContext context ) 
		{
			if (info == null) 
		    {
				throw new System.ArgumentNullException("info");
			}

			ManifestSerializer serializer = new ManifestSerializer();
			
			// get the manifest XML "document". 
			// The XML is kept as a string within the session to preserve whitespace,
			// especially in case ValidationTasks include an Md5 checksum.
			mManifestXml = info.GetString( "Manifest" );

			// deserialzie the "document" into a Manifest object
			StringReader stringReader = new StringReader( mManifestXml );
			try 
			{
				XmlTextReader xmlReader = new XmlTextReader( stringReader );
				// External entities are not resolved while the stored manifest text is parsed.
				xmlReader.XmlResolver = null;
				mManifest = serializer.Deserialize( xmlReader );
			} 
			finally 
			{
				stringReader.Close();
			}

			// get the state and current update method index
			mState = (UpdateSessionState) info.GetValue( "State", typeof( UpdateSessionState ) );
			// -1 means no method was selected when the session was saved; otherwise the index
			// points into the restored manifest's UpdateMethods.
			int index = info.GetInt32( "SelectedMethodIndex" );

			// set the selected update method
			if ( index != -1 ) 
			{
				mSelectedMethod = mManifest.UpdateMethods[ index ];
			}

			// get the variable dictionary
			mVariables = (VariableDictionary) info.GetValue( "Variables", typeof( VariableDictionary ) );
		}

		~UpdateSession() 
		{
			Dispose(false);
		}

		/// <summary>
		/// Runs each task through a TaskEnumerator in order. A TaskException from a non-mandatory
		/// task is logged and skipped; one from a mandatory task is logged and rethrown, which
		/// stops the remaining tasks. Other exceptions pass through unchanged.
		/// </summary>
		private void ProcessTasks( ICollection tasks ) 
		{
			TaskEnumerator enumerator = new TaskEnumerator( this, tasks );
			while ( enumerator.MoveNext() ) 
		    {
                bool retry;

                do
                {
                    retry = false;

                    try
                    {
                        enumerator.Execute();
                    }
                        //If the executed task threw an exception.
                    catch (TaskException ex)
                    {
                        DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);

                        //If the task was mandatory then we rethrow.  Otherwise we ignore it and carry on...
                        if (enumerator.Current.IsMandatory)
                        {
                            throw;
                        }
                    }
                } while (retry);
			}
		}

		/// <summary>
		/// Builds a WebDAV downloader whose progress is relayed through DownloaderDownloadProgress,
		/// and gives it the selected method's credentials, with the stored password decrypted, when
		/// the method has any.
		/// </summary>
		private HttpDownloader CreateDownloader() 
		{
			HttpDownloader downloader = new HttpDownloader();
			downloader.IsWebDav = true;
			downloader.DownloadProgress += new DownloadEventHandler( DownloaderDownloadProgress );

			Credentials credentials = mSelectedMethod.Downloads.Credentials;
			if ( credentials != null ) 
		    {
				downloader.Credentials = new NetworkCredential( credentials.UserName, 
				                                                UpdateManager.Decrypt( credentials.Password ), 
				                                                credentials.Domain );
			}

			return downloader;
		}

		/// <summary>
		/// Target takes precedence over Source; after variable expansion, the path is resolved
		/// inside the download folder. With neither set, the result is empty.
		/// </summary>
		private string GetDownloadTargetPath( Download download ) 
		{
			if ( download.Target.Length != 0 ) 
			{
				return GetPathInDownloadFolder( ReplaceVariables( download.Target ) );
			} 
			else if ( download.Source.Length != 0 ) 
			{
				return GetPathInDownloadFolder( ReplaceVariables( download.Source ) );
			}
			return string.Empty;
		}

		/// <summary>
		/// Rejects any path that resolves outside DownloadPath. Example: base
		/// C:\App\Updates\Downloads and relative ..\x.exe resolve to C:\App\Updates\x.exe, which
		/// lacks the prefix C:\App\Updates\Downloads\ and throws. The appended separator keeps a
		/// sibling folder such as Downloads2 from passing the prefix test.
		/// </summary>
		private string GetPathInDownloadFolder( string relativePath ) 
		{
			string basePath = (string) this.mVariables[ "DownloadPath" ];
			string fullBase = FileUtility.AppendDirectorySeparator( Path.GetFullPath( basePath ) );
			string fullPath = Path.GetFullPath( Path.Combine( basePath, relativePath ) );
			if ( !fullPath.StartsWith( fullBase, StringComparison.OrdinalIgnoreCase ) ) 
			{
				throw new InvalidOperationException( string.Format( "Download target {0} is outside the download folder.", relativePath ) );
			}
			return fullPath;
		}

		/// <summary>
		/// Walks the selected method's downloads from the first one, raising DownloadStarted and
		/// DownloadComplete around each. A hash-matched local copy is preferred, with a remote
		/// download as the fallback. An abort returns early and leaves the state at Downloading;
		/// only finishing every download sets Downloaded.
		/// </summary>
		private void ProcessDownloads() 
		{
            try
            {
                // Local copies are looked for in the download folder first, then in the
                // application folder.
                string[] searchPaths = new string[] { (string)this.mVariables["DownloadPath"], (string)this.mVariables["ApplicationPath"] };
                this.mDownloadIndex = 0;

                while (mDownloadIndex < this.mSelectedMethod.Downloads.Count)
                {
                    Download download = this.mSelectedMethod.Downloads[this.mDownloadIndex];
                    OnDownloadStarted(new DownloadProgressEventArgs(download, mDownloadIndex, mSelectedMethod.Downloads.Count, 0, -1 ));
                    string targetPath = GetDownloadTargetPath(download);

                    if (!DownloadLocalFile(targetPath, searchPaths, download))
                    {
                        if (mAbort)
                        {
                            return;
                        }
                        DownloadRemoteFile(targetPath, download);
                        if (mAbort)
                        {
                            return;
                        }
                    }

                    ++mDownloadIndex;
                    OnDownloadComplete(new DownloadProgressEventArgs(download, mDownloadIndex, mSelectedMethod.Downloads.Count, 0, -1));
                }

                if (mDownloadIndex == this.mSelectedMethod.Downloads.Count)
                {
                    SetState(UpdateSessionState.Downloaded);
                }
            }
            finally
            {
                // Clearing the downloader makes the next run build a fresh one with the
                // credentials of the method selected at that time.
                mDownloader = null;
            }
		}

		/// <summary>
		/// An existing file with no expected hash counts as valid, and a hash mismatch deletes the
		/// file and returns false. ComputeHash yields uppercase hex and the comparison is
		/// case-sensitive, so the expected hash must be in that form to match.
		/// </summary>
		private static bool ValidateDownload( string targetPath, string expectedHash ) 
		{
			FileInfo target = new FileInfo( targetPath );
			if ( target.Exists ) 
			{
				if ( expectedHash != null && expectedHash.Length != 0 && expectedHash != FileUtility.ComputeHash( targetPath ) ) 
				{
					target.Delete();
				} 
				else 
				{
					//download is valid
					return true;
				}
			}
			return false;
		}

		
		/// <summary>
		/// With OverrideBaseSource, Source is taken as a complete URI without variable expansion.
		/// Otherwise the expanded base path and source are joined by plain concatenation, so the
		/// base path must end with its own slash.
		/// </summary>
		private void DownloadRemoteFile( string targetPath, Download download ) 
		{
			Uri uri;
			if ( download.OverrideBaseSource ) 
			{
				uri = new Uri( download.Source );
			} else {
				uri = new Uri( ReplaceVariables(mSelectedMethod.Downloads.BaseSourcePath) + ReplaceVariables(download.Source) ); 
			}

            Logging.Log.InfoFormat("Attempting to download {0}", uri.ToString());

			// One downloader is reused for every remote download within a single ProcessDownloads
			// run.
			if ( mDownloader == null ) 
			{
				mDownloader = CreateDownloader();
			}

			// Retry download just in case the local file was corrupt
			for ( int attempt = 0; attempt < 3; ++attempt ) 
			{
				// Each of the three attempts overwrites the target. After three hash failures the
				// method throws, and Download turns that into the DownloadError state.
				mDownloader.Download( uri, targetPath );

				if ( mAbort ) 
				{
					Logging.Log.InfoFormat("Failed to download {0}", uri.ToString());
					return;
				}

                Logging.Log.InfoFormat("Validating download of {0}", uri.ToString());

				// validate the download
				if ( ValidateDownload( targetPath, download.Hash ) ) 
				{
                    Logging.Log.InfoFormat("Downloaded remote file {0:s}", uri.ToString());
					return;
				}

			}

			throw new HttpDownloadException( "File download failed; hash codes do not match." );
		}

		/// <summary>
		/// Returns true only when a file in one of the search paths matches the expected hash and
		/// is copied to the target; without a hash, no search is made. An IOException while copying
		/// yields false, so the caller downloads the file instead.
		/// </summary>
		private bool DownloadLocalFile( string targetPath, string[] searchPaths, Download download ) 
		{
			// can't search for a file without the hash for validation
			if ( download.Hash.Length == 0 ) 
			{
				return false;
			}

			// loop through each path to search
			foreach ( string root in searchPaths ) 
			{
				string path = string.Empty;
				if ( download.Target.Length != 0 ) 
				{
					path = Path.Combine( root, ReplaceVariables( download.Target ) );
				} 
				else if ( download.Source.Length != 0 ) 
				{
					path = Path.Combine( root, ReplaceVariables( download.Source ) );
				}

				if ( File.Exists( path ) && 
				     download.Hash != null && download.Hash.Length != 0 && 
				     download.Hash == FileUtility.ComputeHash( path ) ) 
				{
					try 
					{
						FileUtility.CopyFile( path, targetPath, true );
						Logging.Log.InfoFormat("Copied local file {0:s}", path);
					} 
					catch ( IOException ) 
					{
						// file is in use, can't copy to download
						return false;
					}
               
					return true;
				}
			}

			// local file not found or failed to copy
			return false;
		}

		/// <summary>
		/// Any exception from the preconditions, including a rethrown mandatory TaskException,
		/// makes the method unselectable. Preconditions can change the manifest, as a task that
		/// inserts extra downloads does.
		/// </summary>
		private bool IsSelectable( UpdateMethod method ) 
		{
			try 
			{
				ProcessTasks( method.Preconditions );
				return true;
			} 
			catch 
			{
				return false;
			}
		}

		/// <summary>
		/// Saves only on an actual change, so repeated calls with the same state do not rewrite the
		/// file.
		/// </summary>
		private void SetState( UpdateSessionState value ) 
		{
			if ( mState != value ) 
			{
				mState = value;
				this.Save();
			}
		}

		protected void OnDownloadProgress(DownloadProgressEventArgs e) 
		{
			if ( DownloadProgress != null) 
			{
				DownloadProgress( this, e );
			}
		}
		
		protected void OnDownloadStarted(DownloadProgressEventArgs e) 
		{
			if ( DownloadStarted != null) 
			{
				DownloadStarted( this, e );
			}
		}

		protected void OnDownloadComplete(DownloadProgressEventArgs e) 
		{
			if ( DownloadComplete != null) 
			{
				DownloadComplete( this, e );
			}
		}
		
		/// <summary>
		/// opens an existing update session,
		/// or returns null if a session does not exist
		/// </summary>
		/// <param name="assemblyName"></param>
		public static UpdateSession OpenSession( AssemblyName assemblyName ) 
		{
			// A missing file means there is no session, and null is returned rather than an
			// exception.
			string sessionFile = GetSessionFileName( assemblyName );
			if ( !File.Exists( sessionFile ) ) 
			{
				return null;
			}

			// open the session
			FileStream stream = new FileStream( sessionFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read );
			try 
			{
				// The stream stays open and is attached to the restored object, so later Saves
				// overwrite this same file. On any failure, the stream is closed and the exception
				// rethrown.
				UpdateSession session = (UpdateSession) new BinaryFormatter().Deserialize( stream );
				session.mSessionFile = stream;
				session.mSessionFilename = sessionFile;
                  
				return session;
			} 
			catch 
			{
				stream.Close();
				throw;
			}
		}

		public static UpdateSession CreateSession( AssemblyName assemblyName, Manifest manifest, bool overwrite ) 
		{
			// The constructor saves once before the variables exist, and the Save at the end
			// writes them. DownloadPath is the Downloads folder under the session directory.
			// StoragePath comes from the BaseStorageLocation setting in the application's config
			// file; when that setting is missing, the null assignment leaves the variable
			// undefined.
			UpdateSession session = new UpdateSession( GetSessionFileName( assemblyName ), manifest, overwrite );
            string applicationPath = GetApplicationPath(assemblyName);
			session.mVariables[ "ApplicationPath" ] = applicationPath;
			session.mVariables[ "DownloadPath" ] = Path.Combine( GetSessionDirectory( assemblyName ), "Downloads" );
            session.mVariables["StoragePath"] = GetStoragePath(applicationPath);
            session.Save();
			return session;
		}

		/// <summary>
		/// Returns the directory in which the application is installed.
		/// </summary>
		public string ApplicationPath 
		{
			get 
			{
				if ( mVariables.Contains( "ApplicationPath" ) ) 
				{
					return mVariables[ "ApplicationPath" ] as string;
				} 
				else 
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Returns the path that must be used to download files when applying
		/// an update.
		/// </summary>
		public string DownloadPath 
		{
			get 
			{
				if ( mVariables.Contains( "DownloadPath" ) ) 
				{
					return mVariables[ "DownloadPath" ] as string;
				} 
				else 
				{
					return string.Empty;
				}
			}
		}

		public bool IsMandatoryUpdate 
		{
			get 
			{
				if (mManifest.Variables.Contains("IsMandatoryUpdate"))
				{
					// bool.Parse accepts only true or false text, in any case, and throws on
					// anything else.
					return bool.Parse( mManifest.Variables["IsMandatoryUpdate"] as string );
				}
				else
				{
					return false;
				}
			}
		}

		private static string GetApplicationPath( AssemblyName assemblyName ) 
		{
			Uri uri = new Uri( assemblyName.CodeBase );
			return Path.GetDirectoryName( uri.LocalPath );
		}

        private static string GetStoragePath(string applicationPath)
        {
            string configFile = applicationPath + @"\BRITERIOApplication.exe.config";
            System.Configuration.Configuration config = AppSettingsUtility.GetConfig(configFile);
            return AppSettingsUtility.ReadAppSetting(config, "BaseStorageLocation");
        }

		private static string GetSessionDirectory( AssemblyName assemblyName ) 
		{
            // Sessions live in an Updates folder beside the application folder, one level up.
            return Path.Combine(GetApplicationPath(assemblyName), @"..\Updates");
        }

		private static string GetSessionFileName( AssemblyName assemblyName ) 
		{
			return Path.Combine( GetSessionDirectory( assemblyName ), string.Format( "{0:s} {1:s}.session", assemblyName.Name, assemblyName.Version ) );
		}

		/// <summary>
		/// Clearing the cached XML forces GetObjectData to serialize the current manifest, so
		/// changes such as inserted downloads are picked up. Writing from position 0 and then
		/// truncating at the new end removes leftover bytes when the new image is shorter.
		/// </summary>
		internal void Save() 
		{
			mManifestXml = null;
			mSessionFile.Position = 0;
			new BinaryFormatter().Serialize( mSessionFile, this );
			mSessionFile.SetLength( mSessionFile.Position );
		}

		/// <summary>
		/// replaces the variables in a string with their values from the session
		/// or the manifest; unknown variables are replaced with an empty string
		/// </summary>
		public string ReplaceVariables( string value ) 
		{
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }

            // Copies the text between matches and replaces each match, turning unknown variables
            // into empty text. Example: with DownloadPath set to D, x${$DownloadPath}y gives xDy,
            // because the key is the match without ${$ and }. A manifest variable such as ${Ver}
            // is looked up by the match without ${ and }.
            StringBuilder result = new StringBuilder();
            Match lastMatch = null;

            for (Match match = VariableRegEx.Match(value); match != null && match.Success; match = match.NextMatch())
            {
                int i = lastMatch != null ? lastMatch.Index + lastMatch.Length : 0;

                if (i < value.Length)
                {
                    result.Append(value.Substring(i, match.Index - i));
                }

                if (match.Length <= 2)
                {
                    throw new System.ArgumentException(string.Format("Variable {0:s} is not valid.", match.Value), "value");
                }

                object replacement = null;

                // Replace session variables
                if (match.Value[2] == '$')
                {
                    replacement = this.mVariables[match.Value.Substring(3, match.Length - 4)];
                }
                // Replace manifest variables
                else
                {
                    replacement = this.mManifest.Variables[match.Value.Substring(2, match.Length - 3)];
                }

                if (replacement == null)
                {
                    replacement = string.Empty;
                }

                result.Append(replacement);
                lastMatch = match;
            }

            // Text after the last match is appended; when nothing matched at all, the input is
            // returned as it is.
            if (lastMatch != null)
            {
                int i = lastMatch.Index + lastMatch.Length;
                if (i < value.Length)
                {
                    result.Append(value.Substring(i));
                }
                return result.ToString();
            }

            return value;
		}

		/// <summary>
		/// Selection happens once; after a method is chosen, later calls keep it. If no method
		/// passes, SelectedMethod stays null and Download and Activate do nothing.
		/// </summary>
		public void SelectMethod() 
		{
			if ( mSelectedMethod == null ) 
		    {
				mAbort = false;

				// loop through each method in order
				foreach ( UpdateMethod method in this.mManifest.UpdateMethods ) 
			    {
					// the first one to pass the precondition tasks is selected
					if ( IsSelectable( method ) ) 
			        {
						mSelectedMethod = method;
						return; // done
					}
				}
			}
		}

		/// <summary>
		/// Returns at once when the state is Downloaded or any later state, which relies on the
		/// order of the enum values. Any failure while downloading is traced, recorded as
		/// DownloadError and rethrown.
		/// </summary>
		public void Download()
		{
			// already ready
			if (mState >= UpdateSessionState.Downloaded)
			{
				return;
			}

			mAbort = false;
			SelectMethod();

			if (SelectedMethod != null)
			{
				SetState(UpdateSessionState.Downloading);

				try
				{
					this.ProcessDownloads();
				}
				catch (Exception e)
				{
					Trace.Write(e, "Smart update");
					SetState(UpdateSessionState.DownloadError);
					throw;
				}
			}
		}

		public void Activate() 
		{
			// already activated
			if ( mState >= UpdateSessionState.Activated ) 
			{
				return;
			}

			mAbort = false;
			SelectMethod();

			if ( SelectedMethod != null ) 
			{
				// Download returns normally after an abort, so the flag is checked here before
				// activation starts.
				this.Download();
				if ( mAbort ) 
				{
					return;
				}

				SetState( UpdateSessionState.Activating );
				try 
				{
					this.ProcessTasks( mSelectedMethod.ActivationTasks );
					SetState( UpdateSessionState.Activated );
				} 
				catch 
				{
					// A failure in any activation task records ActivationError before rethrowing;
					// Activated is set only after every task has run.
					SetState( UpdateSessionState.ActivationError );
					throw;
				}
			}
		}

		/// <summary>
		/// checks that the object is not disposed when the underlying session stream is read/written
		/// </summary>
		private void CheckNotDisposed() 
		{
			if ( this.mSessionFile == null ) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
		}

		/// <summary>
		/// Calling this twice has no further effect, because the field is cleared after the first
		/// close.
		/// </summary>
		public void Close() 
		{
			if ( this.mSessionFile != null ) 
			{
				this.mSessionFile.Close();
			}
			this.mSessionFile = null;
		}

		public UpdateSessionState State 
		{
			get 
			{
				return this.mState;
			}
		}

		public UpdateMethod SelectedMethod 
		{
			get 
			{
				return this.mSelectedMethod;
			}
		}

		public string ManifestId 
		{
			get 
			{
				return this.mManifest.Id;
			}
		}

		public UpdateMethodCollection ManifestUpdateMethods 
		{
			get 
			{
				return this.mManifest.UpdateMethods;
			}
		}

		/// <summary>
		/// Sets the flag polled by the download loops and stops an active transfer; the loops then
		/// return without throwing.
		/// </summary>
		public void Abort() 
		{
			mAbort = true;
			if ( mDownloader != null ) 
			{
				mDownloader.Abort();
				mDownloader = null;
			}
		}

		public void Dispose() 
		{
			Dispose( true );

		}

		/// <summary>
		/// Only the disposing path closes the session file; the call from the finalizer does
		/// nothing.
		/// </summary>
		protected virtual void Dispose( bool disposing ) 
		{
			if ( disposing ) 
			{
				this.Close();
				GC.SuppressFinalize( this );
			}
		}

		// ISerializable
		[ SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			this.GetObjectData( info, context );
		}

		[ SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true ) ]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			ManifestSerializer serializer = new ManifestSerializer();

			// get the XML "document" as a string
			if ( mManifestXml == null ) 
			{
				StringWriter stringWriter = new StringWriter();
				try 
				{
					serializer.Serialize( new XmlTextWriter( stringWriter ), mManifest );
					mManifestXml = stringWriter.ToString();
				} 
				finally 
				{
					stringWriter.Close();
				}
			}
			info.AddValue( "Manifest", mManifestXml );
			info.AddValue( "State", mState );

			int methodIndex = -1;
			if ( mSelectedMethod != null ) 
			{
				methodIndex = this.mManifest.UpdateMethods.IndexOf( mSelectedMethod );
			}
			info.AddValue( "SelectedMethodIndex", methodIndex );

			info.AddValue( "Variables", mVariables );
		}

		/// <summary>
		/// Turns the downloader's byte counts into a progress event for the download at
		/// mDownloadIndex.
		/// </summary>
		private void DownloaderDownloadProgress( object sender, DownloadEventArgs eventArgs ) 
		{
			DownloadCollection downloads = SelectedMethod.Downloads;
			Download download = downloads[ mDownloadIndex ];

			DownloadProgressEventArgs downloadEventArgs = 
				new DownloadProgressEventArgs(download, 
			                              mDownloadIndex,
			                              downloads.Count,
			                              eventArgs.BytesTransferred, 
			                              eventArgs.BytesTotal);
			OnDownloadProgress(downloadEventArgs);
		}
	}
}
