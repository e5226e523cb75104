namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The RALDARO form types; the names are the type strings kept in the search index ("KFI",
    /// "BTLFAF"...) and used as the prefix of a form's storage key. T2KFI is an illustration
    /// downloaded from the lender (T2), stored under "T2KFI" and its reference and opened in the
    /// Illustration form, which saves it as a KFI.
    /// </summary>
    public enum raldaroFormType
    {
        Unknown = 0,
        AIP,
        DIP,
        FAF,
        KFI,
        BTLDIP,
        BTLFAF,
        T2KFI
    }
}
