/*
 * Answers porting questions about the applicants in a DIP data model. Applicant 1 sits at index 0
 * and applicant 2 at index 1, and applicant 2 is only looked at when the applicants are joint.
 */
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.DIP;

namespace DorraBex.Offline.Forms.AIP
{
    public class DIPDataModelRules
    {
        public const byte Applicant1Index = 0;
        public const byte Applicant2Index = 1;
        private IDIPDataModel dataModel;

        public DIPDataModelRules(IDIPDataModel dataModel)
        {
            this.dataModel = dataModel;
        }

        /// <summary>
        /// Determines whether any of the applicants are porting
        /// </summary>
        public bool IsAPortingApplication()
        {
            bool isPorting = dataModel.Applicants[Applicant1Index].IsPorting;

            if (!isPorting && dataModel.Applicants.IsJoint)
            {
                isPorting = dataModel.Applicants[Applicant2Index].IsPorting;
            }

            return isPorting;
        }
        
        /// <summary>
        /// Identifies which applicant is porting
        /// </summary>
        public byte WhichApplicantIsPorting()
        {
            // Index 0 is returned both when applicant 1 ports and when nobody ports, so call
            // IsAPortingApplication first to tell these apart; if both applicants port, 0 is
            // returned.
            byte portingApplicantIndex = Applicant1Index;

            if (!dataModel.Applicants[Applicant1Index].IsPorting
                && dataModel.Applicants.IsJoint
                && dataModel.Applicants[Applicant2Index].IsPorting)
            {
                portingApplicantIndex = Applicant2Index;
            }

            return portingApplicantIndex;
        }
    }
}
