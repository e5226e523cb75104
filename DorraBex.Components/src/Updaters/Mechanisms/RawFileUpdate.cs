/*
 * Writes the update stream as the single file named in the manifest, inside the target directory.
 * Whether it is stored encrypted depends on the component configuration. Item paths are kept
 * within the target by the same check PatchUpdate uses.
 */
using System;
using System.IO;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.StorageProviders;

namespace DorraBex.Components.Updaters.Mechanisms
{
    class RawFileUpdate : IUpdateMechanism
    {
        public void Apply(Manifest manifest, Stream updateData, DirectoryInfo target)
        {
            if (manifest == null)
            {
                throw new ArgumentNullException("manifest", "The component manifest must not be null");
            }
            if (updateData == null)
            {
                throw new ArgumentNullException("updateDate", "The update data should not be null");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target", "The update target should not be null");
            }
            // Raw updates carry exactly one file, so any other item count is rejected.
            if (manifest.Items.Count != 1)
            {
                throw new ArgumentOutOfRangeException("A single file must be specified in the manifest.");
            }

            // Throws ArgumentException when the item resolves outside the target directory.
            FileInfo updateLocation = new FileInfo(GetPathInTarget(target, manifest.Items[0].Name));
            if (updateLocation.Exists)
            {
                // An existing read-only file would block the overwrite.
                updateLocation.IsReadOnly = false;
            }

            // Uses the manifest's ComponentName, which the manifest loaders set from their
            // argument.
            bool encrypt = ComponentConfiguration.Instance.GetComponentEncryption(manifest.ComponentName);
            StorageManager storageManager = new StorageManager();

            // The caller's stream is disposed here; DefaultComponentUpdater's own using disposes
            // it again, which streams allow.
            using (updateData)
            {
                storageManager.SaveToFile(updateLocation, updateData, encrypt);
            }
        }

        /// <summary>
        /// Same check as PatchUpdate: with target C:\comp, "x.dat" gives C:\comp\x.dat, and
        /// "..\x.dat" throws. The trailing separator stops C:\comp2 from matching C:\comp.
        /// </summary>
        private static string GetPathInTarget(DirectoryInfo target, string name)
        {
            string basePath = Path.GetFullPath(target.FullName);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(String.Format("The manifest item {0} does not lie within {1}", name, target.FullName));
            }

            return fullPath;
        }
    }
}
