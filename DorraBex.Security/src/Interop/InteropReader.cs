/*
 * Decodes big-endian integers, UTC timestamps, length-prefixed UTF-8 strings and byte arrays from
 * a stream. In typed mode the stream starts with a header made of a fixed prefix plus a version
 * byte. Validate reads that header on first use, and each value after it is preceded by a one-byte
 * type code. In untyped mode the caller supplies the version and values follow with no codes.
 * Every read passes through ReadRawByte or ReadRaw, which first return any single byte that
 * CanRead peeked into the canRead field.
 */
using System;
using System.IO;
using System.Text;


namespace DorraBex.Security.Interop
{
  public sealed class InteropReader
  {
    private Stream stream;
    private byte version;
    private bool isTyped;
    private bool isHeaderValid;
    private bool isHeaderRead;
    /// <summary>
    /// Three states: -1 means nothing is buffered, -2 means the end of the stream has been seen,
    /// and 0 to 255 is a byte already taken by CanRead that the next read must return first.
    /// </summary>
    private int canRead = -1;

    private InteropReader(Stream stream, byte version, bool isTyped)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      // Only untyped readers take the version from the caller, and the range test accepts exactly
      // Version0x01; a typed reader leaves version at zero until Validate reads it from the
      // header.
      if (!isTyped)
      {
        if (version < InteropUtility.Version0x01 || version > InteropUtility.Version0x01)
        {
          throw new ArgumentOutOfRangeException("version", version, "Unknown version.");
        }

        this.version = version;
      }

      this.stream = stream;
      this.isTyped = isTyped;
    }

    public InteropReader(Stream stream, byte version):this(stream, version, false)
    {
    }

    /// <summary>
    /// The 0 passed here is never checked or stored, because isTyped skips the version branch.
    /// </summary>
    public InteropReader(Stream stream)
      : this(stream, (byte)0, true)
    {
    }

    public byte Version
    {
      get
      {
        // Validate runs first, so a typed reader has parsed the header and set version before it
        // is returned.
        Validate();
        return version;
      }
    }

    private byte ReadRawByte()
    {
      // Validate runs before any byte is taken, so in typed mode the header is consumed ahead of
      // the first data byte.
      Validate();
      int value;

      // A byte peeked by CanRead is returned without touching the stream, and the field goes back
      // to -1 so that byte is returned only once.
      if (canRead >= 0)
      {
        value = canRead;
        canRead = -1;
      }
      else
      {
        value = stream.ReadByte();

        if (value == -1)
        {
          // Marks the end of the stream so that CanRead then reports false without reading again.
          canRead = -2;
          throw ExceptionBuilder.InteropReaderUnexpectedEndOfStream();
        }
      }

      return (byte)value;
    }

    /// <summary>
    /// Fills buffer from offset with up to length bytes and returns how many were stored. Any
    /// peeked byte is placed first: with a peeked byte and length 4, one byte comes from canRead
    /// and stream.Read is asked for 3 at offset + 1. stream.Read may return fewer bytes than
    /// requested, which ReadBuffer turns into an end-of-stream error.
    /// </summary>
    private int ReadRaw(byte[] buffer, int offset, int length)
    {
      if (offset < 0)
      {
        throw ExceptionBuilder.ArgumentNonNegative("offset", offset);
      }

      if (length < 0)
      {
        throw ExceptionBuilder.ArgumentNonNegative("length", length);
      }

      if (offset + length > buffer.Length)
      {
        throw new ArgumentException("combination of offset and length is greated than the buffer length");
      }

      // The argument errors above are raised before Validate, so a bad call never causes the
      // header to be read.
      Validate();

      int count = 0;

      if (canRead >= 0)
      {
        buffer[offset++] = (byte)canRead;
        length--;
        canRead = -1;
        count++;
      }

      count += stream.Read(buffer, offset, length);

      if (count < length)
      {
        canRead = -2;
      }

      return count;
    }

    /// <summary>
    /// Assembles eight bytes with the most significant byte first; for example, 00 00 00 00 00 00
    /// 01 00 gives 256.
    /// </summary>
    private long InternalReadInt64()
    {
      byte[] buffer = ReadBuffer(8);
      long value = ((long)buffer[0]) << 56;
      value |= ((long)buffer[1]) << 48;
      value |= ((long)buffer[2]) << 40;
      value |= ((long)buffer[3]) << 32;
      value |= ((long)buffer[4]) << 24;
      value |= ((long)buffer[5]) << 16;
      value |= ((long)buffer[6]) << 8;
      value |= ((long)buffer[7]);
      return value;
    }

