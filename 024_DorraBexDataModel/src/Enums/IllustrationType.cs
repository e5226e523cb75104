namespace DorraBex.DataModel.Enums
{
    using System;

    /// <summary>
    /// An enumeration defining the type of illustration being generated during the mortgage advice process.
    /// </summary>
    [Flags]
    public enum IllustrationType
    {
        /// <summary>
        /// Unknown is 0, so combining it with other flags adds nothing and it means no flag is set.
        /// </summary>
        Unknown = 0,
        Residential = 1,
        BuyToLet = 2,
    }
}
