namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for IQASSearchResult.
	/// </summary>
    public enum QASSearchResult
    {
        /// <summary>
        /// NotSet is the default, before any search has run.
        /// </summary>
        NotSet,
        Match,
        Updated,
        NotFound,
        Error
    }
}
