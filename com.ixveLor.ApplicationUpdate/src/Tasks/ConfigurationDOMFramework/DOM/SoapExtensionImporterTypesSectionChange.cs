/*
 * Groups SOAP extension importer type changes so they are read, written and applied as one section
 * change. Each child is written inside a SoapExtensionImporterTypesSectionNodeChange wrapper whose
 * type attribute names the concrete class. ReadXml creates that class by reflection and hands the
 * reader to it. Apply runs the children in list order against the same configuration, so later
 * entries act on what earlier ones changed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SoapExtensionImporterTypesSectionChange : IConfigurationSectionChange, IXmlSerializable
    {
        private IList<ISoapExtensionImporterTypesSectionNodeChange> changes;
        public IList<ISoapExtensionImporterTypesSectionNodeChange> Changes
        {
            get
            {
                // The list is created on first access, so Changes is never null and ReadXml can
                // add to it directly.
                if (changes == null)
                    changes = new List<ISoapExtensionImporterTypesSectionNodeChange>();

                return changes;
            }
        }

        public void Apply(System.Configuration.Configuration configuration)
        {
            foreach (ISoapExtensionImporterTypesSectionNodeChange change in Changes)
                change.Apply(configuration);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("SoapExtensionImporterTypesSectionNodeChange");
            // The loop stops at the ConfigurationSectionChange end tag or when input runs out;
            // each child type needs a parameterless constructor for Activator.CreateInstance.
            do
            {
                if (reader.IsStartElement())
                {
                    String typeName = reader.GetAttribute("type");
                    Type type = Type.GetType(typeName);
                    ISoapExtensionImporterTypesSectionNodeChange change = (ISoapExtensionImporterTypesSectionNodeChange)Activator.CreateInstance(type);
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
            foreach (ISoapExtensionImporterTypesSectionNodeChange change in Changes)
            {
                writer.WriteStartElement("SoapExtensionImporterTypesSectionNodeChange");
                // The type is written as Namespace.Name without an assembly, so ReadXml's
                // Type.GetType finds it only in the executing assembly or mscorlib.
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
