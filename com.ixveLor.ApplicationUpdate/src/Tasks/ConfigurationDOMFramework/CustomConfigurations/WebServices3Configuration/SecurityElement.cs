/*
 * Models the security child of the WS3 section as a configuration element with two child elements,
 * each a SimpleValueElement holding one string value. The constructor registers both
 * ConfigurationProperty objects in an instance-level collection, and the Properties override
 * returns that collection. Both the typed getters and the enum indexer resolve their children
 * through it. Callers reach a setting by enum value, for example
 * Security[SimpleSecuritySettings.defaultTtlInSeconds].Value.
 */
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM.Enums;
using System.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.CustomConfigurations.WebServices3Configuration
{
    public class SecurityElement : ConfigurationElement
    {
        ConfigurationProperty defaultTtlInSeconds = new ConfigurationProperty(
            "defaultTtlInSeconds",
            typeof(SimpleValueElement),
            null,
            ConfigurationPropertyOptions.None);

        ConfigurationProperty timeToleranceInSeconds = new ConfigurationProperty(
            "timeToleranceInSeconds",
            typeof(SimpleValueElement),
            null,
            ConfigurationPropertyOptions.None);

        ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection();

        public SecurityElement()
        {
            properties.Add(defaultTtlInSeconds);
            properties.Add(timeToleranceInSeconds);
        }

        /// <summary>
        /// Maps an enum value to its child element; none and any value other than the two named
        /// settings give null, so callers must check before reading Value.
        /// </summary>
        public SimpleValueElement this[SimpleSecuritySettings setting]
        {
            get
            {
                switch (setting)
                {
                    case SimpleSecuritySettings.defaultTtlInSeconds:
                        return DefaultTtlInSeconds;
                    case SimpleSecuritySettings.timeToleranceInSeconds:
                        return TimeToleranceInSeconds;
                    case SimpleSecuritySettings.none:
                        return null;
                    default:
                        return null;
                }
            }
        }

        [ConfigurationProperty("defaultTtlInSeconds")]
        public SimpleValueElement DefaultTtlInSeconds
        {
            get { return (SimpleValueElement)this[defaultTtlInSeconds]; }
        }

        [ConfigurationProperty("timeToleranceInSeconds")]
        public SimpleValueElement TimeToleranceInSeconds
        {
            get { return (SimpleValueElement)this[timeToleranceInSeconds]; }
        }

        /// <summary>
        /// Returning this collection instead of the base one makes the base class see exactly the
        /// two properties added in the constructor.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }
    }
}
