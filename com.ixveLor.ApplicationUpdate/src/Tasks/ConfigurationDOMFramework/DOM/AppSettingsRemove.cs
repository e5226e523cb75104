/*
 * Describes the removal of one appSettings key and serializes it as a Remove element with a key
 * attribute. Apply looks up the AppSettingsSection by exact type through ConfigUtil and removes
 * the key from its settings. If that section is absent, Apply does nothing.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AppSettingsRemove : IAppSettingsSectionNodeChange, IXmlSerializable
    {
        #region Private properties

        private string _key;

        #endregion

        #region Public properties

        public string Key
        {
            get { return _key; }
            set
            {
                // A null key is stored as an empty string, so Key never returns null.
                if (value == null)
                    value = string.Empty;
                _key = value;
            }
        }

        #endregion

        #region Constructors

        public AppSettingsRemove() : this(string.Empty) {}

        public AppSettingsRemove(string key) 
        {
            Key = key;
        }

        #endregion

        #region Implementation of IAppSettingsSectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            AppSettingsSection section;
            // Only a section whose runtime type is exactly AppSettingsSection is found. Otherwise
            // the configuration is left untouched.
            if (ConfigUtil.TryGetConfigSection<AppSettingsSection>(configuration, out section))
            {
                section.Settings.Remove(Key);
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
            // Moves to the first Remove element below the current node before reading its key
            // attribute, which is the element that WriteXml produces.
            reader.ReadToDescendant("Remove");

            Key = reader.GetAttribute("key");
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Remove");
            writer.WriteAttributeString("key", Key);
            writer.WriteEndElement();
        }

        #endregion
    }
}
