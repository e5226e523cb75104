/*
 * Sends a stored form to the online forms service and then records the outcome in the shared
 * search index, the audit log and form storage. SubmitForm reloads the form, can run
 * material-change processing, strips reference data and the list entries used only for comparison,
 * builds a payload and posts it as a KFI or a DIP. It turns service failures into search-index
 * status updates through ProcessError or ProcessMinimumVersion and then rethrows them.
 * HandleResponse takes the service reply for the same FormInfo and, while holding the search-index
 * write lock, marks FAF and DIP entries as submitted or passes KFI replies to ProcessKfiResponse.
 * ProcessKfiResponse saves the reference number, the PDF and the downloaded KFI document. A
 * successful FAF can lead HandleResponse to generate a pseudo KFI and submit it through
 * SubmitForm.
 */
using com.ixveLor.ServiceModel.Protocols;
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.RemoteServices;
using DorraBex.RemoteServices.Messaging;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.Exceptions;
using DorraBex.Utilities.Logging;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Submits form to digital service
    /// </summary>
    public partial class DefaultFormSubmitter : IFormSubmitter, IFormResponseHandler
    {
        private IRegistrationService registrationService;
        /// <summary>
        /// Marker text that SubmitForm looks for in a FormProcessingException message; when it is
        /// found, the failure is treated as a withdrawn product that the user can fix by editing
        /// the form.
        /// </summary>
        private readonly string WithdrawnProduct = "WITHDRAWN PRODUCT";

        public DefaultFormSubmitter(IRegistrationService registrationService)
        {
            this.registrationService = registrationService;
        }

        /// <summary>
        /// Returns the service reply node: the whole reply Xml for a KFI, or its first child for a
        /// DIP. For a form that is not in Failed status, it first saves a new message id and
        /// TransactionStatus.Submitted. Any failure of the service call is recorded in the search
        /// index before the exception leaves.
        /// </summary>
        [Obsolete("See DorraBex.ViewModels.Services.Submission.FormSubmitter")]
        public XmlNode SubmitForm(FormInfo formInfo, FormSubmissionOptions options)
        {
            SupportedVersion.Check();

            XmlDocument formDoc = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);

            ValidateSubmissionInputs(formInfo, formDoc);

            // If material change process the form prior to submission
            if (((FormSubmissionOptions.ProcessMaterialChanges & options) == FormSubmissionOptions.ProcessMaterialChanges))
            {
                // The bitwise test above is true whenever the ProcessMaterialChanges bit is set,
                // whatever other flags come with it; with FormSubmissionOptions.None, as used for
                // pseudo KFIs, this step is skipped.
                MaterialChangeProcessor processor = new MaterialChangeProcessor();
                processor.Process(formInfo);

                // Get the form document again to ensure the form is up to date
                formDoc = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);
            }

            string formType = formInfo.FormType;
            string formId = formInfo.FormId;
            // Enum.Parse throws for a form type with no matching raldaroFormType member, and this
            // happens before the status is set to Submitting.
            raldaroFormType raldaroFormType = (raldaroFormType)Enum.Parse(typeof(raldaroFormType), formType);

            // Get the form data from reference data
            string dataWithoutRefData = string.Empty;
            // dataWithoutRefData is filled through the ref parameter, and the next line needs it
            // to hold well-formed XML, because LoadXml throws otherwise.
            Transform.TransformAndReplaceRefData(formDoc, ReferenceDataManager.ReferenceData, formType, ref dataWithoutRefData, false);
            XmlDocument dataWithoutRefDataDoc = new XmlDocument();
            dataWithoutRefDataDoc.LoadXml(dataWithoutRefData);

            // Get the key data changes and update the XML
            KeyDataChange keyDataChanges = new KeyDataChange(new StorageManager(), ReferenceDataManager.ReferenceData);
            // This call sees the document before the Loan_Details_Removed and CreditCard_Removed
            // entries and the new attributes are stripped below.
            keyDataChanges.GetKeyDataChanges(formId, formType, dataWithoutRefDataDoc);

            // Remove nodes from the form data which are used for pre population and comparison and do not need to be sent
            XmlNode applicationLoanListNode = dataWithoutRefDataDoc.SelectSingleNode("data/Loan_Details_list");
            if (applicationLoanListNode != null)
            {
                var removedLoanDetails = applicationLoanListNode.SelectNodes("Loan_Details_Removed");
                if (removedLoanDetails != null)
                {
                    // ToList copies the matches into a separate list before any child is removed,
                    // so the removals do not change the sequence being looped over.
                    foreach (XmlNode removedLoanDetail in removedLoanDetails.Cast<XmlNode>().ToList())
                    {
                        applicationLoanListNode.RemoveChild(removedLoanDetail);
                    }
                }

                var newLoanDetails = applicationLoanListNode.SelectNodes("Loan_Details[@new='true']");
                if (newLoanDetails != null)
                {
                    foreach (XmlNode newLoanDetail in newLoanDetails)
                    {
                        // Only the marker attribute is dropped here; the new Loan_Details entry
                        // itself stays in the payload.
                        newLoanDetail.Attributes.RemoveNamedItem("new");
                    }
                }
            }

            // Remove nodes from the form data which are used for pre population and comparison and do not need to be sent
            applicationLoanListNode = dataWithoutRefDataDoc.SelectSingleNode("data/CreditCard_list");
            // The same variable is reused for the credit-card list, and its clean-up mirrors the
            // loan list: CreditCard_Removed entries are deleted, and new cards are kept without
            // their marker.
            if (applicationLoanListNode != null)
            {
                var removedCreditCardDetails = applicationLoanListNode.SelectNodes("CreditCard_Removed");
                if (removedCreditCardDetails != null)
                {
                    foreach (XmlNode removedCreditCardDetail in removedCreditCardDetails.Cast<XmlNode>().ToList())
                    {
                        applicationLoanListNode.RemoveChild(removedCreditCardDetail);
                    }
                }

                var newCreditCardDetails = applicationLoanListNode.SelectNodes("CreditCard[@new='true']");
                if (newCreditCardDetails != null)
                {
                    foreach (XmlNode newCreditCardDetail in newCreditCardDetails)
                    {
                        newCreditCardDetail.Attributes.RemoveNamedItem("new");
                    }
                }
            }

            // .//data finds the first data element anywhere in the document. Its OuterXml, which
            // includes the data element itself, becomes the body passed to BuildPayload. For a
            // failed KFI, it is also parsed again to read referenceNumber.
            var formData = dataWithoutRefDataDoc.SelectSingleNode(".//data").OuterXml;

            string caseId = string.Empty;
            // A form not in Failed status uses its stored ApplicationId. A failed KFI takes
            // referenceNumber from the form data instead. A failed form of any other type is sent
            // with an empty case id.
            if (formInfo.Status != RecordStatus.Failed)
            {
                caseId = formInfo.ApplicationId;
            }
            else if(FormTypeUtils.IsKFI(raldaroFormType))
            {
                // Grab the reference number from the XML, if no caseId supplied
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(formData);
                caseId = XmlUtils.GetInnerText(doc, "data/field[@name='referenceNumber']");
            }

            // The target is the value attribute of the cboNetwork field; when that is null or
            // empty, the cmbRoute field's value is used instead.
            string target = XmlUtils.GetAttribute(formDoc, "value", "/form/data/field[@name='cboNetwork']");
            if (xmlData.IsNullOrEmpty(target))
            {
                target = XmlUtils.GetAttribute(formDoc, "value", "/form/data/field[@name='cmbRoute']");
            }

            // Update the status to sending
            if (formInfo.Status != RecordStatus.Failed)
            {
                // A failed form keeps whatever MessageId and TransactionStatus it already had.
                // Otherwise the new id and the Submitted status are saved before the network call,
                // so the stored record shows the send even if the call throws.
                formInfo.MessageId = MessageServiceUtils.GenerateMessageId();
                formInfo.TransactionStatus = TransactionStatus.Submitted;
                FormInfoManager.SaveChanges(formInfo);
            }

            // isMaterialChange stays false when the field is missing or its text does not parse as
            // a boolean. It is read only for KFI forms, and it later decides how a
            // FormProcessingException for a KFI is recorded.
            bool isMaterialChange = false;
            if (FormTypeUtils.IsKFI(raldaroFormType))
            {
                XmlNode isMaterialChangeNode = formDoc.SelectSingleNode("/form/data/field[@name='isMaterialChange']");
                if (isMaterialChangeNode != null)
                {
                    Boolean.TryParse(isMaterialChangeNode.InnerText, out isMaterialChange);
                }
            }

            string payload = FormServiceUtils.BuildPayload(formInfo, formData, target, caseId);

            OnlineFormServices formsService = new OnlineFormServices();

            XmlDocument payloadDoc = new XmlDocument();
            payloadDoc.LoadXml(payload);

            // Only exceptions from the service calls reach these clauses. Earlier failures, such
            // as a form type that does not parse or a payload that does not load, propagate
            // without any search-index update. The clauses are tried in order, so the general
            // Exception clause only sees what the three specific ones did not match.
            try
            {
                return FormTypeUtils.IsKFI(raldaroFormType) ?
                    formsService.SubmitKfi(payloadDoc).Xml : formsService.SubmitDip(payloadDoc).Xml.FirstChild;
            }
            catch (ClientProtocolException ex)
            {
                Logging.Log.Error(ex.Message, ex);
                // Protocol failures are recorded as Unknown rather than Error, with a fixed
                // message in place of the exception text.
                ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Unknown, "A protocol exception occured during transmission of the request");
                throw ex;
            }
            catch (InvalidFormVersionException ex)
            {
                // No audit entry or error text is written on this path; ProcessMinimumVersion only
                // records the required version and resets the index status to Unknown.
                ProcessMinimumVersion(formInfo, formInfo.ApplicationId, ex.MinimumVersion);
                throw ex;
            }
            catch (FormProcessingException ex)
            {
                Logging.Log.Error(ex.Message, ex);

                if (formInfo.Status == RecordStatus.Failed && FormTypeUtils.IsKFI(raldaroFormType))
                {
                    /* Swallow the exception thrown in this case otherwise the AIP form will get stuck in the CMW.
                     * These Kfis always fail anyway due to unexpected response from the Forms Engine.
                     */
                    Logging.Log.Info("Form submission exception (see previous log entry) swallowed as thrown for Pseudo Kfi after Faf submitted successfully");
                    return null;
                }

                // Set retry only if the error is not selected product withdrawn
                if (formInfo.FormType == "KFI" && isMaterialChange != true)
                {
                    // A form whose type is exactly "KFI" and that has no material change is
                    // recorded as Unknown with the service message, without checking for a
                    // withdrawn product. A material-change KFI, or any other form type, goes to
                    // the withdrawn-product check below.
                    ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Unknown, ex.Message);
                }
                else
                {
                    // A message that contains WithdrawnProduct anywhere, for example "...
                    // WITHDRAWN PRODUCT ...", takes this branch; the search is case-sensitive.
                    if (ex.Message.IndexOf(WithdrawnProduct) >= 0)
                    {
                        Logging.Log.Info("Form submission failed due to Withdrawn Product.");

                        // Making it a editable status, so the user can change the product and only set the transactionStatus.
                        formInfo.TransactionStatus = TransactionStatus.Unknown;
                        // Only TransactionStatus is saved here, and ProcessError is not called, so
                        // no failure audit entry or errorText is written. The new user-facing
                        // exception wraps the original as its inner exception and replaces the
                        // rethrow below.
                        FormInfoManager.SaveChanges(formInfo);

                        throw new FormProcessingException("The product you had selected is no longer available, please click 'Edit' and select another one.", ex, ExceptionSource.IntraBank);
                    }
                    else
                    {
                        // Any other message for these forms is recorded as Error, using the
                        // service text.
                        ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Error, ex.Message);
                    }
                }

                throw ex;
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex.Message, ex);
                // Unexpected failures get status Error and a fixed message rather than the
                // exception text.
                ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Error, "An error occured during submission");
                throw ex;
            }
        }

        /// <summary>
        /// Call out to the relevant web service to get the message receipt for a given message id
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public MessageReceipt GetMessageReceipt(string messageId)
        {
            // A new OnlineFormServices is created for each call, as in SubmitForm, and the receipt
            // is returned as the service gives it.
            OnlineFormServices formsService = new OnlineFormServices();
            MessageReceipt messageReceipt = formsService.GetFormMessageReceipt(messageId);

            return messageReceipt;
        }

        /// <summary>
        /// Process the response from the submission
        /// </summary>
        /// <param name="formInfo"></param>
        /// <param name="response"></param>
        public void HandleResponse(FormInfo formInfo, XmlNode response)
        {
            // The form is reloaded from storage rather than taken from the caller; if storage
            // returns null, ValidateHandleResponse turns that into a not-found exception.
            XmlDocument formDoc = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);

            ValidateHandleResponse(formInfo, response, formDoc);

            try
            {
                // A FormProcessingException keeps its own message in the index error text. Any
                // other exception is recorded with a fixed message and rethrown wrapped in a
                // FormProcessingException with the FormsEngine source. Argument and not-found
                // checks run outside this try, so they are not recorded.
                InternalHandleResponse(formInfo, formDoc, response);
            }
            catch (FormProcessingException fhex)
            {
                Logging.Log.Error(fhex.Message, fhex);
                ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Error, fhex.Message);

                throw fhex;
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex.Message, ex);

                ProcessError(formInfo, formInfo.ApplicationId, TransactionStatus.Error, "An error occured during submission");

                throw new FormProcessingException("An unexpected error occurred", ex, ExceptionSource.FormsEngine);
            }
        }

        /// <summary>
        /// The checks run in argument order, so with both formInfo and response null, the exception
        /// names formInfo.
        /// </summary>
        private void ValidateHandleResponse(FormInfo formInfo, XmlNode response, XmlDocument formDoc)
        {
            if (formInfo == null)
                throw new ArgumentNullException("formInfo");

            if (response == null)
                throw new ArgumentNullException("response");

            if (formDoc == null)
                throw ExceptionBuilder.FormNotFoundException(formInfo);
        }

        /// <summary>
        /// Writes one failed Upload audit entry. If the form has a search-index entry, it also sets
        /// that entry's transactionStatus (as the enum's integer value), statusDate and errorText.
        /// The audit target is the form type, except that DIP is audited under AETARGET_AIP, and an
        /// empty case id is audited as "No application number". The record's status element is not
        /// changed.
        /// </summary>
        private void ProcessError(FormInfo formInfo, string caseId, TransactionStatus transactionStatus, string errorMessage)
        {
            string target = formInfo.FormType;
            if (target == "DIP")
            {
                target = Audit.AETARGET_AIP;
            }

            string application = caseId;
            if (string.IsNullOrEmpty(application))
                application = "No application number";

            Audit.WriteAuditEntry("Upload", target, Audit.AESTATUS_FAILED, Audit.AEDESC_FORM_SUBMIT_FAILED, application, false);

            // The index document is edited only inside the using block, which holds the write lock
            // until it is disposed.
            using (XmlWriteLock lck = SearchIndex.Instance.CheckOut(true))
            {
                // This matches the index document whose formID child equals the form id. When
                // nothing matches, only the audit entry above is written.
                XmlNode formDocumentNode = lck.Data.SelectSingleNode("index/document[formID='" + formInfo.FormId + "']");
                if (formDocumentNode != null)
                {
                    formDocumentNode.SelectSingleNode("transactionStatus").InnerText = ((int)transactionStatus).ToString();
                    formDocumentNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    formDocumentNode.SelectSingleNode("errorText").InnerText = errorMessage;
                }
            }
        }

        /// <summary>
        /// Records the version demanded by the service by appending a minimumVersion element to the
        /// form's search-index entry, then resets its transactionStatus to Unknown. Each call
        /// appends another element rather than replacing an existing one.
        /// </summary>
        private void ProcessMinimumVersion(FormInfo formInfo, string caseId, string version)
        {
            using (XmlWriteLock lck = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode formDocumentNode = lck.Data.SelectSingleNode("/index/document[formID='" + formInfo.FormId + "']");
                if (formDocumentNode != null)
                {
                    // update search index with the required version
                    XmlElement minVersionNode = lck.Data.CreateElement("minimumVersion");
                    minVersionNode.InnerText = version;
                    formDocumentNode.AppendChild(minVersionNode);

                    // the object has been updated you will be prompted/downloaded on your next sync.
                    XmlNode transStatus = formDocumentNode.SelectSingleNode("transactionStatus");
                    if (transStatus != null)
                    {
                        transStatus.InnerText = Convert.ToString((int)TransactionStatus.Unknown);
                    }
                }
            }
        }

        /// <summary>
        /// Works out the form type while holding the search-index write lock. KFI replies go to
        /// ProcessKfiResponse, FAF and DIP entries are updated here, and any other type is only
        /// logged.
        /// </summary>
        private void InternalHandleResponse(FormInfo formInfo, XmlDocument formDoc, XmlNode responseDoc)
        {
            // The illustration is read from the stored form data and is used only in the FAF
            // branch, to choose whether a pseudo KFI may be generated.
            IFormIllustration formIllustration = FormTypeUtils.ObsoleteGetFormIllustrationFromFormData(formDoc.SelectSingleNode("./form/data"));

            string formId = formInfo.FormId;
            string formType = formInfo.FormType;
            raldaroFormType raldaroFormType = (raldaroFormType)Enum.Parse(typeof(raldaroFormType), formType);

            // DIP is renamed to AIP only in the local formType, which is the value MessageReader
            // receives. The parsed raldaroFormType keeps the original value, so the type checks
            // below still work, and "BTLDIP" is left unchanged.
            if (formType == "DIP") formType = "AIP";
            string applicationId = formInfo.ApplicationId;
            string storageKey = formInfo.StorageKey;
            XmlNode responseXml = responseDoc;

            StorageManager storageManager = new StorageManager();

            using (XmlWriteLock lck = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode formDocumentNode = lck.Data.SelectSingleNode("/index/document[formID='" + formId + "']");

                if (FormTypeUtils.IsKFI(raldaroFormType))
                {
                    // ProcessKfiResponse looks up the index entry for itself; the return skips the
                    // FAF and DIP handling.
                    ProcessKfiResponse(formInfo, responseXml, formDoc);
                    return;
                }

                if (FormTypeUtils.IsFAF(raldaroFormType))
                {
                    string target = Audit.AETARGET_FAF;
                    // FAF entries go straight to status Submitted with transaction Complete. DIP
                    // entries only reach transaction Submitted, and MessageReader follows them up.
                    Audit.WriteAuditEntry("Upload", target, Audit.AESTATUS_SUBMITTED, Audit.AEDESC_FORM_SUBMITTED, applicationId, true);

                    formDocumentNode.SelectSingleNode("status").InnerText = ((int)RecordStatus.Submitted).ToString();
                    formDocumentNode.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Complete).ToString();
                    formDocumentNode.SelectSingleNode("submittedDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    formDocumentNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                    // The pseudo KFI path is considered for every illustration type other than the
                    // exact combined Residential | BuyToLet value.
                    if (formIllustration.IllustrationType != (IllustrationType.Residential | IllustrationType.BuyToLet))
                    {
                        // Generate a pseudo case if the must have been a swap product case
                        bool existingMortgageSub1PortYesNo = XmlUtils.GetInnerText(formDoc, "/form/data/applicant_list/applicant[1]/field[@name='pnlMortgageDetailsConf.yesNoPortExistingMortgage']/@value") == "1";
                        bool existingMortgageSub2PortYesNo = XmlUtils.GetInnerText(formDoc, "/form/data/applicant_list/applicant[2]/field[@name='pnlMortgageDetailsConf.yesNoPortExistingMortgage']/@value") == "1";
                        bool isPseudoKfi = XmlUtils.GetInnerText(formDoc, "/form/data/field[@name='pseudoKFI']") == "True";
                        bool isPortExistingProduct = XmlUtils.GetInnerText(formDoc, "/form/data/field[@name='yesNoPortExistingProduct']/@value") == "1";

                        // A pseudo KFI is generated only when pseudoKFI is "True" and no porting
                        // is marked with "1": not for the product, and not for the first or second
                        // applicant's existing mortgage. For example, applicant 2 with value "1"
                        // stops generation.
                        if (isPseudoKfi && isPortExistingProduct == false && existingMortgageSub1PortYesNo == false && existingMortgageSub2PortYesNo == false)
                        {
                            string kfiNumber = string.Empty;
                            // GenerateForm returns the new KFI's id through kfiNumber. The form is
                            // built from the illustration's form type, using this FAF's storage
                            // key and the current user.
                            formLoadResult result = Storage.PrePopulation.GenerateForm(storageManager, formIllustration.RaldaroFormType, raldaroFormType.KFI, storageKey, out kfiNumber, UserManager.ObsoleteCurrentUser);

                            if (result == formLoadResult.Success)
                            {
                                FormInfo pseudoFormInfo = new FormInfo(kfiNumber, "KFI");

                                // at this point we do not care about material change
                                SubmitForm(pseudoFormInfo, FormSubmissionOptions.None);
                            }
                        }
                    }

                }
                else if (FormTypeUtils.IsDIP(raldaroFormType))
                {
                    // We are expecting a response
                    string caseID = XmlUtils.GetAttribute(responseXml, "number");
                    // A reply with no number attribute is logged with its full XML and rejected
                    // before any audit entry or index change is made.
                    if (string.IsNullOrEmpty(caseID))
                    {
                        Logging.Log.ErrorFormat("Invalid response, expected valid number attribute.{0}{1}", Environment.NewLine, responseXml.OuterXml);
                        throw ExceptionBuilder.InvalidResponseException();
                    }

                    Audit.WriteAuditEntry("Upload", Audit.AETARGET_AIP, Audit.AESTATUS_SUBMITTED, Audit.AEDESC_FORM_SUBMITTED, caseID, true);

                    // DIP entries get the case id and transaction Submitted here; their status
                    // element is changed only for BTLDIP below.
                    formDocumentNode.SelectSingleNode("caseID").InnerText = caseID;
                    formDocumentNode.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Submitted).ToString();
                    formDocumentNode.SelectSingleNode("submittedDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    formDocumentNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                    // Set the application number on the form, that way we can optimise the provision of a message id (shouldnt need it in theory)
                    XmlNode appNumberNode = formDoc.SelectSingleNode("form/data/field[@name='applicationNumber']");
                    // The case id is written into applicationNumber, and the form data re-saved
                    // under its storage key, only when that field exists.
                    if (appNumberNode != null)
                    {
                        appNumberNode.InnerText = caseID;
                        // Save the form
                        storageManager.Add(storageKey, formDoc.SelectSingleNode(".//data"));
                    }

                    // For BTLDIP, each property in the index entry gets its own case id from the
                    // reply's property element with the same id attribute. For example, an index
                    // property with id 2 reads property[@id='2']/@application_number.
                    if (formType == "BTLDIP")
                    {
                        formDocumentNode.SelectSingleNode("status").InnerText = ((int)RecordStatus.Submitted).ToString();

                        XmlNodeList multiPropNodeList = formDocumentNode.SelectNodes("properties/property");
                        foreach (XmlNode node in multiPropNodeList)
                        {
                            string propId = XmlUtils.GetInnerText(node, "id");
                            string propApplicationNo = XmlUtils.GetInnerText(responseXml, "property[@id='{0}']/@application_number", propId);
                            node.SelectSingleNode("caseID").InnerText = propApplicationNo; //Update the prop assessors case id 
                            node.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Submitted).ToString();
                            formDocumentNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                        }
                    }

                    // Before being displayed we need to obtain the list of case number and try to retrieve messages
                    // against these if they have not all been submitted
                    MessageReader.Instance.Add(caseID, formType);
                }
                else
                {
                    // Unknown types leave the index unchanged and throw nothing, so HandleResponse
                    // completes normally for them.
                    Logging.Log.ErrorFormat("Invalid form type submitted ({0})", formType);
                }
            }
        }

        /// <summary>
        /// Checks the KFI engine reply and, on success, stores the formatted reference number in
        /// the search index, the KFI form and its source form. It then saves the returned PDF and
        /// downloads the KFI document into the saved KFI data. If the KFIOutput/transactionStatus
        /// node is absent, or the reference number is missing or empty, the method returns without
        /// changing anything.
        /// </summary>
        private void ProcessKfiResponse(FormInfo formInfo, XmlNode response, 
                                        XmlDocument sourceFormDoc)
        {
            StorageManager storageManager = new StorageManager();

            // KFI data is stored under "KFI" followed by the form id; for example, form id 123 is
            // stored as KFI123.
            string kfiStorageKeyPrefix = "KFI";

            using (XmlWriteLock lck = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode formDocumentNode = lck.Data.SelectSingleNode("/index/document[formID='" + formInfo.FormId + "']");
                string pseudoKfiCaseID = XmlUtils.GetInnerText(formDocumentNode, "caseID");

                // Check we have valid KFI inside 'KFIOutput'
                // 1) transactionStatus: "0000" is success, anything else is failure
                    // 2) T3_KFIReferenceNumber
                XmlNode kfiTransactionStatusNode = response.SelectSingleNode(".//KFIOutput/transactionStatus");
                if (kfiTransactionStatusNode != null)
                {
                    // 1)
                    if (kfiTransactionStatusNode.InnerText != "0000")
                    {
                        Logging.Log.ErrorFormat("KFI engine returned error code {0}", kfiTransactionStatusNode.InnerText);
                        // A code other than "0000" stops the method before anything is written.
                        throw ExceptionBuilder.InvalidResponseException();
                    }
                    else
                    {
                        // 2)
                        string kfiReferenceNumber = string.Empty;
                        var referenceNumberNode = response.SelectSingleNode(".//KFIOutput/transactionData/T3_createKFIOutput/T3_KFIReferenceNumber");
                        if (referenceNumberNode != null)
                        {
                            kfiReferenceNumber = referenceNumberNode.InnerText;
                            if (kfiReferenceNumber.Length > 0)
                            {
                                // Turn the KFI Reference Number into the correct format with hyphen, ensuring we store it with hyphen
                                kfiReferenceNumber = new KfiReference(kfiReferenceNumber).ToString();

                                // Update the case id only
                                Audit.WriteAuditEntry("Upload", Audit.AETARGET_KFI, Audit.AESTATUS_SUCCESS, Audit.AEDESC_FORM_SUBMITTED, kfiReferenceNumber, true);
                                formDocumentNode.SelectSingleNode("caseID").InnerText = kfiReferenceNumber;

                                // Update the form as the pseudo case is not available otherwise
                                XmlNode referenceNumberFormNode = sourceFormDoc.SelectSingleNode("form/data/field[@name='referenceNumber']");
                                if (referenceNumberFormNode != null) referenceNumberFormNode.InnerText = kfiReferenceNumber;

                                string kfiSubmissionDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                                XmlNode submissionDateNode = sourceFormDoc.SelectSingleNode("form/data/field[@name='submissionDate']");
                                if (submissionDateNode != null) submissionDateNode.InnerText = kfiSubmissionDate;

                                XmlNode sourceFormIdNode = sourceFormDoc.SelectSingleNode("form/data/formids/sourceformid");
                                if (sourceFormIdNode != null)
                                {

                                    // The value attribute of sourceformid names another stored
                                    // form that is updated below; an empty value skips that
                                    // update.
                                    string sourceFormId = sourceFormIdNode.Attributes.GetNamedItem("value").InnerText;
                                    if (sourceFormId.Length > 0)
                                    {
                                        //Kfi round fix
                                        string updatedKfiRef = kfiReferenceNumber;
                                        // When the reference has no hyphen and is at least 12
                                        // characters long, a hyphen is placed after the twelfth
                                        // character; for example, 12345678901234 becomes
                                        // 123456789012-34.
                                        if (kfiReferenceNumber.IndexOf("-") < 0 && kfiReferenceNumber.Length >= 12)
                                        {
                                            string part1 = kfiReferenceNumber.Substring(0, 12);
                                            string part2 = kfiReferenceNumber.Substring(12, 2);
                                            updatedKfiRef = part1 + "-" + part2;
                                        }
                                        else
                                        {
                                            updatedKfiRef = kfiReferenceNumber;
                                        }

                                        // The source form is loaded, its kfi field is set, and its
                                        // kfiMortgageProduct value is updated when txtSchemeCode
                                        // has text. It is then saved back under its own id.
                                        XmlDocument sourceDocument = (XmlDocument)storageManager.GetData(sourceFormId);
                                        XmlNode kfiNode = sourceDocument.SelectSingleNode("/form/data/field[@name='kfi']");
                                        if (kfiNode != null) kfiNode.InnerText = updatedKfiRef;

                                        // Update Mortgage product
                                        string kfiSchemeCode = sourceFormDoc.SelectSingleNode("form/data/field[@name='txtSchemeCode']").InnerText;
                                        if (kfiSchemeCode != null && kfiSchemeCode.Length > 0)
                                        {
                                            XmlNode schemeCodeNode = sourceDocument.SelectSingleNode("/form/data/field[@name='kfiMortgageProduct']");
                                            schemeCodeNode.Attributes.GetNamedItem("value").InnerText = kfiSchemeCode;
                                        }

                                        storageManager.Add(sourceFormId, sourceDocument.SelectSingleNode("/form/data"));
                                    }
                                }

                                // Serialize and save the KFI to disk, with pseudo KFI Ref Number when mortgage in principle was submitted
                                // (Data and xml are now consistent)
                                storageManager.Add(kfiStorageKeyPrefix + formInfo.FormId, sourceFormDoc.SelectSingleNode(".//data"));

                                // 3) Save the KFI Reference Number and KFI PDF to the search index
                                formDocumentNode.SelectSingleNode("status").InnerText = ((int)RecordStatus.Submitted).ToString();
                                // These index values are set before the PDF step, so they are
                                // already in place when a PDF error is thrown below.
                                formDocumentNode.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Complete).ToString();
                                formDocumentNode.SelectSingleNode("submittedDate").InnerText = kfiSubmissionDate;
                                formDocumentNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                                formDocumentNode.SelectSingleNode("errorText").InnerText = string.Empty;

                                string error = string.Empty;

                                // Store PDF
                                try
                                {
                                    // The base64 PDF is written to the shared PDFs folder under a
                                    // name taken from the reference number. That file name is
                                    // stored in the entry's pdf element, which is created if it is
                                    // missing.
                                    XmlNode pdfNode = response.SelectSingleNode(".//KFIOutput/transactionData/T3_createKFIOutput/T3_documentData/T3_retrieveKFIDocumentOutput/T3_document");
                                    if (pdfNode != null)
                                    {
                                        string base64EncodedPdf = pdfNode.InnerText;
                                        if (base64EncodedPdf.Length > 0)
                                        {
                                            string pdfFileName;

                                            // Store it on the machine
                                            if (kfiReferenceNumber.Length > 0)
                                            {
                                                pdfFileName = kfiReferenceNumber + ".pdf";
                                            }
                                            else
                                            {
                                                pdfFileName = string.Format("{0}{1}.pdf", kfiStorageKeyPrefix, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                                            }

                                            // Global folder
                                            string filePath = System.IO.Path.Combine(StorageLocator.PDFsFolder, pdfFileName);

                                            if (FileUtils.WritePDFFromBase64String(base64EncodedPdf, filePath))
                                            {
                                                XmlNode search_pdfNode = formDocumentNode.SelectSingleNode("pdf");
                                                if (search_pdfNode == null)
                                                {
                                                    // Appending to InnerXml re-parses the entry's
                                                    // content, with the new pdf element added at the
                                                    // end.
                                                    formDocumentNode.InnerXml += String.Format("<pdf>{0}</pdf>", pdfFileName);
                                                }
                                                else
                                                {
                                                    search_pdfNode.InnerText = pdfFileName;
                                                }
                                            }
                                            else
                                            {
                                                error = string.Format("Failed to process and/or save the PDF file from {0} {1}", kfiStorageKeyPrefix, kfiReferenceNumber);
                                            }
                                        }
                                        else
                                        {
                                            error = string.Format("No PDF data was found for {0} {1} ", kfiStorageKeyPrefix, kfiReferenceNumber);
                                        }
                                    }
                                    else
                                    {
                                        error = string.Format("No PDF data was found for {0} {1} ", kfiStorageKeyPrefix, kfiReferenceNumber);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    error = string.Format("Failed to process and/or save the PDF file from {0} {1} ", kfiStorageKeyPrefix, kfiReferenceNumber);
                                    Logging.Log.Error(error, ex);
                                }

                                // Every PDF problem (a missing node, empty data, a failed write or
                                // an exception) is collected into error and raised once as a
                                // PdfException after the attempt. Raising it skips step 4.
                                if (error.Length > 0)
                                    throw ExceptionBuilder.PdfException(error);
                            }

                            // Only on kfi we get a message receipt back
                            // 4) Retrieve and Store KFI Document (For processing outside CMW)
                            if (kfiReferenceNumber.Length > 0)
                            {
                                string kfiDocument = string.Empty;
                                try
                                {
                                    OnlineFormServices formsService = new OnlineFormServices();
                                    KfiReference t2Ref = new KfiReference(kfiReferenceNumber);
                                    // Step 4 runs only when no PDF error was thrown; any failure
                                    // in the download or its audit entry becomes a
                                    // DownloadKfiException.
                                    kfiDocument = formsService.DownloadAndSaveKfi(t2Ref);
                                    Audit.WriteAuditEntry("Retrieve", Audit.AETARGET_KFIT2, Audit.AESTATUS_SUCCESS, Audit.AEDESC_KFI_T2_REQUEST_SUCCESS, kfiReferenceNumber, true);
                                }
                                catch (Exception ex)
                                {
                                    Logging.Log.Error(ex.Message, ex);
                                    throw ExceptionBuilder.DownloadKfiException(formInfo);
                                }

                                if (kfiDocument.Length > 0)
                                {
                                    // Load the existing resource
                                    XmlDocument kfiDoc = null;
                                    // The downloaded text goes into the t2KFI field of the KFI
                                    // data saved above under KFI plus the form id. A read failure
                                    // is logged and the update is skipped, and the data is saved
                                    // again even when t2KFI is absent.
                                    if (storageManager.Contains(kfiStorageKeyPrefix + formInfo.FormId))
                                    {
                                        try
                                        {
                                            kfiDoc = storageManager.GetData(kfiStorageKeyPrefix + formInfo.FormId) as XmlDocument;
                                        }
                                        catch (Exception ex)
                                        {
                                            Logging.Log.Error(ex.Message, ex);
                                        }

                                        if (kfiDoc != null)
                                        {
                                            // Set the node (we want to keep this external to the FormsEngine for now.. currently we would need to update, save and then reupdate - not wanted
                                            XmlNode kfiDocNode = kfiDoc.SelectSingleNode(".//data/field[@name='t2KFI']");
                                            if (kfiDocNode != null)
                                            {
                                                kfiDocNode.InnerText = kfiDocument;
                                            }
                                            storageManager.Add(kfiStorageKeyPrefix + formInfo.FormId, kfiDoc.SelectSingleNode(".//data"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
