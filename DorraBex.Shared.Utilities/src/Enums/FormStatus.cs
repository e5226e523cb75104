namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// Enum describing the possible form status values to be
    /// sent to the legacy DB via as part of iMapRetailFormFramework/WriteToDB
    /// </summary>
    public enum FormStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus is the default value
        /// </summary>
        None = -1,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus involves a partial form complete
        /// </summary>
        PartiallyComplete = 0,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus involves a completed form status
        /// </summary>
        Complete = 1,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus is ready to be submitted
        /// </summary>
        ReadyToSubmit = 2,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus is ready to be case-tracked
        /// </summary>
        ReadyToCaseTrack = 3,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus has loaded in details from an application
        /// </summary>
        DetailsAvailable = 4,

        /// <summary>
        /// Gets or sets a value indicating whether this FormStatus has an offer available
        /// </summary>
        OfferAvailable = 5
    }
}
