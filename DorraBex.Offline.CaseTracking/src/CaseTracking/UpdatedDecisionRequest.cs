/*
 * Takes a template's XML document at construction and keeps it in a private field, exposing
 * nothing.
 */
using System.Xml;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    internal class UpdatedDecisionRequest
    {
        private XmlDocument _request;

        public UpdatedDecisionRequest(IXmlTemplate xmlTemplate)
        {
            _request = xmlTemplate.Document;
        }

    }
}
