using System.Collections.Generic;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// Response object for performing a casetrack by route number
    /// </summary>
    public class CasetrackRouteResponse 
    {
        /// <summary>
        /// The constructor sets an empty list, so Applications is never null unless a caller
        /// assigns null.
        /// </summary>
        private IList<CasetrackApplicationSummary> _applications;

        /// <summary>
        /// Stays null until set. Nothing here stops Error and Applications from both being filled.
        /// </summary>
        private CasetrackError _error;

        public CasetrackRouteResponse()
        {
            Applications = new List<CasetrackApplicationSummary>();
        }

        /// <summary>
        /// Application summaries returned from the casetrack request, where applicable
        /// </summary>
        public IList<CasetrackApplicationSummary> Applications
        {
            get { return _applications; }
            set { _applications = value; }
        }

        /// <summary>
        /// Error returned by the casetrack request, where applicable
        /// </summary>
        public CasetrackError Error
        {
            get { return _error; }
            set { _error = value; }
        }
    }
}
