using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The DIP's applicants can go on to one Full Application together: the full application
    /// takes at most two applicants.
    /// </summary>
    public class FafTogether : IPrePopCondition
    {
        public const int MaximumApplicants = 2;

        private readonly Case _case;

        public FafTogether(Case sourceCase)
        {
            _case = sourceCase;
        }

        public bool IsValid()
        {
            return _case.NumberOfApplicants <= MaximumApplicants;
        }

        public string Description
        {
            get { return "The applicants can apply together"; }
        }

        public string ErrorMessage
        {
            get { return string.Format("A Full Application can be made for at most {0} applicants applying together.", MaximumApplicants); }
        }
    }
}
