/*
 * Serializes the data for a configuration change task by hand. The config file name is written as
 * an attribute, and each change as a ConfigurationSectionChange element whose type attribute names
 * the change class. Reading creates each change by reflection from that attribute and lets the
 * change read its own content. Every change type therefore needs a public parameterless
 * constructor and matching ReadXml and WriteXml.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    /// <summary>
    /// This IXmlSerializable implementation needs to be implemented manually since 
    /// the serialization framework doesn't handle the underlying IList isn't serializable.
    /// </summary>
    public class ConfigurationChangeTaskData : IXmlSerializable
    {
        public string ConfigFileName
        {
            get { return this.configFileName; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                this.configFileName = value;
            }
        }

        /// <summary>
        /// Created on first access, so callers never get null; ReadXml adds to whatever the list
        /// already holds.
        /// </summary>
        public IList<IConfigurationSectionChange> ConfigurationChanges
        {
            get
            {
                if (this.configurationChanges == null)
                {
                    this.configurationChanges = new List<IConfigurationSectionChange>();
                }
                return this.configurationChanges;
            }
        }

        string configFileName;
        IList<IConfigurationSectionChange> configurationChanges;

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            this.ConfigFileName = reader.GetAttribute("configFile");
            // The loop then walks forward with Read and treats every start element it reaches as a
            // change, so each change's ReadXml must leave the reader past its own content. Reading
            // stops at an end tag named ConfigurationChange.
            reader.ReadToDescendant("ConfigurationSectionChange");
            do
            {
                if (!reader.IsStartElement())
                {
                    if (reader.Name == "ConfigurationChange")
                    {
                        return;
                    }
                }
                else
                {
                    string changeTypeName = reader.GetAttribute("type");
                    // Type.GetType returns null for an unknown name, and Activator.CreateInstance
                    // then throws ArgumentNullException.
                    Type changeType = Type.GetType(changeTypeName);
                    IConfigurationSectionChange sectionChange = (IConfigurationSectionChange)Activator.CreateInstance(changeType);
                    this.ConfigurationChanges.Add(sectionChange);
                    sectionChange.ReadXml(reader);
                }
            }
            while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("configFile", this.ConfigFileName);
            foreach (IConfigurationSectionChange change in this.ConfigurationChanges)
            {
                writer.WriteStartElement("ConfigurationSectionChange");
                // Writes namespace and class name only, the form ReadXml passes to Type.GetType.
                writer.WriteAttributeString("type", string.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
