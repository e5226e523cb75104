namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The case grid columns a CaseComparer can order by.
    /// </summary>
    public enum SortBy
    {
        CASE_ID,
        DECISION,
        CLUB,
        APP1_SURNAME,
        TYPE,
        STATUS,
        STATUS_DATE,
        TRANS_STATUS
    }
}
