using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Before a form is submitted, each applicant's current address should have been found with
    /// the address lookup (QAS): such an address carries a qas_search attribute, which is removed
    /// when the address is typed over. The user is asked whether to submit with addresses that
    /// were not looked up.
    /// </summary>
    public static class QASAddressConfirmation
    {
        /// <summary>
        /// True to go on with the submission: every address was looked up, there is no form data,
        /// or the user chose to submit anyway.
        /// </summary>
        public static bool CheckAddress(XmlDocument formData, string formType)
        {
            IList<int> unverified = GetUnverifiedApplicants(formData);
            if (unverified.Count == 0)
            {
                return true;
            }

            string message = string.Format(
                "The current address of applicant {0} on this {1} has not been confirmed with the address search. Do you wish to submit it anyway?",
                string.Join(" and ", ToStrings(unverified)), formType);
            return BriterioMessageBox.Show(message, "Address Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The numbers (from 1) of the applicants whose current address has no qas_search
        /// attribute.
        /// </summary>
        public static IList<int> GetUnverifiedApplicants(XmlDocument formData)
        {
            List<int> unverified = new List<int>();
            if (formData == null)
            {
                return unverified;
            }

            XmlNodeList applicants = formData.SelectNodes("/form/data/applicant_list/applicant");
            for (int i = 0; i < applicants.Count; i++)
            {
                XmlElement address = applicants[i].SelectSingleNode("current_address") as XmlElement;
                if (address != null && !address.HasAttribute("qas_search"))
                {
                    unverified.Add(i + 1);
                }
            }
            return unverified;
        }

        private static string[] ToStrings(IList<int> numbers)
        {
            string[] strings = new string[numbers.Count];
            for (int i = 0; i < numbers.Count; i++)
            {
                strings[i] = numbers[i].ToString();
            }
            return strings;
        }
    }
}
