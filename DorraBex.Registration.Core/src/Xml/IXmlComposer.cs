using System.Xml;

namespace DorraBex.Registration.Core.Xml
{
    /// <summary>
    /// Writes an object's state to XML; reading back is done by each type's own ReadXml.
    /// </summary>
    internal interface IXmlComposer
    {
        void ComposeXml(XmlWriter writer, object target);
    }
}
