/*
 * Adds an accountant's company name, telephone and qualification to an Address. All four are plain
 * get/set string properties with no checks.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Inherits the seven address parts from Address. Nothing ties the added fields to those parts,
    /// so each field may be null on its own.
    /// </summary>
    public class AccountantAddress : Address
    {
        private string mCompanyName;
        private string mTelephone;
        private string mQualification;
        private string mQualificationDetails;

        public string CompanyName
        {
            get
            {
                return mCompanyName;
            }
            set
            {
                mCompanyName = value;
            }
        }

        public string Telephone
        {
            get
            {
                return mTelephone;
            }
            set
            {
                mTelephone = value;
            }
        }

        public string Qualification
        {
            get
            {
                return mQualification;
            }
            set
            {
                mQualification = value;
            }
        }

        /// <summary>
        /// Free text kept next to Qualification. Nothing checks that the two agree.
        /// </summary>
        public string QualificationDetails
        {
            get
            {
                return mQualificationDetails;
            }
            set
            {
                mQualificationDetails = value;
            }
        }
    }
}
