/*
 * Adds one assembly reference to the compilation assemblies of the system.web section group and
 * serializes that request as an Add element. Apply looks up the SystemWebSectionGroup by exact
 * type through ConfigUtil and searches its entries by full name. It then either replaces a match
 * or adds only when nothing matches, depending on Overwrite. ReadXml loads the named assembly so
 * the object holds a live Assembly, and WriteXml writes back its FullName.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AssembliesAdd : IAssembliesSectionNodeChange, System.Xml.Serialization.IXmlSerializable
    {
        #region Private properties

        private System.Reflection.Assembly _assembly;
        private bool _overwrite;

        #endregion

        #region Public properties

        public Assembly Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Assembly starts as null here. It must be set directly or through ReadXml before Apply or
        /// WriteXml read Assembly.FullName.
        /// </summary>
        public AssembliesAdd()
            : this((System.Reflection.Assembly)null, false) { }

        public AssembliesAdd(System.Reflection.Assembly assembly, bool overwrite)
        {
            Assembly = assembly;
            Overwrite = overwrite;
        }

        #endregion

        #region Implementation of IAssembliesSectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            SystemWebSectionGroup group;
            // Only a group whose runtime type is exactly SystemWebSectionGroup is found. Otherwise
            // Apply does nothing.
            if (ConfigUtil.TryGetConfigSectionGroup<SystemWebSectionGroup>(configuration, out group))
            {
                // Setting the assembly info to null in the event that we don't find an instance of the assembly info in our loop.
                string existing = null;

                foreach (AssemblyInfo info in group.Compilation.Assemblies)
                {
                    // An entry matches only if its whole display name equals FullName ignoring
                    // case, so an entry with a different version or only a short name counts as
                    // absent.
                    if (info.Assembly.ToLowerInvariant() == Assembly.FullName.ToLowerInvariant())
                    {
                        // The entry's own spelling is kept because it is what the collection's
                        // Remove is given below.
                        existing = info.Assembly;
                        break;
                    }
                }

                if (Overwrite)
                {
                    // The fresh entry uses Assembly.FullName, so after an overwrite the stored
                    // text is the exact full name even if the old entry differed in case.
                    AssemblyInfo add = new AssemblyInfo(Assembly.FullName);
                    
                    if(existing != null)
                        group.Compilation.Assemblies.Remove(existing); // Remove existing entry if it exists

                    // Add self to the now definitely empty spot
                    group.Compilation.Assemblies.Add(add);
                }
                else
                {
                    // Without Overwrite, an assembly that is already listed is left exactly as it
                    // is.
                    if(existing == null)
                    {
                        // If the assembly doesn't exist yet add the assembly
                        AssemblyInfo add = new AssemblyInfo(Assembly.FullName);
                        group.Compilation.Assemblies.Add(add);

                    }
                }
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
            reader.ReadToDescendant("Add");

            // The assembly attribute is required. Its absence raises NotSupportedException before
            // any loading is tried.
            string assemblyName = reader.GetAttribute("assembly");
            if (assemblyName == null)
                throw new NotSupportedException("Could not find 'assembly' attribute on 'Add' node");

            // Assembly.Load resolves the name in the process that reads the XML, so the referenced
            // assembly has to be loadable there.
            Assembly resolvedAsm = Assembly.Load(assemblyName);
            if (resolvedAsm == null)
                throw new NotSupportedException(String.Format("Could not resolve assembly {0}", assemblyName));

            Assembly = resolvedAsm;
            // A missing overwrite attribute converts to false.
            Overwrite = Convert.ToBoolean(reader.GetAttribute("overwrite"));
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Add");
            
            writer.WriteAttributeString("assembly", Assembly.FullName);
            writer.WriteAttributeString("overwrite", Overwrite.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
