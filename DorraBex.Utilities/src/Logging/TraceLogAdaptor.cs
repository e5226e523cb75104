/*
 * Implements ILog by forwarding every call to the static TraceLog writer. Each level maps to a
 * TraceLog channel: Trace to None, Debug to Debug, Info to Information, Warn to Warning, and both
 * Error and Fatal to Error. Overloads that take an exception write the message first and then the
 * exception as a second, separate write on the same channel. The Is...Enabled properties read the
 * level from TraceLog's shared instance on every call, so the adaptor keeps no state of its own.
 */
namespace DorraBex.Utilities.Logging
{
    using System;
    using com.ixveLor.CodeBase.TraceLog;

    /// <summary>
    /// Internal, so outside this assembly the adaptor is reached only as an ILog through
    /// Logging.Log.
    /// </summary>
    internal class TraceLogAdaptor : ILog
    {
        public void Trace(object message)
        {
            // message.ToString() is called directly, so a null message throws a
            // NullReferenceException instead of writing an entry.
            TraceLog.Write(LogChannels.None, message.ToString());
        }

        public void Trace(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.None, message.ToString());
            TraceLog.Write(LogChannels.None, exception);
        }

        public void TraceFormat(string format, params object[] args)
        {
            // The format string and its arguments pass straight to TraceLog, which does the
            // formatting.
            TraceLog.Write(LogChannels.None, format, args);
        }

        /// <summary>
        /// Here the exception comes before the params arguments. A caller must pass the exception
        /// as the second argument for this overload to be chosen; an exception passed later becomes
        /// just another format argument.
        /// </summary>
        public void TraceFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.None, format, args);
            TraceLog.Write(LogChannels.None, exception);
        }

        public void Debug(object message)
        {
            // Whether this entry appears depends on TraceLog's configured level, the same value
            // IsDebugEnabled compares against.
            TraceLog.Write(LogChannels.Debug, message.ToString());
        }

        public void Debug(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.Debug, message.ToString());
            TraceLog.Write(LogChannels.Debug, exception);
        }

        public void DebugFormat(string format, params object[] args)
        {
            TraceLog.Write(LogChannels.Debug, format, args);
        }

        public void DebugFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.Debug, format, args);
            TraceLog.Write(LogChannels.Debug, exception);
        }

        public void Info(object message)
        {
            TraceLog.Write(LogChannels.Information, message.ToString());
        }

        public void Info(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.Information, message.ToString());
            TraceLog.Write(LogChannels.Information, exception);
        }

        public void InfoFormat(string format, params object[] args)
        {
            TraceLog.Write(LogChannels.Information, format, args);
        }

        public void InfoFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.Information, format, args);
            TraceLog.Write(LogChannels.Information, exception);    
        }

        public void Warn(object message)
        {
            TraceLog.Write(LogChannels.Warning, message.ToString());
        }

        public void Warn(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.Warning, message.ToString());
            TraceLog.Write(LogChannels.Warning, exception);
        }

        public void WarnFormat(string format, params object[] args)
        {
            TraceLog.Write(LogChannels.Warning, format, args);
        }

        public void WarnFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.Warning, format, args);
            TraceLog.Write(LogChannels.Warning, exception);
        }

        public void Error(object message)
        {
            TraceLog.Write(LogChannels.Error, message.ToString());
        }

        public void Error(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.Error, message.ToString());
            TraceLog.Write(LogChannels.Error, exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            TraceLog.Write(LogChannels.Error, format, args);
        }

        public void ErrorFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.Error, format, args);
            TraceLog.Write(LogChannels.Error, exception);
        }

        /// <summary>
        /// Fatal has no channel of its own and is written to Error, so Fatal and Error entries
        /// can't be told apart by channel.
        /// </summary>
        public void Fatal(object message)
        {
            TraceLog.Write(LogChannels.Error, message.ToString());
        }

        public void Fatal(object message, Exception exception)
        {
            TraceLog.Write(LogChannels.Error, message.ToString());
            TraceLog.Write(LogChannels.Error, exception);
        }

        public void FatalFormat(string format, params object[] args)
        {
            TraceLog.Write(LogChannels.Error, format, args);
        }

        public void FatalFormat(string format, Exception exception, params object[] args)
        {
            TraceLog.Write(LogChannels.Error, format, args);
            TraceLog.Write(LogChannels.Error, exception);
        }

        /// <summary>
        /// A level is on when the configured level lets its channel through: TraceLog's channels
        /// grow less verbose with higher values, and TraceLog writes a channel at or above its
        /// configured level.
        /// </summary>
        public bool IsTraceEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.None; } }
        public bool IsDebugEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.Debug; } }
        public bool IsErrorEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.Error; } }
        /// <summary>
        /// Uses the same Error threshold as IsErrorEnabled, so the two always agree.
        /// </summary>
        public bool IsFatalEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.Error; } }

        public bool IsInfoEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.Information; } }
        public bool IsWarnEnabled { get { return TraceLog.mTraceLog.mLevel <= LogChannels.Warning; } }
    }
}
