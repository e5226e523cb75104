using System.Xml;
using System.Xml.Xsl;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Converts form data between the client's form and the lender's format. A form type may have
    /// an XSLT stylesheet for each direction in the configuration ("&lt;type&gt;_TRANSFORM" and
    /// "&lt;type&gt;_REVERSE_TRANSFORM"); the reference data is given to it as the parameter
    /// "referenceData", for the codes the lender uses.
    /// </summary>
    public static class Transform
    {
        /// <summary>
        /// The form's data as the lender takes it. Without a stylesheet the form's data is sent as
        /// it is. With includeConfig the whole stored document is transformed, not only its data.
        /// </summary>
        public static bool TransformAndReplaceRefData(XmlDocument formDoc, XmlNode referenceData, string formType, ref string transformedXml, bool includeConfig)
        {
            XmlNode source = includeConfig ? formDoc.DocumentElement : (formDoc.SelectSingleNode("/form/data") ?? formDoc.DocumentElement);
            XmlDocument stylesheet = new StorageManager().GetConfigData(formType + "_TRANSFORM");
            transformedXml = stylesheet == null ? source.OuterXml : Apply(stylesheet, source, referenceData);
            return true;
        }

        /// <summary>
        /// The lender's data as the client's form; false, leaving transformedXml unchanged, when
        /// the form type has no reverse stylesheet.
        /// </summary>
        public static bool ReverseTransformAndReplaceRefData(XmlDocument lenderDoc, XmlNode referenceData, string formType, ref string transformedXml)
        {
            XmlDocument stylesheet = new StorageManager().GetConfigData(formType + "_REVERSE_TRANSFORM");
            if (stylesheet == null)
            {
                return false;
            }
            transformedXml = Apply(stylesheet, lenderDoc.DocumentElement, referenceData);
            return true;
        }

        private static string Apply(XmlDocument stylesheet, XmlNode source, XmlNode referenceData)
        {
            XmlDocument input = new XmlDocument();
            input.AppendChild(input.ImportNode(source, true));

            XsltArgumentList arguments = new XsltArgumentList();
            if (referenceData != null)
            {
                arguments.AddParam("referenceData", string.Empty, referenceData.CreateNavigator());
            }
            return XmlUtils.TransformXsltDocument(stylesheet, input, arguments).OuterXml;
        }
    }
}
