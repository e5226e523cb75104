/*
 * Applies the material changes recorded on a FAF form to a newly generated KFI form, then submits
 * that KFI. Process wraps one FormInfo in an array, and ProcessMaterialChanges asks
 * MaterialChangeCaseBuilder for cases, loads each FAF document from storage and passes it to
 * ProcessMaterialChangeDoc. That method finds the linked KFI id through getKfiRefFromFAF,
 * generates a KFI copy and copies each named change from the FAF fields into it. It then marks the
 * copy with SetKfiMaterialChangeFlag, stores it as a new form, submits it and lets the response
 * handler update it. Finally it writes the resulting reference number back into the FAF's kfiRef
 * field and saves the FAF. Lookups in the shared SearchIndex are made under its read lock.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Validation;
using DorraBex.RemoteServices;
using DorraBex.Utilities;
using DorraBex.Utilities.Exceptions;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;
using System.IO.Packaging;
using DorraBex.Offline.Storage.FormIllustration;
using System.Diagnostics;
using DorraBex.DataModel;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// This processing class is used to proces material changes.
    /// </summary>
    public class MaterialChangeProcessor
    {
        public MaterialChangeProcessor() { }
        /// <summary>
        /// Every failure leaves as a MaterialChangeException. A FormProcessingException keeps its
        /// own ExceptionSource, and any other exception is reported with ExceptionSource.Financial.
        /// </summary>
        public void Process(FormInfo formInfo)
        {
            try
            {
                ProcessMaterialChanges(new[] { formInfo } );
            }
            catch (FormProcessingException fex)
            {
                throw new MaterialChangeException("A form processing error occurred whilst submitting the material change Illustration.", fex, fex.ExceptionSource);
            }
            catch (Exception e)
            {
                throw new MaterialChangeException("An error occured processing material changes", e, ExceptionSource.Financial);
            }
        }

        /// <summary>
        /// Process MC for the forms passed in.
        /// </summary>
        /// <param name="formKeys"></param>
        private void ProcessMaterialChanges(FormInfo[] formKeys)
        {
            // Each case pairs a FormInfo with a MaterialChanges string, which
            // ProcessMaterialChangeDoc splits on commas.
            var caseByForm = MaterialChangeCaseBuilder.BuildMaterialChangeCases(formKeys);

            foreach (MaterialChangeCase materialChangeCase in caseByForm)
            {
                System.Xml.XmlDocument formDoc = StorageUtils.GetFormDocument(materialChangeCase.FormInfo.FormId, materialChangeCase.FormInfo.FormType);
                // A missing document throws and stops the loop. KFIs for earlier cases have
                // already been stored and submitted by then and are not rolled back.
                if (formDoc == null)
                {
                    throw ExceptionBuilder.FormNotFoundException(materialChangeCase.FormInfo);
                }

                ProcessMaterialChangeDoc(materialChangeCase.FormInfo, formDoc, materialChangeCase.MaterialChanges );
            }
        }

        /// <summary>
        /// The FAF document is changed in place and saved at the end. The KFI document is built,
        /// stored under a new id and submitted. If GenerateForm does not succeed, the method
        /// returns without changing anything and without throwing.
        /// </summary>
        private void ProcessMaterialChangeDoc(FormInfo formInfo, XmlDocument formDoc, string materialChanges )
        {
            //get the kfi ref if the FAF doesnt have it
            var kfiId = getKfiRefFromFAF(formDoc);

            // The first run of digits in kfiId becomes the formID used in the search index query.
            // For example, "KFI123" gives "123".
            string pattern = @"(\d+)";
            string formID = System.Text.RegularExpressions.Regex.Match(kfiId, pattern).ToString();

            string strNewFormId = string.Empty;
            StorageManager storageManager = new StorageManager();
            UserData.User currentUser = Registration.UserManager.ObsoleteCurrentUser;

            formLoadResult nResult = formLoadResult.Success;
            // "KFI" is the form type for generation, AddForm and the submitter lookup, and it is
            // also the prefix of the storage key.
            string FormID = "KFI";

            IFormIllustration formIllustration = FormTypeUtils.GetFormIllustration(formInfo.FormType);

            // GenerateForm makes a new KFI from the existing kfiId and returns its id through
            // strNewFormId.
            nResult = Storage.PrePopulation.GenerateForm(storageManager, raldaroFormType.KFI, raldaroFormType.KFI, kfiId, out strNewFormId, currentUser);
            if( nResult == formLoadResult.Success )
            {
                
                // The storage key is the type prefix plus the new id. For example, id "57" gives
                // the key "KFI57".
                string destinationFormKey = FormID + strNewFormId ;
                XmlDocument materialChangeDoc = (XmlDocument)storageManager.GetData(destinationFormKey);

                XmlNode referenceNumberNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='referenceNumber']");
                if(referenceNumberNode != null) // Set referenceNumber only when Mortgage Case is in Progress or Completed
                {
                    // The read lock is held only while the index entry is read and referenceNumber
                    // is set.
                    using (var readLock = SearchIndex.Instance.Read())
                    {

                        // Mortgage case can be found so we can update the data
                        XmlNode caseNode = readLock.Data.SelectSingleNode("/index/document[formID=" + formID + "]");
                        // If the index has no entry for this formID, referenceNumber keeps
                        // whatever GenerateForm put there.
                        if (caseNode != null)
                        {
                            string transactionStatus = XmlUtils.GetInnerText(caseNode, "transactionStatus");
                            string caseId = XmlUtils.GetInnerText(caseNode, "caseID");
                            string strReferenceNumber = string.Empty;
                            // A status outside "0" to "3" leaves strReferenceNumber empty, so the
                            // field is cleared, just as it is for status "3".
                            switch (transactionStatus)
                            {
                                case "0":// Mortgage case is Completed
                                    strReferenceNumber = caseId;
                                    break;
                                case "1":// Mortgage case is In Progress / Ready to Suubmit
                                case "2":// Mortgage case is in Progress, MC in Pending state
                                    // This needs a caseId of at least 12 characters, because
                                    // Substring throws ArgumentOutOfRangeException on a shorter
                                    // one.
                                    strReferenceNumber = caseId.Substring(0, 12);
                                    break;
                                case "3": // MortgageCase is in New
                                    strReferenceNumber = string.Empty;
                                    break;
                            }
                            referenceNumberNode.InnerText = strReferenceNumber;
                        }

                    }

                }

                // Entries are compared as they stand, with no trimming. So "Purchase Price, Loan
                // Term" yields " Loan Term", which matches no branch. An empty materialChanges
                // yields one empty entry, which only reaches the trace in the final else.
                var splitMaterialChanges = materialChanges.Split(',');
                if (splitMaterialChanges.Length != 0)
                {
                    foreach (var materialChange in splitMaterialChanges)
                    {
                        // Most branches only choose newValue and kfiNode, and the shared write
                        // after the if-chain copies the one into the other.
                        string newValue = null; XmlNode kfiNode = null;
                        if (materialChange == "Repayment Method")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='cmbRepaymentMethod']").Attributes.GetNamedItem("value").InnerText;
                            // kfiNode is the value attribute here, so the shared write sets the
                            // KFI combo's value rather than its text.
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboRepaymentMethod']").Attributes.GetNamedItem("value");

                            XmlNode securedLoanAmountNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSecuredLoanAmount']");
                            // The secured amount is copied on every repayment-method change,
                            // whatever the new method is.
                            securedLoanAmountNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbSecuredLoanAmount']").InnerText;

                            // Only "3" fills the three breakdown fields. It puts them in scope and
                            // takes the single secured amount out of scope, while any other value
                            // reverses those four in_scope flags.
                            switch (newValue)
                            {
                                //Capital And Interest
                                case "3":
                                    XmlNode capitalAndInterestNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtCapitalAndInterest']");
                                    XmlNode interestOnlyNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtInterestOnly']");
                                    XmlNode totalSecuredLoanNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtTotalSecuredLoan']");

                                    capitalAndInterestNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbCapitalAndInterest']").InnerText;
                                    interestOnlyNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbInterestOnly']").InnerText;
                                    totalSecuredLoanNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbSecuredLoanAmount']").InnerText;

                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtTotalSecuredLoan']").Attributes["in_scope"].Value = "1";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtInterestOnly']").Attributes["in_scope"].Value = "1";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtCapitalAndInterest']").Attributes["in_scope"].Value = "1";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSecuredLoanAmount']").Attributes["in_scope"].Value = "0";
                                    break;
                                default:
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtTotalSecuredLoan']").Attributes["in_scope"].Value = "0";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtInterestOnly']").Attributes["in_scope"].Value = "0";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtCapitalAndInterest']").Attributes["in_scope"].Value = "0";
                                    materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSecuredLoanAmount']").Attributes["in_scope"].Value = "1";
                                    break;
                            }
                        }
                        else if (materialChange == "Secured Loan Amount")
                        {
                            // Unlike the branch above, this one changes no in_scope flags. For
                            // types other than "3", the shared write updates only
                            // txtSecuredLoanAmount.
                            string repaymentType = formDoc.SelectSingleNode("/form/data/field[@name='cmbRepaymentMethod']").Attributes["value"].Value;
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='tbSecuredLoanAmount']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSecuredLoanAmount']");

                            switch (repaymentType)
                            {
                                //Capital And Interest
                                case "3":
                                    XmlNode capitalAndInterestNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtCapitalAndInterest']");
                                    XmlNode interestOnlyNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtInterestOnly']");
                                    XmlNode totalSecuredLoanNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtTotalSecuredLoan']");

                                    capitalAndInterestNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbCapitalAndInterest']").InnerText;
                                    interestOnlyNode.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='tbInterestOnly']").InnerText;
                                    // For case "3", the total is set to the new secured amount
                                    // itself rather than read again from the FAF.
                                    totalSecuredLoanNode.InnerText = newValue;
                                    break;
                            }

                        }
                        else if (materialChange == "Unsecured Loan Amount")
                        {
                            // This branch and the next few only pair a FAF field with a
                            // differently named KFI field, and the shared write does the copy.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='tbUnsecuredLoanAmount']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtUnsecuredLoan']");
                        }
                        else if (materialChange == "Secured Loan Term")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='tbSecuredTerm']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSecuredLoanTerm']");
                        }
                        else if (materialChange == "Unsecured Loan Term")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='tbUnsecuredTerm']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtUnsecuredLoanTerm']");
                        }
                        else if (materialChange == "Purchase Price")
                        {
                            //Note this is very important, since the material change box doesnt match our property cost node names.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='tbPurchasePrice']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtPurchasePrice']");
                        }
                        else if (materialChange == "Location of Property" || materialChange=="Property Location")
                        {
                            // The FAF and the KFI number property locations differently, so the
                            // code is translated before use: 1 becomes 2, 2 becomes 3, 3 becomes 5
                            // and 4 stays 4. Any other code passes through unchanged.
                            var fafPropLocValue = formDoc.SelectSingleNode("/form/data/field[@name='cmbPropertyIn']").Attributes.GetNamedItem("value").InnerText;

                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboCountryOfProperty']").Attributes.GetNamedItem("value");

                            //mismatch in the values
                            switch (fafPropLocValue)
                            {
                                case "1":
                                    fafPropLocValue = "2";
                                    break;

                                case "2":
                                    fafPropLocValue = "3";
                                    break;
                                case "3":
                                    fafPropLocValue = "5";
                                    break;
                                case "4":
                                    fafPropLocValue = "4";
                                    break;
                            }

                            //the naming conventions differ so the end nodes on FAF equal start nodes on KFI
                            newValue = fafPropLocValue;

                            //update the Herm field
                            materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboCountryOfPropertyHerm']/@value").InnerText = fafPropLocValue;
                        }
                        else if (materialChange == "Mortgage Product" || materialChange == "Scheme Code")
                        {
                            // Both change names take this branch. The product value goes into both
                            // the KFI product combo, through the shared write, and txtSchemeCode.
                            // The description, group, type and payment method fields are copied
                            // alongside it.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='groupScheme.cboProduct']").Attributes.GetNamedItem("value").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='groupScheme.cboProduct']").Attributes.GetNamedItem("value");
                            XmlNode schemeCode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtSchemeCode']");
                            XmlNode schemeDescription = materialChangeDoc.SelectSingleNode("/form/data/field[@name='productDescription']");
                            XmlNode schemeGroup = materialChangeDoc.SelectSingleNode("/form/data/field[@name='productGroup']");
                            XmlNode schemeType = materialChangeDoc.SelectSingleNode("/form/data/field[@name='productType']");
                            schemeCode.InnerText = newValue;
                            schemeDescription.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='productDescription']").InnerText;
                            schemeGroup.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='productGroup']").InnerText;
                            schemeType.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='productType']").InnerText;

                            // Payment Methods ..
                            XmlNode paymentMethodArrangement = materialChangeDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.paymentMethod_arrange']");
                            XmlNode paymentMethodValuation = materialChangeDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.paymentMethod_valuation']");
                            XmlNode valuationCommission = materialChangeDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtValuationCommission']");
                            XmlNode arrangementFee = materialChangeDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtArrangementFee']");
                            XmlNode valuationFee = materialChangeDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtValuationFee']");
                            XmlNode paymentProtection = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtPaymentProtection']");
                            
                            
                            paymentMethodArrangement.Attributes.GetNamedItem("value").InnerText = formDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.paymentMethod_arrange']").Attributes.GetNamedItem("value").InnerText;
                            paymentMethodValuation.Attributes.GetNamedItem("value").InnerText = formDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.paymentMethod_valuation']").Attributes.GetNamedItem("value").InnerText;
                            valuationCommission.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtValuationCommission']").InnerText;
                            arrangementFee.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtArrangementFee']").InnerText;
                            valuationFee.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='grpPaymentMethod.txtValuationFee']").InnerText;

                            // For the "Lifetime" form type, the KFI keeps its own payment
                            // protection text. The Equals comparison is case-sensitive.
                            if(!formInfo.FormType.Equals("Lifetime"))
                            {
                                paymentProtection.InnerText = formDoc.SelectSingleNode("/form/data/field[@name='txtPaymentProtection']").InnerText;
                            }                            

                        }
                        else if (materialChange == "Age Of Youngest Applicant")
                        {
                            // The single age field is set by the shared write, and each
                            // applicant's date of birth and age are copied in the loop below.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtYoungestAgeHerm']").InnerText;
                            //update the single Herm node
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtYoungestAgeHerm']");
                            //update applicant list - only need to update the DOB and age
                            XmlNodeList appDataNodes = formDoc.SelectNodes("/form/data/applicant_list/applicant");
                            // Applicants are matched by position, and the XPath index is 1-based,
                            // hence count + 1. FAF applicants with no matching KFI applicant are
                            // skipped. Extra KFI applicants are left unchanged.
                            for (int count = 0; count < appDataNodes.Count; count++)
                            {
                                XmlNode source = appDataNodes[count];
                                XmlNode target = materialChangeDoc.SelectSingleNode(string.Format("/form/data/applicant_list/applicant[{0}]", count + 1));
                                if (target != null)
                                {
                                    string tmpVarSourceDOB = source.SelectSingleNode("field[@name='dfDOB2']").InnerText;
                                    XmlNode targetApplicantDOBNode = target.SelectSingleNode("field[@name='dteDOB']");
                                    targetApplicantDOBNode.InnerText = tmpVarSourceDOB;
                                    string tmpVarSourceAge = source.SelectSingleNode("field[@name='tbAge2']").InnerText;
                                    XmlNode targetApplicantAgeNode = target.SelectSingleNode("field[@name='txtAge']");
                                    targetApplicantAgeNode.InnerText = tmpVarSourceAge;
                                }
                            }
                        }
                        else if (materialChange == "Sheltered Accommodation")
                        {
                            // The XPath selects the value attribute itself, so both the read and
                            // the shared write act on the attribute.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='ynSheltered']/@value").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='ynSheltered']/@value");
                        }
                        else if (materialChange == "Valuation Type")
                        {
                            // Exact "Valuation Type" targets the Herm valuation field, while the
                            // lower-cased "type of valuation" check further down targets
                            // cboValuationType.
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='cmbPropertyValuation']/@value").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboValuationTypeHerm']/@value");
                        }

                        else if (materialChange == "Lump Sum Amount")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtLumpSumAmount']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtLumpSumAmount']");
                        }
                        else if (materialChange == "Monthly Income Amount")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtCashReleaseAmount']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtCashReleaseAmount']");
                        }

                        else if (materialChange == "Protected Equity Percentage")
                        {
                            // The percentage defaults to "0", so switching protection off zeroes
                            // it on the KFI. The FAF percentage is used only when the flag copied
                            // across is "1".
                            newValue = "0";
                            string protectFlag = formDoc.SelectSingleNode("/form/data/field[@name='ynProtectEquity']/@value").InnerText;
                            XmlNode ynProtectEquity = materialChangeDoc.SelectSingleNode("/form/data/field[@name='ynProtectEquity']/@value");
                            ynProtectEquity.InnerText = protectFlag;
                            if (protectFlag == "1")
                            {
                                newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtProtectPercentage']").InnerText;
                            }
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtProtectPercentage']");
                        }

                        else if (materialChange == "Estimated Value of Property")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtPurchasePriceHerm']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtPurchasePriceHerm']");
                        }
                        else if (materialChange.ToLower() == "type of valuation")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='cmbPropertyValuation']/@value").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboValuationType']/@value");
                        }
                        else if (materialChange.ToLower() == "loan term")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtLoanTerm']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtLoanTerm']");
                        }
                        else if (materialChange.ToLower() == "protected equity percentage")
                        {
                            newValue = formDoc.SelectSingleNode("/form/data/field[@name='txtProtectPercentage']").InnerText;
                            kfiNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='txtProtectPercentage']");

                        }
                        else if (materialChange.ToLower() == "nature of advice")
                        {
                            // Both values are copied directly, and kfiNode stays null, so the
                            // shared write below is skipped for this change.
                            XmlNode tmpVarFafNOANode = formDoc.SelectSingleNode("/form/data/field[@name='cboNatureOfAdvice']/@value");
                            XmlNode tmpVarFafExecutionOnlyNode = formDoc.SelectSingleNode("/form/data/field[@name='cboExecutionOnly']/@value");
                            XmlNode tmpVarKFINOANode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboNatureOfAdvice']/@value");
                            XmlNode tmpVarKFIExecutionOnlyNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='cboExecutionOnly']/@value");

                            tmpVarKFINOANode.InnerText = tmpVarFafNOANode.InnerText;
                            tmpVarKFIExecutionOnlyNode.InnerText = tmpVarFafExecutionOnlyNode.InnerText;

                            // When IsInScope reports the FAF execution-only field as out of scope,
                            // the enclosing KFI field element is also set out of scope.
                            if (!tmpVarFafExecutionOnlyNode.IsInScope())
                            {
                                XmlUtils.SetNodeScope(tmpVarKFIExecutionOnlyNode.SelectSingleNode("ancestor::field"), false);
                            }

                        }
                        else
                        {
                            // An unrecognised change is traced under the "Error" category and
                            // skipped. The continue also skips the shared write.
                            System.Diagnostics.Trace.Write(string.Format("change '{0}' not found ", materialChange), "Error");
                            continue;
                        }


                        // A null kfiNode or newValue skips the write. This covers the
                        // nature-of-advice branch and any branch whose target field is missing.
                        if (kfiNode != null && newValue != null)
                        {
                            kfiNode.InnerText = newValue;
                        }

                    }
                }

                // The flag is set before AddForm so that the stored and submitted KFI carries it.
                SetKfiMaterialChangeFlag(materialChangeDoc);

                string strNewKFIFormID = string.Empty;
                // This stores the edited data as another KFI form and returns its id in
                // strNewKFIFormID. That form, not the one from GenerateForm, is the one submitted
                // below.
                storageManager.AddForm(FormID, ref strNewKFIFormID, kfiId, materialChangeDoc.SelectSingleNode("/form/data"), true);

                //Submit the form
                IFormSubmitter formSubmitter = FormSubmitterFactory.GetFormSubmitter(FormID);
                FormInfo formInfoKfi = FormInfoManager.GetFormInfo(strNewKFIFormID);
                // The submitter and the response handler are looked up by form type, and the
                // response is passed straight to the handler.
                XmlNode KFIresponse = formSubmitter.SubmitForm(formInfoKfi, FormSubmissionOptions.None);

                //Handle the forms response
                IFormResponseHandler responseHandler = FormResponseHandlerFactory.GetFormResponseHandler(formInfoKfi.FormType);
                // The handler can change the stored KFI, so the document is read again from
                // storage before the reference number is taken.
                responseHandler.HandleResponse(formInfoKfi, KFIresponse);

                //Reloasd the form document as has ws been updated post ws call
                materialChangeDoc = (XmlDocument)storageManager.GetData(formInfoKfi.StorageKey);

                //UPdate the FAF kfiRef with the new KFI (if we have one)
                XmlNode newKFIRefNode = materialChangeDoc.SelectSingleNode("/form/data/field[@name='referenceNumber']");
                // If the reloaded KFI has no referenceNumber field, the FAF's kfiRef is set to an
                // empty string.
                string newKfiRef = string.Empty;
                if (newKFIRefNode != null)
                {
                    newKfiRef = newKFIRefNode.InnerText;
                }
                XmlNode kfiRefNode = formDoc.SelectSingleNode("/form/data/field[@name='kfiRef']");
                if (kfiRefNode != null)
                {
                    kfiRefNode.InnerText = newKfiRef;
                }
                // Saving the FAF data keeps the kfiRef update. The FAF's own changes are never
                // written by this method.
                storageManager.Add(formInfo.StorageKey, formDoc.SelectSingleNode("/form/data"));
            }

            

        }

        /// <summary>
        /// Uses the formID stored in the FAF document to find the corresponding KFI form
        /// </summary>
        /// <param name="fafFormData"></param>
        /// <returns></returns>
        private string getKfiRefFromFAF(XmlDocument fafFormData)
        {
            // The method prefers the FAF's sourceKFIID and returns it unchanged. It looks in the
            // search index only when that field is empty or the form manager is HERMFORM or
            // BTLFAFFORM.
            string kfiID = XmlUtils.GetInnerText(fafFormData, "/form/data/field[@name='sourceKFIID']");

            XmlNode config = fafFormData.SelectSingleNode("form/config");
            // The mgr_name value is upper-cased, so the manager name matches in any casing.
            string productGroup = config.Attributes["mgr_name"].Value;
            productGroup = productGroup.ToUpper();
            using (var readLock = SearchIndex.Instance.Read())
            {
                if (xmlData.IsNullOrEmpty(kfiID) || productGroup.Equals("HERMFORM") || productGroup.Equals("BTLFAFFORM"))
                {
                    kfiID = XmlUtils.GetInnerText(fafFormData, "/form/data/field[@name='kfiRef']");
                    XmlNode caseNode;
                    // The caseID text must match exactly. If it does not, the lookup below tries
                    // again with hyphens removed, so "AB-12-3" is searched as "AB123".
                    if (readLock.Data.SelectSingleNode(string.Format("/index/document/caseID[text()='{0}']", kfiID)) != null)
                    {
                        caseNode = readLock.Data.SelectSingleNode(string.Format("/index/document/caseID[text()='{0}']", kfiID)).ParentNode;
                    }
                    else //this is added to replace - with ""
                    {
                        kfiID = kfiID.Replace("-", "");
                        caseNode = readLock.Data.SelectSingleNode(string.Format("/index/document/caseID[text()='{0}']", kfiID)).ParentNode;
                    }

                    // The result is "KFI" followed by the formID of the matching index document.
                    // For example, formID 42 gives "KFI42".
                    kfiID = "KFI" + caseNode.SelectSingleNode("formID").InnerText;
                }
            }
            return kfiID;
        }

        /// <summary>
        /// Sets the Material Change flag on the KFI
        /// </summary>
        /// <param name="KFIDoc">The KFI Form Document</param>
        private void SetKfiMaterialChangeFlag(XmlDocument KFIDoc)
        {
            // If an isMaterialChange field already exists, only its text is set. Otherwise a new
            // field element with that name attribute is appended under /form/data.
            XmlNode KFINode = KFIDoc.SelectSingleNode("/form/data/field[@name='isMaterialChange']");
            if (KFINode != null)
            {
                KFINode.InnerText = "true";
            }
            else
            {
                //add new ismaterialchange field here...
                XmlNode dataNode = KFIDoc.SelectSingleNode("/form/data");
                KFINode = KFIDoc.CreateElement("field");
                XmlAttribute attr = KFIDoc.CreateAttribute("name");
                attr.InnerText = "isMaterialChange";
                KFINode.Attributes.Append(attr);
                KFINode.InnerText = "true";
                dataNode.AppendChild(KFINode);
            }
        }

    }
}
