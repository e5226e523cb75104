using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Shows the warnings left on a form being submitted: fields in scope whose errors are of
    /// level 1 (warnings; higher levels make the form invalid). They do not stop the submission.
    /// </summary>
    public class FormSubmissionWarnings
    {
        private const string WarningsXPath = "//field[@in_scope = '1' or not(@in_scope)]/errors/error[@error_level = '1']";

        /// <summary>
        /// The warning texts of the form, without their "Warning: " prefix.
        /// </summary>
        public IList<string> GetWarnings(XmlDocument formData)
        {
            List<string> warnings = new List<string>();
            if (formData == null)
            {
                return warnings;
            }
            foreach (XmlElement error in formData.SelectNodes(WarningsXPath))
            {
                string text = error.GetAttribute("error_text").Replace("Warning: ", string.Empty);
                if (text.Length > 0 && !warnings.Contains(text))
                {
                    warnings.Add(text);
                }
            }
            return warnings;
        }

        /// <summary>
        /// Tells the user of the form's warnings, if it has any.
        /// </summary>
        public void CheckForm(XmlDocument formData, string formType)
        {
            IList<string> warnings = GetWarnings(formData);
            if (warnings.Count == 0)
            {
                return;
            }

            StringBuilder message = new StringBuilder();
            message.AppendFormat("Please note the following about this {0}:\n", formType);
            foreach (string warning in warnings)
            {
                message.Append("\n - ").Append(warning);
            }
            BriterioMessageBox.Show(message.ToString(), "Submission Warnings", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
