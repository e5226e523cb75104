/*
 * Wraps a single string attribute named value as a configuration element, used as the child type
 * for each security setting.
 */
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM.Enums;
using System.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.CustomConfigurations.WebServices3Configuration
{
    public class SimpleValueElement : ConfigurationElement
    {
        ConfigurationProperty value = new ConfigurationProperty(
            "value",
            typeof(string),
            null,
            ConfigurationPropertyOptions.None);

        ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection();

        public SimpleValueElement()
        {
            properties.Add(value);
        }

        [ConfigurationProperty("value")]
        public string Value
        {
            get { return (string)this[value]; }
            // Inside this setter the keyword value is the incoming string, so the field of the
            // same name must be reached as this.value; a null input is stored as an empty string.
            set
            {
                if (value == null)
                    value = string.Empty;
                this[this.value] = value;
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }
    }
}
