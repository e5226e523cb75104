/*
 * Holds a list of appSettings node changes and applies them in list order against the same
 * configuration. Each change is serialized inside an AppSettingsSectionNodeChange wrapper whose
 * type attribute names the concrete class. On reading, that name is resolved and instantiated, and
 * the new object reads its own child element. Any IAppSettingsSectionNodeChange class with a
 * public parameterless constructor can therefore appear in the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AppSettingsSectionChange : IConfigurationSectionChange, IXmlSerializable
    {
        #region Private properties

        private IList<IAppSettingsSectionNodeChange> changes;

        #endregion

        #region Public properties

        public IList<IAppSettingsSectionNodeChange> Changes
        {
            get
            {
                // The list is created on first access, so a new or deserialized object always
                // exposes an empty, writable list.
                if (changes == null)
                    changes = new List<IAppSettingsSectionNodeChange>();

                return changes;
            }
        }

        #endregion

        #region Implementation of IConfigurationSectionChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            // Later changes see the effects of earlier ones. For example, an Add followed by a
            // Remove of the same key leaves the key absent.
            foreach (IAppSettingsSectionNodeChange change in Changes)
            {
                change.Apply(configuration);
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
            // Skips to the first wrapper element. The loop below then handles that wrapper and
            // every following one.
            reader.ReadToDescendant("AppSettingsSectionNodeChange");

            // Read through the AppSettings section children nodes
            do
            {
                // If we've got to the end of our container node, finish
                if (!reader.IsStartElement())
                {
                    if (reader.Name == "ConfigurationSectionChange")
                        break;

                    // In a do-while, continue jumps to reader.Read(), so end tags and nested
                    // content are stepped over. Only an end tag named ConfigurationSectionChange,
                    // expected to close the enclosing element, stops the loop early. Otherwise the
                    // loop ends when the input runs out.
                    continue;
                }

                string typeName = reader.GetAttribute("type");
                // Type.GetType with a namespace-qualified name and no assembly part searches the
                // calling assembly and mscorlib, which matches the Namespace.Name form written
                // below. An unresolved name gives null, and Activator.CreateInstance then throws.
                Type type = Type.GetType(typeName);

                IAppSettingsSectionNodeChange change = (IAppSettingsSectionNodeChange)Activator.CreateInstance(type);
                this.Changes.Add(change);
                change.ReadXml(reader);

            } while (reader.Read());
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (IAppSettingsSectionNodeChange change in Changes)
            {
                writer.WriteStartElement("AppSettingsSectionNodeChange");
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
