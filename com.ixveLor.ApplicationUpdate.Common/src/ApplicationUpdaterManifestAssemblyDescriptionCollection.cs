/*
 * Builds a typed collection of manifest entries from XML. The XmlNodeList overload keeps only
 * element nodes and passes them on as an array, and the array overload parses each node with
 * ApplicationUpdaterManifestAssemblyDescription.Deserialize, so each entry carries its Requires
 * list. Both hide the base Deserialize methods with new, so they are chosen only when called
 * through this type.
 */
using System;
using System.Collections;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for ApplicationUpdaterManifestAssemblyDescriptionCollection.
	/// </summary>
	public class ApplicationUpdaterManifestAssemblyDescriptionCollection : AssemblyDescriptionCollection
	{
		#region Properties
		/// <summary>
		/// Hides the base indexer; yields null rather than throwing if the stored item is a plain
		/// AssemblyDescription.
		/// </summary>
		public new ApplicationUpdaterManifestAssemblyDescription this[int index]
		{
			get
			{
				return List[index] as ApplicationUpdaterManifestAssemblyDescription;
			}
		}
		#endregion
		#region Static Methods
		public new static ApplicationUpdaterManifestAssemblyDescriptionCollection Deserialize(XmlNodeList nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter not supplied.");
			}
			// Filtering out comments and whitespace matters because the array overload passes
			// every node to Deserialize, which throws on anything not named Assembly.
			ArrayList nodeArray = new ArrayList(nodes.Count);
			for (int i = 0; i < nodes.Count; ++i)
			{
				if (nodes[i].NodeType == XmlNodeType.Element)
				{
					nodeArray.Add(nodes[i]);
				}
			}
			return Deserialize((XmlNode[])nodeArray.ToArray(typeof(XmlNode)));
		}
		public new static ApplicationUpdaterManifestAssemblyDescriptionCollection Deserialize(XmlNode[] nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter cannot be null.");
			}
			ApplicationUpdaterManifestAssemblyDescriptionCollection assemblyDescriptions = new ApplicationUpdaterManifestAssemblyDescriptionCollection();
			foreach(XmlNode node in nodes)
			{
				// Add keeps the base duplicate check on name and version, so two manifest entries
				// with the same name and version throw.
				assemblyDescriptions.Add(ApplicationUpdaterManifestAssemblyDescription.Deserialize(node));
			}
			return assemblyDescriptions;
		}
		#endregion
	}
}
