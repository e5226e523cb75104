/*
 * Requires the source case's status text to equal a configured status before the case can
 * pre-populate other forms.
 */
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The source case has the given status (its status text, e.g. "Complete").
    /// </summary>
    public class ValidStatusCondition : IPrePopCondition
    {
        private readonly Case _case;
        private readonly string _status;

        public ValidStatusCondition(Case sourceCase, string status)
        {
            _case = sourceCase;
            _status = status;
        }

        public bool IsValid()
        {
            // This is ordinal, case-sensitive string equality, so "complete" does not match
            // "Complete". A null required status matches only a null case status.
            return _case.Status == _status;
        }

        public string Description
        {
            get { return string.Format("The case's status is {0}", _status); }
        }

        public string ErrorMessage
        {
            get { return string.Format("The {0} must have the status '{1}' before other forms can be pre-populated from it.", _case.DisplayType, _status); }
        }
    }
}
