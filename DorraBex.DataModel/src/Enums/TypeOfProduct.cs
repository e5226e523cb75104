using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// Product type. FiveYearFixedOrLonger is 0, so it is the value of default(TypeOfProduct) and
    /// of any unset field.
    /// </summary>
    public enum TypeOfProduct
    {
        [Description("5 year fixed or longer")]
        FiveYearFixedOrLonger = 0,
        [Description("Less than 5 year fixed, tracker or other")]
        LessThanFiveYearFixedTrackerOrOther = 1,
        /// <summary>
        /// The insurance products (ProductTypeItemSourceViewModel lists them) are no mortgage product
        /// type, so ReadOnly keeps them out of the lists built from this enum.
        /// </summary>
        [ReadOnly(true), Description("Payment protection insurance")]
        PaymentProtectionInsurance = 2,
        [ReadOnly(true), Description("Home contents insurance")]
        HomeContentsInsurance = 3
    }
}
