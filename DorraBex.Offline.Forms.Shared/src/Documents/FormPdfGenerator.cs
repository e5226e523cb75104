using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Documents
{
    /// <summary>
    /// Makes PDFs of forms. The final declaration is made from the template in the configuration
    /// (FINAL_DECLARATION: a declaration element with a title and paragraphs), followed by a
    /// signature line for each applicant of the form.
    /// </summary>
    public static class FormPdfGenerator
    {
        public const string FinalDeclarationTemplateKey = "FINAL_DECLARATION";

        private const int LineLength = 90;

        /// <summary>
        /// Writes the final declaration for the form's applicants to the PDFs folder and opens it;
        /// returns the file written.
        /// </summary>
        /// <exception cref="InvalidOperationException">The configuration holds no template.</exception>
        public static string CreateFinalDeclarationFromTemplate(XmlNode formData)
        {
            XmlDocument template = new StorageManager().GetConfigData(FinalDeclarationTemplateKey);
            if (template == null || template.DocumentElement == null)
            {
                throw new InvalidOperationException("The final declaration template is not available.");
            }

            string fileName = Path.Combine(StorageLocator.PDFsFolder, "Final Declaration.pdf");
            Directory.CreateDirectory(StorageLocator.PDFsFolder);
            File.WriteAllBytes(fileName, TextPdf.Create(GetFinalDeclarationLines(template, formData)));
            FileUtils.ProcessStartFile(fileName);
            return fileName;
        }

        /// <summary>
        /// The declaration's text: the title, each paragraph wrapped to lines of at most 90
        /// characters, and a signature line for each applicant named in the form data.
        /// </summary>
        public static IList<string> GetFinalDeclarationLines(XmlDocument template, XmlNode formData)
        {
            List<string> lines = new List<string>();
            lines.Add(XmlUtils.GetInnerText(template.DocumentElement, "title"));
            foreach (XmlNode paragraph in template.DocumentElement.SelectNodes("paragraph"))
            {
                lines.Add(string.Empty);
                lines.AddRange(Wrap(paragraph.InnerText.Trim()));
            }

            lines.Add(string.Empty);
            foreach (XmlNode applicant in formData.SelectNodes("applicant_list/applicant"))
            {
                string name = (GetField(applicant, "txtForename", "tbForename12", "tbForenameApp2") + " " + GetField(applicant, "txtSurname", "tbSurname2", "tbSurnameApp2")).Trim();
                lines.Add(string.Empty);
                lines.Add(string.Format("Signed: ______________________  {0}    Date: ____________", name));
            }
            return lines;
        }

        internal static IEnumerable<string> Wrap(string text)
        {
            StringBuilder line = new StringBuilder();
            foreach (string word in text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > LineLength)
                {
                    yield return line.ToString();
                    line.Length = 0;
                }
                if (line.Length > 0)
                {
                    line.Append(' ');
                }
                line.Append(word);
            }
            if (line.Length > 0)
            {
                yield return line.ToString();
            }
        }

        private static string GetField(XmlNode applicant, params string[] names)
        {
            foreach (string name in names)
            {
                XmlElement field = applicant.SelectSingleNode(string.Format(".//field[@name='{0}']", name)) as XmlElement;
                if (field != null)
                {
                    string value = field.HasAttribute("value") ? field.GetAttribute("value") : field.InnerText;
                    return value == "{null}" ? string.Empty : value;
                }
            }
            return string.Empty;
        }
    }
}
