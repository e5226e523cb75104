using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Reads one property (properties/property) of a buy-to-let entry in the search index.
	/// </summary>
	public class PropertyNodeReader : NodeReader
	{
		public PropertyNodeReader(XmlNode propertyNode) : base(propertyNode)
		{
		}
	}
}
