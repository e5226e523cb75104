using System ; 
using System.Collections ; 
using System.IO ; 
using System.Xml ;
using System.Text; 

namespace com.ixveLor.Management.Profiling
{
	/// <summary>
	/// A specific profile of a computer. Internally the profile is made up of a set of 
	/// key-value pairs.
	/// </summary>
	public class Profile
	{
		private string m_name ; 
		private string m_systemID ; 
		private Hashtable m_profileData ; 
		private string m_profileType ; 
		/// <summary>
		/// Set when the object is created, in local time. Profiles rebuilt from XML get the time of
		/// restoration, not the original collection time.
		/// </summary>
		private DateTime m_collected = DateTime.Now ; 

		/// <summary>
		/// Creates a profile with the specified name and systemID. 
		/// </summary>
		/// <param name="name">The profile name</param>
		/// <param name="systemID">The systemID</param>
		/// <param name="profileType">The profile type</param>
		public Profile ( string name, string systemID, string profileType ) 
		{
			if ( name == null ) 
			{
				throw new ArgumentNullException ( "name" ) ; 
			}
			if ( systemID == null ) 
			{
				throw new ArgumentNullException ( "systemID" ) ; 
			}

			m_name = name ; 
			m_systemID = systemID ; 
			m_profileData = new Hashtable () ; 

			if ( profileType == null ) 
			{
				profileType = "system_profile" ; 
			}
			m_profileType = profileType ; 
		}


		/// <summary>
		/// Returns the profile name
		/// </summary>
		public string Name
		{
			get 
			{
				return m_name ; 
			}
		}

		/// <summary>
		/// Returns the system unique identifier
		/// </summary>
		public string SystemID
		{
			get
			{
				return m_systemID ; 
			}
		}

		/// <summary>
		/// Returns the time that the profile was collected
		/// </summary>
		public DateTime Collected
		{
			get 
			{
				return m_collected ; 
			}
		}

		/// <summary>
		/// The names of the fields that GetUpdateXml writes. Duplicates are ignored, and insertion
		/// order is kept.
		/// </summary>
		private ArrayList updateFields = new ArrayList () ; 

		public void SetUpdateFields ( string fieldName )
		{
			if ( !updateFields.Contains ( fieldName))
			{
				updateFields.Add ( fieldName ) ; 
			}
		}

		
		/// <summary>
		/// Returns the value for the specified key (field), if the key (field) is not present
		/// returns a null.
		/// </summary>
		/// <param name="name">The key (field name)</param>
		/// <returns>The value for the key (field name)</returns>
		public object GetFieldValue ( string name ) 
		{
			if ( m_profileData.ContainsKey ( name ) )
			{
				return m_profileData[name] ; 
			}
			return null ; 
		}

		/// <summary>
		/// Inserts or updates the specified key (field) to the specified value. 
		/// </summary>
		/// <param name="name">The key (field name)</param>
		/// <param name="value">The new value for the key (field name)</param>
		internal void SetFieldValue ( string name, object value ) 
		{
			// Inserts a new key or overwrites an existing one, so a null key makes Hashtable throw
			// ArgumentNullException.
			if ( !m_profileData.ContainsKey ( name ) )
			{
				m_profileData.Add ( name, value )  ; 
			}
			else 
			{
				m_profileData[name] = value ;
			}
		}

		/// <summary>
		/// Returns an array of strings of the contained field names that are associated to data.
		/// </summary>
		/// <returns></returns>
		public string[] GetFieldNames ()
		{
			// The names come back in Hashtable order, which is not the order the fields were
			// added.
			ICollection fields = m_profileData.Keys ; 
			string[] names = new string[fields.Count] ; 
			int i = 0 ; 
			foreach ( string s in fields ) 
			{
				names[i] = s ; 
				i ++ ; 
			}
			return names ; 
		}
	

		/// <summary>
		/// Restores a profile created by an XML serialization given the xml profile node or ""profile".
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Profile RestoreProfileFromXmlNode ( XmlNode node )
		{
			// The name and systemID attributes are required, and a missing one throws
			// NullReferenceException. All field values come back as strings, whatever type they
			// were stored as.
			string name = node.Attributes["name"].InnerText ;
			string systemID = node.Attributes["systemID"].InnerText ; 
			Profile newProf ; 

			if ( node.Attributes["profileType"] == null ) 
			{
				newProf = new Profile ( name, systemID, null ) ; 
			}
			else 
			{
				string profileType = node.Attributes["profileType"].InnerText ; 
				newProf = new Profile ( name, systemID, profileType ) ; 
			}
			

			XmlNodeList fieldNodes = node.SelectNodes ( "field" ) ; 
			foreach ( XmlNode fieldNode in fieldNodes )
			{
				string fieldName = fieldNode.Attributes["name"].InnerText ; 
				string fieldValue = fieldNode.InnerText ; 
				newProf.SetFieldValue ( fieldName, fieldValue ) ; 
			}

			return newProf ; 

		}

