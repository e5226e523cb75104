namespace DorraBex.RemoteServices.VersionFilter
{
    /// <summary>
    /// The client action a version filter is checked for.
    /// </summary>
    public enum FilterAction
    {
        Submission,
        CaseTrack
    }
}
