using System;
using System.Runtime.InteropServices;

namespace com.ixveLor.Net.NativeMethods
{
    /// <summary>
    /// The System Event Notification Service's network check (sensapi.dll, Windows only).
    /// </summary>
    internal static class SensApi
    {
        [DllImport("sensapi.dll", SetLastError = true)]
        internal static extern bool IsNetworkAlive(ref int flags);

        /// <summary>
        /// True when sensapi.dll can be called on this machine.
        /// </summary>
        internal static bool IsSensAvailable
        {
            get
            {
                try
                {
                    int flags = 0;
                    IsNetworkAlive(ref flags);
                    return true;
                }
                catch (DllNotFoundException)
                {
                    return false;
                }
                catch (EntryPointNotFoundException)
                {
                    return false;
                }
            }
        }
    }
}
