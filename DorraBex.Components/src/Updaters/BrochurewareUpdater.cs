/*
 * Component updater that runs the default update and then removes the legacy brochureware
 * directory at StorageLocator.LegacyBrochureWare. Cleanup runs only if base.Apply returns without
 * throwing. Cleanup errors are logged at info level and swallowed, so they do not fail the update.
 */
using System;
using System.IO;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;

namespace DorraBex.Components.Updaters
{
    class BrochurewareUpdater : DefaultComponentUpdater
    {

        public override void Apply(ComponentVersionDescriptor descriptor)
        {
            Logging.Log.Info("BrochurewareUpdater Called");

            // Implement standard component update.
            base.Apply(descriptor);

            // Cleanup after the update.
            this.RemoveLegacyBrochureWare();
        }

        /// <summary>
        /// Removes the legacy Brochureware install directories.
        /// </summary>
        private void RemoveLegacyBrochureWare()
        {
            StorageManager storageManager = new StorageManager();

            string legacyBrochureWareLocation = StorageLocator.LegacyBrochureWare;
            // If the directory does not exist, nothing is attempted.
            DirectoryInfo legacyBrochureWareDirectory = new DirectoryInfo(legacyBrochureWareLocation);

            // Clean any brochureware structures.
            if (legacyBrochureWareDirectory.Exists)
            {
                try
                {
                    Logging.Log.Info("Attempting to delete legacy BrochureWare folder...");

                    // DirectoryInfo.Delete without arguments removes only empty directories. That
                    // is why Source's top-level files are deleted first, and any other leftover
                    // content makes a later Delete throw into the catch.
                    DirectoryInfo legacyBrochureWareDirectorySource = new DirectoryInfo(legacyBrochureWareLocation + "\\Source");

                    if (legacyBrochureWareDirectorySource.Exists)
                    {
                        foreach (FileInfo file in legacyBrochureWareDirectorySource.GetFiles())
                        {
                            // Clearing ReadOnly first, because a read-only file cannot be deleted.
                            file.Attributes = file.Attributes & ~FileAttributes.ReadOnly;
                            file.Delete();
                        }
                    }

                    legacyBrochureWareDirectorySource.Attributes = legacyBrochureWareDirectory.Attributes & ~FileAttributes.ReadOnly;
                    // Source must be gone before the parent directory can be removed by the
                    // non-recursive Delete.
                    legacyBrochureWareDirectorySource.Delete();
                    legacyBrochureWareDirectory.Attributes = legacyBrochureWareDirectory.Attributes & ~FileAttributes.ReadOnly;
                    legacyBrochureWareDirectory.Delete();
                }
                catch (Exception ex)
                {
                    // Logged as info rather than error.
                    Logging.Log.InfoFormat("Unable to delete legacy BrochureWare folder. Exception {0} : {1}", ex.GetType().Name, ex.Message);
                }
            }

        }
    }
}
