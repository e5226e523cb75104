using System;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The source DIP's decision is no older than the given number of days: a decision made on day
    /// D with 30 days can be used until the end of D+30. A period of 0 or less never expires.
    /// </summary>
    public class DipNotExpiredCondition : IPrePopCondition
    {
        private readonly Case _case;
        private readonly double _expiryDays;

        public DipNotExpiredCondition(Case sourceCase, double expiryDays)
        {
            _case = sourceCase;
            _expiryDays = expiryDays;
        }

        /// <summary>
        /// The day checked against; today unless set.
        /// </summary>
        public DateTime Today { get; set; } = DateTime.Today;

        public bool IsValid()
        {
            if (_expiryDays <= 0)
            {
                return true;
            }
            return Today <= _case.DecisionDate.Date.AddDays(_expiryDays);
        }

        public string Description
        {
            get { return "The DIP decision has not expired"; }
        }

        public string ErrorMessage
        {
            get { return string.Format("This application can not be progressed as the decision certificate is more than {0} days old. To proceed please pre-populate to a new DIP.", _expiryDays); }
        }
    }
}
