using System.Runtime.InteropServices;

namespace com.ixveLor.Net.NativeMethods
{
    /// <summary>
    /// WinINet's connection check (wininet.dll, Windows only).
    /// </summary>
    internal static class WinInet
    {
        [DllImport("wininet.dll", SetLastError = true)]
        internal static extern bool InternetGetConnectedState(out int flags, int reserved);
    }
}
