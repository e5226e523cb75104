using System;

namespace DorraBex.Security.Interop
{
  /// <summary>
  /// A UTC time as carried in interop streams: milliseconds since 1 January 1970 UTC.
  /// </summary>
  [Serializable]
  public struct UtcDateTime
  {
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private long milliseconds;

    /// <summary>
    /// Initialises a new instance with the milliseconds since 1 January 1970 UTC.
    /// </summary>
    public UtcDateTime(long milliseconds)
    {
      this.milliseconds = milliseconds;
    }

    /// <summary>
    /// Gets the milliseconds since 1 January 1970 UTC.
    /// </summary>
    public long Milliseconds
    {
      get { return milliseconds; }
    }

    /// <summary>
    /// Converts to a UTC <see cref="DateTime"/>.
    /// </summary>
    public static explicit operator DateTime(UtcDateTime value)
    {
      return Epoch.AddMilliseconds(value.milliseconds);
    }
  }
}
