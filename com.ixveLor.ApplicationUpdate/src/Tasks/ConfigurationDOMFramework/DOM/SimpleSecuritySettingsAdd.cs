/*
 * Sets one simple security setting, chosen by a SimpleSecuritySettings value, on the
 * CustomConfig.WebServices3Section, and serializes that request as an Add element. Apply looks up
 * that section by exact type through ConfigUtil, so it has an effect only once
 * MSWebServices3SectionChange has put the section in place. With Overwrite the value is always
 * written. Otherwise it is written only while the current value still equals the declared default
 * for that setting.
 */
using System;
using Microsoft.Web.Services3.Configuration;
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM.Enums;
using CustomConfig = com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.CustomConfigurations.WebServices3Configuration;
using System.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SimpleSecuritySettingsAdd : ISecuritySectionNodeChange, System.Xml.Serialization.IXmlSerializable
    {
        #region Private properties

        private SimpleSecuritySettings _setting;
        private string _value;
        private bool _overwrite;

        #endregion

        #region Public properties

        public SimpleSecuritySettings Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // A null value is stored as an empty string, so Value never returns null.
                _value = value;
            }
        }

        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The default instance targets SimpleSecuritySettings.none with an empty value and no
        /// overwrite.
        /// </summary>
        public SimpleSecuritySettingsAdd()
            : this(SimpleSecuritySettings.none, string.Empty, false) { }

        public SimpleSecuritySettingsAdd(SimpleSecuritySettings setting, string value, bool overwrite)
        {
            Setting = setting;
            Value = value;
            Overwrite = overwrite;
        }

        #endregion

        #region Implementation of ISecuritySectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            CustomConfig.WebServices3Section section;
            // If the configuration holds no section of exactly this type, nothing is changed.
            if (ConfigUtil.TryGetConfigSection<CustomConfig.WebServices3Section>(configuration, out section))
            {
                if (Overwrite)
                {
                    section.Security[Setting].Value = Value.ToString();
                }
                else
                {
                    // The default comes from the element metadata of
                    // WebServicesConfiguration.SecurityConfiguration, looked up by the enum
                    // member's name. Each SimpleSecuritySettings name therefore has to match a
                    // property name there, and that element's value property supplies the
                    // DefaultValue.
                    ConfigurationElement elem = (ConfigurationElement)WebServicesConfiguration.SecurityConfiguration.ElementInformation.Properties[Setting.ToString()].Value;
                    PropertyInformation prop = elem.ElementInformation.Properties["value"];
                    // Values are compared as text. A setting still at its default is replaced,
                    // while one already changed to something else is kept.
                    if (section.Security[Setting].Value == prop.DefaultValue.ToString())
                        section.Security[Setting].Value = Value.ToString();
                }
            }
        }

        #endregion

        #region Implementation of IXmlSerializable

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadToDescendant("Add");

            // Enum.Parse expects the member name that WriteXml writes, and throws when the
            // attribute is missing or names no member.
            Setting = (SimpleSecuritySettings)Enum.Parse(typeof(SimpleSecuritySettings), reader.GetAttribute("setting"));
            Value = reader.GetAttribute("value");
            // A missing overwrite attribute converts to false.
            Overwrite = Convert.ToBoolean(reader.GetAttribute("overwrite"));
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Add");

            writer.WriteAttributeString("setting", Setting.ToString());
            writer.WriteAttributeString("value", Value);
            writer.WriteAttributeString("overwrite", Overwrite.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
