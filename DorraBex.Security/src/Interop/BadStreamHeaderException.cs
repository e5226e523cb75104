using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace DorraBex.Security.Interop
{
  /// <summary>
  /// Exception thrown when reading from or writing to a stream with a bad header.
  /// </summary>
  [Serializable]
  public class BadStreamHeaderException : System.IO.IOException
  {
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public BadStreamHeaderException() : base() { }

    /// <summary>
    /// Initialises a new instance of the class.
    /// </summary>
    /// <param name="message">Exception message.</param>
    public BadStreamHeaderException(string message) : base(message) { }

    /// <summary>
    /// Initialises a new instance of the class.
    /// </summary>
    /// <param name="message">Exception message.</param>
    /// <param name="innerException">Inner exception.</param>
    public BadStreamHeaderException(string message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Initialises a new instance of the class.
    /// </summary>
    /// <param name="info">Serialisation info.</param>
    /// <param name="context">Serialisation context.</param>
    protected BadStreamHeaderException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
