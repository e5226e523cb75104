/*
 * Builds a KFIT5 payload naming one document id, sends it through the form submission service and
 * turns the reply into a Document. It borrows KfiService's helpers to build the payload, to parse
 * the reply and raise its errors, and to check the transaction status, which runs before the
 * output is read.
 */
using System;
using System.Globalization;
using System.Xml;
using DorraBex.RemoteServices.FormSubmission;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// Fetches an illustration document (T5) from the lender; the content comes Base64 encoded.
    /// </summary>
    public class DocumentProvider : IDocumentProvider
    {
        public static IDocumentProvider GetDocumentProvider()
        {
            return new DocumentProvider();
        }

        public Document GetDocument(int documentId)
        {
            XmlDocument payload = KfiService.CreatePayload("KFIT5");
            XmlElement input = KfiService.AppendElement(payload.DocumentElement, "T5_retrieveKFIDocumentInput", null);
            // The invariant culture keeps the id's digits free of the user's regional number
            // format.
            KfiService.AppendElement(input, "T5_documentIdentifier", documentId.ToString(CultureInfo.InvariantCulture));

            XmlDocument reply = KfiService.LoadReply(new FormSubmissionService().GetKfiDocument(payload.OuterXml));
            KfiService.CheckStatus(reply);

            XmlNode output = reply.SelectSingleNode(".//KFIOutput/transactionData/T5_retrieveKFIDocumentOutput");
            if (output == null)
            {
                throw new KfiServiceException("The illustration service returned no document.");
            }

            Document document = new Document();
            document.Id = documentId;
            document.Type = XmlUtils.GetInnerText(output, "T5_documentType");
            string content = XmlUtils.GetInnerText(output, "T5_document");
            // Missing or empty content gives an empty array; text that is not Base64 makes
            // Convert.FromBase64String throw a FormatException.
            document.Data = string.IsNullOrEmpty(content) ? new byte[0] : Convert.FromBase64String(content);
            return document;
        }
    }
}
