/*
 * Holds one early repayment charge period of a product. Percentage is a fraction, so a stored 3
 * becomes 0.03. PeriodLengthUnit stays null unless the source gives a unit.
 */
using System;

namespace DorraBex.Products
{
    public class ProductErc
    {
        public int PeriodId { get; internal set; }

        public decimal Percentage { get; internal set; }

        public System.DateTime PeriodEndDate { get; internal set; }

        public EndDateType EndDateType { get; internal set; }

        public int PeriodLength { get; internal set; }

        public PeriodUnit? PeriodLengthUnit { get; internal set; }

        public ErcChargeType ChargeType { get; internal set; }

        public ErcChargePoint WhenCharged { get; internal set; }
    }
}
