using System.Collections.Generic;
using System.Xml;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Turns a stored form into print markup (XHTML): its fields under the headings of the form's
    /// main tabs and tabs, each field with the label its configuration gives (display_text) and
    /// its value(s) in the data. The full form lists every labelled field; the summary only those
    /// with a value. A form without configuration lists its data fields by name.
    /// </summary>
    public static class PrintFormTransformation
    {
        public static XmlDocument GetFullFormPrintMarkup(XmlNode formData)
        {
            return GetPrintMarkup(formData, true);
        }

        public static XmlDocument GetSummaryPrintMarkup(XmlNode formData)
        {
            return GetPrintMarkup(formData, false);
        }

        private static XmlDocument GetPrintMarkup(XmlNode formData, bool allFields)
        {
            XmlDocument html = new XmlDocument();
            XmlElement body = Append(Append(html, "html"), "body");
            XmlNode config = formData.OwnerDocument == null ? null : formData.OwnerDocument.SelectSingleNode("/form/config");
            string title = config == null ? string.Empty : ((XmlElement)config).GetAttribute("display_text");
            Append(body, "h1").InnerText = title.Length > 0 ? title : (allFields ? "Application" : "Application Summary");

            if (config == null)
            {
                XmlElement table = Append(body, "table");
                foreach (XmlElement field in formData.SelectNodes(".//field[@name]"))
                {
                    AddRow(table, field.GetAttribute("name"), GetValue(field), allFields);
                }
                return html;
            }

            foreach (XmlElement mainTab in config.SelectNodes(".//maintab"))
            {
                XmlElement section = html.CreateElement("div");
                Append(section, "h2").InnerText = mainTab.GetAttribute("display_text");
                bool sectionHasRows = false;
                foreach (XmlElement tab in mainTab.SelectNodes(".//tab"))
                {
                    XmlElement table = html.CreateElement("table");
                    foreach (XmlElement field in tab.SelectNodes(".//field[@name and @display_text]"))
                    {
                        AddRow(table, field.GetAttribute("display_text"), GetValues(formData, field.GetAttribute("name")), allFields);
                    }
                    if (table.HasChildNodes)
                    {
                        Append(section, "h3").InnerText = tab.GetAttribute("display_text");
                        section.AppendChild(table);
                        sectionHasRows = true;
                    }
                }
                if (sectionHasRows)
                {
                    body.AppendChild(section);
                }
            }
            return html;
        }

        /// <summary>
        /// The values of every data field with the name (one per applicant, property...), joined
        /// with ", ".
        /// </summary>
        private static string GetValues(XmlNode formData, string name)
        {
            List<string> values = new List<string>();
            foreach (XmlElement field in formData.SelectNodes(string.Format(".//field[@name='{0}']", name)))
            {
                string value = GetValue(field);
                if (value.Length > 0)
                {
                    values.Add(value);
                }
            }
            return string.Join(", ", values.ToArray());
        }

        /// <summary>
        /// The field's text, or its value attribute when it has no text; "{null}" is no value.
        /// </summary>
        private static string GetValue(XmlElement field)
        {
            string value = field.InnerText.Trim();
            if (value.Length == 0)
            {
                value = field.GetAttribute("value");
            }
            return value == "{null}" ? string.Empty : value;
        }

        private static void AddRow(XmlElement table, string label, string value, bool allFields)
        {
            if (!allFields && value.Length == 0)
            {
                return;
            }
            XmlElement row = Append(table, "tr");
            Append(row, "th").InnerText = label;
            Append(row, "td").InnerText = value;
        }

        private static XmlElement Append(XmlNode parent, string name)
        {
            XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
            return (XmlElement)parent.AppendChild(document.CreateElement(name));
        }
    }
}
