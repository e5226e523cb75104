/*
 * Fetches the PDF document for one online offer. The constructor records the offer and the current
 * user, then builds a KFIT5 request that carries the offer's document reference. GetOfferPDF sends
 * that request and parses the reply. It then takes the base64 text of the T5_document element,
 * writes it as a PDF into the PDFs folder and returns the file path. Any empty reply or missing
 * document element throws instead of returning a path.
 */
using System;
using System.IO;
using System.Xml;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Registration;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// Request to determine if given offers have failed
    /// </summary>
    public class T5OfferRequest
    {
        /// <summary>
        /// The user is captured once at construction, and its RALDAROUserID becomes the request's
        /// uid attribute.
        /// </summary>
        private readonly User _User;
        private readonly OnlineOffer _Offer;

        private readonly XmlDocument T5Request;

        public T5OfferRequest(OnlineOffer offer)
        {
            _Offer = offer;

            _User = UserManager.ObsoleteCurrentUser;

            // This must follow both assignments above, because ConstructT5Request reads _Offer and
            // _User.
            T5Request = ConstructT5Request();
        }

        public string GetOfferPDF()
        {
            string result = string.Empty;

            if (T5Request != null)
            {
                // The call throws if the service reply is empty or whitespace, or if it is not
                // well-formed XML.
                XmlDocument T5Response = MakeT5Request();

                string base64Pdf = ExtractBase64StringFromResponse(T5Response);

                result = SaveOfferToDisk(base64Pdf);
            }

            return result;
        }

        /// <summary>
        /// Each access creates a new service instance, and the object is not kept.
        /// </summary>
        private DorraBex.RemoteServices.FormSubmission.FormSubmissionService FormSubmissionService
        {
            get { return new DorraBex.RemoteServices.FormSubmission.FormSubmissionService(); }
        }

        private string SaveOfferToDisk(string base64PdfString)
        {
            // The name joins the KFI and document references with an underscore; for example,
            // KfiReference K1 and DocumentReference 42 give K1_42.pdf.
            string fileName = _Offer.KfiReference + "_" + _Offer.DocumentReference + ".pdf";

            string PdfFileLocation = Path.Combine(StorageLocator.PDFsFolder, fileName);

            FileUtils.WritePDFFromBase64String(base64PdfString, PdfFileLocation);

            return PdfFileLocation;
        }

        private XmlDocument ConstructT5Request()
        {
            XmlDocument Request = new XmlDocument();

            // The user ID is concatenated straight into the uid attribute value of the fixed root
            // element.
            string payloadResult = "<payload form=\"KFIT5\" version=\"1\" uid=\"" + _User.RALDAROUserID
                                    + "\" ref=\"123456\" chan=\"3\" />";

            Request.LoadXml(payloadResult);

            XmlNode payload = Request.SelectSingleNode("payload");

            // Empty prefix and namespace arguments make each element unqualified, matching the
            // parsed payload root.
            XmlNode KFIInput = Request.CreateElement("", "KFIInput", "");
            payload.AppendChild(KFIInput);

            XmlNode transactionCode = Request.CreateElement("", "transactionCode", "");
            transactionCode.InnerText = "T5";
            KFIInput.AppendChild(transactionCode);

            XmlNode transactionData = Request.CreateElement("", "transactionData", "");
            KFIInput.AppendChild(transactionData);

            XmlNode T5_retrieveKFIDocumentInput = Request.CreateElement("", "T5_retrieveKFIDocumentInput", "");
            transactionData.AppendChild(T5_retrieveKFIDocumentInput);

            // The document reference is the only value that varies in the request. The result is
            // payload/KFIInput/transactionCode T5 and
            // transactionData/T5_retrieveKFIDocumentInput/T5_documentIdentifier.
            XmlNode T5_documentIdentifier = Request.CreateElement("", "T5_documentIdentifier", "");
            T5_documentIdentifier.InnerText = _Offer.DocumentReference.ToString();
            T5_retrieveKFIDocumentInput.AppendChild(T5_documentIdentifier);

            return Request;
        }

        private XmlDocument MakeT5Request()
        {
            string response = FormSubmissionService.GetKfiDocument(T5Request.OuterXml);

            // A null, empty or whitespace-only reply is reported as a service null-response
            // exception before any parsing.
            if (response == null || response.Trim().Length == 0)
            {
                throw ExceptionBuilder.ServiceResponseNullException();
            }

            XmlDocument T5Response = new XmlDocument();

            T5Response.LoadXml(response);

            return T5Response;
        }

        private string ExtractBase64StringFromResponse(XmlDocument T5Response)
        {
            string base64PDF = string.Empty;

            // The leading .// matches KFIOutput at any depth, so the reply's root element can
            // differ.
            XmlNode T5Document = T5Response.SelectSingleNode(".//KFIOutput/transactionData/T5_retrieveKFIDocumentOutput/T5_document");

            if (T5Document != null && !string.IsNullOrEmpty(T5Document.InnerText))
            {
                base64PDF = T5Document.InnerText;
            }
            else
            {
                // A missing or empty T5_document puts the whole reply XML into the exception
                // message.
                throw new ServiceResponseErrorException(T5Response.OuterXml);
            }

            return base64PDF;
        }
    }
}
