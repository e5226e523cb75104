/*
 * Logging contract with six levels: Trace, Debug, Info, Warn, Error and Fatal. Each level offers
 * four overloads: a plain message, a message with an exception, a format string with arguments,
 * and a format string with an exception and arguments.
 */
using System;

namespace DorraBex.Utilities.Logging
{
	public interface ILog
	{
		void Trace(object message);
		void Trace(object message, Exception exception);
		void TraceFormat(string format, params object[] args);
		void TraceFormat(string format, Exception exception,  params object[] args);

		void Debug(object message);
		void Debug(object message, Exception exception);
		void DebugFormat(string format, params object[] args);
		void DebugFormat(string format, Exception exception, params object[] args);

		void Info(object message);
		void Info(object message, Exception exception);
		void InfoFormat(string format, params object[] args);
		void InfoFormat(string format, Exception exception, params object[] args);

		void Warn(object message);
		void Warn(object message, Exception exception);
		void WarnFormat(string format, params object[] args);
		void WarnFormat(string format, Exception exception, params object[] args);

		void Error(object message);
		void Error(object message, Exception exception);
		void ErrorFormat(string format, params object[] args);
		void ErrorFormat(string format, Exception exception, params object[] args);

		void Fatal(object message);
		void Fatal(object message, Exception exception);
		void FatalFormat(string format, params object[] args);
		void FatalFormat(string format, Exception exception, params object[] args);

		/// <summary>
		/// One enabled flag per level, which callers can test before building a message.
		/// </summary>
		bool IsTraceEnabled {get;}
		bool IsDebugEnabled {get;}
		bool IsErrorEnabled {get;}
		bool IsFatalEnabled {get;}
		bool IsInfoEnabled {get;}
		bool IsWarnEnabled {get;}
	}
}
