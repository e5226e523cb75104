namespace DorraBex.ViewModels.Services.Submission
{
    using System.Xml;

    /// <summary>
    /// Reads the lender's illustration (KFI) reply: the KFIOutput element with its transaction
    /// status ("0000" for success) and, under transactionData, the created illustration's reference
    /// and its PDF document.
    /// </summary>
    public class KfiResponse
    {
        private const string OutputPath = ".//KFIOutput";
        private const string CreateOutputPath = OutputPath + "/transactionData/T3_createKFIOutput";
        private const string DocumentPath = CreateOutputPath + "/T3_documentData/T3_retrieveKFIDocumentOutput";

        public KfiResponse(XmlNode xml)
        {
            Xml = xml;
        }

        /// <summary>
        /// The whole reply as received.
        /// </summary>
        public XmlNode Xml { get; private set; }

        /// <summary>
        /// The transaction status code, or null when the reply has none.
        /// </summary>
        public string Status
        {
            get { return GetText(OutputPath + "/transactionStatus"); }
        }

        /// <summary>
        /// True when the reply carries transaction data.
        /// </summary>
        public bool HasData
        {
            get { return Xml != null && Xml.SelectSingleNode(OutputPath + "/transactionData") != null; }
        }

        public string KfiReference
        {
            get { return GetText(CreateOutputPath + "/T3_KFIReferenceNumber"); }
        }

        public string DocumentIdentifier
        {
            get { return GetText(DocumentPath + "/T3_documentId"); }
        }

        /// <summary>
        /// The illustration PDF, Base64 encoded.
        /// </summary>
        public string Base64Pdf
        {
            get { return GetText(DocumentPath + "/T3_document"); }
        }

        private string GetText(string xpath)
        {
            XmlNode node = Xml == null ? null : Xml.SelectSingleNode(xpath);
            return node == null ? null : node.InnerText;
        }
    }
}