    /// <summary>
    /// Uses the same big-endian layout over four bytes, so 00 00 01 02 gives 258. A first byte of
    /// 0x80 or more lands in the sign bit and gives a negative value.
    /// </summary>
    private int InternalReadInt32()
    {
      byte[] buffer = ReadBuffer(4);
      int value = ((int)buffer[0]) << 24;
      value |= ((int)buffer[1]) << 16;
      value |= ((int)buffer[2]) << 8;
      value |= ((int)buffer[3]);
      return value;
    }

    /// <summary>
    /// The two bytes are combined in an int and then cast unchecked, so FF FE becomes 65534 and
    /// then -2 as a short.
    /// </summary>
    private short InternalReadInt16()
    {
      byte[] buffer = ReadBuffer(2);
      int value = buffer[0] << 8;
      value |= buffer[1];
      return unchecked((short)value);
    }

    #region byte[]
    private byte InternalReadByte()
    {
      return ReadRawByte();
    }

    /// <summary>
    /// The layout is an Int32 byte count followed by that many bytes, and a count of -1 stands for
    /// a null array. checkType is false when Read has already consumed the type code.
    /// </summary>
    private byte[] InternalReadByteArray(bool checkType)
    {
      if (checkType)
      {
        CheckTypeCode(InteropUtility.TypeCodeByteArray);
      }

      int byteCount = InternalReadInt32();

      if (byteCount == -1)
      {
        return null;
      }

      return ReadBuffer(byteCount);
    }

    #endregion

    #region UTC
    private UtcDateTime InternalReadUtcDateTime(bool checkType)
    {
      if (checkType)
      {
          CheckTypeCode(InteropUtility.TypeCodeUtc);
      }
      return new UtcDateTime(InternalReadInt64());
    }
    #endregion

    #region string
    /// <summary>
    /// The count is in UTF-8 bytes, not characters, so maxLength limits the encoded size. A count
    /// of -1 means null, and any other negative count is rejected.
    /// </summary>
    public string InternalReadUtf(int maxLength, bool checkType)
    {
      if (checkType)
      {
          CheckTypeCode(InteropUtility.TypeCodeUtf);
      }

      int byteCount = InternalReadInt32();

      if (byteCount == -1)
      {
        return null;
      }

      if (byteCount < 0)
      {
        throw new IOException("Invalid string length.");
      }

      if (byteCount > maxLength)
      {
        throw new IOException("String length not within specified range.");
      }

      return Encoding.UTF8.GetString(ReadBuffer(byteCount));
    }
    #endregion

    /// <summary>
    /// Does nothing for untyped readers. For typed readers it is public, so callers can force the
    /// header check up front; after a failed first attempt, every later call throws
    /// BadStreamHeaderException.
    /// </summary>
    public void Validate()
    {
      if (isTyped)
      {
        if (isHeaderRead)
        {
          if (!isHeaderValid)
          {
            throw new BadStreamHeaderException("Invalid interop stream header.");
          }
        }
        else
        {
          // The flag is set before parsing, so a header that fails is not read again; later calls
          // take the isHeaderRead branch and throw.
          isHeaderRead = true;

          byte[] header = new byte[InteropUtility.StreamHeaderSize];

          int count;
          // CanRead may have peeked the header's first byte before Validate ran, so that byte goes
          // to index 0 and the rest is read after it.
          if (canRead >= 0)
          {
            header[0] = (byte)canRead;
            count = stream.Read(header, 1, header.Length - 1) + 1;
            canRead = -1;
          }
          else
          {
            count = stream.Read(header, 0, header.Length);
          }

          // The whole header must come back from this single Read call; a short count is reported
          // as end of stream.
          if (count != header.Length)
          {
            throw new EndOfStreamException("End of stream encountered reading stream header.");
          }

          for (int i = 0; i < header.Length - 1; i++) 
          {
            if (header[i] != InteropUtility.StreamHeaderPrefix[i])
            {
              throw new BadStreamHeaderException("Invalid stream header.");
            }
          }

          // The byte right after the prefix is the version. StreamHeaderSize is the prefix length
          // plus one, so this is the last header byte.
          version = header[InteropUtility.StreamHeaderPrefix.Length];

          if (version < InteropUtility.Version0x01 || version > InteropUtility.Version0x01)
          {
            throw new BadStreamHeaderException("Invalid stream version.");
          }

          isHeaderValid = true;
        }
      }
    }

