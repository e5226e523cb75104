/*
 * Builds an XML case-track request for one case when the object is constructed, and exposes it
 * through a read-only property. The document is a payload root whose uid attribute carries the
 * current user name. Under the root is a REQUEST/UNDERWRITERDETAILS branch holding the case's ID,
 * form type and decision as text. A null case gives an empty XmlDocument with no root element.
 */
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Registration;
using DorraBex.Offline;
using DorraBex.Utilities;
using DorraBex.Security;


namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    public class CaseTrackRequest
    {
        private readonly XmlDocument _caseTrackRequestMessage;


        public CaseTrackRequest(Case caseToCasetrack)
        {
            // The document is built once here, so later changes to the case do not show up in
            // CaseTrackRequestMessage.
            _caseTrackRequestMessage = BuildCaseTrackDecisionRequest(caseToCasetrack);
        }

        private static XmlDocument BuildCaseTrackDecisionRequest(Case caseToCasetrack)
        {
            XmlDocument xmlTrackRequest = new XmlDocument();

            // With a null case nothing is loaded, so the returned document has no DocumentElement.
            if (caseToCasetrack != null)
            {
                // The uid value is the only part of the root that varies; every other root
                // attribute is fixed text.
                string payloadResult = string.Format("<payload form=\"CaseTrack\" version=\"1\" uid=\"{0}\" ref=\"123456\" chan=\"3\" />", UserContext.CurrentUsername);

                xmlTrackRequest.LoadXml(payloadResult);

                XmlNode xn_payload = xmlTrackRequest.SelectSingleNode("payload");

                // An empty namespace keeps the new elements unqualified, like the root element
                // parsed above.
                XmlNode xn_REQUEST = xmlTrackRequest.CreateNode(XmlNodeType.Element, "REQUEST", string.Empty);
                xn_payload.AppendChild(xn_REQUEST);

                XmlNode xn_underwriterdetails = xmlTrackRequest.CreateNode(XmlNodeType.Element, "UNDERWRITERDETAILS", string.Empty);
                xn_REQUEST.AppendChild(xn_underwriterdetails);

                XmlNode xn_applicationnumber = xmlTrackRequest.CreateNode(XmlNodeType.Element, "APPLICATIONNUMBER", string.Empty);
                // The three children are added in the order APPLICATIONNUMBER, FORMTYPE,
                // APPLICATIONSTATUS; for example, a CaseID of A1 yields
                // <APPLICATIONNUMBER>A1</APPLICATIONNUMBER>.
                xn_applicationnumber.InnerText = caseToCasetrack.CaseID;
                xn_underwriterdetails.AppendChild(xn_applicationnumber);

                XmlNode xn_formtype = xmlTrackRequest.CreateNode(XmlNodeType.Element, "FORMTYPE", string.Empty);
                xn_formtype.InnerText = caseToCasetrack.FormType.ToString();
                xn_underwriterdetails.AppendChild(xn_formtype);

                XmlNode xn_applicationstatus = xmlTrackRequest.CreateNode(XmlNodeType.Element, "APPLICATIONSTATUS", string.Empty);
                xn_applicationstatus.InnerText = caseToCasetrack.Decision.ToString();
                xn_underwriterdetails.AppendChild(xn_applicationstatus);
            }
            return xmlTrackRequest;
        }

        public XmlDocument CaseTrackRequestMessage
        {
            get { return _caseTrackRequestMessage; }
        }

    }
}
