using System;
using System.Xml;

using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	/// <summary>
	/// Represent the collection of Applicants (borrowers) within the model, that is contained in the IApplication object.
	/// </summary>
	public class ApplicantList
		:	IApplicantList<IDIPApplicant>
	{
		// Fields

		private readonly XmlNode _formData;
		private readonly XmlNode _applicantList;

		// Constructors

		/// <summary>
		/// Initialises a new instance of the <c>ApplicantList</c> class from the specified XmlNode.
		/// </summary>
		public ApplicantList(XmlNode formData, XmlNode applicantList)        
		{
			_formData = formData;
			_applicantList = applicantList;
		}

		// Properties

		#region IApplicantList Members

		public IDIPApplicant this[int index]
		{
			get
			{
				// Count is worked out again here, and the in-scope list is queried a second time
				// below, so each index access runs two XPath queries. Negative indexes are not
				// caught here.
				if (index > Count - 1)
				{
					throw new IndexOutOfRangeException();
				}

				XmlNodeList inScopeApplicants = GetInScopeApplicants();
				// WE need to get in scope APPLICANTS only!

				Applicant applicant = new Applicant(inScopeApplicants[index]);

				return applicant;
			}
		}


		public bool IsJoint
		{
            get
            {                
                // This throws if the joint-application field or its value attribute is missing,
                // because .Value is read on a null node.
                return (_formData.SelectSingleNode("data/field[@name='grpbxJoint.yesNoJoint']/@value").Value == "1");                
            }
		}

		public int Count
		{
			get
			{
			    return GetInScopeApplicants().Count;
			}
		}

		#endregion

		// Methods		
		private XmlNodeList GetInScopeApplicants()
		{
            // An applicant is in scope when it has in_scope='1' or has no in_scope attribute at
            // all. Any other in_scope value leaves it out, so indexes skip those applicants.
            return _applicantList.SelectNodes("applicant[@in_scope='1'] | applicant[not(@in_scope)]");
		}
	}
}
