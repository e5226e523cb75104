/*
 * Removes one assembly from the compilation assemblies of the system.web section group and
 * serializes that request as a Remove element with an assembly attribute. Apply looks up the
 * SystemWebSectionGroup by exact type through ConfigUtil. It then searches for an entry whose text
 * equals Assembly.FullName ignoring case and removes it by its stored spelling. ReadXml turns the
 * attribute back into a loaded Assembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
    public class AssembliesRemove : IAssembliesSectionNodeChange, IXmlSerializable
    {
        #region Private properties

        private System.Reflection.Assembly _assembly;

        #endregion

        #region Public properties

        public Assembly Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Assembly starts as null and must be set before Apply or WriteXml read its FullName.
        /// </summary>
        public AssembliesRemove()
            : this((System.Reflection.Assembly)null) { }

        public AssembliesRemove(System.Reflection.Assembly assembly)
        {
            Assembly = assembly;
        }

        #endregion

        #region Implementation of IAssembliesSectionNodeChange

        public void Apply(System.Configuration.Configuration configuration)
        {
            SystemWebSectionGroup group;
            // Nothing changes unless the configuration holds a group whose runtime type is exactly
            // SystemWebSectionGroup.
            if (ConfigUtil.TryGetConfigSectionGroup<SystemWebSectionGroup>(configuration, out group))
            {
                string existing = null;

                // Loop through all existing assemblies. If we find a match for our current assembly then store the 
                // name in a local variable to be removed in the next step
                foreach (AssemblyInfo info in group.Compilation.Assemblies)
                {
                    // The comparison is on the full display name ignoring case, and the loop stops
                    // at the first match.
                    if (info.Assembly.ToLowerInvariant() == Assembly.FullName.ToLowerInvariant())
                    {
                        // Store name string
                        existing = info.Assembly;
                        break;
                    }
                }

                // Remove the assembly
                group.Compilation.Assemblies.Remove(existing); // Remove existing entry if it exists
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
            // Moves to the first Remove element below the current node, matching the element
            // written by WriteXml.
            reader.ReadToDescendant("Remove");

            string assemblyName = reader.GetAttribute("assembly");
            // A missing attribute raises NotSupportedException before Assembly.Load is called.
            if (assemblyName == null)
                throw new NotSupportedException("Could not find 'assembly' attribute on 'Remove' node");

            // The name is resolved in the reading process, so the assembly must be loadable there.
            Assembly resolvedAsm = Assembly.Load(assemblyName);
            if (resolvedAsm == null)
                throw new NotSupportedException(String.Format("Could not resolve assembly {0}", assemblyName));

            Assembly = resolvedAsm;
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Remove");
            writer.WriteAttributeString("assembly", Assembly.FullName);
            writer.WriteEndElement();
        }

        #endregion
    }
}
