/*
 * Finds the 1-based position of the applicant element enclosing a node among the applicants of its
 * enclosing applicant_list, and returns 1 when it cannot place it.
 */
using System.Xml;

namespace DorraBex.Offline.XmlManager
{

    public class XmlApplicants
    {
        private const string xPathGetApplicantList = "ancestor::applicant_list/applicant";
        public static int GetApplicant(XmlNode field)
        {
            XmlNode ourApplicant = field.SelectSingleNode("ancestor::applicant");
            XmlNodeList allApplicants = field.SelectNodes(xPathGetApplicantList);

            for (int i = 0; i < allApplicants.Count; i++)
            {
                if (allApplicants[i] == ourApplicant)
                {
                    // Example: a node inside the second applicant of the list matches at i = 1, so
                    // the result is 2.
                    return i + 1;
                }
            }
            // Also reached when the node has no applicant ancestor: a null ourApplicant never
            // equals a listed node.
            return 1;//default to applicant one
        }
    }
}
