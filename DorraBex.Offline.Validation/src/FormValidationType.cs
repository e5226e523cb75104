namespace DorraBex.Offline.Validation {
    /// <summary>
    /// Describes the different ways a form can be validated.
    /// </summary>
    public enum FormValidationType {
        /// <summary>
        /// Values are explicit and non-contiguous. They may be stored or compared as numbers, so
        /// keep them unchanged.
        /// </summary>
        AIP = 1,
        FAF = 2,
        KFI = 5,
        BTLFAF = 6
    } // enum
}
