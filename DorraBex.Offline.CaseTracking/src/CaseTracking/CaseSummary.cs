using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// A case to be tracked: the lender's reference, the kind of form and the applicant's name.
    /// </summary>
    public class CaseSummary : ICaseSummary
    {
        public CaseSummary(string applicationReference, IFormIllustration formIllustration, string applicantName)
        {
            ApplicationReference = applicationReference;
            FormIllustration = formIllustration;
            ApplicantName = applicantName;
        }

        public string ApplicationReference { get; private set; }

        public IFormIllustration FormIllustration { get; private set; }

        public string ApplicantName { get; private set; }
    }
}
