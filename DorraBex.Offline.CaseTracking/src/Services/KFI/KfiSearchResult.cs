using System;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// One illustration found by an online search.
    /// </summary>
    public class KfiSearchResult
    {
        public KfiReference Reference { get; set; }

        public string ProductDescription { get; set; }

        public int? SecuredAmount { get; set; }

        public int? UnsecuredAmount { get; set; }

        public DateTime? CreationDate { get; set; }
    }
}
