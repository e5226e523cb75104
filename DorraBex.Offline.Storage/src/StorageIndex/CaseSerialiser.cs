/*
 * Rebuilds a Case from one search-index XML entry. Deserialise first copies the common elements,
 * read as text, dates, ints, bools or floats, and turns the numeric status ids into display text
 * by looking them up in the reference data. It then calls the helpers in a fixed order, because
 * later steps read what earlier ones filled in. The property list comes first, since the
 * buy-to-let decision, date and required documents are taken from the properties. The form
 * illustration must already be set, because the KFI, DIP and FAF helpers branch on its form and
 * illustration type. Online offers are loaded before the status field is worked out, because that
 * step counts undownloaded offers.
 */
using System;
using System.Linq;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.Offline.Storage.StorageIndex
{
    public class CaseSerialiser : MetadataSerialiser
    {
        public static Case Deserialise(XmlNode indexEntry)
        {
            Case newCase = new Case(new SearchIndexApplicationMetadataWriter());

            newCase.Applicant1Forename = GetElementInnerText(indexEntry, "applicant1Forename");
            newCase.Applicant1Postcode = GetElementInnerText(indexEntry, "applicant1Postcode");
            newCase.Applicant1Surname = GetElementInnerText(indexEntry, "applicant1Surname");
            newCase.Applicant1Title = GetElementInnerText(indexEntry, "applicant1Title");
            // Built from the values just read, surname first: "Smith" and "John" give "Smith
            // John".
            newCase.Applicant1DisplayName = string.Format("{0} {1}", newCase.Applicant1Surname, newCase.Applicant1Forename);
            newCase.Applicant2Forename = GetElementInnerText(indexEntry, "applicant2Forename");
            newCase.Applicant2Postcode = GetElementInnerText(indexEntry, "applicant2Postcode");
            newCase.Applicant2Surname = GetElementInnerText(indexEntry, "applicant2Surname");
            newCase.Applicant2Title = GetElementInnerText(indexEntry, "applicant2Title");
            newCase.CancelledInstruction = GetElementInnerText(indexEntry, "cancelledInstruction");
            newCase.CaseID = GetElementInnerText(indexEntry, "caseID");
            newCase.Club = GetElementInnerText(indexEntry, "club");
            newCase.DecisionName = GetElementInnerText(indexEntry, "decisionName");
            newCase.ErrorText = GetElementInnerText(indexEntry, "errorText");
            newCase.MinimumVersion = GetElementInnerText(indexEntry, "minimumVersion");
            newCase.RALDAROUserID = GetElementInnerText(indexEntry, "RALDAROUserID");
            newCase.Product = GetElementInnerText(indexEntry, "product");
            newCase.Type = GetElementInnerText(indexEntry, "type");
            // Must be set before the form-specific helpers below, which all branch on
            // FormIllustration.FormType.
            newCase.FormIllustration = GetFormIllustration(indexEntry);

            newCase.CreationDate = GetElementInnerTextAsDate(indexEntry, "creationDate");
            newCase.StatusDate = GetElementInnerTextAsDate(indexEntry, "statusDate");
            newCase.SubmittedDate = GetElementInnerTextAsDate(indexEntry, "submittedDate");
            newCase.TimeOfLastCaseTrack = GetElementInnerTextAsDate(indexEntry, "timeOfLastCaseTrack");

            newCase.Decision = GetElementInnerTextAsInt(indexEntry, "decision");
            newCase.FormID = GetElementInnerTextAsInt(indexEntry, "formID");

            // The leading @ makes this XPath read the entry's byRoute attribute rather than a
            // child element.
            newCase.CaseTrackedByRoute = GetElementInnerTextAsBool(indexEntry, "@byRoute");
            newCase.Complete = GetElementInnerTextAsBool(indexEntry, "complete");
            newCase.FormIsValid = GetElementInnerTextAsBool(indexEntry, "formIsValid");

            newCase.GeneratedSecuredAmount = GetElementInnerTextAsFloat(indexEntry, "generatedSecuredAmount");
            newCase.GeneratedUnsecuredAmount = GetElementInnerTextAsFloat(indexEntry, "generatedUnsecuredAmount");
            newCase.LoanAmount = GetElementInnerTextAsFloat(indexEntry, "loanAmount");
            newCase.MaxEIMSecuredLoanAmount = GetElementInnerTextAsFloat(indexEntry, "maxEIMSecuredLoanAmount");
            newCase.MaxEIMUnsecuredLoanAmount = GetElementInnerTextAsFloat(indexEntry, "maxEIMUnsecuredLoanAmount");
            newCase.UnsecuredAmount = GetElementInnerTextAsFloat(indexEntry, "unsecuredAmount");

            int status = GetElementInnerTextAsInt(indexEntry, "status");
            newCase.StatusId = status;
            // The status id selects the matching transactionStatus under summaryStatus in the
            // reference data. SetCaseStatusField later overwrites Status in every case.
            newCase.Status = GetElementInnerText(ReferenceDataManager.ReferenceData,
                                                 string.Format("caseTracking/summaryStatus/transactionStatus[@ixvelor_id='{0}']", status));

            int transactionStatus = GetElementInnerTextAsInt(indexEntry, "transactionStatus");
            // SetCaseStatusField compares this text with the text for transaction status id 0 to
            // decide whether the form is still incomplete.
            newCase.TransactionStatus = GetElementInnerText(ReferenceDataManager.ReferenceData,
                                                            string.Format("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='{0}']", transactionStatus));

            // Properties are loaded first because AddDipSpecifics reads PropertyList for
            // buy-to-let cases.
            PopulatePropertyList(indexEntry, newCase);
            AddKfiSpecifics(indexEntry, newCase);
            AddDipSpecifics(indexEntry, newCase);
            AddFafSpecifics(indexEntry, newCase);
            // Must run before SetCaseStatusField, which counts the offers that are not yet
            // downloaded.
            PopulateCaseOnlineOffers(newCase);
            SetCaseStatusField(indexEntry, newCase);

            return newCase;
        }

        private static void PopulateCaseOnlineOffers(Case newCase)
        {
            var offers = SearchIndex.Instance.GetAssociatedOnlineOffers(newCase.FormType, newCase.CaseID, true);
            foreach (var offer in offers)
            {
                newCase.AssociatedOnlineOffers.Add(offer);
            }
        }

        /// <summary>
        /// Parses the formType and illustrationType element texts into enum values by name, and
        /// lets the factory pick the matching illustration for that pair.
        /// </summary>
        private static DorraBex.Offline.Storage.FormIllustration.IFormIllustration GetFormIllustration(XmlNode indexEntry)
        {
            string formTypeString = GetElementInnerText(indexEntry, "formType");
            string illTypeString = GetElementInnerText(indexEntry, "illustrationType");

            FormType formType = Enum<FormType>.ParseName(formTypeString);
            IllustrationType illustrationType = Enum<IllustrationType>.ParseName(illTypeString);

            return FormIllustrationFactory.GetFormIllustration(formType, illustrationType);
        }

        private static void PopulatePropertyList(XmlNode indexEntry, Case newCase)
        {
            foreach (XmlNode propertyNode in indexEntry.SelectNodes("properties/property"))
            {
                // Each property is deserialised with a reference to the case that owns it.
                newCase.AddProperty(PropertySerialiser.Deserialise(propertyNode, newCase));
            }
        }

        #region Form type specific

        /// <summary>
        /// A KFI entry lists the forms associated with it, while any other form lists the KFIs
        /// attached to it. In both lists each node's own text, read through ".", is an integer id.
        /// </summary>
        private static void AddKfiSpecifics(XmlNode indexEntry, Case newCase)
        {
            FormType formType = newCase.FormIllustration.FormType;

            if (formType.Equals(FormType.Kfi))
            {
                foreach (XmlNode currentKfi in indexEntry.SelectNodes("associatedForms/form"))
                {
                    newCase.AddAssociatedForm(GetElementInnerTextAsInt(currentKfi, "."));
                }
            }
            else
            {
                foreach (XmlNode currentKfi in indexEntry.SelectNodes("KFIs/KFI"))
                {
                    newCase.addKFI(GetElementInnerTextAsInt(currentKfi, "."));
                }
            }

            // Only KFI cases carry a PDF path, an applicant count and a buy-to-let flag; a count
            // of 0 is raised to 1, so a KFI always has at least one applicant.
            if (formType == FormType.Kfi)
            {
                newCase.KFIPDFpath = GetElementInnerText(indexEntry, "pdf");
                newCase.NumberOfApplicants = GetElementInnerTextAsInt(indexEntry, "numberOfApplicants");
                if (newCase.NumberOfApplicants == 0)
                {
                    newCase.NumberOfApplicants = 1;
                }
                newCase.IsBuyToLetKFI = GetElementInnerTextAsBool(indexEntry, "isBuyToLetKFI");
            }
        }

        /// <summary>
        /// Runs only for DIP forms.
        /// </summary>
        private static void AddDipSpecifics(XmlNode indexEntry, Case newCase)
        {
            if (newCase.FormIllustration.FormType.Equals(FormType.Dip))
            {
                bool isBTL = newCase.FormIllustration.IllustrationType.Equals(IllustrationType.BuyToLet);

                // Re-reads the entry's decision; for buy-to-let it is then replaced by the
                // combined result of the properties, with the entry's value kept as the fallback.
                newCase.Decision = GetElementInnerTextAsInt(indexEntry, "decision");
                if (isBTL)
                {
                    newCase.Decision = GetBtlDipMasterDecision(newCase);
                }
                newCase.DecisionDate = GetElementInnerTextAsDate(indexEntry, "decisionDate");
                // A buy-to-let decision is written on its properties only: the first one's date, as its certificate.
                if (isBTL && newCase.DecisionDate == DateTime.MinValue)
                    newCase.DecisionDate = newCase.PropertyList[0].DecisionDate;
                newCase.DeclineReason = GetElementInnerTextAsInt(indexEntry, "declineReason", 0);

                // The certificate is only overwritten when the entry has one, so a certificate
                // taken from the first property by GetBtlDipMasterDecision stays in place when the
                // entry's element is empty.
                if (!string.IsNullOrEmpty(GetElementInnerText(indexEntry, "decisionCertificatePDF")))
                {
                    newCase.DecisionCertificate = GetElementInnerText(indexEntry, "decisionCertificatePDF");
                }
                AddRequiredDocuments(indexEntry, newCase, isBTL);
            }
        }

        /// <summary>
        /// For buy-to-let, the required documents come from the first master property only; the
        /// loop stops after it. Other DIPs take them from the entry's requiredDocuments list.
        /// </summary>
        private static void AddRequiredDocuments(XmlNode indexEntry, Case newCase, bool isBuyToLet)
        {
            if (isBuyToLet)
            {
                foreach (Property prop in newCase.PropertyList)
                {
                    if (prop.IsMasterProperty)
                    {
                        foreach (string aReqDoc in prop.GetRequiredDocuments())
                        {
                            newCase.AddRequiredDocument(aReqDoc);
                        }
                        break;
                    }
                }
            }
            else
            {
                XmlNodeList reqdDocsNodeList = indexEntry.SelectNodes("requiredDocuments/requiredDocument");
                foreach (XmlNode aReqDocNode in reqdDocsNodeList)
                {
                    newCase.AddRequiredDocument(GetElementInnerText(aReqDocNode, "."));
                }
            }
        }

        /// <summary>
        /// Runs only for FAF forms. The DIP source is read only for residential illustrations,
        /// while the material change, the last case-track time and the case-track history are read
        /// for every FAF.
        /// </summary>
        private static void AddFafSpecifics(XmlNode indexEntry, Case newCase)
        {
            if (newCase.FormIllustration.FormType.Equals(FormType.Faf))
            {
                if (newCase.FormIllustration.IllustrationType.Equals(IllustrationType.Residential))
                {
                    newCase.DIPSource = GetElementInnerTextAsInt(indexEntry, "dipSource");
                }
                newCase.MaterialChange = GetElementInnerText(indexEntry, "materialChange");
                newCase.TimeOfLastCaseTrack = GetElementInnerTextAsDate(indexEntry, "timeOfLastCaseTrack");
                AddCaseTrackHistory(indexEntry, newCase);
            }
        }

        #endregion

        /// <summary>
        /// Combines the property decisions with a fixed precedence: any 2 gives 2; otherwise any 3
        /// gives 3; otherwise, if every property is 1, the result is 1. In all other cases the
        /// entry's own decision is kept. For example, [1,3,1] gives 3, [1,1] gives 1 and [1,0]
        /// keeps the entry's decision.
        /// </summary>
        private static int GetBtlDipMasterDecision(Case newCase)
        {
            bool hasDeclines = false;
            bool hasReferrals = false;
            int acceptedProperties = 0;
            foreach (Property prop in newCase.PropertyList)
            {
                switch (prop.Decision)
                {
                    case 2:
                        hasDeclines = true;
                        break;
                    case 3:
                        hasReferrals = true;
                        break;
                    case 1:
                        acceptedProperties++;
                        break;
                    default:
                        break;
                }
            }

            // Also fills a missing case certificate from the first property, as a side effect of
            // working out the decision.
            if (string.IsNullOrEmpty(newCase.DecisionCertificate))
                newCase.DecisionCertificate = newCase.PropertyList[0].DecisionCertificate;

            if (hasDeclines)
                return 2;
            else if (hasReferrals)
                return 3;
            else if (acceptedProperties > 0 && acceptedProperties == newCase.PropertyList.Count)
                return 1;
            else
                return newCase.Decision;
        }

        /// <summary>
        /// Sets Complete and the display Status. caseStatus holds either an XPath into the
        /// reference data or literal text, and submittable records which one it is: only when it is
        /// true is caseStatus looked up.
        /// </summary>
        private static void SetCaseStatusField(XmlNode indexEntry, Case newCase)
        {
            bool caseCompleteness = false;
            bool submittable = true;
            string caseStatus = null;

            // The current transaction status is compared as display text, because only text was
            // stored on the case.
            string incompleteFormTransactionStatus = GetElementInnerText(ReferenceDataManager.ReferenceData,
                                                                         "caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='0']");

            // Incomplete form: the case counts as complete only if the form is valid. A valid form
            // gets summary id 2 and an invalid one gets id 0, except a valid KFI, which gets the
            // literal "Ready To Generate".
            if (newCase.TransactionStatus == incompleteFormTransactionStatus)
            {
                caseCompleteness = newCase.FormIsValid;

                if (newCase.FormIsValid)
                {
                    caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='2']";
                    if (newCase.FormIllustration.FormType.Equals(FormType.Kfi))
                    {
                        submittable = false;
                        caseStatus = "Ready To Generate";
                    }
                }
                else
                {
                   caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='0']";
                }
            }
            else
            {
                // Any other transaction status counts as complete. A route-tracked case gets
                // summary id 4; a DIP with decision 2 or 4 gets id 3; everything else gets id 1.
                caseCompleteness = true;

                // Assign Status String ID based on status
                if (newCase.CaseTrackedByRoute)
                {
                    caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='4']";
                }
                else
                {
                    if (newCase.FormIllustration.FormType.Equals(FormType.Dip))
                    {
                        if (newCase.Decision == 2 || newCase.Decision == 4)
                        {
                            caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='3']";
                        }
                        else
                        {
                            caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='1']";
                        }
                    }
                    else
                    {
                        caseStatus = "caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='1']";
                    }
                }

                int status = GetElementInnerTextAsInt(indexEntry, "status");
                // Status 5 overrides the choices above. For example, with two offers not yet
                // downloaded the status becomes the literal "2 Offers available"; with one or
                // none, summary id 5 is looked up.
                if(status == 5)
                {
                    int count = newCase.AssociatedOnlineOffers.Count(offer => !offer.Downloaded);
                    submittable = (count <= 1);
                    caseStatus = (count > 1)
                                     ? string.Format("{0} Offers available", count)
                                     : string.Format("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='{0}']", status);
                }
            }
            newCase.Complete = caseCompleteness;
            // When submittable is false, caseStatus is already display text and is used as it is.
            newCase.Status = submittable 
                               ? GetElementInnerText(ReferenceDataManager.ReferenceData, caseStatus)
                               : caseStatus;
        }
    }
}
