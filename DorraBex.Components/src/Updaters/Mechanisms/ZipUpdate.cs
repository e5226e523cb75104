/*
 * Replaces the whole contents of the target directory with the contents of a zip stream: clears
 * read-only flags, deletes every subdirectory and file, then extracts through ZipComponentWriter.
 * The manifest must be non-null but is not otherwise used.
 */
using System;
using System.IO;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage;
using DorraBex.Components.Core.Writers;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.StorageProviders;

namespace DorraBex.Components.Updaters.Mechanisms
{
    class ZipUpdate : IUpdateMechanism
    {
        public void Apply(Manifest manifest, Stream updateData, DirectoryInfo target)
        {
            if (manifest == null)
                throw new ArgumentNullException("manifest", "The component manifest must not be null");
            if (updateData == null)
                throw new ArgumentNullException("updateDate", "The update data should not be null");
            if (target == null)
                throw new ArgumentNullException("target", "The update target should not be null");

            // Clearing first means files missing from the new archive do not survive. If
            // extraction then fails, the directory is left empty or only partly filled.
            ClearOutDirectories(target);
            UnzipFileCollection(target, updateData);
        }

        private void ClearOutDirectories(DirectoryInfo targetDir)
        {
            // Read-only flags are removed across the tree, since read-only files would make the
            // deletes below fail.
            StorageManager.AttemptReadOnlyRemoval(targetDir, true);

            // Both lists are taken before deleting begins, so the loops do not enumerate a
            // directory while it changes.
            string[] dirs = Directory.GetDirectories(targetDir.FullName);
            string[] files = Directory.GetFiles(targetDir.FullName);

            foreach (string directory in dirs)
            {
                // Recursive delete removes each subdirectory with all of its contents.
                Directory.Delete(directory, true);
            }

            foreach (string file in files)
            {
                File.Delete(file);
            }
        }

        private void UnzipFileCollection(DirectoryInfo targetDir, Stream updateData)
        {
            new ZipComponentWriter().WriteComponent(targetDir, updateData);
        }
    }
}
