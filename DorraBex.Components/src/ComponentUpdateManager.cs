using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Components.Core;
using DorraBex.Components.Catalogue;
using DorraBex.Components.Updaters;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using System.IO;
using DorraBex.Components.Updaters.Mechanisms;

namespace DorraBex.Components
{
    /// <summary>
    /// Provides ability to check, update and manage components on the client side
    /// </summary>
    public class ComponentUpdateManager : IComponentUpdateManager
    {
        /// <summary>
        /// Update service to be used when checking for updates and integrity
        /// </summary>
        private readonly IComponentUpdateService updateService;

        /// <summary>
        /// The names of the components that are currently being updated
        /// </summary>
        private static readonly IList<ComponentName> InProgress = new List<ComponentName>();

        /// <summary>
        /// Initialises this utility class to ready it for instantiation
        /// </summary>
        public static void Initialise()
        {
            // Must run before any component is built or validated, since looking up an
            // unregistered location throws. Running it again replaces every entry.
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.Documentation, 
                StorageLocator.DocumentationPDFs, false);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.RALDAROHelp, 
                StorageLocator.RALDAROHelpFile, false);
            // The third argument marks the table as encrypted, so its files are decrypted when
            // they are loaded and checksummed.
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ResidentialLTVScale, 
                StorageLocator.ResidentialLTVScaleTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ValuationFeeScales, 
                StorageLocator.ValuationFeeScalesTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ResiNVILTVScale, 
                StorageLocator.NVIResidentialLTVScaleTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.BrochureWare,
                StorageLocator.BrochureWare, false);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ResiNewLoanLTVScale, 
                StorageLocator.ResidentialNlLTVScaleTable, true);
             ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ResiRemtgLTVScale, 
                StorageLocator.ResidentialRmLTVScaleTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.ContextInformation,
                StorageLocator.ContextualInformationTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.LTVBand, 
                StorageLocator.LTVBandsTable, true);

            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.LifetimeCashRelease, 
                StorageLocator.LifetimeCashReleaseTable, true);
            ComponentConfiguration.Instance.SetComponentLocation(ComponentName.LifetimeLumpSums,
                StorageLocator.LifetimeLumpSumsTable, true);

            // Only Brochureware gets a component-specific updater here.
            ComponentConfiguration.Instance.RegisterComponentUpdater(ComponentName.BrochureWare, typeof(BrochurewareUpdater));

            // Registered without a component name, so these mechanisms apply to every component
            // unless one is registered for that component specifically.
            ComponentConfiguration.Instance.RegisterUpdateMechanism(UpdateFormatType.Patch, typeof(PatchUpdate));

            ComponentConfiguration.Instance.RegisterUpdateMechanism(UpdateFormatType.Zip, typeof(ZipUpdate));
            ComponentConfiguration.Instance.RegisterUpdateMechanism(UpdateFormatType.Package, typeof(PackageUpdate));
            ComponentConfiguration.Instance.RegisterUpdateMechanism(UpdateFormatType.RawFile, typeof(RawFileUpdate));
            ComponentConfiguration.Instance.RegisterUpdateMechanism(UpdateFormatType.NoChange, typeof(NoChangeUpdate));
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ComponentUpdateManager()
        {
            updateService = new ComponentUpdateService();
        }


        public void ApplyUpdate(ComponentVersionDescriptor descriptor)
        {
            // InProgress is static and shared by all instances, so it is accessed under a lock.
            // The name is removed even if Apply or AddComponentDescriptor throws.
            lock (InProgress)
            {
                InProgress.Add(descriptor.ComponentName);
            }
            try
            {
            // A ComponentUpdateDescriptor carries a FromVersion and is logged as an incremental
            // update; anything else is logged as a full update.
            ComponentUpdateDescriptor updatedescriptor = descriptor as ComponentUpdateDescriptor;
            if (updatedescriptor != null)
            {
                Logging.Log.InfoFormat("Applying update from version {0} to version {1} to component {2}", 
                    updatedescriptor.FromVersion, updatedescriptor.Version, updatedescriptor.ComponentName);
            }
            else
            {
                Logging.Log.InfoFormat("Applying full update version {0} of component {1}", descriptor.Version, descriptor.ComponentName);
            }
            IComponentUpdater updater = ComponentUpdaterFactory.GetComponentUpdater(descriptor.ComponentName);
            updater.Apply(descriptor);
            // The catalogue records the new version only after Apply returns, so a failed apply
            // leaves the previous version catalogued.
            ComponentCatalogue.AddComponentDescriptor(descriptor);
            }
            finally
            {
                lock (InProgress)
                {
                    if (InProgress.Contains(descriptor.ComponentName))
                    {
                        InProgress.Remove(descriptor.ComponentName);
                    }
                }
            }
        }


        /// <summary>
        /// Checks for available updates for components that are available in priority order
        /// </summary>
        /// <returns>
        /// The update descriptor for the component if exists, else null
        /// </returns>
        public List<ComponentUpdateDescriptor> CheckForUpdates()
        {
            List<ComponentUpdateDescriptor> updates = new List<ComponentUpdateDescriptor>();

            // Returns an empty list, never null, when the user is not authenticated or the network
            // is unavailable.
            if (UserContext.CurrentIdentity.IsAuthenticated && NetworkApplicationManager.IsNetworkAvailable)
            {
                IList<ComponentVersionDescriptor> descriptors = ComponentCatalogue.GetDescriptors();
                updates = new List<ComponentUpdateDescriptor>(updateService.GetUpdateRoster(descriptors));
            }

            return updates;
        }

        /// <summary>
        /// Validates a given component by checking whether it exists physically, whether 
        /// the integrity is intact and whether it is the correct version. This method will open
        /// the manifest for the component name and calculate the MD5Sum on the constituent files.
        /// </summary>
        /// <param name="componentName">
        /// The component name to check for validity
        /// </param>
        /// <returns>
        /// True if valid, else false
        /// </returns>
        public bool IsComponentValid(ComponentName componentName)
        {
            ComponentVersionDescriptor descriptor = null; 

            Manifest manifest = null;
            try
            {
                // Any failure to load the manifest is treated as the manifest being absent.
                manifest = Manifest.Load(componentName);
            }
            catch
            {
                // Manifest is not available...
            }
            
            if (manifest != null)
            {
                // With a local manifest the version comes from the local catalogue. Having no
                // catalogued descriptor makes the component invalid even if its files would match.
                descriptor = ComponentCatalogue.GetDescriptor(componentName);
            }
            else if (UserContext.CurrentIdentity.IsAuthenticated && NetworkApplicationManager.IsNetworkAvailable)
            {
                // Load the manifest for the component and store it locally for future
                descriptor = GetLatestComponentDescriptor(componentName);
                manifest = Manifest.LoadFromServer(componentName, descriptor.Version);
                // The downloaded manifest is saved so later checks take the local branch. The
                // cached Component still holds the manifest it loaded at construction, so it is
                // marked dirty to be rebuilt.
                manifest.Save();
                ComponentCache.MarkDirty(componentName);
            }

            // Being offline or unauthenticated with no local manifest ends here as invalid.
            if (descriptor == null){
                return false;
            }

            DirectoryInfo location = ComponentConfiguration.Instance.GetComponentLocation(componentName);
            bool isEncrypted =ComponentConfiguration.Instance.GetComponentEncryption(componentName);

            ComponentIntegrityValidator validator = new ComponentIntegrityValidator(location, isEncrypted);
            return validator.Validate(manifest);
        }

        /// <summary>
        /// Gets the latest version of a component from the server
        /// </summary>
        /// <param name="componentName">The component name to retrieve the descriptor for</param>
        /// <returns>The latest version of the associated component</returns>
        public ComponentVersionDescriptor GetLatestComponentDescriptor(ComponentName componentName)
        {
            return updateService.GetLatestComponentVersion(componentName);
        }

        public bool IsUpdateInProgress(ComponentName componentName)
        {
            lock (InProgress)
            {
                return InProgress.Contains(componentName);
            }
        }

        public static void HandleLegacyComponents()
        {
            // The baseline is catalogued only when the legacy files were actually moved or copied.
            if (MoveAnyLegacyPDFs())
            {
                AddBaseLineDocumentationToCatalogue();
            }
        }

        private static void AddBaseLineDocumentationToCatalogue()
        {
            // Records version 1 of DocumentationPDFs for the moved legacy files.
            ComponentCatalogue.AddComponentDescriptor(new ComponentVersionDescriptor()
            {
                ComponentName = ComponentName.Documentation,
                CreatedBy = "Client Legacy baseline documentation",
                CreationDate = DateTime.Now,
                Format = new ComponentUpdateFormat(),
                Version = 1,
                VersionLocation = new Uri("http://localhost/")
            });
        }

        private static bool MoveAnyLegacyPDFs()
        {
            // A missing legacy folder, or one with no top-level files, needs no migration.
            if (!Directory.Exists(StorageLocator.LegacyDocumentationPDFs)
                || Directory.GetFiles(StorageLocator.LegacyDocumentationPDFs).Length == 0)
                return false;

            try
            {
                // Directory.Move throws IOException when the destination already exists or lies on
                // another volume, so the fallback copies the files instead.
                Directory.Move(StorageLocator.LegacyDocumentationPDFs, 
                    StorageLocator.DocumentationPDFs);
                return true;
            }
            catch (IOException e)
            {
                Logging.Log.Error(e.Message, e);
                if (!Directory.Exists(StorageLocator.DocumentationPDFs))
                    Directory.CreateDirectory(StorageLocator.DocumentationPDFs);
                bool moved = false;

                try
                {
                    foreach (string filepath in Directory.GetFiles(StorageLocator.LegacyDocumentationPDFs))
                    {
                        // Only top-level files are copied, overwriting any existing file of the
                        // same name.
                        File.Copy(filepath,
                            Path.Combine(StorageLocator.DocumentationPDFs, Path.GetFileName(filepath)), true);
                    }
                    moved = true;
                }
                catch (IOException eIn)
                {
                    Logging.Log.Error(eIn.Message, eIn);
                    moved = false;
                }

                if (moved)
                {
                    try
                    {
                        // The legacy folder is deleted only after every file was copied. A failed
                        // delete is logged and the migration still counts as moved.
                        Directory.Delete(StorageLocator.LegacyDocumentationPDFs, true);
                    }
                    catch (Exception eIn)
                    {
                        Logging.Log.Error(eIn.Message, eIn);
                    }
                }
                return moved;
            }
        }
    }
}
