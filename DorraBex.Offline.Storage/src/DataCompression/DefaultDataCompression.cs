/*
 * Compresses and restores byte arrays with raw Deflate entirely in memory; Decompress expects
 * bytes produced by Compress, and the class keeps no state between calls.
 */
using System.IO;
using System.IO.Compression;

namespace DorraBex.Offline.Storage.DataCompression
{
    /// <summary>
    /// Deflate compression of stored data.
    /// </summary>
    public class DefaultDataCompression
    {
        public byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // leaveOpen is true so that output stays readable after the DeflateStream is
                // disposed, which flushes the last compressed block before ToArray copies it.
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public byte[] Decompress(byte[] data)
        {
            using (MemoryStream input = new MemoryStream(data))
            using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                inflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
