/*
 * Wraps a native error code from the patch library or from Windows in an exception whose message
 * is looked up through FormatMessage, and keeps the code in ErrorCode. The code survives binary
 * serialization under the key "mErrorCode", so the serialization constructor and GetObjectData
 * must both use that same key.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[Serializable]
	public class ActivePatchException : Exception
	{
		private int mErrorCode;

		/// <summary>
		/// Reads the thread's last Win32 error, so it gives a meaningful code only when built right
		/// after a failing call declared with SetLastError=true.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		public ActivePatchException() : this
			(Marshal.GetLastWin32Error())
		{
		}

		public ActivePatchException(int errorCode) : base(GetMessage(errorCode))
		{
			mErrorCode = errorCode;
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		protected ActivePatchException(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			mErrorCode = info.GetInt32("mErrorCode");
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			info.AddValue("mErrorCode", mErrorCode);
		}

		/// <summary>
		/// Searches the apatch.dll message table and then the system table. A code found in neither
		/// gives a fallback such as "Unknown error (0x4d2)" for 1234.
		/// </summary>
		internal static string GetMessage(int errorCode)
		{
			char[] buffer = new char[4096];
			System.Runtime.InteropServices.HandleRef handle = new System.Runtime.InteropServices.HandleRef(buffer, NativeMethods.GetModuleHandle("apatch.dll"));
			int count = NativeMethods.FormatMessage(
				NativeMethods.FORMAT_MESSAGE_IGNORE_INSERTS |
				NativeMethods.FORMAT_MESSAGE_FROM_SYSTEM |
				NativeMethods.FORMAT_MESSAGE_FROM_HMODULE,
				handle,
				errorCode,
				0,
				buffer,
				buffer.Length - 1,
				IntPtr.Zero);
			if (count != 0)
			{
				int i = Array.IndexOf(buffer, '\0');
				// The text is cut at the first null character, and Trim removes the line break
				// that system messages end with.
				return new string(buffer, 0, i != -1 ? i : buffer.Length).Trim();
			}
			return "Unknown error (0x" + Convert.ToString(errorCode, 16) + ")";
		}

		public int ErrorCode
		{
			get
			{
				return mErrorCode;
			}
		}
	}
}
