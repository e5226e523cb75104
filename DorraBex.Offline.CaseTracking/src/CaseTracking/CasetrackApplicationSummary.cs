/*
 * Carries one application listed in a by-route reply as settable properties. Every date and amount
 * is nullable, so a value left unset reads as null rather than as zero or DateTime.MinValue.
 */
using System;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// One application (APPLICATION) listed in a casetrack by route reply.
    /// </summary>
    public class CasetrackApplicationSummary
    {
        public string ApplicationReference { get; set; }

        public string FirstApplicantName { get; set; }

        public string SecondApplicantName { get; set; }

        public DateTime? CommencementDate { get; set; }

        public int? SecuredAmount { get; set; }

        public int? UnsecuredAmount { get; set; }

        public string ProductName { get; set; }

        public string Decision { get; set; }

        public DateTime? CancellationDate { get; set; }

        public DateTime? CompletedDate { get; set; }

        public string RouteName { get; set; }
    }
}
