/*
 * Describes one manifest entry: a name, version and path read from an Assembly element, plus the
 * assemblies it requires, taken from the element's Requires child when it has one. Deserialize
 * validates the element through AssemblyDescription.Deserialize, copies the three values into a
 * new instance, then adds each required entry to Requires.
 */
using System;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for ApplicationUpdaterManifestAssemblyDescription.
	/// </summary>
	public class ApplicationUpdaterManifestAssemblyDescription : AssemblyDescription
	{
		#region Member Variables
		/// <summary>
		/// Initialised here so Requires is never null; an entry with no Requires element keeps an
		/// empty collection, which Compare in the manifest treats as having no dependencies.
		/// </summary>
		private AssemblyDescriptionCollection _requires = new AssemblyDescriptionCollection();
		#endregion

		#region Constructors
		public ApplicationUpdaterManifestAssemblyDescription()
		{
		}
		public ApplicationUpdaterManifestAssemblyDescription(string name, string version, string path) : base(name, version, path)
		{
		}
		#endregion

		#region Public Properties
		public AssemblyDescriptionCollection Requires
		{
			get
			{
				return _requires;
			}
		}
		#endregion

		#region Public Static Methods
		public static ApplicationUpdaterManifestAssemblyDescription Deserialize(XmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node", "Mandatory parameter not supplied.");
			}
			AssemblyDescription assemblyDescription = AssemblyDescription.Deserialize(node);
			ApplicationUpdaterManifestAssemblyDescription manifestAssemblyDescription = null;
			manifestAssemblyDescription = new ApplicationUpdaterManifestAssemblyDescription(assemblyDescription.Name, assemblyDescription.Version, assemblyDescription.Path);
			// Only the first Requires child is read. Its element children are parsed as Assembly
			// nodes, and a repeated name and version among them makes the collection's Add throw.
			XmlNode requiresNodes = node.SelectSingleNode("Requires");
			if (requiresNodes != null)
			{
				AssemblyDescriptionCollection requiredAssemblies = AssemblyDescriptionCollection.Deserialize(requiresNodes.ChildNodes);
				foreach(AssemblyDescription requiresAssembly in requiredAssemblies)
				{
					manifestAssemblyDescription.Requires.Add(requiresAssembly);
				}
			}
			return manifestAssemblyDescription;
		}
		#endregion
	}
}
