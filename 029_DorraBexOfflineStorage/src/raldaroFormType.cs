namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The RALDARO form types; the names are the type strings kept in the search index ("KFI",
    /// "BTLFAF"...) and used as the prefix of a form's storage key.
    /// </summary>
    public enum raldaroFormType
    {
        Unknown = 0,
        AIP,
        DIP,
        FAF,
        KFI,
        BTLDIP,
        BTLFAF
    }
}
