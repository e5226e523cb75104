using System;
using System.IO;
using System.Text;

namespace DorraBex.Security.Interop
{
  /// <summary>
  /// Writes a typed interop stream, the counterpart of <see cref="InteropReader"/>: the stream
  /// header, then each value as its type code and big-endian data.
  /// </summary>
  public sealed class InteropWriter
  {
    private Stream stream;
    private bool isHeaderWritten;

    public InteropWriter(Stream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      this.stream = stream;
    }

    private void WriteHeader()
    {
      if (!isHeaderWritten)
      {
        isHeaderWritten = true;
        byte[] prefix = InteropUtility.StreamHeaderPrefix;
        stream.Write(prefix, 0, prefix.Length);
        stream.WriteByte(InteropUtility.CurrentVersion);
      }
    }

    private void InternalWriteInt32(int value)
    {
      stream.WriteByte((byte)(value >> 24));
      stream.WriteByte((byte)(value >> 16));
      stream.WriteByte((byte)(value >> 8));
      stream.WriteByte((byte)value);
    }

    private void WriteTypeCode(byte typeCode)
    {
      WriteHeader();
      stream.WriteByte(typeCode);
    }

    /// <summary>
    /// Writes an Int32.
    /// </summary>
    public void Write(int value)
    {
      WriteTypeCode(InteropUtility.TypeCodeInt32);
      InternalWriteInt32(value);
    }

    /// <summary>
    /// Writes a byte array; <see langword="null"/> is written as length -1.
    /// </summary>
    public void Write(byte[] value)
    {
      WriteTypeCode(InteropUtility.TypeCodeByteArray);

      if (value == null)
      {
        InternalWriteInt32(-1);
        return;
      }

      InternalWriteInt32(value.Length);
      stream.Write(value, 0, value.Length);
    }

    /// <summary>
    /// Writes a string as UTF-8; <see langword="null"/> is written as length -1.
    /// </summary>
    public void WriteUtf(string value)
    {
      WriteTypeCode(InteropUtility.TypeCodeUtf);

      if (value == null)
      {
        InternalWriteInt32(-1);
        return;
      }

      byte[] bytes = Encoding.UTF8.GetBytes(value);
      InternalWriteInt32(bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Flushes the underlying stream.
    /// </summary>
    public void Flush()
    {
      stream.Flush();
    }
  }
}
