/*
 * Holds one application's casetrack reply as plain settable properties. Whatever reads the reply
 * fills them in, and each nullable number or date stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// The casetrack reply for one application: its summary, stages (business areas), loan terms
    /// and property details.
    /// </summary>
    public class CasetrackApplicationResponse
    {
        public CasetrackApplicationResponse()
        {
            // The list is created here and its setter is private, so it is never null and stages
            // are added to this one list rather than replacing it.
            BusinessAreas = new List<BusinessArea>();
        }

        public CasetrackError Error { get; set; }

        public string ApplicationReference { get; set; }

        public int? SecuredAmount { get; set; }

        public int? UnsecuredAmount { get; set; }

        public string ProductName { get; set; }

        public string Decision { get; set; }

        public DateTime? CancellationDate { get; set; }

        public int? Term { get; set; }

        /// <summary>
        /// The rate is the only amount here kept as a decimal; the money amounts and the term are
        /// whole numbers.
        /// </summary>
        public decimal? ProductInterestRate { get; set; }

        public string RepaymentMethod { get; set; }

        public DateTime? ValuationDate { get; set; }

        public IList<BusinessArea> BusinessAreas { get; private set; }

        public CasetrackProperty Property { get; set; }
    }
}