    /// <summary>
    /// Only narrowing is checked. Type codes grow with width, so a source code larger than the
    /// target code means the value must fit the requested type, or an OverflowException is thrown.
    /// For example, an Int32 code carrying 40000 fails when read by ReadInt16, while 300 passes.
    /// The Int8 case uses the unsigned byte range 0 to 255.
    /// </summary>
    private long CheckNumber(long value, int sourceTypeCode, int targetTypeCode)
    {
      if (sourceTypeCode > targetTypeCode)
      {
        bool check = true;

        switch (targetTypeCode)
        {
          case InteropUtility.TypeCodeInt8:
            if (value < byte.MinValue || value > byte.MaxValue)
              check = false;
            break;

          case InteropUtility.TypeCodeInt16:
            if (value < Int16.MinValue || value > Int16.MaxValue)
              check = false;
            break;

          case InteropUtility.TypeCodeInt32:
            if (value < Int32.MinValue || value > Int32.MaxValue)
              check = false;
            break;
        }

        if (!check)
        {
          throw ExceptionBuilder.InteropReaderOverflowException();
        }
      }

      return value;
    }

    /// <summary>
    /// In typed mode the stream's own type code picks the width, so ReadInt64 accepts any of the
    /// four integer codes and widens the value. In untyped mode the target width is read directly.
    /// Int8 values are unsigned bytes, so they widen to 0 to 255.
    /// </summary>
    private long ReadNumber(int targetTypeCode, bool checkOverflow)
    {
      int typeCode = targetTypeCode;

      if (isTyped)
      {
        typeCode = ReadTypeCode();
      }

      long value;

      switch (typeCode)
      {
        case InteropUtility.TypeCodeInt8: value = InternalReadByte(); break;
        case InteropUtility.TypeCodeInt16: value = InternalReadInt16(); break;
        case InteropUtility.TypeCodeInt32: value = InternalReadInt32(); break;
        case InteropUtility.TypeCodeInt64: value = InternalReadInt64(); break;
        default: throw ExceptionBuilder.InteropReaderUnexpectedTypeCode();
      }

      // Untyped streams always read the exact target width, so the check applies only to typed
      // streams. Callers cast the long down, so with checkOverflow false a wider value is
      // truncated; for example, 300 read through ReadByte gives 44.
      if (isTyped && checkOverflow)
      {
        CheckNumber(value, typeCode, targetTypeCode);
      }

      return value;
    }
    /// <summary>
    /// Turns any short read into an EndOfStreamException, so callers always get exactly length
    /// bytes.
    /// </summary>
    private byte[] ReadBuffer(int length)
    {
      byte[] buffer = new byte[length];
      int count = ReadRaw(buffer, 0, length);

      if (count != length)
      {
        throw ExceptionBuilder.InteropReaderUnexpectedEndOfStream();
      }

      return buffer;
    }

    /// <summary>
    /// Untyped streams carry no codes, so nothing is read or compared for them.
    /// </summary>
    private void CheckTypeCode(byte expectedTypeCode)
    {
      if (isTyped)
      {
        byte typeCode = ReadTypeCode();
        if (typeCode != expectedTypeCode)
        {
          throw ExceptionBuilder.InteropReaderUnexpectedTypeCode();
        }
      }
    }

    private byte ReadTypeCode()
    {
      int typeCode = ReadRawByte();

      if (typeCode == -1)
      {
        throw ExceptionBuilder.InteropReaderUnexpectedEndOfStream();
      }

      return (byte)typeCode;
    }

    #region Publics

