/*
 * Sets or clears the version and sku attributes of the supportedRuntime element in the startup
 * section, and is stored in XML as a supportedRuntime element. Apply edits the section's raw XML
 * rather than typed properties.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class StartupSectionRuntimeElementChange : IStartupSectionElementChange, IXmlSerializable
    {
        public String Version
        {
            get;
            set;
        }

        public String Sku
        {
            get;
            set;
        }

        public void Apply(ConfigurationSection startupSection)
        {
            XmlDocument currentSectionXmlDoc = new XmlDocument();
            // A section with no raw XML starts from an empty startup element, so the node lookups
            // below always find a root.
            currentSectionXmlDoc.LoadXml(startupSection.SectionInformation.GetRawXml() ?? "<startup />");

            // Only the first supportedRuntime element is edited; one is appended under startup
            // when none exists.
            XmlNode supportedRuntimeNode = currentSectionXmlDoc.SelectSingleNode("/startup/supportedRuntime") ??
                currentSectionXmlDoc.SelectSingleNode("/startup").AppendChild(currentSectionXmlDoc.CreateElement("supportedRuntime"));

            XmlAttribute versionAttribute = supportedRuntimeNode.Attributes["version"] ??
                supportedRuntimeNode.Attributes.Append(currentSectionXmlDoc.CreateAttribute("version"));

            XmlAttribute skuAttribute = supportedRuntimeNode.Attributes["sku"] ??
                supportedRuntimeNode.Attributes.Append(currentSectionXmlDoc.CreateAttribute("sku"));

            // Each attribute is first found or created, then removed when its property is null or
            // empty. Example: Version "v4.0" and Sku null on an empty section give
            // <startup><supportedRuntime version="v4.0" /></startup>.
            if (String.IsNullOrEmpty(Version))
                supportedRuntimeNode.Attributes.Remove(versionAttribute);
            else
                versionAttribute.Value = Version;

            if (String.IsNullOrEmpty(Sku))
                supportedRuntimeNode.Attributes.Remove(skuAttribute);
            else
                skuAttribute.Value = Sku;

            startupSection.SectionInformation.SetRawXml(currentSectionXmlDoc.InnerXml);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("supportedRuntime");
            // A missing attribute reads as null, which Apply treats like empty and WriteXml omits,
            // so absent values survive a round trip.
            Version = reader.GetAttribute("version");
            Sku = reader.GetAttribute("sku");
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("supportedRuntime");
            if (!String.IsNullOrEmpty(Version)) writer.WriteAttributeString("version", Version);
            if (!String.IsNullOrEmpty(Sku)) writer.WriteAttributeString("sku", Sku);
            writer.WriteEndElement();
        }
    }
}
