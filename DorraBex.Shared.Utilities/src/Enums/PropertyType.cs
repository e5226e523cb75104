namespace DorraBex.Shared.Utilities.Enums
{
    // NB this must match the lookup data in the DB as our reports depend on it...
    public enum PropertyType
    {
        /// <summary>
        /// No property type given on the form.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// The numbers are what get matched, so inserting, reordering or renumbering members
        /// changes what existing values mean.
        /// </summary>
        House = 1,
        Flat = 2,
        Bungalow = 3,
        Maisonette = 4,
        Other = 5,
        /// <summary>
        /// The dwelling types that take the LTV scale's sixth column (LtvScale); no lookup value
        /// of the forms is one of them.
        /// </summary>
        TwoPlusWithPointFive = 6,
        FourPlusWithPointFive = 7,
        OtherPlusWithPointFive = 8
    }
}
