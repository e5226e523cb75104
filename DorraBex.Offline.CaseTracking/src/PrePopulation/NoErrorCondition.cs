/*
 * Stops a case whose submission left error text from being used as a pre-population source.
 */
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The source case carries no error from its submission.
    /// </summary>
    public class NoErrorCondition : IPrePopCondition
    {
        private readonly Case _case;

        public NoErrorCondition(Case sourceCase)
        {
            _case = sourceCase;
        }

        public bool IsValid()
        {
            // Null and empty error text both count as no error. Any other text fails, even
            // whitespace alone.
            return string.IsNullOrEmpty(_case.ErrorText);
        }

        public string Description
        {
            get { return "The case has no submission error"; }
        }

        public string ErrorMessage
        {
            get { return string.Format("The {0} has an error and cannot be used to pre-populate other forms.", _case.DisplayType); }
        }
    }
}
