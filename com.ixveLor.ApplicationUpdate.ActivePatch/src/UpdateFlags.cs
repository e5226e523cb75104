/*
 * Bit flags that combine with OR; for example, Recursive | AlwaysReplace gives 0x5.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;

	[Flags]
	public enum UpdateFlags
	{
		Recursive = 0x1,
		Partial = 0x2,
		AlwaysReplace = 0x4,
	}
}
