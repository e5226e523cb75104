using System.Collections.Generic;
using DorraBex.ViewModels.Services.Submission;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Services.KFI {
    public interface IKfiService {
        KfiResponse RequestKfi(KfiRequest request);
        /// <summary>
        /// Fetches KFI data for an existing reference.
        /// </summary>
        KfiData GetKfiData(KfiReference reference);

        /// <summary>
        ///  Uses the Id provided on xmldata to retrieve the KfiData without requesting a new.
        ///  Useful to populate the kfi pdf. 
        /// </summary>
        KfiData GetSavedKfiData(KfiReference reference);

        /// <summary>
        /// Returns a list of matching KFIs found by the given search terms.
        /// </summary>
        List<KfiSearchResult> FindKfi(KfiSearchTerms searchTerms);
    }
}
