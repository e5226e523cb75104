using System.Xml;
using DorraBex.Security;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Builds the payload a form is submitted in.
    /// </summary>
    public static class FormServiceUtils
    {
        /// <summary>
        /// &lt;payload form="FAF" version="1" uid="user" ref="case id" chan="3" target="route"
        /// msgid="message id"&gt;form data&lt;/payload&gt;; formData is the form's data element.
        /// </summary>
        public static string BuildPayload(FormInfo formInfo, string formData, string target, string caseId)
        {
            XmlDocument payload = new XmlDocument();
            XmlElement root = payload.CreateElement("payload");
            root.SetAttribute("form", formInfo.FormType);
            root.SetAttribute("version", "1");
            root.SetAttribute("uid", UserContext.CurrentUsername);
            root.SetAttribute("ref", caseId ?? string.Empty);
            root.SetAttribute("chan", "3");
            root.SetAttribute("target", target ?? string.Empty);
            root.SetAttribute("msgid", formInfo.MessageId ?? string.Empty);
            payload.AppendChild(root);

            XmlDocument data = new XmlDocument();
            data.LoadXml(formData);
            root.AppendChild(payload.ImportNode(data.DocumentElement, true));
            return payload.OuterXml;
        }
    }
}
