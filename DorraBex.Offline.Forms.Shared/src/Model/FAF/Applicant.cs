using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    internal partial class Applicant : IFAFApplicant
    {
        /// <summary>
        /// All data access goes through the helper.
        /// </summary>
        private readonly FafApplicantHelper _fafApplicantHelper;

        /// <summary>
        /// Initialises a new instance of the <c>Applicant</c> class from the specified XmlNode.
        /// </summary>
        public Applicant(XmlNode applicantData)
        {
            // The helper owns the applicant node, and the address and personal-details properties
            // just pass its results through.
            _fafApplicantHelper = new FafApplicantHelper(applicantData);
        }

        // Properties

        #region IFAFApplicant Members

        public DateTime DateOfBirth
        {
            get { return _fafApplicantHelper.PersonalDetails.DateOfBirth; }
        }

        public int Age
        {
            get { return Utils.CalculateAge(DateOfBirth); }
        }

        public IApplicantAddressInfo CurrentAddress
        {
            get { return _fafApplicantHelper.CurrentAddress; }
        }

        public IPersonalDetails PersonalDetails
        {
            get { return _fafApplicantHelper.PersonalDetails; }
        }
        #endregion        
    }
}
