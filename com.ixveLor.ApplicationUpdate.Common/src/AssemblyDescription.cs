/*
 * Holds the identity of one assembly as name, version and path strings and reads it from an XML
 * Assembly element. The three-argument constructor and Deserialize reject null or empty values,
 * while the parameterless constructor and the property setters accept anything. Equality uses only
 * name and version, which the collection classes rely on for duplicate checks and lookups.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for AssemblyDescription.
	/// </summary>
	public class AssemblyDescription
	{
		#region Member Variables
		private string _name;
		private string _version;
		private string _path;
		#endregion

		#region Constructors & Finalizers
		public AssemblyDescription()
		{
		}
		/// <summary>
		/// All null checks run before the empty checks, so a call with a null name and an empty
		/// version reports the null name.
		/// </summary>
		public AssemblyDescription(string name, string version, string path)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name", "Mandatory parameter cannot be null.");
			}
			if (version == null)
			{
				throw new ArgumentNullException("version", "Mandatory parameter cannot be null.");
			}
			if (path == null)
			{
				throw new ArgumentNullException("path", "Mandatory parameter cannot be null.");
			}
			if (name == String.Empty)
			{
				throw new ArgumentException("Mandatory parameter cannot be string.Empty.", "name");
			}
			if (version == String.Empty)
			{
				throw new ArgumentException("Mandatory parameter cannot be string.Empty.", "version");
			}
			if (path == String.Empty)
			{
				throw new ArgumentException("Mandatory parameter cannot be string.Empty.", "path");
			}
			_name = name;
			_version = version;
			_path = path;
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Path is ignored, so the same name and version at two paths compare equal; the string
		/// comparison is ordinal and case-sensitive.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool isEqual = false;
			AssemblyDescription asm = obj as AssemblyDescription;
			if (asm != null)
			{
				isEqual = asm.Name == this.Name && asm.Version == this.Version;
			}
			return isEqual;
		}
		#endregion

		#region Public Properties
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		public string Version 
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}
		public string Path
		{
			get
			{
				return _path;
			}
			set
			{
				_path = value;
			}
		}
		#endregion

		#region Public Methods
		public static AssemblyDescription Deserialize(XmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node", "Mandatory parameter cannot be null.");
			}
			string name = null;
			string version = null;
			string path = null;
			// Attributes are matched by exact, case-sensitive name and others are ignored. The
			// element's own name is checked only after this loop.
			foreach(XmlAttribute attribute in node.Attributes)
			{
				if (attribute.Name == "name")
				{
					name = node.Attributes["name"].Value;
				}
				if (attribute.Name == "version")
				{
					version = node.Attributes["version"].Value;
				}
				if (attribute.Name == "path")
				{
					path = node.Attributes["path"].Value;
				}
			}
			if (node.Name != "Assembly")
			{
				throw new ArgumentException("The node was not of the correct format.");
			}
			if (name == null)
			{
				throw new ArgumentException("The node did not contain the 'name' attribute.");
			}
			if (version == null)
			{
				throw new ArgumentException("The node did not contain the 'version' attribute.");
			}
			if (path == null)
			{
				throw new ArgumentException("The node did not contain the 'path' attribute.");
			}
			// An attribute that is present but empty, such as version="", passes the null checks
			// above and is rejected here by the constructor.
			return new AssemblyDescription(name, version, path);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion
	}
}
