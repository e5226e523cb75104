/*
 * Bit flags for the native patch-option argument. PatchFile casts the combined value straight to
 * uint, so FindFile | BackupFile reaches the library as 0x3.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;

	[Flags]
	public enum PatchOptions
	{
		None = 0x0,
		FindFile = 0x1,
		BackupFile = 0x2,
		RegisterComponents = 0x4,
		NoUpdate = 0x20,
		Overwrite = 0x40,
		MultipleVersions = 0x80,
		CompareFileTime = 0x100,
		CompareVersion = 0x200,
		IgnoreFileTime = 0x10000,
		IgnoreVersion = 0x20000,
		IgnoreAttributes = 0x40000,
		IgnoreReadonly = 0x80000,
		IgnoreSignature = 0x100000,
		IgnoreMissing = 0x200000,
		IgnoreExisting = 0x400000,
		IgnoreModified = 0x800000
	}
}
