namespace DorraBex.Offline.Validation
{
    /// <summary>
    /// The errorLevel values as the numbers kept in a field's errors/error/@error_level, for
    /// switching on the number read from the data.
    /// </summary>
    public static class errorLevels
    {
        public const int NONE = (int)errorLevel.NONE;
        public const int MANDATORY = (int)errorLevel.MANDATORY;
        /// <summary>
        /// A mandatory field left empty; it blocks the form like a problem.
        /// </summary>
        public const int BLOCK = (int)errorLevel.MANDATORY_NULL;
        public const int PROBLEM = (int)errorLevel.PROBLEM;
    }
}
