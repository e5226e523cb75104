/*
 * An ILog that discards everything. Each logging overload returns at once, whatever its message,
 * exception or format arguments. Each Is...Enabled flag reports false, so callers that test a flag
 * before logging skip building the message.
 */
namespace DorraBex.Utilities.Logging
{
	using System;

	internal class NullLogger : ILog
	{
		/// <summary>
		/// The message and exception are ignored, null included.
		/// </summary>
		public void Trace(object message)
		{
		}

		public void Trace(object message, Exception exception)
		{
		}

		/// <summary>
		/// The format is never applied, so a malformed format string or mismatched arguments raise
		/// nothing here.
		/// </summary>
		public void TraceFormat(string format, params object[] args)
		{
		}

		public void TraceFormat(string format, System.Exception exception, params object[] args)
		{
		}

		public void Debug(object message)
		{
		}

		public void Debug(object message, Exception exception)
		{
		}

		public void DebugFormat(string format, params object[] args)
		{
		}

		public void DebugFormat(string format, System.Exception exception, params object[] args)
		{
		}

		public void Info(object message)
		{
		}

		public void Info(object message, Exception exception)
		{
		}

		public void InfoFormat(string format, params object[] args)
		{
		}

		public void InfoFormat(string format, System.Exception exception, params object[] args)
		{
		}

		public void Warn(object message)
		{
		}

		public void Warn(object message, Exception exception)
		{
		}

		public void WarnFormat(string format, params object[] args)
		{
		}

		public void WarnFormat(string format, System.Exception exception, params object[] args)
		{
		}

		public void Error(object message)
		{
		}

		public void Error(object message, Exception exception)
		{
		}

		public void ErrorFormat(string format, params object[] args)
		{
		}

		public void ErrorFormat(string format, System.Exception exception, params object[] args)
		{
		}

		public void Fatal(object message)
		{
		}

		public void Fatal(object message, Exception exception)
		{
		}

		public void FatalFormat(string format, params object[] args)
		{
		}

		public void FatalFormat(string format, System.Exception exception, params object[] args)
		{
		}

		/// <summary>
		/// False here, as for every level below, so guarded log statements never evaluate their
		/// arguments.
		/// </summary>
		public Boolean IsTraceEnabled
		{
			get { return false; }
		}

		public Boolean IsDebugEnabled
		{
			get { return false; }
		}

		public Boolean IsErrorEnabled
		{
			get { return false; }
		}

		public Boolean IsFatalEnabled
		{
			get { return false; }
		}

		public Boolean IsInfoEnabled
		{
			get { return false; }
		}

		public Boolean IsWarnEnabled
		{
			get { return false; }
		}
	}
}
