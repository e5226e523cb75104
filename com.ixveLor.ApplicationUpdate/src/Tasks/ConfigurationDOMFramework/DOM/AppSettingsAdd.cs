/*
 * Describes one appSettings entry to add to a System.Configuration.Configuration and carries that
 * description through XML. Apply looks up the AppSettingsSection by exact type through ConfigUtil.
 * Depending on Overwrite, it either replaces the key or adds it only when the key is absent.
 * ReadXml and WriteXml use an Add element with key, value and overwrite attributes, and
 * AppSettingsSectionChange wraps and recreates that element.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AppSettingsAdd : IAppSettingsSectionNodeChange, IXmlSerializable
    {
        #region Private properties

        private string _key;
        private string _value;
        private bool _overwrite;

        #endregion

        #region Public properties

        public string Key
        {
            get { return _key; }
            // The setter turns null into an empty string, so Key never returns null; Value below
            // follows the same rule.
            set
            {
                if (value == null)
                    value = string.Empty;
                _key = value;
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (value == null)
                    value = string.Empty;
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
        /// The default instance has an empty key and value and does not overwrite, which is the
        /// state ReadXml starts from.
        /// </summary>
        public AppSettingsAdd()
            : this(string.Empty, string.Empty, false) { }

        public AppSettingsAdd(string key, string value, bool overwrite)
        {
            Key = key;
            Value = value;
            Overwrite = overwrite;
        }

        #endregion

        #region Implementation of IAppSettingsSectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            AppSettingsSection section;
            // If the configuration holds no section whose runtime type is exactly
            // AppSettingsSection, the method returns without changing anything.
            if (ConfigUtil.TryGetConfigSection<AppSettingsSection>(configuration, out section))
            {
                if (Overwrite)
                {
                    // Removing before adding leaves the key holding Value whether or not it was
                    // present before.
                    section.Settings.Remove(Key);
                    section.Settings.Add(Key, Value);
                }
                else
                {
                    bool exists = false;
                    // Keys are compared with ordinal string equality over the whole key list. A
                    // key that is already present keeps its current value.
                    foreach (string key in section.Settings.AllKeys)
                    {
                        if (key == Key)
                            exists = true;
                    }

                    if (!exists)
                        section.Settings.Add(Key, Value);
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

            Key = reader.GetAttribute("key");
            Value = reader.GetAttribute("value");
            // Convert.ToBoolean accepts the "True" and "False" text that WriteXml writes, and
            // yields false when the attribute is missing.
            Overwrite = Convert.ToBoolean(reader.GetAttribute("overwrite"));

        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Add");

            writer.WriteAttributeString("key", Key);
            writer.WriteAttributeString("value", Value);
            writer.WriteAttributeString("overwrite", Overwrite.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
