namespace DorraBex.Products
{
    /// <summary>
    /// When an early repayment charge is taken.
    /// </summary>
    public enum ErcChargePoint
    {
        CapitalRepayment,
        FullRedemption
    }
}
