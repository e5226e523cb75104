using System.IO;
using System.Text;
using System.Xml;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// An XmlTextWriter that never writes the XML declaration
    /// </summary>
    public class XmlTextWriterNoDeclaration : XmlTextWriter
    {
        public XmlTextWriterNoDeclaration(Stream stream, Encoding encoding) : base(stream, encoding)
        {
            Formatting = Formatting.None;
        }

        /// <summary>
        /// The empty override suppresses the XML declaration, including when XmlSerializer calls
        /// this method.
        /// </summary>
        public override void WriteStartDocument()
        {
        }
    }
}
