using System;
using System.Runtime.InteropServices;

namespace DorraBex.Offline.Application
{
	/// <summary>
	/// Internal class exposing all (any) Win32 API methods and constants for use in this assembly.
	/// </summary>
	internal sealed class NativeMethods
	{
		// ShowWindow constants.
        internal const int SW_HIDE = 0;
        /// <summary>
        /// Values match the Win32 ShowWindow nCmdShow codes; several names share one value, e.g.
        /// SW_SHOWNORMAL and SW_NORMAL are both 1.
        /// </summary>
        internal const int SW_SHOWNORMAL = 1;
        internal const int SW_NORMAL = 1;
        internal const int SW_SHOWMINIMIZED = 2;
        internal const int SW_SHOWMAXIMIZED = 3;
        internal const int SW_MAXIMIZE = 3;
        internal const int SW_SHOWNOACTIVATE = 4;
        internal const int SW_SHOW = 5;
        internal const int SW_MINIMIZE = 6;
        internal const int SW_SHOWMINNOACTIVE = 7;
        internal const int SW_SHOWNA = 8;
        internal const int SW_RESTORE = 9;
        internal const int SW_SHOWDEFAULT = 10;
        internal const int SW_FORCEMINIMIZE = 11;
		/// <summary>
		/// Highest valid ShowWindow command, equal to SW_FORCEMINIMIZE.
		/// </summary>
		internal const int SW_MAX = 11;

        // SetWindowPos constants
        internal const int HWND_TOP = 0;
        /// <summary>
        /// These are window handle values for SetWindowPos's insert-after argument, stored here as
        /// ints.
        /// </summary>
        internal const int HWND_BOTTOM = 1;
        internal const int HWND_TOPMOST = -1;
        internal const int HWND_NOTOPMOST = -2;

		/// <summary>
		/// Private constructor to prevent instantiation.
		/// </summary>
		private NativeMethods(){ }

		
		/// <summary>
		/// Sets the state of the specified window.
		/// </summary>
		/// <param name="hWnd">
		/// Pointer to the window to set.
		/// </param>
		/// <param name="nCmdShow">
		/// Window state.
		/// </param>
		/// <returns>
		/// <c>True</c> if the specified window was previously visible.
		/// </returns>
		[DllImport("User32.dll",CharSet=CharSet.Auto,SetLastError=true)]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// Sets the specified window handle as the foreground.
		/// </summary>
		/// <param name="hWnd">
		/// Window handle to focus.
		/// </param>
		/// <returns>
		/// <c>True</c> if the specified window handle is set to the foreground.
		/// </returns>
		[DllImport("User32.dll",CharSet=CharSet.Auto,SetLastError=true)]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);
	}
}
