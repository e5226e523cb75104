/*
 * Applies a package update: writes the incoming stream to a temp file, passes it with the target
 * directory to Package.Apply, and deletes the temp file whether or not the apply succeeds. The
 * manifest must be non-null but is not otherwise used.
 */
using System;
using System.IO;
using com.ixveLor.ApplicationUpdate.ActivePatch;
using DorraBex.Components.Core.Writers;
using DorraBex.Offline.Storage;

namespace DorraBex.Components.Updaters.Mechanisms
{
    class PackageUpdate : IUpdateMechanism
    {
        public void Apply(Manifest manifest, Stream updateData, DirectoryInfo target)
        {
            if (manifest == null)
                throw new ArgumentNullException("manifest", "The component manifest must not be null");
            if (updateData == null)
                throw new ArgumentNullException("updateDate", "The update data should not be null");
            if (target == null)
                throw new ArgumentNullException("target", "The update target should not be null");
            
            // Read-only flags are cleared across the target tree so the package can overwrite
            // files.
            StorageManager.AttemptReadOnlyRemoval(target, true);
            DirectoryInfo tempDir = new DirectoryInfo(Path.GetTempPath());
            FileInfo patchFile = (FileInfo)new RawFileComponentWriter().WriteComponent(tempDir, updateData);

            try
            {
                Package.Apply(patchFile.FullName, target.FullName);
            }
            catch (ActivePatchException e)
            {
                // Wrapping in UpdateMechanismException is what makes DefaultComponentUpdater log
                // it and retry with the latest version.
                throw new UpdateMechanismException(String.Format("Failed to apply package to {0}", target.FullName), e);
            }
            finally
            {
                patchFile.Delete();
            }
        }
    }
}
