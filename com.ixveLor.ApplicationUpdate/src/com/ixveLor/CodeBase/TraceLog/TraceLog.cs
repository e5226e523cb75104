/*
 * Process-wide trace logger built once as a static singleton. Construction reads app settings,
 * picks a log directory (registry, then app setting, then a per-machine default) and deletes old
 * .log files. Only when file logging is switched on does it register a file listener on
 * System.Diagnostics.Trace. Every static Write funnels into WriteLog, which prefixes the calling
 * method and passes the channel name as the Trace category. The listener then filters by level
 * again and rolls to a new timestamped file when the current one grows too large or too old.
 */
namespace com.ixveLor.CodeBase.TraceLog
{
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Configuration;
	using System.Reflection;
	using System.Threading;
	using Microsoft.Win32;

	[Obsolete("Use DorraBex.Utilities.Logging")]
	sealed internal class TraceLog
	{
		/// <summary>
		/// This is created during type initialisation, so the first use of any static member runs
		/// the whole constructor, including directory creation.
		/// </summary>
		internal readonly static TraceLog mTraceLog = new TraceLog();
		/// <summary>
		/// This is the minimum channel written; it stays Error unless the TraceLog.TraceLevel
		/// setting parses to another LogChannels name.
		/// </summary>
		internal LogChannels mLevel = LogChannels.Error;
		
		private DirectoryInfo mLogDirectory;
		private int mArchiveLength;
		private int mMaxSize;
		private int mRolloverInterval;

		private const string AppSettingDebugToFile = "TraceLog.DebugToFile";
		private const string AppSettingDirectoryName = "TraceLog.DirectoryName";
		private const string AppSettingArchiveLength = "TraceLog.ArchiveLength";
		private const string AppSettingLevel = "TraceLog.TraceLevel";
		private const string AppSettingMaximumSize = "TraceLog.MaximumSize";
		private const string AppSettingRolloverInterval = "TraceLog.RolloverInterval";
		private const string TraceListenerName = "BRITERIO Trace Listener";

		private readonly string _defaultXPLocation = Environment.ExpandEnvironmentVariables(@"%ALLUSERSPROFILE%\Application Data\DorraBex\BRITERIO\Trace");
		private readonly string _defaultVistaLocation = Environment.ExpandEnvironmentVariables(@"%PROGRAMDATA%\DorraBex\BRITERIO\Trace");

		private string mTraceFilename;

		private TraceLog()
		{
			mLevel = ReadLevel();

			// Size is in megabytes and rollover and archive are in days; missing or unparsable
			// settings keep these defaults, and negative values become 0.
			mMaxSize = ReadIntValueFromConfig(AppSettingMaximumSize, 50);
			mRolloverInterval = ReadIntValueFromConfig(AppSettingRolloverInterval, 1);
			mArchiveLength = ReadIntValueFromConfig(AppSettingArchiveLength, 14);
			
			InitializeLogDirectory();

			// Without TraceLog.DebugToFile set to true, no file listener is added, and WriteLog's
			// Trace.Write output reaches only the listeners that already exist.
			if (mLogDirectory != null && ReadLogToFile())
			{
				mTraceFilename = Path.Combine(mLogDirectory.FullName, DateTime.Now.ToString(@"yyyy_MM_dd-HH.mm.ss") + "-Logging.log");
				// The size limit is converted to bytes: the default 50 gives 50 * 1024 * 1024 =
				// 52,428,800.
				Trace.Listeners.Add(new TraceLogTraceListener(mLevel, mTraceFilename, TraceListenerName, mMaxSize * 1024 * 1024, mRolloverInterval));
			}
		}

		public static string CreateFilename()
		{
			return Path.Combine(mTraceLog.mLogDirectory.FullName, DateTime.Now.ToString(@"yyyy_MM_dd-HH.mm.ss") + "-Logging.log");
		}

		#region Log Configuration

		private LogChannels ReadLevel()
		{
			LogChannels channel = LogChannels.Error;
			try
			{
				// Enum.Parse is case-sensitive here, so a value that does not match a LogChannels
				// name exactly throws, is reported through Trace.TraceError, and leaves the level
				// at Error.
				string level = ConfigurationManager.AppSettings.Get(AppSettingLevel);
				if (level != null)
				{
					channel = (LogChannels)Enum.Parse(typeof(LogChannels), level);
				}
			}
			catch (Exception e)
			{
				Trace.TraceError("Failed to initialise TraceLog: {0}", e.Message);
			}
			return channel;
		}

