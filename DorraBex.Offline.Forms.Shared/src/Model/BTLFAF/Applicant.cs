/*
 * A buy-to-let FAF applicant that delegates to FafApplicantHelper for dates, addresses and
 * personal details. Age is derived from DateOfBirth through Utils.CalculateAge, so each Age read
 * builds new personal details and parses the date again.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    public partial class Applicant : IFAFApplicant
    {
        private readonly FafApplicantHelper _fafApplicantHelper;

        public Applicant(XmlNode applicantData)
        {
            _fafApplicantHelper = new FafApplicantHelper(applicantData);
        }

        public DateTime DateOfBirth { get { return _fafApplicantHelper.PersonalDetails.DateOfBirth; } }
        public int Age { get { return Utils.CalculateAge(DateOfBirth); } }
        public IApplicantAddressInfo CurrentAddress { get { return _fafApplicantHelper.CurrentAddress; } }
        public IPersonalDetails PersonalDetails { get { return _fafApplicantHelper.PersonalDetails; } }
    }
}
