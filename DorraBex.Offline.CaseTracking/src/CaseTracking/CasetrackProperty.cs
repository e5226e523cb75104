/*
 * Holds a reply's property details as settable properties for whatever reads the reply to fill in.
 */
namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// The property details (PROPERTY) of a casetrack reply; numbers not sent stay null.
    /// </summary>
    public class CasetrackProperty
    {
        public string Type { get; set; }

        public string Style { get; set; }

        public int? YearBuilt { get; set; }

        public string Accommodation { get; set; }

        public int? LivingRoomCount { get; set; }

        public int? BedroomCount { get; set; }

        public string Tenure { get; set; }

        /// <summary>
        /// Ground rent, unexpired term, the two valuations, retention and reinstatement cost are
        /// whole numbers. Text fields such as tenure stay null until set.
        /// </summary>
        public int? GroundRent { get; set; }

        public int? UnexpiredTerm { get; set; }

        public int? CurrentValuation { get; set; }

        public int? PostworksValuation { get; set; }

        public int? RetentionAmount { get; set; }

        public int? ReinstatementCost { get; set; }
    }
}
