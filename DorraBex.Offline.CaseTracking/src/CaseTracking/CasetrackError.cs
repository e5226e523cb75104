namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// The error part of a casetrack reply (RESPONSE/ERROR).
    /// </summary>
    public class CasetrackError
    {
        public int? Number { get; set; }

        public string Description { get; set; }

        public string Source { get; set; }
    }
}
