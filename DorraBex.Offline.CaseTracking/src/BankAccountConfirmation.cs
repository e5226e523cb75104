using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Before a full application is submitted the user confirms the bank account given for the
    /// mortgage payments. The confirmation is recorded in the form (field bankAccountConfirmed), so
    /// it is asked for once.
    /// </summary>
    public static class BankAccountConfirmation
    {
        public const string ConfirmedField = "bankAccountConfirmed";

        /// <summary>
        /// True when the account is confirmed, or the form has no account to confirm.
        /// isFirstBank is true when the user has just confirmed it: the form data then carries the
        /// confirmation and must be saved again.
        /// </summary>
        public static bool BankAccountConfirmed(XmlDocument formData, string formType, out bool isFirstBank)
        {
            isFirstBank = false;
            XmlNode data = formData == null ? null : formData.SelectSingleNode("/form/data");
            if (data == null)
            {
                return true;
            }

            if (XmlUtils.GetInnerText(data, string.Format("field[@name='{0}']", ConfirmedField)) == "true")
            {
                return true;
            }

            string accountNumber = GetFieldValue(data, "tbAccountNumber");
            string sortCode = GetFieldValue(data, "sortCode");
            if (accountNumber.Length == 0)
            {
                return true;
            }

            string message = string.Format(
                "Please confirm the bank account to be used for the mortgage payments:\n\nSort code: {0}\nAccount number: {1}\n\nAre these details correct?",
                sortCode, accountNumber);
            if (BriterioMessageBox.Show(message, "Confirm Bank Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }

            XmlElement confirmed = data.SelectSingleNode(string.Format("field[@name='{0}']", ConfirmedField)) as XmlElement;
            if (confirmed == null)
            {
                confirmed = formData.CreateElement("field");
                confirmed.SetAttribute("name", ConfirmedField);
                data.AppendChild(confirmed);
            }
            confirmed.InnerText = "true";
            isFirstBank = true;
            return true;
        }

        /// <summary>
        /// The value (or text) of the first field anywhere in the data whose name ends with the
        /// given name, e.g. "pnlBank.tbAccountNumber" for "tbAccountNumber".
        /// </summary>
        private static string GetFieldValue(XmlNode data, string name)
        {
            foreach (XmlElement field in data.SelectNodes(".//field[@name]"))
            {
                string fieldName = field.GetAttribute("name");
                if (fieldName == name || fieldName.EndsWith("." + name))
                {
                    string value = field.HasAttribute("value") ? field.GetAttribute("value") : field.InnerText;
                    return value == "{null}" ? string.Empty : value.Trim();
                }
            }
            return string.Empty;
        }
    }
}
