using System;
using System.Collections.Generic;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage.StorageProviders;
using System.IO;

namespace DorraBex.Components
{
    /// <summary>
    /// The component configuration shoudl be used any time the component 
    /// software needs to retrieve versioning about itself
    /// </summary>
    internal class ComponentConfiguration
    {
        /// <summary>
        /// A thread token for synchronisation during instantiation
        /// </summary>
        private static readonly object token = new object();

        /// <summary>
        /// A singleton instance of the component configuration
        /// </summary>
        private static ComponentConfiguration instance;

        /// <summary>
        /// A dictionary to store all the component updaters implementations 
        /// based upon the component name
        /// </summary>
        private Dictionary<ComponentName, Type> updaters = new Dictionary<ComponentName, Type>();

        /// <summary>
        /// The dictionary of update implementations based upon the type of update, 
        /// e.g. zip / patch
        /// </summary>
        private Dictionary<MechanismKey, Type> updateMechanisms =
            new Dictionary<MechanismKey, Type>();

        /// <summary>
        /// A dictionary containing all the update locations
        /// </summary>
        private Dictionary<ComponentName, String> locations =
            new Dictionary<ComponentName, string>();

        /// <summary>
        /// A dictionary containing all the encryption specifications
        /// </summary>
        private Dictionary<ComponentName, Boolean> encryption =
            new Dictionary<ComponentName, bool>();

        /// <summary>
        /// Private constructor to prevent instantiation of this class
        /// externally - singleton design pattern.
        /// </summary>
        private ComponentConfiguration() { }


