/*
 * Declares the P/Invoke entry points for Windows message formatting and for the patch and package
 * functions exported by apatch.dll. Every import sets SetLastError, so callers such as PatchFile
 * can read Marshal.GetLastWin32Error right after a false or failed result. The static constructor
 * initializes the library before the first call to any of these methods, so no caller has to
 * arrange that call itself.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	internal sealed class NativeMethods
	{
		/// <summary>
		/// These are flags for FormatMessage, ORed together in ActivePatchException.GetMessage.
		/// </summary>
		public const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x200;
		public const int FORMAT_MESSAGE_FROM_HMODULE = 0x800;
		public const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;

		/// <summary>
		/// CharSet.Auto resolves to the Unicode FormatMessageW on NT-based Windows, which matches
		/// the char[] buffer; nSize counts characters, not bytes.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="FormatMessage")]
		public static extern int FormatMessage(int dwFlags, HandleRef source, int dwMessageId, int dwLanguageId, char[] msgBuffer, int nSize, IntPtr arguments);

		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="GetModuleHandle")]
		public static extern IntPtr GetModuleHandle(string moduleName);

		/// <summary>
		/// Each bool result is read as a single byte (U1), not as the default four-byte Win32 BOOL.
		/// </summary>
		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="InitActivePatch")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool InitActivePatch(string lpszRuntimeKey, uint dwReserved);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="CreatePackage")]
		public static extern uint CreatePackage(string packageFile, uint dwOptionFlags, uint dwUpdateFlags, uint dwTargetPlatform, string lpszPassword, string lpszReferencePath, string lpszUpdatePath, string lpszInstallPath, string lpszExcludeMask, IntPtr callback, uint lParam);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="OpenPackage")]
		public static extern uint OpenPackage(string packageFile, string password, uint openFlags, IntPtr callback, int lParam);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="ClosePackage")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool ClosePackage(uint packageHandle);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="FlushPackage")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool FlushPackage(uint packageHandle);

		/// <summary>
		/// statusFlags is passed by reference, so the native side can write a value back into the
		/// caller's variable.
		/// </summary>
		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="ApplyPackage")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool ApplyPackage(string packageFile, uint optionFlags, ref uint statusFlags, string password, string installPath, string undoFile, IntPtr callback, int lParam);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="UndoPackageApply")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool UndoPackageApply(string undoFile);

		/// <summary>
		/// The caller supplies the char[] buffer and its length in characters, and the result comes
		/// back as a uint.
		/// </summary>
		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="GetPackageProperty")]
		public static extern uint GetPackageProperty(uint packageHandle, uint propertyId, char[] buffer, uint bufferLength);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="SetPackageProperty")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool SetPackageProperty(uint packageHandle, uint propertyId, string buffer);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="CreatePatchFile")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool CreatePatchFile(string lpszPatchFile, uint dwPatchLevel, uint dwPatchOptions, uint dwPatchExpires, uint dwReserved, string lpszPassword, string lpszOldFile, string lpszNewFile, IntPtr callback, int lParam);

		[DllImport("apatch.dll", CharSet=CharSet.Auto, SetLastError=true, EntryPoint="ApplyPatchFile")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool ApplyPatchFile(string lpszPatchFile, uint dwPatchOptions, uint dwReserved, string lpszPassword, string lpszOldFile, string lpszNewFile, IntPtr callback, int lParams);

		/// <summary>
		/// Runs once per application domain, before the first call to any method of this class, so
		/// InitActivePatch runs ahead of every other apatch.dll import here.
		/// </summary>
		static NativeMethods()
		{
			InitActivePatch("YOUR_RUNTIME_KEY", 0);
		}

		/// <summary>
		/// A private constructor keeps the class from being instantiated.
		/// </summary>
		private NativeMethods()
		{
		}
	}
}
