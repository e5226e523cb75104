/*
 * Carries one assembly file to be installed: its name, version, target path and raw bytes. It can
 * be filled through properties, through the four-argument constructor, or from an XML Assembly
 * element whose file attribute holds the bytes as Base64. As with AssemblyDescription, equality
 * looks only at name and version.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;

namespace com.ixveLor.ApplicationUpdate.Common
{
	/// <summary>
	/// Summary description for AssemblyMtomAttachment.
	/// </summary>
	public class AssemblyMtomAttachment
	{
		#region Member Variables
		private string _name;
		private byte[] _file;
		private string _path;
		private string _version;
		#endregion

		#region Constructors & Finalizers

		public AssemblyMtomAttachment()
		{
		}

		/// <summary>
		/// Unlike AssemblyDescription, stores the values without null or empty checks and keeps the
		/// caller's byte array instead of copying it.
		/// </summary>
		public AssemblyMtomAttachment(string name, byte[] file, string path, string version)
		{
			_name = name;
			_file = file;
			_path = path;
			_version = version;
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Two attachments with the same name and version are equal even if their bytes or paths
		/// differ, so the collection's duplicate check rejects the second.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool isEqual = false;
			AssemblyMtomAttachment asm = obj as AssemblyMtomAttachment;
			if (asm != null)
			{
				isEqual = asm.Name == this.Name && asm.Version == this.Version;
			}
			return isEqual;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode ();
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
		
		public byte[] File 
		{
			get
			{
				return _file;
			}
			set
			{
				_file = value;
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
		#endregion

		#region Public Methods
		public static AssemblyMtomAttachment Deserialize(XmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node", "Mandatory parameter cannot be null.");
			}
			string name = null;
			byte[] file = null;
			string path = null;
			string version = null;
			System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
			foreach(XmlAttribute attribute in node.Attributes)
			{
				if (attribute.Name == "name")
				{
					name = node.Attributes["name"].Value;
				}
				if (attribute.Name == "file")
				{
					// Convert.FromBase64String throws FormatException on malformed Base64, and
					// this happens inside the loop.
					file = Convert.FromBase64String(node.Attributes["file"].Value);
				}
				if (attribute.Name == "path")
				{
					path = node.Attributes["path"].Value;
				}
				if (attribute.Name == "version")
				{
					version = node.Attributes["version"].Value;
				}
			}
			
			// Checked after the attributes are read, so a node with another name and a malformed
			// file value fails with FormatException rather than this ArgumentException.
			if (node.Name != "Assembly")
			{
				throw new ArgumentException("The node was not of the correct format.");
			}
			if (name == null)
			{
				throw new ArgumentException("The node did not contain the 'name' attribute.");
			}
			if (file == null)
			{
				throw new ArgumentException("The node did not contain the 'file' attribute.");
			}
			if (path == null)
			{
				throw new ArgumentException("The node did not contain the 'path' attribute.");
			}
			if (version == null)
			{
				throw new ArgumentException("The node did not contain the 'version' attribute.");
			}
			// Unlike AssemblyDescription.Deserialize, empty name, path or version values are
			// accepted here, since this constructor does not check them.
			return new AssemblyMtomAttachment(name, file, path, version);
		}
		#endregion
	}
}
