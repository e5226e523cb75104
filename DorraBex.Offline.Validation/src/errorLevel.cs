namespace DorraBex.Offline.Validation
{	
    /// <summary>
    /// Tracks the current validation level, normal or overriden
    /// </summary>
    public enum errorLevel : int
    {
        /// <summary>
        /// Zero means no error or requirement applies.
        /// </summary>
        NONE = 0,
        MANDATORY,
        MANDATORY_NULL,
        PROBLEM
    }
}
