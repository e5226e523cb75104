/*
 * Groups changes to the startup section so they are read, written and applied as one unit. Apply
 * fetches the startup section once and passes that same section object to every child in list
 * order. Each child is written inside a StartupSectionElementChange wrapper whose type attribute
 * gives Namespace.Name. ReadXml instantiates that type by reflection and lets it read its own
 * content.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class StartupSectionChange : IConfigurationSectionChange, IXmlSerializable
    {
        private IList<IStartupSectionElementChange> _changes;
        public IList<IStartupSectionElementChange> Changes
        {
            get
            {
                // Lazy creation keeps Changes non-null for both ReadXml and Apply.
                if (_changes == null)
                    _changes = new List<IStartupSectionElementChange>();

                return _changes;
            }
        }

        public void Apply(System.Configuration.Configuration configuration)
        {
            ConfigurationSection startupSection = configuration.GetSection("startup");
            foreach (IStartupSectionElementChange change in Changes)
                change.Apply(startupSection);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("StartupSectionElementChange");
            // Reading ends at the ConfigurationSectionChange end tag or at end of input. A type
            // name that cannot be resolved makes Type.GetType return null, and CreateInstance then
            // throws.
            do
            {
                if (reader.IsStartElement())
                {
                    String typeName = reader.GetAttribute("type");
                    IStartupSectionElementChange change = (IStartupSectionElementChange)Activator.CreateInstance(Type.GetType(typeName));
                    Changes.Add(change);
                    change.ReadXml(reader);
                }
                else if (reader.Name == "ConfigurationSectionChange")
                    break;
            }
            while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (IStartupSectionElementChange change in Changes)
            {
                writer.WriteStartElement("StartupSectionElementChange");
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
