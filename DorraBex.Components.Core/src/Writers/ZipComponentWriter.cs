/*
 * Unpacks a zip component stream into the given directory using SharpZipLib. It recreates folder
 * entries and the parent folders of file entries, and it returns that directory rather than a
 * file. Every entry name passes through GetEntryPath, which rejects paths that resolve outside the
 * directory before anything is created or written for that entry.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;


namespace DorraBex.Components.Core.Writers
{
  public class ZipComponentWriter : IComponentWriter
  {
    private static readonly int DefaultBlockSize = 1024;
    private int blockSize = DefaultBlockSize;

    #region IComponentWriter Members

    public FileSystemInfo WriteComponent(DirectoryInfo directory, Stream componentData)
    {
      // Rewinds seekable streams so the zip is read from its first entry.
      if (componentData.CanSeek)
      {
        componentData.Seek(0L, SeekOrigin.Begin);
      }

      string filename = null;
      int fileCount = 0;

      using (ZipInputStream zis = new ZipInputStream(componentData))
      {
        ZipEntry zipEntry = zis.GetNextEntry();
        while (zipEntry != null)
        {
          ++fileCount;
          if (zipEntry.IsDirectory)
          {
            DirectoryInfo directoryInfo = new DirectoryInfo(GetEntryPath(directory, zipEntry.Name));
            if (!directoryInfo.Exists)
            {
              directoryInfo.Create();
            }
          }
          else
          {
            //create any sub directories
            string directoryName = Path.GetDirectoryName(zipEntry.Name);
            if (!string.IsNullOrEmpty(directoryName))
            {
              DirectoryInfo subDirInfo = new DirectoryInfo(GetEntryPath(directory, directoryName));
              if (!subDirInfo.Exists)
              {
                subDirInfo.Create();
              }
            }

            filename = GetEntryPath(directory, zipEntry.Name);
            // CreateNew throws IOException if the file already exists, so extraction stops at a
            // pre-existing file or a duplicate entry name; entries written before that point
            // remain.
            using (FileStream streamWriter = new FileStream(filename, FileMode.CreateNew, FileAccess.Write))
            {
              byte[] data = new byte[blockSize];
              // Reads on the zip stream return only the current entry's bytes, and Read returns 0
              // at the end of that entry.
              int actualSize = zis.Read(data, 0, blockSize);
              while (actualSize > 0)
              {
                streamWriter.Write(data, 0, actualSize);
                actualSize = zis.Read(data, 0, blockSize);
              }
            }
          }
          zipEntry = zis.GetNextEntry();
        }
      }
      return directory;
    }

    #endregion

    private static string GetEntryPath(DirectoryInfo directory, string entryName)
    {
      string separator = Path.DirectorySeparatorChar.ToString();
      string basePath = Path.GetFullPath(directory.FullName);
      // The trailing separator stops a sibling such as C:\out2 from matching a base of C:\out.
      string prefix = basePath.EndsWith(separator) ? basePath : basePath + separator;
      string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
      // Example: with base C:\out, the entry ..\x.txt resolves to C:\x.txt, which fails both
      // checks and throws. An entry that resolves to the base itself is allowed by the second
      // check. Both comparisons ignore case.
      if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
          !string.Equals(fullPath.TrimEnd(Path.DirectorySeparatorChar), basePath.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
      {
        throw new IOException(string.Format("Zip entry '{0}' resolves to a location outside the target directory", entryName));
      }
      return fullPath;
    }
  }
}
