/*
 * Presents the in-scope applicant nodes of a FAF form as an indexed list of IFAFApplicant,
 * wrapping each node in a new Applicant on every index read. Count and the indexer both rerun the
 * same XPath, so they agree with the XML as it stands at that moment.
 */
using System;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    internal class ApplicantList : IApplicantList<IFAFApplicant>
    {
        private readonly XmlNode _applicantList;
        private readonly XmlNode _formData;

        /// <summary>
        /// Initialises a new instance of the <c>ApplicantList</c> class from the specified XmlNode.
        /// </summary>
        public ApplicantList(XmlNode formData, XmlNode applicantListNode)
        {
            _formData = formData;
            _applicantList = applicantListNode;
        }

        #region IApplicantList Members

        public int Count
        {
            get { return getInScopeApplicants().Count; }
        }

        public bool IsJoint
        {
            // IsJoint is true only when the joint-application answer's value attribute is exactly
            // "1".
            get { return (_formData.SelectSingleNode("data/field[@name='grpbxJointApplication.yesNoJointApplication']/@value").Value == "1"); }
        }

        public IFAFApplicant this[int index]
        {
            get
            {
                if (index > Count - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                // We need to get in scope APPLICANTS only!
                
                XmlNodeList inScopeApplicants = getInScopeApplicants();
                
                Applicant applicant = new Applicant(inScopeApplicants[index]);

                return applicant;
            }
        }

        #endregion

        // Methods

        private XmlNodeList getInScopeApplicants()
        {
            // An applicant counts when in_scope is "1" or absent; "0" or any other value drops it.
            // Indexes are positions within this filtered list, in document order.
            return _applicantList.SelectNodes("applicant[@in_scope='1'] | applicant[not(@in_scope)]");
        }

    }
}
