using System.Xml;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// An existing illustration's data as returned by the lender: the reply, whose data element
    /// holds the illustration form, and the document that goes with it.
    /// </summary>
    public class KfiData
    {
        public KfiData(XmlDocument xml, Document document)
        {
            Xml = xml;
            Document = document;
        }

        public XmlDocument Xml { get; private set; }

        /// <summary>
        /// Null when the reply names no document.
        /// </summary>
        public Document Document { get; private set; }
    }
}
