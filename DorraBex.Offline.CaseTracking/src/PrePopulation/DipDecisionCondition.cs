/*
 * Passes only when the source case's decision equals the decision value given at construction, so
 * it can gate pre-population on one particular outcome; the case is read again each time IsValid
 * runs.
 */
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The source DIP has the given decision (see CaseTrackingConstants, e.g. DECISION_ACCEPTED).
    /// </summary>
    public class DipDecisionCondition : IPrePopCondition
    {
        private readonly Case _case;
        private readonly int _decision;

        public DipDecisionCondition(Case sourceCase, int decision)
        {
            _case = sourceCase;
            _decision = decision;
        }

        public bool IsValid()
        {
            // The match is exact on the integer, so any other decision fails.
            return _case.Decision == _decision;
        }

        public string Description
        {
            get { return "The DIP has the required decision"; }
        }

        public string ErrorMessage
        {
            get { return "This application can only be progressed once the DIP has been accepted."; }
        }
    }
}
