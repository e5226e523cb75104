using System.Xml;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// A casetrack request for chosen applications, built on the template: one APPLICATION
    /// element under REQUEST/APPLICATIONS for each case added, with its application number, form
    /// type, illustration type and applicant name.
    /// </summary>
    internal class CasetrackApplicationsRequest
    {
        private const string XPathToApplications = "/payload/REQUEST/APPLICATIONS";

        private readonly XmlDocument _request;

        public CasetrackApplicationsRequest(IXmlTemplate xmlTemplate)
        {
            _request = xmlTemplate.Document;
        }

        /// <summary>
        /// The template must hold REQUEST/APPLICATIONS, or this throws NullReferenceException.
        /// </summary>
        public void AddCase(ICaseSummary caseSummary)
        {
            XmlNode applications = _request.SelectSingleNode(XPathToApplications);

            XmlElement application = _request.CreateElement("APPLICATION");
            AppendElement(application, "APPLICATIONNUMBER", caseSummary.ApplicationReference);
            AppendElement(application, "FORMTYPE", caseSummary.FormIllustration == null ? string.Empty : caseSummary.FormIllustration.FormType.ToString());
            AppendElement(application, "ILLUSTRATIONTYPE", caseSummary.FormIllustration == null ? string.Empty : caseSummary.FormIllustration.IllustrationType.ToString());
            AppendElement(application, "APPLICANTNAME", caseSummary.ApplicantName);
            applications.AppendChild(application);
        }

        public override string ToString()
        {
            return _request.OuterXml;
        }

        private void AppendElement(XmlElement parent, string name, string text)
        {
            XmlElement element = _request.CreateElement(name);
            element.InnerText = text ?? string.Empty;
            parent.AppendChild(element);
        }
    }
}
