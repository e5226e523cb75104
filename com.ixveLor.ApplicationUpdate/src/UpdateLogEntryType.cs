using System;

namespace com.ixveLor.ApplicationUpdate
{
	/// <summary>
	/// Descibes the type of a log entry.
	/// </summary>
	public enum UpdateLogEntryType
	{
		/// <summary>
		/// An informational message.
		/// </summary>
		Info = 0,

		/// <summary>
		/// An exception.
		/// </summary>
		Exception = 1
	}
}
