using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// The properties (properties/property) of a search index entry, in document order.
	/// </summary>
	public class PropertiesNodeReader
	{
		private readonly XmlNodeList properties;

		public PropertiesNodeReader(XmlNodeList properties)
		{
			this.properties = properties;
		}

		public int Count
		{
			get { return properties.Count; }
		}

		public PropertyNodeReader GetProperty(int index)
		{
			return new PropertyNodeReader(properties[index]);
		}
	}
}