		private int ReadIntValueFromConfig(string key, int defaultVal)
		{
			int value = defaultVal;

			try
			{
				string valueStr = ConfigurationManager.AppSettings.Get(key);

				if (valueStr != null)
				{
					// A non-numeric value throws and keeps defaultVal; a negative number such as
					// -5 is clamped to 0.
					value = int.Parse(valueStr);

					if (value < 0)
					{
						value = 0;
					}
				}
			}
			catch (Exception e)
			{
				Trace.TraceError("Failed to initialise TraceLog: {0}", e.Message);
			}

			return value;
		}

		private bool ReadLogToFile()
		{
			bool log = false;

			try
			{
				string logToFileStr = ConfigurationManager.AppSettings.Get(AppSettingDebugToFile);

				if (logToFileStr != null)
				{
					// bool.Parse accepts only true or false, in any letter case; anything else
					// throws and leaves file logging off.
					log = bool.Parse(logToFileStr);
				}
			}
			catch (Exception e)
			{

				Trace.TraceError("Failed to initialise TraceLog: {0}", e.Message);
			}

			return log;
		}

		private void InitializeLogDirectory()
		{
			mLogDirectory = SetUpLogPath();
			PurgeLogFiles();
		}
		#endregion

		#region Set Up Log Path

		/// <summary>
		/// Checks for RegKey Value as Log Path. If value is not found tries to set to default.
		/// If Reg Key Path value is not a valid path value, Path should exist outside Reg Key.
		/// </summary>
		DirectoryInfo SetUpLogPath()
		{
			string logPath = GetRegKeyLocation();

			// The registry path is used when it yields a usable directory; a null from
			// GetRegKeyLocation makes CreateLogDirectory return false, and the search moves on.
			if (this.CreateLogDirectory(logPath))
			{
				return new DirectoryInfo(logPath);
			}

			logPath = ConfigurationManager.AppSettings.Get(AppSettingDirectoryName);

			if (!string.IsNullOrEmpty(logPath))
			{
				// Environment variables are expanded here; any that stay unresolved leave a % in
				// the path, which CreateLogDirectory rejects.
				logPath = Environment.ExpandEnvironmentVariables(logPath);
			}

			if (this.CreateLogDirectory(logPath))
			{
				return new DirectoryInfo(logPath);
			}
			else if (this.CreateLogDirectory(this.GetFailSafeLogPath()))
			{
				return new DirectoryInfo(this.GetFailSafeLogPath());
			}
			else
			{
				throw new Exception("Could not create a log directory for "+ this.GetFailSafeLogPath());
				
			}
		}

        static string GetRegKeyLocation()
		{
			try
			{
				string regkeyLocationValue = null;
                // Opens the HKCU key read-only and uses its default, unnamed value; a missing key
                // or value gives null, and so does any exception.
                RegistryKey userKey = Registry.CurrentUser.OpenSubKey(@"Software\DorraBex Online\TraceLocation", false);
                if (userKey != null)
                {
                    object locationValue = userKey.GetValue("");
                    if (locationValue != null)
                    {
                        regkeyLocationValue = locationValue.ToString();
                        return Environment.ExpandEnvironmentVariables(regkeyLocationValue);
                    }
                }
			}
            catch( Exception e)
            {
                Trace.Write("Storage Location not pulled from Registry: " + e.Message);
                return null;
            }
			
			return null;
		}

		bool CreateLogDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			// A leftover % means an environment variable did not expand, so the path is refused
			// instead of creating a folder with that literal name.
			if (path.Contains("%"))
			{
				return false;
			}

