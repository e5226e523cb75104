/*
 * Switchable logging front end: callers fetch an ILog from Logging.Log, which returns a NullLogger
 * when logging is disabled and otherwise a TraceLogAdaptor. The adaptor forwards every call to the
 * static TraceLog writer and maps each severity onto a LogChannels value, with Fatal sharing the
 * Error channel. Filtering happens inside TraceLog, which drops a message whose channel is below
 * its configured level. The Is*Enabled properties read that same level, so callers can skip
 * building messages that would be dropped.
 */
namespace DorraBex.Utilities.Logging
{
	using System;

	/// <summary>
	/// Run-time selectable logging object
	/// </summary>
	public static class Logging
	{
		/// <summary>
		/// Global logging instance.
		/// </summary>
		/// <value>The log.</value>
		public static ILog Log
		{
			// A new logger object is created on each read, so changing Enabled takes effect on the
			// next access; an ILog kept in a field keeps the behaviour it had when it was fetched.
			get
			{
				if (!_enabled) {
					return new NullLogger();
				}else {
					return new TraceLogAdaptor();
				}
			}
		}

		/// <summary>
		/// If true logging is enabled; if false, logging is disabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		public static Boolean Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Logging starts enabled until something sets Enabled to false.
		/// </summary>
		private static Boolean _enabled = true;
	}

	/// <summary>
	/// Adapter from ILog to TraceLog. Each plain method writes message.ToString() on its channel.
	/// Each exception overload writes the message and then the exception as two separate entries.
	/// Each Format overload hands the format and its arguments to TraceLog for String.Format.
	/// </summary>
	internal class TraceLogAdaptor : ILog
	{
		public void Trace(object message)
		{
			// Trace output goes to the None channel, so it is written only when TraceLog's
			// configured level is at or below None.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, message.ToString());
		}

		public void Trace(object message, Exception exception)
		{
			// These are two separate writes; the exception entry is its ToString(), or a fixed
			// placeholder line when exception is null.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, exception);
		}

		public void TraceFormat(string format, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, format, args);
		}

		public void TraceFormat(string format, System.Exception exception, params object[] args)
		{
			// The exception is not passed to the format; it is logged as its own entry after the
			// formatted line.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.None, exception);
		}

		public void Debug(object message)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, message.ToString());
		}

		public void Debug(object message, Exception exception)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, exception);
		}

		public void DebugFormat(string format, params object[] args)
		{
			// The format is applied by String.Format inside TraceLog, so a placeholder with no
			// matching argument raises FormatException from the log call itself.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, format, args);
		}

		public void DebugFormat(string format, System.Exception exception, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Debug, exception);
		}

		public void Info(object message)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, message.ToString());
		}

		public void Info(object message, Exception exception)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, exception);
		}

		public void InfoFormat(string format, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, format, args);
		}

		public void InfoFormat(string format, System.Exception exception, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Information, exception);
		}

		public void Warn(object message)
		{
			// Warnings pass the filter when the configured level is at or below Warning.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, message.ToString());
		}

		public void Warn(object message, Exception exception)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, exception);
		}

		public void WarnFormat(string format, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, format, args);
		}

		public void WarnFormat(string format, System.Exception exception, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Warning, exception);
		}

		public void Error(object message)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, message.ToString());
		}

		public void Error(object message, Exception exception)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, exception);
		}

		public void ErrorFormat(string format, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, format, args);
		}

		public void ErrorFormat(string format, System.Exception exception, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, exception);
		}

		public void Fatal(object message)
		{
			// Fatal has no channel of its own and is logged on Error, so Fatal and Error entries
			// look the same in the output.
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, message.ToString());
		}

		public void Fatal(object message, Exception exception)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, message.ToString());
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, exception);
		}

		public void FatalFormat(string format, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, format, args);
		}

		public void FatalFormat(string format, System.Exception exception, params object[] args)
		{
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, format, args);
			com.ixveLor.CodeBase.TraceLog.TraceLog.Write(com.ixveLor.CodeBase.TraceLog.LogChannels.Error, exception);
		}

		public Boolean IsTraceEnabled
		{
			// Each Is*Enabled check mirrors TraceLog.WriteLog's filter: a channel is enabled when
			// the configured level is at or below it. With the default level Error, IsErrorEnabled
			// and IsFatalEnabled are both true, since Error <= Error.
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.None); }
		}

		public Boolean IsDebugEnabled
		{
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.Debug); }
		}
		public Boolean IsErrorEnabled
		{
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.Error); }
		}
		public Boolean IsFatalEnabled
		{
			// Fatal shares the Error channel, so this always matches IsErrorEnabled.
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.Error); }
		}
		public Boolean IsInfoEnabled
		{
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.Information); }
		}

		public Boolean IsWarnEnabled
		{
			get { return ((int) com.ixveLor.CodeBase.TraceLog.TraceLog.mTraceLog.mLevel <= (int) com.ixveLor.CodeBase.TraceLog.LogChannels.Warning); }
		}
	}
}
