/*
 * Describes a change that removes a type from the SOAP extension importer types of the system.web
 * webServices configuration. It is stored in XML as a Remove element whose type attribute holds
 * the assembly-qualified name. Apply does nothing unless ConfigUtil finds the system.web section
 * group.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SoapExtensionImporterTypesRemove : ISoapExtensionImporterTypesSectionNodeChange, IXmlSerializable
    {
        public SoapExtensionImporterTypesRemove()
            : this(null)
        { }

        public SoapExtensionImporterTypesRemove(Type type)
        {
            this.Type = type;
        }

        private Type _type;
        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public void Apply(System.Configuration.Configuration configuration)
        {
            System.Web.Configuration.SystemWebSectionGroup sysWeb;
            if (ConfigUtil.TryGetConfigSectionGroup(configuration, out sysWeb))
            {
                // Remove receives a newly built TypeElement rather than one taken from the
                // collection, so the entry is located by the collection's own matching of this
                // element.
                System.Web.Services.Configuration.TypeElement typeElement = new System.Web.Services.Configuration.TypeElement(Type);
                sysWeb.WebServices.SoapExtensionImporterTypes.Remove(typeElement);
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("Remove");
            String typeName = reader.GetAttribute("type");
            if (typeName == null)
                throw new NotSupportedException("Could not find 'type' attribute on 'Remove' node");

            // Throws NotSupportedException when the attribute is missing or names a type that
            // cannot be resolved, so a bad entry stops reading instead of storing a null Type.
            Type type = Type.GetType(typeName);
            if (type == null)
                throw new NotSupportedException(String.Format("Could not resolve type {0}", typeName));

            Type = type;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Remove");
            writer.WriteAttributeString("type", Type.AssemblyQualifiedName);
            writer.WriteEndElement();
        }
    }
}
