namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// A form record's status, as its number is kept in the search index ("status", the summary
    /// statuses of the reference data). Failed is a record not read from the index, such as one
    /// made up for a form generated on the fly.
    /// </summary>
    public enum RecordStatus
    {
        Failed = -1,
        PartiallyComplete = 0,
        /// <summary>
        /// Saved complete, or submitted; shown as "Complete".
        /// </summary>
        Submitted = 1,
        ReadyToSubmit = 2,
        ReadyToCaseTrack = 3,
        DetailsAvailable = 4,
        OfferAvailable = 5
    }
}
