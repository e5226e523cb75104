/*
 * Builds the exceptions that the interop reader throws, so each message text is written once and
 * callers write "throw ExceptionBuilder.Name(...)". The methods only construct and return an
 * exception; none of them throws.
 */
namespace DorraBex.Security {
  using System;
  using System.IO;
  using System.Diagnostics.CodeAnalysis;

  sealed class ExceptionBuilder {
    /// <summary>
    /// The private constructor keeps the class from being instantiated, so only its static
    /// factories are used.
    /// </summary>
    private ExceptionBuilder() {
    }

    internal static ArgumentException ArgumentWrongType(string parameterName, Type expectedType) {
      return new ArgumentException(String.Format("Value must be of type \"{0:s}\".", expectedType.FullName), parameterName);
    }

    internal static ArgumentOutOfRangeException ArgumentNonNegative(string parameterName, object value) {
      return new ArgumentOutOfRangeException(parameterName, value, "Non-negative value expected.");
    }

    internal static EndOfStreamException InteropReaderUnexpectedEndOfStream() {
      return new EndOfStreamException("Error reading data, unexpected end of stream.");
    }

    /// <summary>
    /// No message is passed, so the runtime's default overflow text is shown.
    /// </summary>
    internal static OverflowException InteropReaderOverflowException() {
      return new OverflowException();
    }

    internal static IOException InteropReaderUnexpectedTypeCode() {
      return new IOException("Error reading data, invalid type code.");
    }
  }
}
