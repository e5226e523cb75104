/*
 * Contract for case-tracking a list of stored cases by their decisions or by their applications,
 * or a whole route given its id and name.
 */
using System.Collections.Generic;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.CaseTracking {
    public interface ICaseTracker {
        void CasetrackDecisions(List<DorraBex.Offline.Storage.Case> applications);
        void CasetrackApplications(List<DorraBex.Offline.Storage.Case> applications);
        void CaseTrackByRoute(string routeID, string routeName);
    }
}
