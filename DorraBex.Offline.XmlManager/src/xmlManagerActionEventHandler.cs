using System.Xml;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Delegate for actions raised by an xml manager
    /// </summary>
    /// <param name="nodeData">the node the action relates to</param>
    public delegate void xmlManagerActionEventHandler(XmlNode nodeData);
}
