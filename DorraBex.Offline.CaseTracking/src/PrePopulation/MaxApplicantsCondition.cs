/*
 * Limits pre-population to cases whose applicant count lies between one and the maximum given at
 * construction, inclusive.
 */
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The source case has at least one and at most the given number of applicants.
    /// </summary>
    public class MaxApplicantsCondition : IPrePopCondition
    {
        private readonly Case _case;
        private readonly int _maximum;

        public MaxApplicantsCondition(Case sourceCase, int maximum)
        {
            _case = sourceCase;
            _maximum = maximum;
        }

        public bool IsValid()
        {
            // With a maximum of 2, counts 1 and 2 pass while 0 and 3 fail. A maximum below 1 lets
            // no case pass.
            return _case.NumberOfApplicants > 0 && _case.NumberOfApplicants <= _maximum;
        }

        public string Description
        {
            // Description and ErrorMessage both show the configured maximum.
            get { return string.Format("The case has no more than {0} applicants", _maximum); }
        }

        public string ErrorMessage
        {
            get { return string.Format("Only cases with up to {0} applicants can be pre-populated to a DIP.", _maximum); }
        }
    }
}
