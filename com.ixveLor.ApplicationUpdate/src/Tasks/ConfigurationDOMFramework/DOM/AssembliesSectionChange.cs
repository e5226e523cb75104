/*
 * Holds a list of compilation-assembly node changes, such as AssembliesAdd and AssembliesRemove,
 * and applies them in list order. Each change is written inside an AssembliesSectionNodeChange
 * wrapper whose type attribute names its class. ReadXml recreates the class from that name and
 * lets the object read its own child element. Because the children load assemblies while reading,
 * deserialization already requires those assemblies to be loadable.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AssembliesSectionChange : IConfigurationSectionChange, IXmlSerializable
    {
        #region Private properties

        private IList<IAssembliesSectionNodeChange> changes;

        #endregion

        #region Public properties

        public IList<IAssembliesSectionNodeChange> Changes
        {
            get
            {
                // The list is created lazily, so Changes is never null and can be filled directly.
                if (changes == null)
                    changes = new List<IAssembliesSectionNodeChange>();

                return changes;
            }
        }

        #endregion

        #region Implementation of IConfigurationSectionChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            // Changes run in list order, so a Remove after an Add of the same assembly leaves it
            // absent.
            foreach (IAssembliesSectionNodeChange change in Changes)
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
            // Jumps to the first wrapper. The loop then processes it and any following wrappers.
            reader.ReadToDescendant("AssembliesSectionNodeChange");

            // Read through the Assemblies section children nodes
            do
            {
                // If we've got to the end of our container node, finish
                if (!reader.IsStartElement())
                {
                    if (reader.Name == "ConfigurationSectionChange")
                        break;

                    // Continue lands on reader.Read(), stepping past end tags and nested nodes.
                    // Only the end tag named ConfigurationSectionChange ends the loop before the
                    // input is exhausted.
                    continue;
                }

                string typeName = reader.GetAttribute("type");
                // A Namespace.Name string without an assembly part resolves only in the calling
                // assembly or mscorlib. A null result makes Activator.CreateInstance throw.
                Type type = Type.GetType(typeName);

                IAssembliesSectionNodeChange change = (IAssembliesSectionNodeChange)Activator.CreateInstance(type);
                this.Changes.Add(change);
                change.ReadXml(reader);

            } while (reader.Read());
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (IAssembliesSectionNodeChange change in Changes)
            {
                writer.WriteStartElement("AssembliesSectionNodeChange");
                writer.WriteAttributeString("type", String.Format("{0}.{1}", change.GetType().Namespace, change.GetType().Name));
                change.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
