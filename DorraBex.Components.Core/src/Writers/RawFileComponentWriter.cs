/*
 * Copies a component's data stream unchanged into a new file inside the given directory, named
 * with a random GUID and a .raw extension, and returns that file.
 */
using System;
using System.IO;

namespace DorraBex.Components.Core.Writers
{
  public class RawFileComponentWriter : IComponentWriter
  {
    private static readonly int DefaultBlockSize = 1024;

    public FileSystemInfo WriteComponent(DirectoryInfo directory, Stream componentData)
    {
      // Rewinds seekable streams so the whole data is written; non-seekable streams are copied
      // from their current position.
      if (componentData.CanSeek)
      {
        componentData.Seek(0L, SeekOrigin.Begin);
      }
      string filename = Path.Combine(directory.FullName, string.Format("{0}.raw",Guid.NewGuid()));
      FileInfo result = null;
      using (FileStream outputStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
      {
        byte[] dataBuffer = new byte[DefaultBlockSize];
        int actualSize = componentData.Read(dataBuffer, 0, DefaultBlockSize);
        // Copies in 1024-byte blocks until Read returns 0 at the end of the stream.
        while (actualSize > 0)
        {
          outputStream.Write(dataBuffer, 0, actualSize);
          actualSize = componentData.Read(dataBuffer, 0, DefaultBlockSize);
        }
        result = new FileInfo(filename);
      }
      return result;
    }
  }
}
