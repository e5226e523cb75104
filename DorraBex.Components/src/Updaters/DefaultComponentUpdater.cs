/*
 * Runs the standard update for one descriptor: ensure the component directory exists, pick the
 * mechanism for the update format, and download to a temp file. It then checks the download's size
 * and MD5, fetches that version's manifest, applies the update, saves the manifest, and marks the
 * component dirty in ComponentCache. If the mechanism throws UpdateMechanismException, Apply
 * retries once with the service's latest descriptor for the component. Failure on that retry
 * propagates.
 */
using System;
using DorraBex.Components.Core;
using System.IO;
using com.ixveLor.ApplicationUpdate.ActivePatch;
using DorraBex.Components.Updaters.Mechanisms;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Components.Core.Writers;

namespace DorraBex.Components.Updaters
{
    class DefaultComponentUpdater : IComponentUpdater
    {
        private ComponentUpdateService service;

        public DefaultComponentUpdater()
        {
            service = new ComponentUpdateService();
        }

        public virtual void Apply(ComponentVersionDescriptor descriptor)
        {
            DirectoryInfo componentLocation = ComponentConfiguration.Instance.GetComponentLocation(descriptor.ComponentName);

            // New component directories get the configured default directory security.
            if (!componentLocation.Exists)
                componentLocation.Create(RALDAROConfiguration.DefaultDirectorySecurity);

            try
            {
                InternalApply(descriptor, componentLocation);
            }
            catch (UpdateMechanismException)
            {
                ComponentVersionDescriptor alternateDescriptor = service.GetLatestComponentVersion(descriptor.ComponentName);
                InternalApply(alternateDescriptor, componentLocation);
                Logging.Log.WarnFormat("Alternate update of type {0} to {1} succeeded", alternateDescriptor.Format.FormatType, alternateDescriptor.ComponentName);
            }
        }

        private void InternalApply(ComponentVersionDescriptor descriptor, DirectoryInfo target)
        {
            try
            {
                IUpdateMechanism mechanism = UpdateMechanismFactory.GetUpdateMechanism(descriptor.ComponentName, descriptor.Format.FormatType);

                // A no-change update downloads nothing and does not save a manifest or mark the
                // cache dirty.
                if (mechanism is NoChangeUpdate)
                {
                    mechanism.Apply(null, null, null);
                    return;
                }

                Stream stream = service.GetComponent(descriptor.VersionLocation);
                DirectoryInfo tempDir = new DirectoryInfo(Path.GetTempPath());

                // Write the stream to a file
                FileInfo fileToApply = (FileInfo)new RawFileComponentWriter().WriteComponent(tempDir, stream);

                try
                {
                    // Validation runs before anything touches the target, so a mismatched download
                    // never reaches the mechanism.
                    DownloadValidator.Validate(fileToApply, descriptor.Format);

                    Manifest manifest = Manifest.LoadFromServer(descriptor.ComponentName, descriptor.Version);
                    using (Stream updateStream = new FileStream(fileToApply.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The update stream is closed before the manifest is saved.
                        mechanism.Apply(manifest, updateStream, target);
                    }
                    // Saving only after a successful apply means a failed apply leaves the
                    // previous local manifest in place.
                    manifest.Save();
                    ComponentCache.MarkDirty(descriptor.ComponentName);
                }
                finally
                {
                    // The temp download is removed whether the apply succeeded or threw.
                    if (fileToApply.Exists)
                        fileToApply.Delete();
                }
            }
            catch (UpdateMechanismException uex)
            {
                Logging.Log.WarnFormat("Failed to apply update of type {0} to {1}, attempting full update", descriptor.Format.FormatType, descriptor.ComponentName);
                Logging.Log.Warn(uex.InnerException.Message, uex.InnerException);
                // Rethrowing keeps the original stack and lets Apply run the fallback.
                throw;
            }
        }
    }
}
