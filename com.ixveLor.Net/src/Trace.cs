using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace com.ixveLor.Net
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
        Justification = "Trace switches don't need to be disposed.")]
    internal sealed class Trace
    {
        /// <summary>
        /// Debugging and Tracing is on-demand because adding it to every assembly 
        /// means extra memory is used when it may not be needed.
        /// </summary>
        /// <remarks>
        /// Only trace as necessary when the condition <see cref="TraceSwitch"/>
        /// passed in to <see cref="WriteLineIf"/> is true.
        /// The switch is named after the assembly.
        /// </remarks>
        internal static readonly TraceSwitch TraceSwitch =
            new TraceSwitch(
                Trace.AssemblyName,
                string.Concat(Trace.AssemblyName, " Trace Switch"));

        /// <summary>
        /// Initializes a new instance of the <see cref="Trace"/> class.
        /// </summary>
        /// <remarks>Trace is not intended to be instantiated.</remarks>
        private Trace() { }

        /// <summary>
        /// Read from the executing assembly, so each assembly that compiles this file gets its own
        /// switch name. Evaluated on every access.
        /// </summary>
        internal static string AssemblyName
        {
            get { return Assembly.GetExecutingAssembly().GetName().Name; }
        }

        /// <summary>
        /// Calls, including their argument evaluation, are removed at compile time when TRACE is
        /// not defined.
        /// </summary>
        [Conditional("TRACE")]
        internal static void WriteLineIf(bool condition, object obj, string category)
        {
            System.Diagnostics.Trace.WriteLineIf(condition, obj, category);
        }

        [Conditional("TRACE")]
        internal static void WriteLineIf(bool condition, Exception exception, string category)
        {
            // Checked here so exception text is built only when it will be written.
            if (condition)
            {
                // The full ToString, with stack trace, appears only at verbose level; otherwise
                // only the message is written.
                if (TraceVerbose)
                {
                    System.Diagnostics.Trace.WriteLineIf(
                        condition, exception.ToString(),
                        category);
                }
                else
                {
                    System.Diagnostics.Trace.WriteLineIf(
                        condition, exception.Message,
                        category);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if verbose tracing is on.
        /// </summary>
        /// <value>True if verbose tracing is on; otherwise, false.</value>
        internal static bool TraceVerbose
        {
            get { return Trace.TraceSwitch.TraceVerbose; }
        }

        /// <summary>
        /// Gets a value indicating if error tracing is on.
        /// </summary>
        /// <value>True if error tracing is on; otherwise, false.</value>
        internal static bool TraceError
        {
            get { return Trace.TraceSwitch.TraceError; }
        }

        /// <summary>
        /// Gets a value indicating if warning tracing is on.
        /// </summary>
        /// <value>True if warning tracing is on; otherwise, false.</value>
        internal static bool TraceWarning
        {
            get { return Trace.TraceSwitch.TraceWarning; }
        }

        /// <summary>
        /// Gets a value indicating if informational tracing is on.
        /// </summary>
        /// <value>True if informational tracing is on; otherwise, false.</value>
        internal static bool TraceInfo
        {
            get { return Trace.TraceSwitch.TraceInfo; }
        }
    }
}
