/*
 * Turns one property entry of a buy-to-let case's index XML into a Property object. It combines
 * values read from the entry, the applicant names of the master case, and status texts looked up
 * in the shared reference data. Numeric status codes in the entry are resolved to reference-data
 * text by their ixvelor_id. Required documents and online offers are gathered from child lists,
 * and the case-tracking history is added last through the base serialiser.
 */
using System.Xml;

namespace DorraBex.Offline.Storage.StorageIndex
{
    public class PropertySerialiser : MetadataSerialiser
    {
        /// <summary>
        /// Builds a Property from a "properties/property" entry of a buy-to-let case; the applicant
        /// name is the master case's.
        /// </summary>
        public static Property Deserialise(XmlNode propertyNode, Case masterCase)
        {
            Property property = new Property();

            property.CaseID = GetElementInnerText(propertyNode, "caseID");
            property.PropertyRecordNumber = GetElementInnerTextAsInt(propertyNode, "propertyRecordNumber");
            property.IsMasterProperty = GetElementInnerTextAsBool(propertyNode, "isMasterProperty");
            property.HouseNumber = GetElementInnerText(propertyNode, "houseNumber");
            property.HouseName = GetElementInnerText(propertyNode, "houseName");
            property.FlatOrFloorNumber = GetElementInnerText(propertyNode, "flatOrFloorNumber");
            property.PropertyStreet = GetElementInnerText(propertyNode, "propertyStreet");
            // The entry carries no applicant names of its own, so they are copied from masterCase,
            // which must not be null or these reads throw.
            property.Applicant1DisplayName = masterCase.Applicant1DisplayName;
            property.Applicant1Title = masterCase.Applicant1Title;
            property.Applicant1Forename = masterCase.Applicant1Forename;
            property.Applicant1Surname = masterCase.Applicant1Surname;

            property.Product = GetElementInnerText(propertyNode, "product");
            property.LoanAmount = GetElementInnerTextAsFloat(propertyNode, "loanAmount");
            property.GeneratedSecuredAmount = GetElementInnerTextAsFloat(propertyNode, "generatedSecuredAmount");
            property.GeneratedUnsecuredAmount = GetElementInnerTextAsFloat(propertyNode, "generatedUnsecuredAmount");
            property.Decision = GetElementInnerTextAsInt(propertyNode, "decision");
            property.DecisionName = GetElementInnerText(propertyNode, "decisionName");
            property.DecisionDate = GetElementInnerTextAsDate(propertyNode, "decisionDate");
            property.DecisionCertificate = GetElementInnerText(propertyNode, "decisionCertificatePDF");
            property.DeclineReason = GetElementInnerTextAsInt(propertyNode, "declineReason", 0);
            property.StatusDate = GetElementInnerTextAsDate(propertyNode, "statusDate");

            // The entry holds a numeric status code, which is read as an int and built into a
            // selector for the reference data's summaryStatus with a matching ixvelor_id. A code
            // of 3 selects summaryStatus[@ixvelor_id='3'], and that element's text becomes Status.
            property.Status = GetElementInnerText(ReferenceDataManager.ReferenceData,
                                                  string.Format("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='{0}']", GetElementInnerTextAsInt(propertyNode, "status")));
            property.TransactionStatus = GetElementInnerText(ReferenceDataManager.ReferenceData,
                                                             string.Format("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='{0}']", GetElementInnerTextAsInt(propertyNode, "transactionStatus")));

            foreach (XmlNode requiredDocument in propertyNode.SelectNodes("requiredDocuments/requiredDocument"))
            {
                property.AddRequiredDocument(requiredDocument.InnerText);
            }

            // The case id is read a second time, now as an int, because each OnlineOffer is built
            // from this numeric application number together with its own offer node.
            int applicationNumber = GetElementInnerTextAsInt(propertyNode, "caseID");
            foreach (XmlNode offerNode in propertyNode.SelectNodes("OnlineOffers/OnlineOffer"))
            {
                property.AssociatedOnlineOffers.Add(new OnlineOffer(applicationNumber, offerNode));
            }

            AddCaseTrackHistory(propertyNode, property);

            return property;
        }
    }
}
