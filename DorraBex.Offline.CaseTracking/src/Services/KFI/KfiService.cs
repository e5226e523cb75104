/*
 * Builds each request as an XML payload, sends it and reads the reply. Every payload starts from
 * CreatePayload, which stamps the form code and the current user on the payload root, and gets its
 * children through AppendElement. Every reply goes through LoadReply first. T2 and T6 replies then
 * go through CreateKfiData, which checks the status and picks out the document reference, while
 * FindKfi maps each T4_KFI element to a KfiSearchResult. DocumentProvider also uses the internal
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using DorraBex.RemoteServices;
using DorraBex.RemoteServices.FormSubmission;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using DorraBex.ViewModels.Services.Submission;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// The lender's illustration (KFI) operations, over the form submission web service: T3
    /// creates an illustration, T2 and T6 return an existing one's data, T4 searches for
    /// illustrations. Every reply carries KFIOutput/transactionStatus, "0000" meaning success.
    /// </summary>
    public class KfiService : IKfiService
    {
        private const string SuccessStatus = "0000";

        /// <summary>
        /// One instance per KfiService, used by RequestKfi, GetKfiData and FindKfi; GetSavedKfiData
        /// sends through a different service.
        /// </summary>
        private readonly FormSubmissionService _formSubmissionService = new FormSubmissionService();

        public static IKfiService GetKfiService()
        {
            return new KfiService();
        }

        /// <summary>
        /// Sends the form payload; the reply is returned as it is, its status is for the caller to
        /// judge.
        /// </summary>
        public KfiResponse RequestKfi(KfiRequest request)
        {
            // LoadReply still throws on a missing, non-XML or error reply; only the transaction
            // status is left unchecked.
            XmlDocument reply = LoadReply(_formSubmissionService.RequestKfi(request.Xml.OuterXml));
            return new KfiResponse(reply);
        }

        public KfiData GetKfiData(KfiReference reference)
        {
            // The T2 and T6 payloads are built the same way and differ only in the form code and
            // the element prefix.
            XmlDocument reply = LoadReply(_formSubmissionService.GetKfiData(CreateReferencePayload("KFIT2", "T2", reference)));
            return CreateKfiData(reply, "T2");
        }

        public KfiData GetSavedKfiData(KfiReference reference)
        {
            string payload = CreateReferencePayload("KFIT6", "T6", reference);
            // T6 goes through the IFormSubmission service that RemoteServices supplies, not
            // through _formSubmissionService.
            XmlDocument reply = LoadReply(RemoteServices.RemoteServices.GetService<IFormSubmission>().SubmitKFIT6(payload));
            return CreateKfiData(reply, "T6");
        }

        public List<KfiSearchResult> FindKfi(KfiSearchTerms searchTerms)
        {
            XmlDocument payload = CreatePayload("KFIT4");
            XmlElement input = AppendElement(payload.DocumentElement, "T4_findKFIInput", null);
            AppendElement(input, "T4_routeId", searchTerms.RouteId.ToString(CultureInfo.InvariantCulture));
            // Unset terms still produce their elements, left empty by AppendElement; FormatDate
            // turns DateTime.MinValue into null for the same effect.
            AppendElement(input, "T4_applicantSurname", searchTerms.ApplicantSurname);
            AppendElement(input, "T4_fromDate", FormatDate(searchTerms.FromDate));
            AppendElement(input, "T4_toDate", FormatDate(searchTerms.ToDate));
            AppendElement(input, "T4_KFIReferenceNumber", searchTerms.Reference);

            // Only LoadReply's checks apply here; a reply with no T4_KFI elements gives an empty
            // list.
            XmlDocument reply = LoadReply(_formSubmissionService.FindKfi(payload.OuterXml));

            List<KfiSearchResult> results = new List<KfiSearchResult>();
            foreach (XmlNode kfi in reply.SelectNodes(".//KFIOutput/transactionData/T4_findKFIOutput/T4_KFI"))
            {
                KfiSearchResult result = new KfiSearchResult();
                result.Reference = new KfiReference(XmlUtils.GetInnerText(kfi, "T4_KFIReferenceNumber"));
                result.ProductDescription = XmlUtils.GetInnerText(kfi, "T4_productDescription");
                // ParseInt truncates decimals, so "150000.75" becomes 150000; text that cannot be
                // read gives null.
                result.SecuredAmount = ParseInt(XmlUtils.GetInnerText(kfi, "T4_securedLoanAmount"));
                result.UnsecuredAmount = ParseInt(XmlUtils.GetInnerText(kfi, "T4_unsecuredLoanAmount"));
                DateTime created;
                // A creation date that cannot be read leaves CreationDate null.
                if (DateTime.TryParse(XmlUtils.GetInnerText(kfi, "T4_creationDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out created))
                {
                    result.CreationDate = created;
                }
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// An empty reply or one that is not XML is unusable; an error reply is raised as the
        /// matching exception; a reply whose transaction status is not success is refused.
        /// </summary>
        internal static XmlDocument LoadReply(string reply)
        {
            if (string.IsNullOrEmpty(reply))
            {
                throw new KfiServiceException("The illustration service returned no reply.");
            }

            XmlDocument document = new XmlDocument();
            try
            {
                // A parse failure is wrapped so that callers only need to catch
                // KfiServiceException.
                document.LoadXml(reply);
            }
            catch (XmlException ex)
            {
                throw new KfiServiceException("The illustration service returned a reply that is not XML.", ex);
            }

            FormSubmissionService.CheckAndRaiseErrors(document);
            return document;
        }

        internal static void CheckStatus(XmlDocument reply)
        {
            string status = XmlUtils.GetInnerText(reply, ".//KFIOutput/transactionStatus");
            // Exact string comparison: any other text, such as "0001", throws with the status in
            // the message.
            if (status != SuccessStatus)
            {
                throw new KfiServiceException(string.Format("The illustration service returned status '{0}'.", status));
            }
        }

        internal static XmlDocument CreatePayload(string form)
        {
            XmlDocument payload = new XmlDocument();
            XmlElement root = payload.CreateElement("payload");
            root.SetAttribute("form", form);
            root.SetAttribute("version", "1");
            // The user name is read again on every call, so each payload carries whoever is signed
            // in at that moment.
            root.SetAttribute("uid", UserContext.CurrentUsername);
            root.SetAttribute("chan", "3");
            payload.AppendChild(root);
            return payload;
        }

        internal static XmlElement AppendElement(XmlNode parent, string name, string text)
        {
            // Parent must have an OwnerDocument. An XmlDocument's OwnerDocument is null, so
            // callers pass its DocumentElement instead.
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            // Null or empty text leaves the element present but empty.
            if (!string.IsNullOrEmpty(text))
            {
                element.InnerText = text;
            }
            parent.AppendChild(element);
            return element;
        }

        private static string CreateReferencePayload(string form, string prefix, KfiReference reference)
        {
            XmlDocument payload = CreatePayload(form);
            XmlElement input = AppendElement(payload.DocumentElement, prefix + "_retrieveKFIDataInput", null);
            AppendElement(input, prefix + "_KFIReferenceNumber", reference.ToString());
            return payload.OuterXml;
        }

        private static KfiData CreateKfiData(XmlDocument reply, string prefix)
        {
            CheckStatus(reply);

            Document document = null;
            // With prefix "T2", this reads
            // .//KFIOutput/transactionData/T2_retrieveKFIDataOutput/T2_documentData.
            XmlNode documentNode = reply.SelectSingleNode(string.Format(".//KFIOutput/transactionData/{0}_retrieveKFIDataOutput/{0}_documentData", prefix));
            if (documentNode != null)
            {
                document = new Document();
                document.Type = XmlUtils.GetInnerText(documentNode, prefix + "_documentType");
                // A missing or unreadable id becomes 0. Data is not filled in here.
                document.Id = ParseInt(XmlUtils.GetInnerText(documentNode, prefix + "_documentId")) ?? 0;
            }
            return new KfiData(reply, document);
        }

        private static string FormatDate(DateTime date)
        {
            // DateTime.MinValue is the unset value KfiSearchTerms uses; any other date is written
            // in the form yyyy-MM-dd.
            return date == DateTime.MinValue ? null : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static int? ParseInt(string text)
        {
            decimal value;
            // NumberStyles.Number allows thousands separators and a decimal point, so "150,000"
            // reads as 150000.
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                // The explicit cast truncates toward zero ("12.9" becomes 12) and throws
                // OverflowException outside the int range.
                return (int)value;
            }
            return null;
        }
    }
}
