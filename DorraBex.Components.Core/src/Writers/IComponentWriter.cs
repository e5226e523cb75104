using System.IO;

namespace DorraBex.Components.Core.Writers
{
    /// <summary>
    /// Contract definition for persistence utility logic for Components into the file system.
    /// </summary>
    public interface IComponentWriter
    {
        /// <summary>
        /// Writes the component data supplied into the given directory.
        /// </summary>
        /// <param name="directory">the folder to write the component into</param>
        /// <param name="componentData">the component data package</param>
        /// <returns>the component information block</returns>
        FileSystemInfo WriteComponent(DirectoryInfo directory, Stream componentData);
    }
}
