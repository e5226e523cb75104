/*
 * Lists the FAF applicants that are in scope: those with in_scope="1" or with no in_scope
 * attribute at all. Count and the indexer each run the query again, and the indexer wraps the
 * chosen node in a new Applicant. IsJoint reads a form-level field instead of counting applicants.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    internal class ApplicantList : IApplicantList<IFAFApplicant>
    {
        private readonly XmlNode _formData;
        private readonly XmlNode _applicantList;

        public ApplicantList(XmlNode formData, XmlNode applicantListNode)
        {
            _formData = formData;
            _applicantList = applicantListNode;
        }

        public int Count
        {
            get { return GetInScopeApplicants().Count; }
        }

        public bool IsJoint
        {
            get
            {
                var jointAppNode = _formData.SelectSingleNode("data/field[@name='grpbxJointApplication.yesNoJointApplication']/@value");
                // Only "1" means joint. Any other value gives false.
                return jointAppNode.Value == "1";
            }
        }

        public IFAFApplicant this[int index]
        {
            get
            {
                // Out-of-range checking rejects only indexes past the end. Note that the index
                // counts in-scope applicants only, while Applicant position counts all earlier
                // siblings.
                if (index > Count - 1)
                {
                    throw new IndexOutOfRangeException();
                }
			
                var inScopeApplicants = GetInScopeApplicants();
                IFAFApplicant applicant = new Applicant(inScopeApplicants[index]);
                return applicant;
            }
        }

        private XmlNodeList GetInScopeApplicants()
        {
            return _applicantList.SelectNodes("applicant[@in_scope='1'] | applicant[not(@in_scope)]");
        }
    }
}