        /// <summary>
        /// The singleton instance that should be used when any interaction has to be made with 
        /// this class
        /// </summary>
        public static ComponentConfiguration Instance
        {
            get
            {
                // Only creation of the instance is locked. The dictionaries are read and written
                // without a lock, so registration must finish before lookups run on other threads.
                lock (token)
                {
                    // Checked inside the lock so that two threads cannot each create an instance.
                    if (instance == null)
                    {
                        instance = new ComponentConfiguration();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Registers a specific component with its update mechanism
        /// </summary>
        /// <param name="componentName">The component name to register</param>
        /// <param name="updaterImpl">The update mechanism to be used when updating the component</param>
        internal void RegisterComponentUpdater(ComponentName componentName, Type updaterImpl)
        {
            if (updaterImpl == null)
            {
                throw new ArgumentNullException("updaterImpl", "The given implementation type should not be null");
            }

            // Registering a name again replaces its updater, so the last registration wins.
            if (updaters.ContainsKey(componentName))
            {
                updaters.Remove(componentName);
            }

            updaters.Add(componentName, updaterImpl);
        }

        /// <summary>
        /// Gets the component updater implementation that has been registered against the given component name
        /// or null if not registered
        /// </summary>
        /// <param name="componentName">The component name to retrieve the implementation for</param>
        /// <returns>The component updater implementation if found, else null</returns>
        internal Type GetComponentUpdaterImpl(ComponentName componentName)
        {
            // Null for an unregistered name; the caller decides what to fall back to.
            Type type = null;
            if (updaters.ContainsKey(componentName))
            {
                type = updaters[componentName];
            }
            return type;
        }

        /// <summary>
        /// Registers the implementation for the update mechanism to be used
        /// when updating components, e.g. Zipping files or Patching etc...
        /// </summary>
        /// <param name="formatType">The format type that the update mechanism is 
        /// for, e.g. Zipping or Patching, etc...</param>
        /// <param name="mechanismImpl">The update mechanism implementation</param>
        internal void RegisterUpdateMechanism(UpdateFormatType formatType, Type mechanismImpl)
        {
            // default(ComponentName) is the key for a general mechanism, which applies to every
            // component that has no specific registration.
            RegisterUpdateMechanism(default(ComponentName), formatType, mechanismImpl);
        }
        internal void RegisterUpdateMechanism(ComponentName componentName,
            UpdateFormatType formatType, Type mechanismImpl)
        {
            if (mechanismImpl == null)
            {
                throw new ArgumentNullException("mechanismImpl", "The given implementation type should not be null");
            }

            MechanismKey key = new MechanismKey(componentName, formatType);

            if (updateMechanisms.ContainsKey(key))
            {
                updateMechanisms.Remove(key);
            }

            updateMechanisms.Add(key, mechanismImpl);
        }

        /// <summary>
        /// Gets the implementation for the update mechanism given the update format
        /// </summary>
        /// <param name="formatType">The format type to get the update mechanism for</param>
        /// <returns>the implementation for the update mechanism to be used when updating
        /// components for the given update format</returns>
        internal Type GetUpdateMechanismImpl(ComponentName componentName, UpdateFormatType formatType)
        {
            MechanismKey componentMechanismKey = new MechanismKey(componentName, formatType);
            // A component-specific registration wins over the general one. With Zip registered
            // both for Brochureware and generally, Brochureware gets its own type and every other
            // component gets the general one. Returns null when neither exists.
            MechanismKey generalMechanismKey = new MechanismKey(default(ComponentName), 
                formatType);
            Type type = null;
            if (updateMechanisms.ContainsKey(componentMechanismKey))
            {
                type = updateMechanisms[componentMechanismKey];
            }
            else if(updateMechanisms.ContainsKey(generalMechanismKey))
            {
                type = updateMechanisms[generalMechanismKey];
            }
            return type;
        }


        /// <summary>
        /// Sets the location and encryption of the given component
        /// </summary>
        /// <param name="componentName">The component name to set the location for</param>
        /// <param name="path">The path of the component</param>
        /// <param name="encrypt">Whether the component is encrypted</param>
        internal void SetComponentLocation(ComponentName componentName, string path, bool encrypt)
        {
            // An empty path is rejected here so that a registered location is never empty.
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException(
                    String.Format("The given path of for {0} is null or empty", componentName), "path");
            }

            if (locations.ContainsKey(componentName))
            {
                locations.Remove(componentName);
            }

            // Location and encryption are replaced together so that both dictionaries always hold
            // the same names.
            if (encryption.ContainsKey(componentName))
            {
                encryption.Remove(componentName);
            }

            locations.Add(componentName, path);
            encryption.Add(componentName, encrypt);
        }

        /// <summary>
        /// Gets the directory of the given component name
        /// </summary>
        /// <param name="componentName">The component name to get the directory info for</param>
        /// <returns>The directory info instance</returns>
        internal DirectoryInfo GetComponentLocation(ComponentName componentName)
        {
            // Throws instead of returning null. BaseLocation, GetManifestLocation and
            // IsComponentValid all fail this way for a name not set up by Initialise.
            if (!locations.ContainsKey(componentName))
            {
                throw new ArgumentException(
                    String.Format("The given component name of {0} does not have a registered location", componentName),
                    "componentName");
            }

            string componentPath = locations[componentName];

            if (String.IsNullOrEmpty(componentPath))
            {
                throw new ArgumentException(
                    String.Format("The given component name of {0} has an invalid registered location",
                    componentName), "componentName");
            }

            return new DirectoryInfo(componentPath);
        }

        /// <summary>
        /// Gets whether the requested component is encrypted
        /// </summary>
        /// <param name="componentName">The component name to get the encryption for</param>
        /// <returns>True if encrypted, else false</returns>
        internal bool GetComponentEncryption(ComponentName componentName)
        {
            // A name with no registration is treated as unencrypted, so its files are read as
            // plain bytes.
            if (encryption.ContainsKey(componentName) == false)
                return false;

            return encryption[componentName];
        }

        /// <summary>
        /// The file that holds the index of Component Names to Version Descriptors
        /// </summary>
        /// <returns>File info object</returns>
        internal FileInfo ComponentIndexFile
        {
            // A new FileInfo is created on each access, so its existence and size reflect the disk
            // at that moment.
            get { return new FileInfo(StorageLocator.UpdatableComponentIndexFile); }
        }

        /// <summary>
        /// Gets the manifest file for the given component
        /// </summary>
        /// <param name="componentName">The component name to get the manifest info for</param>
        /// <returns>The file instance</returns>
        internal FileInfo GetManifestLocation(ComponentName componentName)
        {
            DirectoryInfo dir = GetComponentLocation(componentName);
            // The manifest lives in the component's own directory as "{name}.manifest", using the
            // string form of the component name.
            string fileName = String.Format("{0}.manifest", componentName);
            return new FileInfo(Path.Combine(dir.FullName, fileName));
        }

        /// <summary>
        /// The key of an update mechanism: a component name and an update format
        /// </summary>
        private struct MechanismKey
        {
            /// <summary>
            /// Both fields take part in the struct's default value equality, so the same format can
            /// be registered once per component plus once generally. A default component value
            /// makes the key general.
            /// </summary>
            internal ComponentName component;

            internal UpdateFormatType format;

            internal MechanismKey(ComponentName component, UpdateFormatType format)
            {
                this.component = component;
                this.format = format;
            }
        }
    }
}
