using System;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// What an online illustration search looks for. The club or network is required; the other
    /// terms are left unset (null or DateTime.MinValue) when not searched on.
    /// </summary>
    public class KfiSearchTerms
    {
        public int RouteId { get; set; }

        public string ApplicantSurname { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public string Reference { get; set; }
    }
}
