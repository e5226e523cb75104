using System.Xml;

namespace DorraBex.Registration.Core.Xml
{
    /// <summary>
    /// Writes an object's state to XML and reads it back into an existing instance.
    /// </summary>
    internal interface IXmlComposer
    {
        void ComposeXml(XmlWriter writer, object target);

        /// <summary>
        /// Fills the given target in place instead of creating a new object.
        /// </summary>
        void DecomposeXml(XmlReader reader, object target);
    }
}
