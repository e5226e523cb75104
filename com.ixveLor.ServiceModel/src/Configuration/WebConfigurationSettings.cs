/*
 * Stores web configuration objects keyed per service type and, optionally, per method name. A
 * lookup falls back from the method entry to the service-wide entry and then to a Default
 * instance. The table is a synchronized Hashtable, so individual adds, removes and lookups may
 * come from several threads.
 */
using System;
using System.Collections;
using com.ixveLor.ServiceModel.Protocols;

namespace com.ixveLor.ServiceModel.Configuration
{
    public sealed class WebConfigurationSettings
    {
        private ClientVersionHeader mClientVersion;

        private WebConfiguration mDefault = new WebConfiguration();

        private Hashtable mConfigurations = System.Collections.Hashtable.Synchronized(new Hashtable());

        internal WebConfigurationSettings()
        {
            this.mClientVersion = new ClientVersionHeader();
        }

        /// <summary>
        /// A null method name becomes the empty string, so Add(type, config), Add(type, null,
        /// config) and Add(type, "", config) all write the same service-wide key.
        /// </summary>
        private static ServiceIdentifier CreateIdentifier(Type serviceType, string methodName)
        {
            return new ServiceIdentifier((methodName != null ? methodName : string.Empty), serviceType);
        }

        public WebConfiguration Default
        {
            get
            {
                return this.mDefault;
            }
        }

        public void Add(Type serviceType, WebConfiguration configuration)
        {
            this.Add(serviceType, null, configuration);
        }

        public void Add(Type serviceType, string methodName, WebConfiguration configuration)
        {
            // Assigning through the indexer replaces any existing entry for the same key instead
            // of throwing.
            this.mConfigurations[WebConfigurationSettings.CreateIdentifier(serviceType, methodName)] = configuration;
        }

        public void Remove(Type serviceType)
        {
            this.Remove(serviceType, null);
        }

        public void Remove(Type serviceType, string methodName)
        {
            this.mConfigurations.Remove(WebConfigurationSettings.CreateIdentifier(serviceType, methodName));
        }

        public WebConfiguration GetConfiguration(Type serviceType)
        {
            return this.GetConfiguration(serviceType, null);
        }

        /// <summary>
        /// With exactMatch true, only the exact key is tried and the result may be null. Otherwise,
        /// e.g. for GetConfiguration(typeof(S), "Run"): an entry for S and Run wins, else the entry
        /// for S alone, else Default, so the non-exact result is never null.
        /// </summary>
        public WebConfiguration GetConfiguration(Type serviceType, string methodName, bool exactMatch)
        {
            ServiceIdentifier serviceIdentifier = WebConfigurationSettings.CreateIdentifier(serviceType, methodName);
            WebConfiguration configuration = (WebConfiguration)this.mConfigurations[serviceIdentifier];
            if (configuration == null && !exactMatch)
            {
                if (serviceIdentifier.Context.Length != 0)
                {
                    configuration = (WebConfiguration)this.mConfigurations[WebConfigurationSettings.CreateIdentifier(serviceType, string.Empty)];
                }
                if (configuration == null)
                {
                    configuration = this.mDefault;
                }
            }
            return configuration;
        }

        public WebConfiguration GetConfiguration(Type serviceType, string methodName)
        {
            return this.GetConfiguration(serviceType, methodName, false);
        }

        /// <summary>
        /// Only the keyed entries are removed; Default and ClientVersion keep their values.
        /// </summary>
        public void Clear()
        {
            this.mConfigurations.Clear();
        }

        public ClientVersionHeader ClientVersion
        {
            get
            {
                return this.mClientVersion;
            }
            set
            {
                this.mClientVersion = value;
            }
        }
    }
}
