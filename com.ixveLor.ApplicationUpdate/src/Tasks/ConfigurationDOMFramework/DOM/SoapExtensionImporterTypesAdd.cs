/*
 * Describes a change that registers a type among the SOAP extension importer types of the
 * system.web webServices configuration. It is stored in XML as an Add element with type and
 * overwrite attributes. Apply acts only when ConfigUtil finds the system.web section group. The
 * parameterless constructor leaves Type null and Overwrite false, so the object can be created by
 * Activator and then filled by ReadXml.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SoapExtensionImporterTypesAdd : ISoapExtensionImporterTypesSectionNodeChange, IXmlSerializable
    {
        public SoapExtensionImporterTypesAdd()
            : this(null, false)
        { }

        public SoapExtensionImporterTypesAdd(Type type, bool overwrite)
        {
            Type = type;
            Overwrite = overwrite;
        }

        private Type _type;
        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private bool _overwrite;
        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        public void Apply(System.Configuration.Configuration configuration)
        {
            System.Web.Configuration.SystemWebSectionGroup sysWeb;
            if (ConfigUtil.TryGetConfigSectionGroup(configuration, out sysWeb))
            {
                // With Overwrite set, the element is added without checking for an existing entry.
                // Otherwise the loop below adds it only when no listed element has the same Type.
                // Example: if Type is already listed and Overwrite is false, exist becomes true
                // and nothing is added.
                if (Overwrite)
                {
                    System.Web.Services.Configuration.TypeElement typeElement = new System.Web.Services.Configuration.TypeElement(Type);
                    sysWeb.WebServices.SoapExtensionImporterTypes.Add(typeElement);
                }
                else
                {
                    bool exist = false;
                    foreach (System.Web.Services.Configuration.TypeElement element in sysWeb.WebServices.SoapExtensionImporterTypes)
                        if (element.Type == Type)
                            exist = true;

                    if (!exist)
                    {
                        System.Web.Services.Configuration.TypeElement typeElement = new System.Web.Services.Configuration.TypeElement(Type);
                        sysWeb.WebServices.SoapExtensionImporterTypes.Add(typeElement);
                    }
                }
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadToDescendant("Add");
            String typeName = reader.GetAttribute("type");
            if (typeName == null)
                throw new NotSupportedException("Could not find 'type' attribute on 'Add' node");

            // Type.GetType resolves a name without an assembly part only from the executing
            // assembly or mscorlib, which is why WriteXml emits AssemblyQualifiedName.
            Type type = Type.GetType(typeName);
            if (type == null)
                throw new NotSupportedException(String.Format("Could not resolve type {0}", typeName));

            Type = type;
            // Convert.ToBoolean returns false for a missing attribute and throws FormatException
            // for text other than true or false, ignoring case.
            Overwrite = Convert.ToBoolean(reader.GetAttribute("overwrite"));
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Add");
            writer.WriteAttributeString("type", Type.AssemblyQualifiedName);
            writer.WriteAttributeString("overwrite", Overwrite.ToString());
            writer.WriteEndElement();
        }
    }
}
