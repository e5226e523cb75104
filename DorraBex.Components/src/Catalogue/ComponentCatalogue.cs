/*
 * Keeps one process-wide catalogue of component version descriptors and stores it as an XML index
 * file. The Instance property builds the catalogue on first use under a static lock. It
 * deserializes the index file when one exists. It starts from an empty list when there is no file
 * or the file cannot be deserialized, and then calls
 * ComponentUpdateManager.HandleLegacyComponents. Writers check out the shared list through
 * LockableListLockingStrategy, replace or add a descriptor, and commit, which rewrites the index
 * file. Readers get a new list built from Clone of each stored entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Utilities;

namespace DorraBex.Components.Catalogue
{
    public class ComponentCatalogue : BaseDataSource<IList<ComponentVersionDescriptor>>
    {
        /// <summary>
        /// Set once by Instance and returned on every later access; only assigned while _token is
        /// held.
        /// </summary>
        private static ComponentCatalogue instance;
        /// <summary>
        /// Serializes the first construction so that two threads cannot each build a catalogue and
        /// overwrite the other's.
        /// </summary>
        private static readonly object _token = new object();
        /// <summary>
        /// Created in the constructor for the same index file that Instance reads; the base class
        /// reaches it through the LockingStrategy override.
        /// </summary>
        private ILockingStrategy<IList<ComponentVersionDescriptor>> lockingStrategy;

        public static ComponentCatalogue Instance
        {
            get
            {
                // The whole check-and-build runs under the lock, so every access takes the lock,
                // even after the catalogue exists.
                lock (_token)
                {
                    if (instance == null)
                    {
                        FileInfo file = ComponentConfiguration.Instance.ComponentIndexFile;

                        if (!file.Exists)
                        {
                            // instance is assigned before HandleLegacyComponents runs. If that
                            // call reaches Instance on the same thread, the reentrant lock lets it
                            // return this catalogue instead of building a second one.
                            instance = new ComponentCatalogue(new LockableList<ComponentVersionDescriptor>(new List<ComponentVersionDescriptor>()));
                            ComponentUpdateManager.HandleLegacyComponents();
                        }
                        else
                        {
                            try
                            {
                                // FileShare.Read lets other readers open the index while it is
                                // being deserialized, but not writers.
                                using (FileStream fileStream = new FileStream(file.FullName,
                                                                              FileMode.Open,
                                                                              FileAccess.Read,
                                                                              FileShare.Read))
                                {
                                    // The root type must match the type
                                    // LockableListLockingStrategy.Commit serializes, or files it
                                    // wrote could not be read back.
                                    XmlSerializer ser =
                                        new XmlSerializer(typeof(LockableList<ComponentVersionDescriptor>));
                                    instance =
                                        new ComponentCatalogue(
                                            (LockableList
                                                 <
                                                ComponentVersionDescriptor>)
                                            ser.Deserialize(fileStream));
                                }
                            }
                            catch (InvalidOperationException ex)
                            {
                                // XmlSerializer wraps parse errors in InvalidOperationException
                                // and puts the real cause in InnerException, so both messages are
                                // logged.
                                Logging.Log.Error(ex.Message, ex);
                                Logging.Log.Error(ex.InnerException.Message, ex.InnerException);
                                // Remove the file. It could be a legacy or an incorrectly serialized file
                                file.Refresh();
                                // Refresh discards the state FileInfo cached earlier, so Exists
                                // reflects the disk as it is now.
                                if (file.Exists)
                                    file.Delete();
                                // With the index removed, start empty as when no file exists.
                                instance = new ComponentCatalogue(new LockableList<ComponentVersionDescriptor>(new List<ComponentVersionDescriptor>()));
                                ComponentUpdateManager.HandleLegacyComponents();
                            }
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so instances come only from Instance. The locking strategy is bound to the
        /// configured index file, which is where commits are written.
        /// </summary>
        private ComponentCatalogue(LockableList<ComponentVersionDescriptor> data)
            : base(data)
        {
            lockingStrategy = new LockableListLockingStrategy<ComponentVersionDescriptor>(ComponentConfiguration.Instance.ComponentIndexFile);
        }

        /// <summary>
        /// Replaces the descriptor for the same component, or appends a new one, then commits. The
        /// replacement always goes to the end of the list. For example, [A v1, B v2] plus A v3
        /// gives [B v2, A v3].
        /// </summary>
        public static void AddComponentDescriptor(ComponentVersionDescriptor descriptor)
        {
            // The using releases the write lock only after Commit has written the file.
            using (BaseWriteLock<IList<ComponentVersionDescriptor>> writeLock = Instance.CheckOut())
            {
                ComponentVersionDescriptor descriptorToRemove = null;
                foreach (ComponentVersionDescriptor existingDescriptor in writeLock.Data)
                {
                    if (existingDescriptor.ComponentName.Equals(descriptor.ComponentName))
                    {
                        descriptorToRemove = existingDescriptor;
                        // Only the first match is removed; this is enough while every entry
                        // arrives through this method.
                        break;
                    }
                }
                if (descriptorToRemove != null)
                {
                    writeLock.Data.Remove(descriptorToRemove);
                }
                writeLock.Data.Add(descriptor);
                // The strategy's Commit throws unless the current thread holds the write lock, so
                // this call has to stay inside the using.
                Instance.Commit();
            }
        }

        /// <summary>
        /// Returns a new List owned by the caller. An empty catalogue gives an empty list. The
        /// shared list stays locked against changes while it is enumerated under the read lock.
        /// </summary>
        public static IList<ComponentVersionDescriptor> GetDescriptors()
        {
            IList<ComponentVersionDescriptor> getDescriptors = new List<ComponentVersionDescriptor>();
            using (BaseReadLock<IList<ComponentVersionDescriptor>> readLock = Instance.Read())
            {
                foreach (ComponentVersionDescriptor componentVersionDescriptor in readLock.Data)
                {
                    // Each stored entry goes through Clone, so the caller holds whatever Clone
                    // returns rather than the catalogue's own objects.
                    ComponentVersionDescriptor item = (ComponentVersionDescriptor)componentVersionDescriptor.Clone();
                    getDescriptors.Add(item);
                }
            }
            return getDescriptors;
        }

        /// <summary>
        /// Linear search over a fresh copy from GetDescriptors. Returns the first entry whose name
        /// matches by ==, or null when none matches.
        /// </summary>
        public static ComponentVersionDescriptor GetDescriptor(ComponentName componentName)
        {
            foreach (ComponentVersionDescriptor existingDescriptor in GetDescriptors())
            {
                if (existingDescriptor.ComponentName == componentName)
                {
                    return existingDescriptor;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the base class the strategy created in the constructor.
        /// </summary>
        protected override ILockingStrategy<IList<ComponentVersionDescriptor>> LockingStrategy
        {
            get { return lockingStrategy; }
        }
    }
}
