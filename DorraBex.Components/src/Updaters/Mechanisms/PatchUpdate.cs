/*
 * Applies a binary patch to the single file named in the manifest, in place inside the target
 * directory. The incoming stream is first written to a temp file. The item's path is resolved and
 * kept within the target. Patch failures become UpdateMechanismException, so
 * DefaultComponentUpdater can retry.
 */
using System;
using System.IO;
using com.ixveLor.ApplicationUpdate.ActivePatch;
using DorraBex.Components.Core.Writers;
using DorraBex.Offline.Storage;

namespace DorraBex.Components.Updaters.Mechanisms
{
    class PatchUpdate : IUpdateMechanism
    {
        private const PatchOptions PatchApplyOptions = (PatchOptions)0xD0000;

        public void Apply(Manifest manifest, Stream updateData, DirectoryInfo target)
        {
            if (manifest == null)
                throw new ArgumentNullException("manifest", "The component manifest must not be null");
            if (updateData == null)
                throw new ArgumentNullException("updateDate", "The update data should not be null");
            if (target == null)
                throw new ArgumentNullException("target", "The update target should not be null");
            // A patch applies to exactly one file, so any other item count is rejected.
            if (manifest.Items.Count != 1)
                throw new ArgumentOutOfRangeException("A single file must be specified in the manifest.");

            StorageManager.AttemptReadOnlyRemoval(target, true);
            DirectoryInfo tempDir = new DirectoryInfo(Path.GetTempPath());
            FileInfo patchFile = (FileInfo)new RawFileComponentWriter().WriteComponent(tempDir, updateData);
            // The target file's path comes from the manifest item name and must lie inside the
            // target directory.
            string targetFile = GetPathInTarget(target, manifest.Items[0].Name);

            try
            {
                // The same path is given as input and output, so the file is patched where it is.
                PatchFile.Apply(patchFile.FullName, PatchApplyOptions, targetFile, targetFile);
            }
            catch (ActivePatchException e)
            {
                // Wrapped so DefaultComponentUpdater can treat it as a mechanism failure and
                // retry.
                throw new UpdateMechanismException(String.Format("Failed to apply patch to {0}", targetFile), e);
            }
            finally
            {
                patchFile.Delete();
            }
        }

        /// <summary>
        /// Resolves name against target and rejects anything outside it. With target C:\comp,
        /// "bin\a.dll" gives C:\comp\bin\a.dll, while "..\a.dll" resolves to C:\a.dll and throws. A
        /// rooted name replaces the base in Path.Combine, so it is caught too.
        /// </summary>
        private static string GetPathInTarget(DirectoryInfo target, string name)
        {
            string basePath = Path.GetFullPath(target.FullName);
            // The trailing separator stops a sibling such as C:\comp2 from passing the prefix
            // check for C:\comp.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            // The comparison ignores case, so a difference only in letter case still counts as
            // inside the target.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(String.Format("The manifest item {0} does not lie within {1}", name, target.FullName));

            return fullPath;
        }
    }
}
