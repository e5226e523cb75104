/*
 * Wraps a template document for a case-track request by route. When the request is serialised, the
 * assigned route's ID is written into the template's PNUMBER text before the XML is returned.
 */
using System.Xml;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    internal class CasetrackRouteRequest
    {
        private const string XPathToRouteID = "/payload/REQUEST/INTERMEDIARYDETAILS/PNUMBER/text()";

        private readonly XmlDocument _request;

        private Route _route;

        public CasetrackRouteRequest(IXmlTemplate xmlTemplate)
        {
            _request = xmlTemplate.Document;
        }

        public Route Route
        {
            private get { return _route; }
            set { _route = value; }
        }

        public override string ToString()
        {
            if (Route != null)
            {
                // The XPath selects an existing text node under PNUMBER and overwrites its value,
                // so the template must already hold text there.
                _request.SelectSingleNode(XPathToRouteID).Value = Route.ID.ToString();
            }

            return _request.OuterXml;
        }
    }
}
