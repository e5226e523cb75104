/*
 * Makes sure the configuration holds a CustomConfig.WebServices3Section, then applies a list of
 * nested node changes. Each nested change is serialized inside an MSWebServices3SectionNodeChange
 * wrapper. Apply replaces an existing WebServicesConfiguration section with a WebServices3Section
 * built from it, or adds a new one when none exists. Children such as
 * SecuritySettingsSectionChange can then find that section through ConfigUtil's exact type match.
 * Because of this, the section must be in place before the children run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using Microsoft.Web.Services3.Configuration;
using CustomConfig = com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.CustomConfigurations.WebServices3Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class MSWebServices3SectionChange : IConfigurationSectionChange, IXmlSerializable
    {
        #region Private properties

        private IList<IMSWebServices3SectionNodeChange> changes;

        #endregion

        #region Public properties

        public IList<IMSWebServices3SectionNodeChange> Changes
        {
            get
            {
                // The list is created on first access, so Changes never returns null.
                if (changes == null)
                    changes = new List<IMSWebServices3SectionNodeChange>();

                return changes;
            }
        }

        #endregion

        #region Implementation of IConfigurationSectionChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            // Need to check whether or not the configSection is registered, we will have to update this manually if not
            WebServicesConfiguration section;
            CustomConfig.WebServices3Section newSection;
            // Only a section whose runtime type is exactly WebServicesConfiguration matches, so an
            // already replaced WebServices3Section does not match here.
            if (ConfigUtil.TryGetConfigSection<WebServicesConfiguration>(configuration, out section))
            {
                // If the section exists then replace the instance of this section
                newSection = new CustomConfig.WebServices3Section(section);
                // The old section is removed under its own name before the replacement is added,
                // so the configuration ends up holding only the new section.
                configuration.Sections.Remove(section.SectionInformation.Name);
                configuration.Sections.Add(CustomConfig.WebServices3Section.Name, newSection);
            }
            else
            {
                // If the section is not defined in the configuration, then register and add it.
                newSection = new CustomConfig.WebServices3Section();
                // With no existing section, a default-constructed replacement is added under
                // WebServices3Section.Name.
                configuration.Sections.Add(CustomConfig.WebServices3Section.Name, newSection);
            }

            // Each child runs after the replacement, against a configuration that now holds the
            // new section.
            foreach (IMSWebServices3SectionNodeChange change in Changes)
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
            reader.ReadToDescendant("MSWebServices3SectionNodeChange");

            // Read through the MSWebServices3 section children nodes
            do
            {
                // If we've got to the end of our container node, finish
                if (!reader.IsStartElement())
                {
                    // Continue jumps to reader.Read(), skipping end tags and nested content. The
                    // end tag named ConfigurationSectionChange, expected on the enclosing element,
                    // stops the loop.
                    if (reader.Name == "ConfigurationSectionChange")
                        break;

                    continue;
                }

                string typeName = reader.GetAttribute("type");
                // The Namespace.Name text written by WriteXml resolves only in the calling
                // assembly or mscorlib. Otherwise null is returned and CreateInstance throws.
                Type type = Type.GetType(typeName);

                IMSWebServices3SectionNodeChange change = (IMSWebServices3SectionNodeChange)Activator.CreateInstance(type);
                this.Changes.Add(change);
                change.ReadXml(reader);

            } while (reader.Read());
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (IMSWebServices3SectionNodeChange change in Changes)
            {
                writer.WriteStartElement("MSWebServices3SectionNodeChange");
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