			try
			{
				DirectoryInfo info = new DirectoryInfo(path);
				if (!info.Exists)
				{
					// Create also builds any missing parent folders; any exception, such as access
					// denied, is caught and reported as false.
					info.Create();
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		string GetFailSafeLogPath()
		{
			if (this.IsVista())
			{
				return this._defaultVistaLocation;
			}

			return this._defaultXPLocation;
		}

		private bool IsVista()
		{
			if (Environment.OSVersion.Version > new Version(6, 0, 0, 0))
			{
				return true;
			}

			return false;
		}

		#endregion Set Up Log Path

		#region Log Methods

		public static void Write(String message)
		{
			mTraceLog.WriteLog(LogChannels.Debug, message);
		}

		public static void Write(LogChannels channel, string message)
		{
			mTraceLog.WriteLog(channel, message);
		}

		public static void Write(LogChannels channel, Exception err)
		{
			// A null exception is logged as a fixed text line instead of throwing.
			if (err == null)
			{
				mTraceLog.WriteLog(channel, "Exception is null");
			}
			else
			{
				mTraceLog.WriteLog(channel, err.ToString());
			}
		}

		public static void Write(LogChannels channel, string message, params object[] args)
		{
			mTraceLog.WriteLog(channel, String.Format(message, args));
		}

		public static void Debug(string message)
		{
			Write(LogChannels.Debug, message);
		}

		public static void Debug(Exception err)
		{
			Write(LogChannels.Debug, err);
		}

		public static void Information(string message)
		{
			Write(LogChannels.Information, message);
		}

		public static void Information(Exception err)
		{
			Write(LogChannels.Information, err);
		}

		public static void Error(string message)
		{
			Write(LogChannels.Error, message);
		}

		public static void Error(Exception err)
		{
			Write(LogChannels.Error, err);
		}

		public static void Warning(string message)
		{
			Write(LogChannels.Warning, message);
		}

		public static void Warning(Exception err)
		{
			Write(LogChannels.Warning, err);
		}

		#endregion Log Methods

		#region Helper Methods

		public static string GetTraceFilePath()
		{
			return mTraceLog.mTraceFilename;
		}

		public static string GetTraceFolderPath()
		{
			return mTraceLog.mLogDirectory.FullName;
		}

		#endregion Helper Methods

		#region Private

		void WriteLog(LogChannels channels, string traceStr)
		{
			// The caller is looked up before the level test, so the stack walk runs for every
			// call, including calls that are then dropped.
			string assemblyMethod = GetCaller();

			// only write log if required log level higher than current setting
			if (mLevel <= channels)
			{
				Trace.Write(
					assemblyMethod + Environment.NewLine + traceStr,
					channels.ToString());
			}
		}

		static string GetCaller()
		{
			try
			{
				// Skipping two frames drops GetCaller and WriteLog, and the loop then skips any
				// TraceLog or TraceLogAdaptor frames, so Logging.Log.Info called from Foo.Bar
				// reports Foo.Bar. File info is not requested, so the result is normally just
				// Type.Method.
				StackTrace stackTrace = new StackTrace(2, false);
				for (int i = 0; i < stackTrace.FrameCount; i++)
				{
					StackFrame stackFrame = stackTrace.GetFrame(i);
					MethodBase methodBase = stackFrame.GetMethod();
					if (!methodBase.DeclaringType.Equals(typeof(TraceLog)) &&
						!methodBase.DeclaringType.Equals(typeof(DorraBex.Utilities.Logging.TraceLogAdaptor)))
					{
						string location = stackFrame.GetFileName();
						if (location != null && location.Length > 0)
							location = location + string.Format("({0:d},{1:d}): ", stackFrame.GetFileLineNumber(), stackFrame.GetFileColumnNumber());

						return string.Format("{0:s}{1:s}.{2:s}", location, methodBase.DeclaringType.Name, methodBase.Name);
					}
				}
			}
			catch { }

			return string.Empty;
		}

		private void PurgeLogFiles()
		{
			if (mLogDirectory == null)
			{
				return;
			}

			try
			{
				// With the default archive length of 14, any .log file created more than 14 days
				// before now is deleted; a failed deletion is ignored and the loop moves to the
				// next file.
				DateTime cutoffDateTime = DateTime.Now.Subtract(new TimeSpan(mArchiveLength, 0, 0, 0, 0));
				foreach (FileInfo info in mLogDirectory.GetFiles("*.log"))
				{
					if (info.CreationTime < cutoffDateTime)
					{
						try
						{
							info.Delete();
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		#endregion Private

		/// <summary>
		/// File listener that applies its own level filter, stamps each entry with the time of day,
		/// flushes after every write, and rolls to a new file on size or age.
		/// </summary>
		class TraceLogTraceListener : TextWriterTraceListener
		{
			LogChannels mLevel;
			string mFilename;
			long mMaxFileSize;
			private int mRolloverInterval;

			public TraceLogTraceListener(LogChannels level, string filename, string name, long maxFileSize, int rolloverInterval)
				: base(filename, name)
			{
				mLevel = level;
				mFilename = filename;
				mMaxFileSize = maxFileSize;
				mRolloverInterval = rolloverInterval;
			}

			private bool IsWritable(string category)
			{
				// At Debug level every category is written. Otherwise the category, which WriteLog
				// sets to the channel name, is parsed case-insensitively, and an unknown category
				// is refused.
				if (mLevel == LogChannels.Debug)
				{
					return true;
				}

				try
				{
					return (mLevel <= (LogChannels)Enum.Parse(typeof(LogChannels), category, true));
				}
				catch
				{
				}

				return false;
			}

			public override void WriteLine(string message, string category)
			{
				if (category == null)
				{
					WriteLine(message);
				}
				else
				{
					if (IsWritable(category))
					{
						CheckTraceLogSize(message.Length);
						base.WriteLine(message, category);
						Flush();
					}
				}
			}

			public override void Write(string message, string category)
			{
				if (category == null)
				{
					Write(message);
				}
				else
				{
					// trace to new line
					if (IsWritable(category))
					{
						// Produces "HH:mm:ss - category - caller and text" followed by a blank
						// line; the size check uses this final length.
						message = string.Format("{0:s} - {1:s} - {2:s}\r\n\r\n",
												DateTime.Now.ToString("HH:mm:ss"),
												category,
												message);

						CheckTraceLogSize(message.Length);
						base.Write(message);
						Flush();
					}
				}
			}

			public override void Write(string message)
			{
				if (mLevel == LogChannels.Debug)
				{
					message = string.Format("{0:s} - {1:s}",
						DateTime.Now.ToString("HH:mm:ss"),
						message);

					CheckTraceLogSize(message.Length);
					base.Write(message);
					Flush();
				}
			}

			public override void WriteLine(string message)
			{
				if (mLevel == LogChannels.Debug)
				{
					message = string.Format("{0:s} - {1:s}",
						DateTime.Now.ToString("HH:mm:ss"),
						message);

					CheckTraceLogSize(message.Length);
					base.WriteLine(message);
					Flush();
				}
			}

			private void CheckTraceLogSize(int messageLengh)
			{
				// A limit of 0, from a MaximumSize setting of 0 or less, turns off both the size
				// and the age rollover, because the check returns before either test.
				if (mMaxFileSize == 0)
				{
					return;
				}

				bool rolloverFile = false;
				FileInfo traceFile = new FileInfo(mFilename);

				if ((traceFile != null) && (traceFile.Exists))
				{
					// The file's current length plus the entry's character count is compared with
					// the limit; for example, a 52,428,790-byte file plus a 20-character entry
					// passes the 52,428,800 default and rolls over.
					if ((traceFile.Length + messageLengh) > mMaxFileSize)
					{
						rolloverFile = true;
					}

					if (!FileCreatedLessThanXDaysAgo(traceFile, this.mRolloverInterval))
					{
						rolloverFile = true;
					}
				}

				if (rolloverFile)
				{
					// Locking on the listener type makes rollovers wait for one another across all
					// listener instances and threads.
					System.Type staticLogFieldAccessLock = typeof(TraceLogTraceListener);

					Monitor.Enter(staticLogFieldAccessLock);
					try
					{
						string newFilename = TraceLog.CreateFilename();
						// A failed open leaves the current Writer open, and writes continue to it.
						StreamWriter newWriter = new StreamWriter(newFilename);
						Writer.Close();
						Writer = newWriter;
						mFilename = newFilename;
					}
					catch (IOException)
					{
						// ignore IO exceptions
					}
					finally
					{
						Monitor.Exit(staticLogFieldAccessLock);
					}
				}
			}

			private bool FileCreatedLessThanXDaysAgo(FileInfo file, int days)
			{
				DateTime fileDate, today;

				// Both dates are cut to whole days through short date strings. With days = 1 on
				// day D, the threshold is D-1: a file created on D passes, while one created on
				// D-1 or earlier returns false and triggers a rollover.
				today = DateTime.Now.AddDays(-days);
				today = DateTime.Parse(today.ToShortDateString());

				fileDate = file.CreationTime;
				fileDate = DateTime.Parse(fileDate.ToShortDateString());

				return DateTime.Compare(today, fileDate) < 0;
			}
		}
	}
}
