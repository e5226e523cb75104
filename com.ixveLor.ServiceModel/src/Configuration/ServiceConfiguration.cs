/*
 * Holds process-wide client settings: a registry mapping service identifiers to implementation
 * types, a shared WebConfigurationSettings instance, a default client factory and a per-thread
 * active factory. All members are static and the type cannot be instantiated. Registry reads and
 * writes lock the table's SyncRoot, so threads see a consistent map.
 */
using System;
using System.Collections;

namespace com.ixveLor.ServiceModel.Configuration
{
    public sealed class ServiceConfiguration
    {
        /// <summary>
        /// ThreadStatic gives each thread its own value, so setting ActiveFactory on one thread
        /// leaves every other thread's value, initially null, unchanged.
        /// </summary>
        [ThreadStatic]
        private static ServiceClientFactory sActiveFactory;

        private static ServiceClientFactory sDefaultFactory;

        private static Hashtable sServices;

        private static WebConfigurationSettings sWeb;

        public static ServiceClientFactory ActiveFactory
        {
            get
            {
                return sActiveFactory;
            }
            set
            {
                sActiveFactory = value;
            }
        }

        public static ServiceClientFactory DefaultFactory
        {
            get
            {
                return sDefaultFactory;
            }
            set
            {
                sDefaultFactory = value;
            }
        }

        static ServiceConfiguration()
        {
            sServices = new Hashtable();
            sWeb = new WebConfigurationSettings();
        }

        private ServiceConfiguration()
        {
        }

        public static void AddService(ServiceIdentifier identifier, Type implementationType)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }
            else if (implementationType == null)
            {
                throw new ArgumentNullException("implementationType");
            }
            else if (!identifier.ServiceType.IsAssignableFrom(implementationType))
            {
                throw ExceptionBuilder.ServiceRegistryTypeMismatch(identifier.ServiceType, implementationType);
            }
            else
            {
                lock (sServices.SyncRoot)
                {
                    // Hashtable.Add throws ArgumentException when the identifier is already
                    // registered, so a service must be removed before it is registered again.
                    sServices.Add(identifier, implementationType);
                }
                return;
            }
        }

        public static Type GetService(ServiceIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }
            else
            {
                lock (sServices.SyncRoot)
                {
                    // An unregistered identifier yields null from the Hashtable indexer rather
                    // than an exception.
                    return (Type)sServices[identifier];
                }
            }
        }

        public static void GetServices(IDictionary dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            else
            {
                lock (sServices.SyncRoot)
                {
                    IDictionaryEnumerator dictionaryEnumerator = sServices.GetEnumerator();
                    while (dictionaryEnumerator.MoveNext())
                    {
                        // Entries are added to whatever the caller's dictionary already holds;
                        // nothing is cleared first.
                        dictionary.Add(dictionaryEnumerator.Key, dictionaryEnumerator.Value);
                    }
                    return;
                }
            }
        }

        public static void RemoveService(ServiceIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }
            else
            {
                lock (sServices.SyncRoot)
                {
                    // Removing an identifier that is not registered does nothing.
                    sServices.Remove(identifier);
                }
                return;
            }
        }

        public static WebConfigurationSettings Web
        {
            get
            {
                return sWeb;
            }
        }
    }
}
