/*
 * Time unit of a period length; Year, value 0, is the only member.
 */
namespace DorraBex.Products
{
    public enum PeriodUnit
    {
        Year
    }
}
