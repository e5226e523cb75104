/*
 * Extension helpers on Product. One decides whether an intermediary and route may see a product;
 * the other computes its fee for a loan amount.
 */
using System;
using System.Linq;

namespace DorraBex.Products
{
	public static class ProductExtensions
	{
        public static Boolean IsAvailableTo(this Product product, UInt32? intermediary, UInt32? route)
        {
            if (product == null)
                return false;

            if (!product.IsExclusive)
                return true;

            if (!intermediary.HasValue || !route.HasValue)
                return false;

            // An exclusive product is available only if its scheme code is in the exclusives list
            // for this intermediary and route. Convert.ToInt32 throws OverflowException for ids
            // above Int32.MaxValue.
            return ProductManager.Instance.GetExclusivesSchemeCodes(Convert.ToInt32(intermediary.Value), Convert.ToInt32(route.Value))
                .Any(excl => excl == product.SchemeCode);
        }

        public static Decimal ProductFee(this Product product, Decimal? loanAmount)
        {
            var arrangementFee = product.Fees.Arrangement;
            var commissionFee = product.Fees.ProductFee / 100;
            // The fee is the arrangement fee plus ProductFee percent of the loan, rounded down.
            // For example, 999 + 150000 × 0.5 / 100 = 1749. A null loan gives just the floored
            // arrangement fee.
            return Math.Floor(arrangementFee + (loanAmount.GetValueOrDefault() * commissionFee));
        }
	}
}
