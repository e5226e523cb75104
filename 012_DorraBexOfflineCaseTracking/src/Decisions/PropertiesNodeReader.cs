using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
    /// <summary>
    /// The properties (properties/property) of a search index entry, in document order.
    /// </summary>
    public class PropertiesNodeReader
    {
        private readonly XmlNodeList _properties;

        public PropertiesNodeReader(XmlNodeList properties)
        {
            _properties = properties;
        }

        public int Count
        {
            get { return _properties.Count; }
        }

        public PropertyNodeReader GetProperty(int index)
        {
            return new PropertyNodeReader(_properties[index]);
        }
    }
}
