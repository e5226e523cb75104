namespace DorraBex.Security.Interop
{
	using System;
	using System.Text;

	/// <summary>
	/// Provides access to constants used for interop streams.
	/// </summary>
  public sealed class InteropUtility
  {
    /// <summary>
    /// Written before each value in typed streams. CheckNumber relies on the integer codes rising
    /// with width.
    /// </summary>
    internal const byte TypeCodeInt8 = 0x00;
		internal const byte TypeCodeInt16 = 0x01;
		internal const byte TypeCodeInt32 = 0x02;
		internal const byte TypeCodeInt64 = 0x03;
		internal const byte TypeCodeUtc = 0x0a;
		internal const byte TypeCodeUtf = 0x0b;
		internal const byte TypeCodeByteArray = 0x19;

		/// <summary>
		/// Version 0x01.
		/// </summary>
		public const byte Version0x01 = 0x01;

		/// <summary>
		/// Current version.
		/// </summary>
		public const byte CurrentVersion = 0x01;

		/// <summary>
		/// Stream header prefix.
		/// </summary>
		public static byte[] StreamHeaderPrefix
		{
			// GetBytes returns a new array on each call, so callers cannot alter the prefix.
			get { return Encoding.ASCII.GetBytes("ISV"); }
		}

    private InteropUtility()
    {
    }

    /// <summary>
    /// Stream header size.
    /// </summary>
    public static readonly int StreamHeaderSize = StreamHeaderPrefix.Length + 1;
  }
}
