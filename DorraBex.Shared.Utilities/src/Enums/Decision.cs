namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// Enum describing the possible decision values recorded against a 
    /// case by the tracking system.
    /// </summary>
    public enum Decision
    {
        /// <summary>
        /// Decline decision
        /// </summary>
        Decline = 1,

        /// <summary>
        /// Refer decision
        /// </summary>
        Refer = 2,

        /// <summary>
        /// Accept decision
        /// </summary>
        Accept = 3,

        /// <summary>
        /// O/ride decision
        /// </summary>
        Override = 4
    }
}
