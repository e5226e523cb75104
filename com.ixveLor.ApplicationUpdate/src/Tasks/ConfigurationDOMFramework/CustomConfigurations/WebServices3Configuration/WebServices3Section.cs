/*
 * Represents the microsoft.web.services3 section as an editable configuration section whose only
 * child is the security element. Both constructors set the section's declared type to the
 * assembly-qualified name of the WSE WebServicesConfiguration class. The second constructor copies
 * from a loaded WSE configuration object. It walks ElementInformation.Properties to the value
 * property of the defaultTtlInSeconds and timeToleranceInSeconds elements. It copies each value as
 * a string only when IsModified reports it was set explicitly, so settings left at their defaults
 * are not copied.
 */
using Microsoft.Web.Services3.Configuration;
using Microsoft.Web.Services3.Security.Configuration;
using System;
using System.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.CustomConfigurations.WebServices3Configuration
{
    public sealed class WebServices3Section : ConfigurationSection
    {
        /// <summary>
        /// Section name used when the section is looked up or added in a configuration file.
        /// </summary>
        private const string name = "microsoft.web.services3";

        ConfigurationProperty security = new ConfigurationProperty("security",
            typeof(SecurityElement),
            null,
            ConfigurationPropertyOptions.None);

        ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection();

        public WebServices3Section()
        {
            SectionInformation.Type = typeof(WebServicesConfiguration).AssemblyQualifiedName;
            properties.Add(security);
        }

        public WebServices3Section(WebServicesConfiguration msServicesConfig)
        {
            SectionInformation.Type = typeof(WebServicesConfiguration).AssemblyQualifiedName;

            SecurityConfiguration securityConfiguration = (SecurityConfiguration)msServicesConfig.ElementInformation.Properties["security"].Value;

            DefaultTtlConfigElement defaultTtlInSeconds = (DefaultTtlConfigElement)securityConfiguration.ElementInformation.Properties["defaultTtlInSeconds"].Value;
            PropertyInformation defaultTtlInSecondsValue = defaultTtlInSeconds.ElementInformation.Properties["value"];
            // Example: a source file with defaultTtlInSeconds value 300 yields the string "300"
            // here; if the source holds only the WSE default, this block is skipped.
            if (defaultTtlInSecondsValue.IsModified)
                Security[DOM.Enums.SimpleSecuritySettings.defaultTtlInSeconds].Value = defaultTtlInSecondsValue.Value.ToString();

            TimeToleranceConfigElement timeToleranceInSeconds = (TimeToleranceConfigElement)securityConfiguration.ElementInformation.Properties["timeToleranceInSeconds"].Value;
            PropertyInformation timeToleranceInSecondsValue = timeToleranceInSeconds.ElementInformation.Properties["value"];
            if (timeToleranceInSecondsValue.IsModified)
                Security[DOM.Enums.SimpleSecuritySettings.timeToleranceInSeconds].Value = timeToleranceInSecondsValue.Value.ToString();

            properties.Add(security);
        }

        public static string Name
        {
            get { return name; }
        }
        [ConfigurationProperty("security")]
        public SecurityElement Security
        {
            get { return (SecurityElement)this[security]; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }
    }
}
