/*
 * Wraps the online KFI (illustration), DIP and message receipt web services for the offline case
 * tracking client. SubmitKfi and SubmitDip pass an XML form to the matching service and convert
 * SOAP, server-reference and service faults into ClientProtocolException or
 * FormProcessingException for the UI. DownloadKfi fetches KFI data by reference and writes
 * requested, failed or success audit entries. DownloadAndSaveKfi and DownloadKfiPdf both build on
 * DownloadKfi: the first stores an enriched copy locally and the second fetches the KFI document.
 * The message service proxy is built on first use and then kept for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.CaseTracking.Services.DIP;
using DorraBex.Offline.CaseTracking.Services.KFI;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.UserData;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.Exceptions;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels.Services.Submission;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Provides wrapper methods for interacting with online form submission, kfi and message webservices.
    /// </summary>
    class OnlineFormServices
    {
        /// <summary>
        /// Null until the MessageService property first builds it, so code should go through that
        /// property rather than read this field directly.
        /// </summary>
        private DorraBex.Offline.CaseTracking.MessageService.IMessageService messageService;
        /// <summary>
        /// Taken once at construction, so if a different current user is set later, this instance
        /// does not see it.
        /// </summary>
        private User user;

        #region constructor

        public OnlineFormServices()
        {
            user = DorraBex.Offline.Registration.UserManager.ObsoleteCurrentUser;
        }
        #endregion

        #region webservice proxies

        /// <summary>
        /// Builds the proxy on the first get and returns that same instance on every later get.
        /// </summary>
        private IMessageService MessageService
        {
            get
            {
                if (messageService == null)
                {
                    //based on the service contract ClientProxy factory will construct the most appropriate 
                    //proxy for the protocols supported, on the supplied URL.
                    messageService = 
                        ((DorraBex.Offline.CaseTracking.MessageService.IMessageService)(ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(DorraBex.Offline.CaseTracking.MessageService.IMessageService))));
                }

                return messageService;
            }
        }

        #endregion

        #region kfi, dip, message methods

        /// <summary>
        /// Generic submit method to send Kfi message to server, and return result.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public KfiResponse SubmitKfi(XmlDocument request)
        {
            try
            {

                // Reads the value attribute of the grpIllustrationType field under payload/data.
                // Without it the illustration type cannot be chosen. The XmlException thrown here
                // matches none of the catch clauses below, so it reaches the caller unwrapped.
                XmlNode illustrationTypeNode = request.SelectSingleNode("payload/data/field[@name='grpIllustrationType']/@value");
                if (illustrationTypeNode == null)
                {
                    throw new XmlException("Could not determine Illustration type.");
                }

                // The parse ignores case, so a value of "residential" gives
                // IllustrationType.Residential. A name that is not in the enum raises
                // ArgumentException, which is also not caught below.
                IllustrationType ilnTypeEnum = (IllustrationType)Enum.Parse(typeof(IllustrationType), illustrationTypeNode.Value, true);

                DorraBex.Offline.CaseTracking.Services.KFI.KfiRequest kfiRequest = new DorraBex.Offline.CaseTracking.Services.KFI.KfiRequest(ilnTypeEnum);
                kfiRequest.Xml = request;
                DorraBex.Offline.CaseTracking.Services.KFI.IKfiService svcKfi = DorraBex.Offline.CaseTracking.Services.KFI.KfiService.GetKfiService();
                return svcKfi.RequestKfi(kfiRequest);

            }
            //we have to catch the soap exception to get at the details element content, which could indicate
            //the a network failure such as loss of connectivity has occured.
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // A SOAP fault counts as a network failure only when its RootCause text is exactly
                // System.Net.WebException. Any other fault is rethrown with throw, which keeps its
                // original stack.
                if (GetSoapExceptionCause(ex) == "System.Net.WebException")
                {
                    throw new ClientProtocolException("An network error occured commumicating with the server", ex);
                }
                else
                {
                    throw;
                }
            }
            //translate the exception into a general form processing exception this level
            //should be able to distinguish an error not communicating with the server (NetworkingException or user
            //processing it (FormProcessingException)
            catch (ServerReferenceException ex)
            {
                // The server reference is placed in the message so the user can quote it.
                throw new FormProcessingException(
                    string.Format("The server returned an unexpected error, please contact DorraBex quoting reference '{0}' if the problem persists.",
                    ex.Reference), ex, ExceptionSource.ClientProcessingForm);
            }

            //take any Service Exceptions that weren't caught as server references and wrap in a form processing exception that can be consumed
            //by the UI
            catch (KfiServiceException ex)
            {
                throw new FormProcessingException("We are currently unable to process this Illustration request, the form will be saved in your case management grid. Please try again later.", ex, ExceptionSource.ClientProcessingForm);
            }

            catch (WithdrawnProductException ex)
            {
                // Uses the shared public constant, so callers can compare against the same text.
                throw new FormProcessingException(WithdrawnProductErrorMessage, ex, ExceptionSource.ClientProcessingForm);
            }

            //catch all, to ensure no other form processing exceptions have escaped
            catch (FormProcessingException ex)
            {
                // This clause does not catch the FormProcessingExceptions thrown by the clauses
                // above, because sibling catch blocks do not catch each other's throws. It only
                // rewraps one raised inside the try, with the service's message kept as the inner
                // exception.
                throw new FormProcessingException("We are currently unable to process this Illustration request, the form will be saved in your case management grid. Please try again later.", ex, ExceptionSource.ClientProcessingForm);
            }
        }

        /// <summary>
        /// Public so other code can show or match the same withdrawn-product text.
        /// </summary>
        public const string WithdrawnProductErrorMessage = "The product you had selected is no longer available, please click 'Edit' and select another one.";

        /// <summary>
        /// Generic submit method to send Dip message to server, and return result.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DipResponse SubmitDip(XmlDocument request)
        {
            try
            {
                // The type is always Residential here. Unlike SubmitKfi, nothing is read from the
                // request to choose it.
                DipRequest dipRequest = new DipRequest(IllustrationType.Residential);
                dipRequest.Xml = request;

                IDipService svcDip = DorraBex.Offline.CaseTracking.Services.DIP.DipService.GetDipService();                

                return svcDip.RequestDip(dipRequest, null);
            }
            //we have to catch the soap exception to get at the details element content, which could indicate
            //the a network failure such as loss of connectivity has occured.
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Same RootCause test as in SubmitKfi. This method has no catch for
                // WithdrawnProductException or FormProcessingException, so those propagate exactly
                // as thrown.
                if (GetSoapExceptionCause(ex) == "System.Net.WebException")
                {
                    throw new ClientProtocolException("An network error occured commumicating with the server", ex);
                }
                else
                {
                    throw;
                }
            }
            //translate the exception into a general form processing exception this level
            //should be able to distinguish an error not communicating with the server (NetworkingException or user
            //processing it (FormProcessingException)
            catch (ServerReferenceException ex)
            {
                throw new FormProcessingException(
                    string.Format("The server returned an unexpected error, please contact DorraBex quoting reference '{0}' if the problem persists.",
                    ex.Reference), ex, ExceptionSource.ClientProcessingForm);
            }

            //take any Service Exceptions thaty weren't caught as server references and wrap in a form processing exception that can be consumed
            //by the UI
            catch (DipServiceException ex)
            {
                throw new FormProcessingException("We are currently unable to process this DIP request, the form will be saved in your case management grid. Please try again later.", ex, ExceptionSource.ClientProcessingForm);
            }
        }

        /// <summary>
        /// Parses a Soap Exception and extracts the RootCause xml element.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>the root cause as string</returns>
        private string GetSoapExceptionCause(System.Web.Services.Protocols.SoapException e)
        {
            // Stays empty when the fault has no detail or no RootCause child, so the submit
            // methods' comparison fails and they rethrow the fault.
            string result = "";
            System.Xml.XmlNode detail = e.Detail;
            if (detail != null)
            {
                // The XPath is relative and has no namespace, so it matches only a direct child
                // element named RootCause.
                XmlNode rootCause = detail.SelectSingleNode("RootCause");
                if (rootCause != null)
                {
                    result = rootCause.InnerText;
                }
            }

            return result;
        }

        /// <summary>
        /// Downloads a Kfi to the outbox.
        /// </summary>
        /// <param name="reference">The KfiReference.</param>
        public KfiData DownloadKfi(KfiReference reference)
        {
            // Each call writes exactly one requested entry and then either a failed entry or a
            // success entry. The requested and success entries pass true, and the failed one
            // passes false.
            Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT2, Audit.AESTATUS_REQUESTED,
                Audit.AEDESC_KFI_T2_REQUESTED, reference.ToString(), true);

            KfiData response = null;

            try
            {
                IKfiService svcKfi = DorraBex.Offline.CaseTracking.Services.KFI.KfiService.GetKfiService();
                response = svcKfi.GetKfiData(reference);
            }
            catch
            {
                // The bare catch audits any exception and then rethrows it unchanged.
                Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT2, Audit.AESTATUS_FAILED,
                        Audit.AEDESC_KFI_T2_REQUEST_FAILED, reference.ToString(), false);
                throw;
            }

            Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT2, Audit.AESTATUS_SUCCESS,
                Audit.AEDESC_KFI_T2_REQUEST_SUCCESS, reference.ToString(), true);
            return response;
        }

        /// <summary>
        /// Stores the downloaded KFI under the key T2KFI plus the reference text; for example,
        /// reference text 123 gives T2KFI123. It first adds the raw data node. If the reverse
        /// transform succeeds, it adds an enriched version under the same key. The key is returned
        /// whether or not the transform succeeded.
        /// </summary>
        public string DownloadAndSaveKfi(KfiReference reference)
        {
            KfiData data = DownloadKfi(reference);
            StorageManager sm = new StorageManager();
            string name = string.Format("T2KFI{0}", reference.ToString());
            // .//data picks the first data element at any depth in the downloaded XML.
            sm.Add(name, data.Xml.SelectSingleNode(".//data"));

            // Enrichment runs only when the store reports that the key is present after the add.
            if (sm.Contains(name))
            {
                // The cast assumes the store hands the entry back as an XmlDocument.
                XmlDocument storedT2Kfi = (XmlDocument)sm.GetData(name);

                string reverseTransformedXml = string.Empty;
                XmlNode refData = ReferenceDataManager.ReferenceData;

                // The transform writes its output into reverseTransformedXml through the ref
                // parameter. That output is loaded only when the call returns true.
                if (Transform.ReverseTransformAndReplaceRefData(storedT2Kfi, refData, "KFI", ref reverseTransformedXml))
                {
                    XmlDocument rtDoc = new XmlDocument();
                    rtDoc.LoadXml(reverseTransformedXml);

                    string schemeCode = XmlUtils.GetInnerText(rtDoc, "data/field[@name='txtSchemeCode']");
                    if (!string.IsNullOrEmpty(schemeCode))
                    {
                        DorraBex.Products.Product product;
                        try
                        {
                            // The scheme code is upper-cased before lookup. A ProductException is
                            // treated the same as no product, which leaves productType and
                            // productGroup unchanged.
                            schemeCode = schemeCode.ToUpper();
                            product = ProductManager.Instance.GetProduct(schemeCode);
                        }
                        catch (ProductException)
                        {
                            product = null;
                        }

                        if (product != null)
                        {
                            // Each product field is overwritten only if the transformed form
                            // already contains it, so no new fields are added for them.
                            XmlNode productType = rtDoc.SelectSingleNode("data/field[@name='productType']");
                            if (productType != null)
                            {
                                productType.InnerText = product.TypeName;
                            }
                            
                            XmlNode productGroup = rtDoc.SelectSingleNode("data/field[@name='productGroup']");
                            if (productGroup != null)
                            {
                                productGroup.InnerText = product.GroupName;
                            }

                        }
                    }

                    // Passes the whole document. The method then finds T2_affordabilityData under
                    // the data element itself.
                    InsertAffordabilitySvrIncreaseIntoKfiResponse(rtDoc);
                    XmlNode rtDataNode = rtDoc.SelectSingleNode(".//data");
                    // Both fields are appended by rewriting InnerXml, which re-parses the data
                    // node's children. referenceNumber carries the reference text, and
                    // isExternalKFI is set to true.
                    rtDataNode.InnerXml = rtDataNode.InnerXml + "<field name=\"referenceNumber\">" + reference.ToString() + "</field>";
                    rtDoc.SelectSingleNode(".//data").InnerXml += "<field name=\"isExternalKFI\">true</field>";
                    // If the form has a t2KFI field, it is set to the storage key so the form
                    // refers to its stored copy.
                    XmlNode t2KfiNameNode = rtDoc.SelectSingleNode(".//data/field[@name='t2KFI']");
                    if (t2KfiNameNode != null)
                    {
                        t2KfiNameNode.InnerText = name;
                    }
                    // Adds the enriched data node under the same key used for the raw copy.
                    sm.Add(name, rtDoc.SelectSingleNode(".//data"));
                }
            }

            return name;
        }

        /// <summary>
        /// Fetches the document only when the downloaded KFI has a Document whose Type is exactly
        /// "KFI" (the match is case-sensitive). In every other case it returns null and writes no
        /// KFIT5 audit entries.
        /// </summary>
        public Document DownloadKfiPdf(KfiReference reference)
        {
            KfiData kfiData = DownloadKfi(reference);
            Document document = null;

            if (kfiData != null &&
                kfiData.Document != null &&
                "KFI".Equals(kfiData.Document.Type))
            {
                Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT5, Audit.AESTATUS_REQUESTED, Audit.AEDESC_KFI_PDF_REQUESTED, reference.ToString(), true);
                try
                {
                    IDocumentProvider docProvider = DorraBex.Offline.CaseTracking.Services.KFI.DocumentProvider.GetDocumentProvider();
                    // The document is requested by the Id carried in the KFI data, not by the
                    // reference.
                    document = docProvider.GetDocument(kfiData.Document.Id);
                }
                catch
                {
                    Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT5, Audit.AESTATUS_FAILED, Audit.AEDESC_KFI_PDF_REQUEST_FAILED, reference.ToString(), false);
                    throw;
                }
                Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT5, Audit.AESTATUS_SUCCESS, Audit.AEDESC_KFI_PDF_REQUEST_SUCCESS, reference.ToString(), true);
            }
            return document;
        }

        /// <summary>
        /// Audited like DownloadKfi but under the KFIT4 target. The service's result list is
        /// returned as it is.
        /// </summary>
        public List<KfiSearchResult> OnlineKfiSearch(KfiSearchTerms searchTerms)
        {

            Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT4, Audit.AESTATUS_REQUESTED,
                Audit.AEDESC_ONLINE_KFI_SEARCH_REQUESTED, true);

            List<KfiSearchResult> results = null;

            try
            {
                IKfiService svcKfi = DorraBex.Offline.CaseTracking.Services.KFI.KfiService.GetKfiService(); 
                results = svcKfi.FindKfi(searchTerms);
            }
            catch
            {
                Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT4, Audit.AESTATUS_FAILED,
                    Audit.AEDESC_ONLINE_KFI_SEARCH_FAILED, false);
                throw;
            }

            Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT4, Audit.AESTATUS_SUCCESS,
                Audit.AEDESC_ONLINE_KFI_SEARCH_COMPLETE, true);
            return results;
        }

        /// <summary>
        /// Returns null when the service replies with an empty string. Otherwise the reply must be
        /// a receipt XML document with a status element.
        /// </summary>
        public MessageReceipt GetFormMessageReceipt(string messageId)
        {

            MessageReceipt receipt = null;

            string messageReceipt = MessageService.GetFormMessageReceipt(messageId);
            if (string.Empty != messageReceipt)
            {
                XmlDocument receiptDoc = new XmlDocument();
                receiptDoc.LoadXml(messageReceipt);

                XmlNode statusNode = receiptDoc.SelectSingleNode("receipt/status");
                if (statusNode != null)
                {
                    //get the status code from the xml and type it correctly before constructing the receipt centrally
                    string statusCodeValue = statusNode.InnerText;
                    // The status text must be an integer, which is cast to MessageStatus; for
                    // example, "2" gives (MessageStatus)2. Non-numeric text throws
                    // FormatException, and an integer with no matching enum member is still cast
                    // without any check.
                    MessageStatus status = (MessageStatus)(int.Parse(statusCodeValue));

                    XmlNode responseNode = receiptDoc.SelectSingleNode("receipt/response");
                    XmlNode response = null;
                    if (responseNode != null)
                    {
                        // Only the first child of the response element is kept. It is null when
                        // there is no response element or when that element is empty.
                        response = responseNode.FirstChild;
                    }

                    receipt = new MessageReceipt(messageId, status, response);
                }
                else
                {
                    // A receipt with no status element is treated as a malformed reply.
                    throw new ServiceResponseErrorException("Unexpected response received from server");
                }
            }

            return receipt;
        }
        #endregion

        /// <summary>
        /// Copies the DISPLAYED_AFFORDABILITY_SVR_INCREASE system token, which defaults to 0, into
        /// T2_mthlyRpytSvrIncreasePct. Any failure is logged and swallowed, so DownloadAndSaveKfi
        /// still stores the KFI.
        /// </summary>
        private void InsertAffordabilitySvrIncreaseIntoKfiResponse(XmlNode kfiResponseDataNode)
        {
            try
            {
                // Get the mortgage SVR increase and save it to be reported
                int displayedSvrIncrease = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("DISPLAYED_AFFORDABILITY_SVR_INCREASE", 0);

                XmlNode affordabilityDataNode = kfiResponseDataNode.SelectSingleNode(".//data/T2_affordabilityData");
                // Invariant culture keeps the number as plain digits; for example, a token of 3 is
                // written as "3".
                XmlUtils.CreateOrUpdateNode(affordabilityDataNode, "T2_mthlyRpytSvrIncreasePct", displayedSvrIncrease.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                Logging.Log.Error("Error inserting affordability SVR increase into KFI response", ex);
            }
        }

    }     
}
