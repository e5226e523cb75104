/*
 * Describes a change that resets one WSE security setting to its default, stored in XML as a
 * Remove element with a setting attribute. Apply acts only when ConfigUtil finds a
 * WebServices3Section in the given configuration.
 */
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM.Enums;
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SimpleSecuritySettingsRemove : ISecuritySectionNodeChange, IXmlSerializable
    {
        public SimpleSecuritySettingsRemove()
            : this(SimpleSecuritySettings.none)
        { }

        public SimpleSecuritySettingsRemove(SimpleSecuritySettings setting)
        {
            this.Setting = setting;
        }

        private SimpleSecuritySettings _setting;
        public SimpleSecuritySettings Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        public void Apply(System.Configuration.Configuration configuration)
        {
            CustomConfigurations.WebServices3Configuration.WebServices3Section ws3conf;
            if (ConfigUtil.TryGetConfigSection(configuration,
                out ws3conf))
            {
                // The enum name is used as the WSE property name, so each SimpleSecuritySettings
                // member applied here must be spelled exactly like a child element of the WSE
                // security configuration, such as defaultTtlInSeconds.
                ConfigurationElement micsoft = (ConfigurationElement)((ConfigurationElement)Microsoft.Web.Services3.Configuration.WebServicesConfiguration.SecurityConfiguration).ElementInformation.Properties[Setting.ToString()].Value;
                PropertyInformation value = micsoft.ElementInformation.Properties["value"];
                // Writing the WSE DefaultValue into our section, rather than dropping the entry,
                // is what makes this removal restore the default.
                ws3conf.Security[Setting].Value = value.DefaultValue.ToString();
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("Remove");
            // Parsing is case-sensitive; an unknown name makes Enum.Parse throw, and a missing
            // attribute passes null, which also throws.
            Setting = (SimpleSecuritySettings)Enum.Parse(typeof(SimpleSecuritySettings), reader.GetAttribute("setting"), false);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Remove");
            writer.WriteAttributeString("setting", Setting.ToString());
            writer.WriteEndElement();
        }
    }
}
