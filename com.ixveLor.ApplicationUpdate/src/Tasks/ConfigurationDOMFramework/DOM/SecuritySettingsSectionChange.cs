/*
 * Groups security node changes that run as one child of an MSWebServices3SectionChange, and
 * applies them in list order. Each child is written inside a SecuritySectionNodeChange wrapper
 * with a type attribute naming its class, and ReadXml recreates the classes from those names. This
 * object sits inside an MSWebServices3SectionNodeChange wrapper, so reading stops at that
 * wrapper's end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Configuration;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class SecuritySettingsSectionChange : IMSWebServices3SectionNodeChange, IXmlSerializable
    {
        #region Private properties

        private IList<ISecuritySectionNodeChange> changes;

        #endregion

        #region Public properties

        public IList<ISecuritySectionNodeChange> Changes
        {
            get
            {
                // The list is created lazily, so Changes is always a usable, possibly empty list.
                if (changes == null)
                    changes = new List<ISecuritySectionNodeChange>();

                return changes;
            }
        }

        #endregion

        #region Implementation of IMSWebServices3SectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            // Each child looks up the WebServices3Section itself. They take effect only if the
            // parent MSWebServices3SectionChange has already put that section in place.
            foreach (ISecuritySectionNodeChange change in Changes)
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
            // Descends to the first SecuritySectionNodeChange wrapper inside this object's
            // element.
            reader.ReadToDescendant("SecuritySectionNodeChange");

            // Read through the security section children nodes
            do
            {
                // If we've got to the end of our container node, finish
                if (!reader.IsStartElement())
                {
                    if (reader.Name == "MSWebServices3SectionNodeChange")
                        break;

                    // Continue moves on through reader.Read(), so end tags of the inner wrappers
                    // are skipped. Only the end tag of the enclosing
                    // MSWebServices3SectionNodeChange wrapper stops the loop.
                    continue;
                }

                string typeName = reader.GetAttribute("type");
                // The name has no assembly part, so Type.GetType finds it only in the calling
                // assembly or mscorlib. If it is not found, CreateInstance throws.
                Type type = Type.GetType(typeName);

                ISecuritySectionNodeChange change = (ISecuritySectionNodeChange)Activator.CreateInstance(type);
                this.Changes.Add(change);
                change.ReadXml(reader);

            } while (reader.Read());
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (ISecuritySectionNodeChange change in Changes)
            {
                writer.WriteStartElement("SecuritySectionNodeChange");
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
