/*
 * Whether an interest rate is fixed or variable; Fixed is 0.
 */
namespace DorraBex.Products
{
    public enum InterestRateType
    {
        Fixed,
        Variable
    }
}
