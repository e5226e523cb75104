using System.IO;
using DorraBex.Components.Core;
using DorraBex.Components.Updaters;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using System.Security;
using com.ixveLor.ServiceModel;

namespace DorraBex.Components
{
    /// <summary>
    /// Represents the encapsulated component that exists as a file or group of files.
    /// It provides information about the content, stores the content and ensures the 
    /// integrity of it
    /// </summary>
    public class Component
    {
        /// <summary>
        /// The component update manager to use for security checks on components
        /// </summary>
        private IComponentUpdateManager manager;


        /// <summary>
        /// The name of the component
        /// </summary>
        private ComponentName name;

        /// <summary>
        /// The component manifest. This file provided all the information about the component.
        /// </summary>
        private Manifest manifest;

        /// <summary>
        /// Creates a component object for the given component name
        /// </summary>
        /// <param name="componentName">The component name to instantiate a component for</param>
        internal Component(ComponentName componentName)
        {
            name = componentName;
            // The manifest is read once here. A manifest saved later is not seen by this instance,
            // which is why ComponentCache rebuilds a component that has been marked dirty.
            manifest = Manifest.Load(componentName);

            ServiceClientFactory factory = ServiceClientFactory.Factory;
            manager = (IComponentUpdateManager)factory.CreateServiceClient(string.Empty, typeof(IComponentUpdateManager));
        }


        /// <summary>
        /// The location of the component
        /// </summary>
        internal DirectoryInfo BaseLocation
        {
            // Resolved on every access. It throws ArgumentException when no location is registered
            // for the name, so Initialise must have run first.
            get { return ComponentConfiguration.Instance.GetComponentLocation(Name); }
        }

        /// <summary>
        /// The files that make up the component
        /// </summary>
        public FileInfo[] ConstituentFiles
        {
            get
            {
                // Stays null, not an empty array, when there is no manifest, so callers must check
                // for null.
                FileInfo[] files = null;

                if (manifest != null)
                {
                    files = new FileInfo[manifest.Items.Count];
                    int i = 0;
                    foreach (ManifestItem item in manifest.Items)
                    {
                        // Item names are joined to the base directory in manifest order, so index
                        // 0 is the first manifest item.
                        FileInfo file = new FileInfo(Path.Combine(BaseLocation.FullName, item.Name));
                        files[i++] = file;
                    }
                }

                return files;
            }
        }


        /// <summary>
        /// Gets the components meaningful name
        /// </summary>
        public ComponentName Name
        {
            get { return name; }
        }
  

        /// <summary>
        /// Gets the manifest for the component
        /// </summary>
        internal Manifest Manifest
        {
            get { return manifest; }
        }


        /// <summary>
        /// Validates the component
        /// </summary>
        /// <returns>True if valid, else false</returns>
        public bool IsValid()
        {
            return manager.IsComponentValid(name);
        }
        internal bool IsEncrypted
        {
            get { return ComponentConfiguration.Instance.GetComponentEncryption(Name); }
        }

        /// <summary>
        /// Loads the content from the component into a stream
        /// </summary>
        /// <returns>A stream that is loaded from the given component</returns>
        public Stream Load()
        {
            StorageManager manager = new StorageManager();
            // Only the first constituent file is read. This needs a manifest with at least one
            // item, and the file is decrypted when the component is registered as encrypted.
            return manager.LoadFromFile(ConstituentFiles[0],IsEncrypted);
        }
    }
}
