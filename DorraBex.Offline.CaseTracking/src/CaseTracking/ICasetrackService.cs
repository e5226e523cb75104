/*
 * Contract for requesting case tracking either for a set of case summaries or for a whole Route.
 */
using System.Collections.Generic;
using DorraBex.Offline.Storage;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    public interface ICasetrackService
    {
        void RequestCasetrack(IEnumerable<ICaseSummary> cases);
        void RequestCasetrack(Route route);
    }
}
