namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The outcome of generating (pre-populating) a form from another.
    /// </summary>
    public enum formLoadResult
    {
        Success,
        /// <summary>
        /// The source form could not be read from storage.
        /// </summary>
        LoadFailure,
        /// <summary>
        /// The source data could not be turned into the target form (e.g. no template for it).
        /// </summary>
        TransformationFailure,
        /// <summary>
        /// No form of the target type can be made from the source.
        /// </summary>
        InvalidFormType,
        /// <summary>
        /// The user's FSA permission level does not allow the target form.
        /// </summary>
        FsaError,
        /// <summary>
        /// The source is too old to generate from.
        /// </summary>
        TimeoutExceeded,
        Error
    }
}
