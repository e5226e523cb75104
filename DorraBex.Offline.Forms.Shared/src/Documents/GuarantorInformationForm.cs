using System;
using System.Collections.Generic;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Documents
{
    /// <summary>
    /// Makes the information form a guarantor of the mortgage is given. The text is the template
    /// in the configuration (GUARANTOR_INFORMATION_FORM: an element with a title and paragraphs,
    /// like the final declaration's), addressed to the guarantor.
    /// </summary>
    public static class GuarantorInformationForm
    {
        public const string TemplateKey = "GUARANTOR_INFORMATION_FORM";

        /// <summary>
        /// The form for the named guarantor: the name (its spaces collapsed), the address lines that
        /// hold text, then the template's title and paragraphs.
        /// </summary>
        /// <exception cref="InvalidOperationException">The configuration holds no template.</exception>
        public static Document GenerateForm(string guarantorName, string[] guarantorAddress)
        {
            XmlDocument template = new StorageManager().GetConfigData(TemplateKey);
            if (template == null || template.DocumentElement == null)
            {
                throw new InvalidOperationException("The guarantor information form template is not available.");
            }

            List<string> lines = new List<string>();
            lines.Add(string.Join(" ", (guarantorName ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
            foreach (string addressLine in guarantorAddress ?? new string[0])
            {
                if (!string.IsNullOrEmpty(addressLine) && addressLine.Trim().Length > 0)
                {
                    lines.Add(addressLine.Trim());
                }
            }

            lines.Add(string.Empty);
            lines.Add(XmlUtils.GetInnerText(template.DocumentElement, "title"));
            foreach (XmlNode paragraph in template.DocumentElement.SelectNodes("paragraph"))
            {
                lines.Add(string.Empty);
                lines.AddRange(FormPdfGenerator.Wrap(paragraph.InnerText.Trim()));
            }

            return new Document("Guarantor Information Form.pdf", lines);
        }
    }
}
