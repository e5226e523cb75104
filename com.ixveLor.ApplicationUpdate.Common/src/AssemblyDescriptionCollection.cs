/*
 * A typed list of AssemblyDescription objects on CollectionBase, with duplicate rejection, lookups
 * by name and version or by name alone, and conversion from XML and to and from arrays. Duplicate
 * and containment checks go through AssemblyDescription.Equals, so two entries count as the same
 * when name and version match, whatever their paths. OnValidate admits AssemblyDescription and its
 * subclasses, which lets the manifest collection store its richer entries here.
 */
using System;
using System.Collections;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for AssemblyDescriptionCollection.
	/// </summary>
	public class AssemblyDescriptionCollection : CollectionBase
	{
		#region Properties
		/// <summary>
		/// Returns null rather than throwing if an element is not an AssemblyDescription.
		/// </summary>
		public AssemblyDescription this[int index]
		{
			get
			{
				return List[index] as AssemblyDescription;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Refuses an entry equal by name and version to one already held, even with a different
		/// path; otherwise returns the new index from the underlying list.
		/// </summary>
		public int Add(AssemblyDescription assemblyDescription)
		{
			if (this.Contains(assemblyDescription))
			{
				throw new ArgumentException("An identical AssemblyDescription already exists in the collection.", "assemblyDescription");
			}
			return List.Add(assemblyDescription);
		}
		public bool Contains(AssemblyDescription assemblyDescription)
		{
			return List.Contains(assemblyDescription);
		}
		/// <summary>
		/// The first entry matching name and version decides the answer: with comparePath false it
		/// is true, with comparePath true it is whether that entry's path is equal.
		/// </summary>
		public bool Contains(AssemblyDescription assemblyDescription, bool comparePath)
		{
			foreach(AssemblyDescription asmSpec in this)
			{
				if (assemblyDescription.Name == asmSpec.Name && assemblyDescription.Version == asmSpec.Version)
				{
					if (comparePath)
					{						
						return (assemblyDescription.Path == asmSpec.Path);
					}
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Matches on name only, so any version of the assembly counts; a null or empty name throws
		/// rather than returning false.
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
			foreach(AssemblyDescription asmDesc in this)
			{
				if (asmDesc.Name == assemblyName)
				{
					return true;
				}
			}
			return false;
		}
		public void Remove(AssemblyDescription assemblyDescription)
		{
			List.Remove(assemblyDescription);
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Runs when CollectionBase inserts or sets an item; a null value throws
		/// NullReferenceException from GetType.
		/// </summary>
		protected override void OnValidate(object value)
		{
			Type type = typeof(AssemblyDescription);
			if (!type.IsAssignableFrom(value.GetType()))
			{
				throw new ArgumentException(String.Format("value must be of type {0:s}.", type.FullName), "value");
			}
		}
		#endregion

		#region Public Static Methods
		public static AssemblyDescriptionCollection Deserialize(XmlNodeList nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter not supplied.");
			}
			// Keeps only element nodes, so comments and whitespace in the list are skipped before
			// parsing.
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
		public static AssemblyDescriptionCollection Deserialize(XmlNode[] nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes", "Mandatory parameter cannot be null.");
			}
			AssemblyDescriptionCollection assemblyDescriptions = new AssemblyDescriptionCollection();
			foreach(XmlNode node in nodes)
			{
				// Each node must be an Assembly element with non-empty name, version and path; a
				// bad node or a repeated name and version throws and no collection is returned.
				assemblyDescriptions.Add(AssemblyDescription.Deserialize(node));
			}
			return assemblyDescriptions;
		}
		/// <summary>
		/// Copies references in list order, so the array shares its description objects with the
		/// collection.
		/// </summary>
		public static AssemblyDescription[] ToArray(AssemblyDescriptionCollection assemblyDescriptions)
		{
			if (assemblyDescriptions == null)
			{
				throw new ArgumentNullException("assemblyDescriptions", "Mandatory parameter cannot be null.");
			}
			AssemblyDescription[] assemblyDescriptionArray = new AssemblyDescription[assemblyDescriptions.Count];
			for(int i = 0; i < assemblyDescriptions.Count; i++)
			{
				assemblyDescriptionArray[i] = assemblyDescriptions[i];
			}
			return assemblyDescriptionArray;
		}
		/// <summary>
		/// Goes through Add, so a repeated name and version in the array throws ArgumentException.
		/// </summary>
		public static AssemblyDescriptionCollection FromArray(AssemblyDescription[] assemblyDescriptions)
		{
			if (assemblyDescriptions == null)
			{
				throw new ArgumentNullException("assemblyDescriptions", "Mandatory parameter cannot be null.");
			}
			AssemblyDescriptionCollection assemblyDescriptionCollection = new AssemblyDescriptionCollection();
			foreach(AssemblyDescription assemblyDescription in assemblyDescriptions)
			{
				assemblyDescriptionCollection.Add(assemblyDescription);
			}
			return assemblyDescriptionCollection;
		}
		#endregion
	}
}
