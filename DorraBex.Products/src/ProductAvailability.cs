/*
 * Holds a product's first-time-buyer and mortgage-review availability, parsed from single-letter
 * indicators.
 */
namespace DorraBex.Products
{
    public class ProductAvailability
    {
        public AvailabilityType FirstTimeBuyer { get; internal set; }

        public AvailabilityType MortgageReview { get; internal set; }
    }
}