    /// <summary>
    /// Gets a value indicating if there are more bytes remaining in the stream.
    /// </summary>
    public bool CanRead
    {
      // Finds out whether another byte exists by reading one ahead and keeping it in canRead for
      // the next read. It does not call Validate, so on a typed stream the peeked byte may be the
      // header's first byte, which Validate then picks up.
      get
      {
        if (canRead == -2)
        {
          return false;
        }
        else if (canRead == -1)
        {
          canRead = stream.ReadByte();

          if (canRead == -1)
          {
            canRead = -2;
            return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Reads a byte from the underlying stream.
    /// </summary>
    /// <param name="checkOverflow">Indicates that the byte should only be read if it is within range.</param>
    /// <returns>Byte.</returns>
    public byte ReadByte(bool checkOverflow)
    {
      return (byte)ReadNumber(InteropUtility.TypeCodeInt8, checkOverflow);
    }

    /// <summary>
    /// Reads a byte from the underlying stream.
    /// </summary>
    /// <returns>Byte.</returns>
    public byte ReadByte()
    {
      return ReadByte(true);
    }

    /// <summary>
    /// Reads an Int16 from the underlying stream.
    /// </summary>
    /// <param name="checkOverflow">Indicates that the Int16 shoud only be read if it is within range.</param>
    /// <returns>Int16.</returns>
    public short ReadInt16(bool checkOverflow)
    {
      return (short)ReadNumber(InteropUtility.TypeCodeInt16, checkOverflow);
    }

    /// <summary>
    /// Reads an Int16 from the underlying stream.
    /// </summary>
    /// <returns>Int16.</returns>
    public short ReadInt16()
    {
      return ReadInt16(true);
    }

    /// <summary>
    /// Reads an Int32 from the underlying stream.
    /// </summary>
    /// <param name="checkOverflow">Indicates that the Int32 shoud only be read if it is within range.</param>
    /// <returns>Int32.</returns>
    public int ReadInt32(bool checkOverflow)
    {
      return (int)ReadNumber(InteropUtility.TypeCodeInt32, checkOverflow);
    }

    /// <summary>
    /// Reads an Int32 from the underlying stream.
    /// </summary>
    /// <returns>Int32.</returns>
    public int ReadInt32()
    {
      return ReadInt32(true);
    }

    /// <summary>
    /// Reads an Int64 from the underlying stream.
    /// </summary>
    /// <param name="checkOverflow">Indicates that the Int64 shoud only be read if it is within range.</param>
    /// <returns>Int64.</returns>
    public long ReadInt64(bool checkOverflow)
    {
      return ReadNumber(InteropUtility.TypeCodeInt64, checkOverflow);
    }

    /// <summary>
    /// Reads an Int64 from the underlying stream.
    /// </summary>
    /// <returns>Int64.</returns>
    public long ReadInt64()
    {
      return ReadInt64(true);
    }

    /// <summary>
    /// Reads a byte array from the underlying stream.
    /// </summary>
    /// <returns>Byte array.</returns>
    public byte[] ReadByteArray()
    {
      return InternalReadByteArray(true);
    }

    /// <summary>
    /// Reads a UtcDateTime from the underlying stream.
    /// </summary>
    /// <returns>UtcDateTime.</returns>
    public UtcDateTime ReadUtcDateTime()
    {
      return InternalReadUtcDateTime(true);
    }

    /// <summary>
    /// Reads a DateTime from the underlying stream.
    /// </summary>
    /// <returns>DateTime.</returns>
    public DateTime ReadDateTime()
    {
      // The value is read with its type code checked and then converted through UtcDateTime's
      // explicit cast to DateTime.
      return ((DateTime)ReadUtcDateTime());
    }

    /// <summary>
    /// Reads a string from the underlying stream.
    /// </summary>
    /// <returns>String.</returns>
    public string ReadUtf()
    {
      // Passing int.MaxValue as the limit means that no string length a count can hold is
      // rejected.
      return ReadUtf(int.MaxValue);
    }

    /// <summary>
    /// Reads a string from the underlying stream.
    /// </summary>
    /// <param name="maxLength">Maximum length in bytes.</param>
    /// <returns>String.</returns>
    public string ReadUtf(int maxLength)
    {
      return InternalReadUtf(maxLength, true);
    }

    /// <summary>
    /// Reads a value from a typed underlying stream.
    /// </summary>
    /// <returns>Value</returns>
    public object Read()
    {
      // Untyped streams carry no type codes, so there is nothing to dispatch on.
      if (!isTyped)
      {
        throw new InvalidOperationException("Method may only be called on typed streams.");
      }

      // The type code is read here, so each helper is told not to read it again. Values come back
      // boxed at their stored width, so an Int8 code yields a byte and a string has no length
      // limit.
      switch (ReadTypeCode())
      {
        case InteropUtility.TypeCodeInt8: return InternalReadByte();
        case InteropUtility.TypeCodeInt16: return InternalReadInt16();
        case InteropUtility.TypeCodeInt32: return InternalReadInt32();
        case InteropUtility.TypeCodeInt64: return InternalReadInt64();
        case InteropUtility.TypeCodeUtc: return InternalReadUtcDateTime(false);
        case InteropUtility.TypeCodeUtf: return InternalReadUtf(int.MaxValue, false);
        case InteropUtility.TypeCodeByteArray: return InternalReadByteArray(false);
        default: throw new IOException("Invalid type code.");
      }
    }
    #endregion
  }
}
