using System;
using System.Diagnostics;
using System.Reflection;

namespace DorraBex.Shared.Utilities
{
    public static class AssemblyUtils
    {
        /// <summary>
        /// The version of the running program: its entry assembly, or when there is none (as under
        /// a test host) the assembly of the outermost stack frame. Null when neither can be read.
        /// </summary>
        public static Version GetExecutableVersion()
        {
            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                if (assembly == null)
                {
                    StackTrace stackTrace = new StackTrace(false);
                    assembly = stackTrace.GetFrame(stackTrace.FrameCount - 1).GetMethod().ReflectedType.Assembly;
                }
                return assembly == null ? null : assembly.GetName().Version;
            }
            catch
            {
                return null;
            }
        }
    }
}
