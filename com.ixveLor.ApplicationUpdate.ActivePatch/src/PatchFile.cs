/*
 * Creates and applies binary patches between an old file and a new file through apatch.dll. Both
 * methods check their arguments first, so bad input fails with an argument exception before any
 * native call. A false native result then becomes an ActivePatchException that carries the last
 * Win32 error.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;
	using System.Runtime.InteropServices;

	public class PatchFile
	{
		private PatchFile()
		{
		}

		public static void Create(string patchFile, int patchLevel, PatchOptions patchOptions, int patchExpirery, string oldFile, string newFile)
		{
			if (patchFile == null)
			{
				throw new ArgumentNullException("patchFile");
			}
			if (patchFile.Length == 0)
			{
				throw new ArgumentException("A patch file must be specified", "patchFile");
			}
			// Accepted levels are 1 through 9; for example, 0 or 10 throws.
			if ((patchLevel < 1) || (patchLevel > 9))
			{
				throw new ArgumentException("Patch level must between 0 and 9 inclusive", "patchLevel");
			}
			if (patchExpirery < 0)
			{
				throw new ArgumentException("Patch expirery cannot be less than 0", "patchExpirery");
			}
			if (oldFile == null)
			{
				throw new ArgumentNullException("oldFile");
			}
			if (oldFile.Length == 0)
			{
				throw new ArgumentException("An old file must be specified", "oldFile");
			}
			if (newFile == null)
			{
				throw new ArgumentNullException("newFile");
			}
			if (newFile.Length == 0)
			{
				throw new ArgumentException("An new file must be specified", "newFile");
			}
			// No password and no callback are passed. The level and expiry checks above keep those
			// values non-negative before they are cast to uint.
			if (!NativeMethods.CreatePatchFile(patchFile, (uint)patchLevel, (uint)patchOptions, (uint)patchExpirery, 0, null, oldFile, newFile, (IntPtr)0, 0))
			{
				// The error must be read right after the native call, before another call can
				// overwrite it.
				throw new ActivePatchException(Marshal.GetLastWin32Error());
			}
		}

		public static void Apply(string patchFile, PatchOptions patchOptions, string oldFile, string newFile)
		{
			CheckFileName(patchFile, "patchFile");
			CheckFileName(oldFile, "oldFile");
			CheckFileName(newFile, "newFile");
			if (!NativeMethods.ApplyPatchFile(patchFile, (uint)patchOptions, 0, null, oldFile, newFile, (IntPtr)0, 0))
			{
				throw new ActivePatchException(Marshal.GetLastWin32Error());
			}
		}

		/// <summary>
		/// Rejects null with ArgumentNullException and an empty string with ArgumentException, and
		/// both name the caller's parameter.
		/// </summary>
		private static void CheckFileName(string file, string parameterName)
		{
			if (file == null)
			{
				throw new ArgumentNullException(parameterName, "File cannot be null");
			}
			if (file.Length == 0)
			{
				throw new ArgumentException("Patch file invalid", parameterName);
			}
		}
	}
}