		/// <summary>
		/// Returns the number of field data-pairs contained in the profile. 
		/// </summary>
		public int FieldCount
		{
			get 
			{
				return m_profileData.Count ; 
			}
		}

		/// <summary>
		/// Serializes the profile into an XML format so subsequent processes reconstruct the profile using the <see cref="Profile.RestoreProfileFromXmlNode (XmlNode)"/> method. 
		/// </summary>
		/// <returns>The XML serialized string form of the profile.</returns>
		public string GetProfileXml () 
		{
			using (MemoryStream ms = new MemoryStream ())
			{
				// The writer uses Encoding.Default but the reader below uses UTF8, so non-ASCII
				// text can decode differently from how it was written. The declared XML encoding
				// follows the writer.
				XmlTextWriter xmlWriter = new XmlTextWriter ( ms, Encoding.Default ) ; 
				xmlWriter.Formatting = Formatting.Indented; 
				try 
				{
					xmlWriter.WriteStartDocument ( true ) ; 
					xmlWriter.WriteStartElement ( "profile" ) ; 
					xmlWriter.WriteAttributeString ( "name", Name ) ; 
					xmlWriter.WriteAttributeString ( "systemID", SystemID ) ; 
					xmlWriter.WriteAttributeString ( "profileType", m_profileType ) ; 

					foreach ( DictionaryEntry field in m_profileData ) 
					{
						string name = field.Key as string ; 
						// A null field value throws NullReferenceException here, and that
						// exception is not caught.
						string value = field.Value.ToString () ; 
						xmlWriter.WriteStartElement ( "field" ) ; 
						xmlWriter.WriteAttributeString ( "name", name ) ; 
						xmlWriter.WriteString ( value ) ; 
						xmlWriter.WriteEndElement (  ) ; 
					}
				
					xmlWriter.WriteEndElement ( ) ; 
					xmlWriter.WriteEndDocument () ; 
				} 
				finally 
				{
					if ( xmlWriter != null ) 
					{
						xmlWriter.Flush () ; 
					}
				}

				// The flush in finally must happen before this rewind, or the stream may hold
				// partial XML.
				ms.Seek ( 0, SeekOrigin.Begin ) ; 
				using ( StreamReader sr = new StreamReader ( ms, Encoding.UTF8 ) )
				{
					string result = string.Empty ; 
					try 
					{
						result = sr.ReadToEnd () ; 
					}
					finally
					{
						if ( sr != null ) 
						{
							// Closing the reader also closes the MemoryStream, so the later
							// xmlWriter.Close and the using dispose act on a stream that is
							// already closed.
							sr.Close () ; 
						}
						if ( xmlWriter != null ) 
						{
							xmlWriter.Close () ; 
						}
					}
					return result ; 
				}
			}
		}

		/// <summary>
		/// Same format as GetProfileXml, but it writes only the fields registered through
		/// SetUpdateFields, in the order they were registered.
		/// </summary>
		public string GetUpdateXml () 
		{
			using (MemoryStream ms = new MemoryStream ())
			{
				XmlTextWriter xmlWriter = new XmlTextWriter ( ms, Encoding.Default ) ; 
				xmlWriter.Formatting = Formatting.Indented; 
				try 
				{
					xmlWriter.WriteStartDocument ( true ) ; 
					xmlWriter.WriteStartElement ( "profile" ) ; 
					xmlWriter.WriteAttributeString ( "name", Name ) ; 
					xmlWriter.WriteAttributeString ( "systemID", SystemID ) ; 
					xmlWriter.WriteAttributeString ( "profileType", m_profileType ) ; 

					foreach ( string name in updateFields )
					{
						// The cast requires string values; a name with no value gives null, and
						// WriteString writes nothing for it.
						string value = (string) GetFieldValue(name);
						xmlWriter.WriteStartElement ( "field" ) ; 
						xmlWriter.WriteAttributeString ( "name", name ) ; 
						xmlWriter.WriteString ( value ) ; 
						xmlWriter.WriteEndElement (  ) ; 
					}
				
					xmlWriter.WriteEndElement ( ) ; 
					xmlWriter.WriteEndDocument () ; 
				} 
				finally 
				{
					if ( xmlWriter != null ) 
					{
						xmlWriter.Flush () ; 
					}
				}

				ms.Seek ( 0, SeekOrigin.Begin ) ; 
				using ( StreamReader sr = new StreamReader ( ms, Encoding.UTF8 ) )
				{
					string result = string.Empty ; 
					try 
					{
						result = sr.ReadToEnd () ; 
					}
					finally
					{
						if ( sr != null ) 
						{
							sr.Close () ; 
						}
						if ( xmlWriter != null ) 
						{
							xmlWriter.Close () ; 
						}
					}
					return result ; 
				}
			}
		}
	}
}
