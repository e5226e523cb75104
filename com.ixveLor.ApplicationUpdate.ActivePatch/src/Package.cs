/*
 * Wraps a native package handle stored as a uint, where zero means no open package. Create and
 * Open get a handle from the native layer and throw ActivePatchException when it is zero. The
 * static Apply and UndoPackageApply overloads act on a package file without any instance. Instance
 * members check the handle first and read or write string metadata through GetProperty and
 * SetProperty, keyed by the numeric constants. Close flushes before releasing the handle, and
 * Dispose and the finalizer both end in Close.
 */
using System;

namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	public sealed class Package : IDisposable
	{
		/// <summary>
		/// Zero marks a package that is closed or was never opened; Close resets it to zero and
		/// CheckHandle rejects it.
		/// </summary>
		private uint mHandle;

		/// <summary>
		/// Property ids passed to the native property calls; only ids 1 through 6 are exposed as
		/// public properties.
		/// </summary>
		const uint PACKAGE_PROPERTY_COMPANY_NAME     =  1;
		const uint PACKAGE_PROPERTY_COMPANY_EMAIL    =  2;
		const uint PACKAGE_PROPERTY_COMPANY_URL      =  3;
		const uint PACKAGE_PROPERTY_PRODUCT_NAME     =  4;
		const uint PACKAGE_PROPERTY_PRODUCT_VERSION  =  5;
		const uint PACKAGE_PROPERTY_PRODUCT_BUILD    =  6;
		const uint PACKAGE_PROPERTY_PRODUCT_URL      =  7;
		const uint PACKAGE_PROPERTY_PRODUCT_KEY      =  8;
		const uint PACKAGE_PROPERTY_PRODUCT_DESCRIPTION  =  9;
		const uint PACKAGE_PROPERTY_PRODUCT_COPYRIGHT      = 10;
		const uint PACKAGE_PROPERTY_PRODUCT_TRADEMARK      = 11;
		const uint PACKAGE_PROPERTY_PRODUCT_LICENSE  = 12;
		const uint PACKAGE_PROPERTY_PRODUCT_COMMENTS = 13;

		private Package(uint handle)
		{
			mHandle = handle;
		}

		/// <summary>
		/// An ActivePatchException from Close, such as a failed Flush, is swallowed here, and
		/// Close's finally block still releases the handle.
		/// </summary>
		~Package()
		{
			try
			{
				Close();
			}
			catch (ActivePatchException)
			{
			}
		}

		public static Package Create(string fileName, PatchOptions options, UpdateFlags updateFlags, string referencePath, string updatePath, string installPath, string excludeMask)
		{
			// A null or empty excludeMask is passed to the native call as null.
			uint handle = NativeMethods.CreatePackage(fileName, (uint) options, (uint) updateFlags, 16776960u, null, referencePath, updatePath, installPath, excludeMask != null && excludeMask.Length > 0 ? excludeMask : null, IntPtr.Zero, 0);
			if (handle == 0)
				throw new ActivePatchException();

			return new Package(handle);
		}

		/// <summary>
		/// Same as the full overload with a null installPath.
		/// </summary>
		public static Package Create(string fileName, PatchOptions options, UpdateFlags updateFlags, string referencePath, string updatePath, string excludeMask)
		{
			return Create(fileName, options, updateFlags, referencePath, updatePath, null, excludeMask);
		}

		public static Package Open(string fileName)
		{
			uint handle = NativeMethods.OpenPackage(fileName, null, 0, IntPtr.Zero, 0);
			if (handle == 0)
				throw new ActivePatchException();

			return new Package(handle);
		}

		public static void Apply(string fileName)
		{
			Apply(fileName, null, null, PatchOptions.None);
		}

		public static void Apply(string fileName, string installPath)
		{
			Apply(fileName, installPath, null, PatchOptions.None);
		}

		public static void Apply(string fileName, string installPath, string undoFile)
		{
			Apply(fileName, installPath, undoFile, PatchOptions.None);
		}

		/// <summary>
		/// The shorter overloads forward null for installPath and undoFile and PatchOptions.None
		/// for options.
		/// </summary>
		public static void Apply(string fileName, string installPath, string undoFile, PatchOptions options)
		{
			uint patchInfo = 0;
			if (!NativeMethods.ApplyPackage(fileName, (uint) options, ref patchInfo, null, installPath, undoFile, IntPtr.Zero, 0))
				throw new ActivePatchException();
		}

		public static void UndoPackageApply(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			if (!NativeMethods.UndoPackageApply(fileName))
				throw new ActivePatchException();
		}

		public void Flush()
		{
			// Once Close has run, this throws ObjectDisposedException; a false native result
			// becomes ActivePatchException.
			CheckHandle();
			if (!NativeMethods.FlushPackage(mHandle))
				throw new ActivePatchException();
		}

		public void Close()
		{
			if (mHandle == 0)
				return;

			// If Flush throws, the finally block still closes the native handle and zeroes mHandle
			// before the exception propagates, so a later Close returns early.
			try
			{
				Flush();
			}
			finally
			{
				NativeMethods.ClosePackage(mHandle);
				mHandle = 0;
			}
		}

		private void CheckHandle()
		{
			if (mHandle == 0)
				throw new ObjectDisposedException(GetType().Name);
		}

		private string GetProperty(uint propertyId)
		{
			CheckHandle();
			// The first call passes no buffer and its result is used as the text length; a zero
			// result yields String.Empty without a second call.
			uint length = NativeMethods.GetPackageProperty(mHandle, propertyId, null, 0);
			if (length == 0)
				return String.Empty;
			// The buffer is one char longer than length, and only the first length chars become
			// the string; for example, length 5 gives a 6-char buffer and a 5-char result.
			char[] buffer = new char[length + 1];
			if (NativeMethods.GetPackageProperty(mHandle, propertyId, buffer, (uint) buffer.Length) == 0)
				throw new ActivePatchException();
			return new String(buffer, 0, (int) length);
		}

		private void SetProperty(uint propertyId, string value)
		{
			CheckHandle();
			if (!NativeMethods.SetPackageProperty(mHandle, propertyId, value))
				throw new ActivePatchException();
		}

		public string CompanyName
		{
			get { return GetProperty(PACKAGE_PROPERTY_COMPANY_NAME); }
			set { SetProperty(PACKAGE_PROPERTY_COMPANY_NAME, value); }
		}

		public string CompanyEmail
		{
			get { return GetProperty(PACKAGE_PROPERTY_COMPANY_EMAIL); }
			set { SetProperty(PACKAGE_PROPERTY_COMPANY_EMAIL, value); }
		}

		public string CompanyUrl
		{
			get { return GetProperty(PACKAGE_PROPERTY_COMPANY_URL); }
			set { SetProperty(PACKAGE_PROPERTY_COMPANY_URL, value); }
		}

		public string ProductName
		{
			get { return GetProperty(PACKAGE_PROPERTY_PRODUCT_NAME); }
			set { SetProperty(PACKAGE_PROPERTY_PRODUCT_NAME, value); }
		}

		public string ProductVersion
		{
			get { return GetProperty(PACKAGE_PROPERTY_PRODUCT_VERSION); }
			set { SetProperty(PACKAGE_PROPERTY_PRODUCT_VERSION, value); }
		}

		public string ProductBuild
		{
			get { return GetProperty(PACKAGE_PROPERTY_PRODUCT_BUILD); }
			set { SetProperty(PACKAGE_PROPERTY_PRODUCT_BUILD, value); }
		}

		public void Dispose()
		{
			Close();
			// Close has already released the handle, so the finalizer is suppressed.
			GC.SuppressFinalize(this);
		}
	}
}
