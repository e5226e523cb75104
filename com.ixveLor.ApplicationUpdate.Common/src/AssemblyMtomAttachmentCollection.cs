/*
 * A typed list of AssemblyMtomAttachment objects on CollectionBase, shaped like
 * AssemblyDescriptionCollection. Add rejects an attachment equal by name and version to one
 * already held, ContainsName looks at names alone, and static helpers parse XML Assembly elements
 * and convert to and from arrays.
 */
using System;
using System.Collections;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for AssemblyMtomAttachmentCollection.
	/// </summary>
	public class AssemblyMtomAttachmentCollection : CollectionBase
	{
		#region Properties
		/// <summary>
		/// Returns null if the stored item is not an AssemblyMtomAttachment.
		/// </summary>
		public AssemblyMtomAttachment this[int index]
		{
			get
			{
				return List[index] as AssemblyMtomAttachment;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Equality is by name and version, so an attachment with the same name and version but
		/// other bytes is refused with ArgumentException.
		/// </summary>
		public int Add(AssemblyMtomAttachment assembly)
		{
			if (this.Contains(assembly))
			{
				throw new ArgumentException("An identical Assembly already exists in the collection.", "assemblyDescription");
			}
			return List.Add(assembly);
		}
		/// <summary>
		/// Uses AssemblyMtomAttachment.Equals, so bytes and path play no part.
		/// </summary>
		public bool Contains(AssemblyMtomAttachment assembly)
		{
			return List.Contains(assembly);
		}
		/// <summary>
		/// A null or empty name throws; any version with the given name counts as a match.
		/// </summary>
		public bool ContainsName(string assemblyName)
		{
			if (assemblyName == null)
			{
				throw new ArgumentNullException("assemblyName", "Mandatroy parameter cannot be null.");
			}
			if (assemblyName == string.Empty)
			{
				throw new ArgumentException("An assembly cannot have the name string.Empty.", "assemblyName");
			}
						
			foreach(AssemblyMtomAttachment asmMtomAttachment in this)
			{
				if (asmMtomAttachment.Name == assemblyName)
				{
					return true;
				}
			}
			return false;
		}
		public void Remove(AssemblyMtomAttachment assembly)
		{
			List.Remove(assembly);
		}
		#endregion
		#region Static Methods

		public static AssemblyMtomAttachmentCollection Deserialize(XmlNodeList nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter not supplied.");
			}
			// Element filtering keeps comments and whitespace away from
			// AssemblyMtomAttachment.Deserialize, which would reject them as not being Assembly
			// nodes.
			ArrayList elementNodes = new ArrayList();
			for (int i = 0; i < nodes.Count; ++i)
			{
				if (nodes[i].NodeType == XmlNodeType.Element)
				{
					elementNodes.Add(nodes[i]);
				}
			}
			XmlNode[] nodeArray = (XmlNode[])elementNodes.ToArray(typeof(XmlNode));
			return Deserialize(nodeArray);
		}
		public static AssemblyMtomAttachmentCollection Deserialize(XmlNode[] nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter cannot be null.");
			}
			AssemblyMtomAttachmentCollection assemblyMtomAttachments = new AssemblyMtomAttachmentCollection();
			foreach(XmlNode node in nodes)
			{
				// Each file attribute is Base64-decoded as it is parsed; the first bad node throws
				// and the partly built collection is dropped.
				assemblyMtomAttachments.Add(AssemblyMtomAttachment.Deserialize(node));
			}
			return assemblyMtomAttachments;
		}
		/// <summary>
		/// Copies references in order, so the array and the collection share the attachment objects
		/// and their byte arrays.
		/// </summary>
		public static AssemblyMtomAttachment [] ToArray(AssemblyMtomAttachmentCollection assemblies)
		{
			if (assemblies == null)
			{
				throw new ArgumentNullException("assemblyDescriptions", "Mandatory parameter cannot be null.");
			}
			AssemblyMtomAttachment[] assemblyDescriptionArray = new AssemblyMtomAttachment[assemblies.Count];
			for(int i = 0; i < assemblies.Count; i++)
			{
				assemblyDescriptionArray[i] = assemblies[i];
			}
			return assemblyDescriptionArray;
		}
		/// <summary>
		/// Goes through Add, so a repeated name and version in the input array throws.
		/// </summary>
		public static AssemblyMtomAttachmentCollection FromArray(AssemblyMtomAttachment[] assemblies)
		{
			if (assemblies == null)
			{
				throw new ArgumentNullException("assemblies", "Mandatory parameter cannot be null.");
			}
			AssemblyMtomAttachmentCollection assemblyMtomAttachmentCollection = new AssemblyMtomAttachmentCollection();
			foreach(AssemblyMtomAttachment assemblyMtomAttachment in assemblies)
			{
				assemblyMtomAttachmentCollection.Add(assemblyMtomAttachment);
			}
			return assemblyMtomAttachmentCollection;
		}
		#endregion
	}
}
