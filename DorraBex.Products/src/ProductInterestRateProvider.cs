/*
 * Collects initial interest rates from a view of product rows and reduces them to a list sorted by
 * rate with no repeated rate value, optionally keeping only products of one ProductType. For each
 * product row it follows the product-to-interest-rates relation, then the interest-rates-to-rate
 * relation. It reads the period "1" rate rows at their Original version through
 * DataSetProductInterestRateReader and pairs each rate with the product's effective date.
 * GetProductType splits products at five years of fixed term. GetUniqueInterestRates keeps its
 * list sorted so a binary search can spot repeated rates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DorraBex.Products.Resources;

namespace DorraBex.Products
{
    public class ProductInterestRateProvider
	{
		private readonly DataView _dataView;
		/// <summary>
		/// These strings must equal the relation names defined in the product dataset; GetChildRows
		/// throws if a name is unknown.
		/// </summary>
		private readonly string ProductToInterestRatesRelationship = "product_interest_rates";
		private readonly string InterestRatesToRateRelationship = "interest_rates_rate";

		public ProductInterestRateProvider(DataView dataView)
		{
			if (dataView == null) throw new ArgumentNullException("dataView");
			_dataView = dataView;
		}

        public ICollection<ProductInterestRate> GetUniqueProductInterestRates()
        {
            var productInterestRateInfos = GetProductInterestRateInfos();
            return GetUniqueInterestRates(productInterestRateInfos);
        }

        public ICollection<ProductInterestRate> GetUniqueProductInterestRatesForType(ProductType productType)
        {
            var productInterestRateInfos = GetProductInterestRateInfosForType(productType);
            return GetUniqueInterestRates(productInterestRateInfos);
        }

        /// <summary>
        /// Pairs a rate with its product's effective date, because the product-type test needs both
        /// values.
        /// </summary>
        private struct ProductInterestRateInfo
        {
            private readonly DateTime _productEffectiveDate;
            public DateTime ProductEffectiveDate { get { return _productEffectiveDate; } }
            private readonly ProductInterestRate _productInterestRate;
            public ProductInterestRate ProductInterestRate { get { return _productInterestRate; } }

            public ProductInterestRateInfo(DateTime productEffectiveDate, ProductInterestRate productInterestRate)
            {
                _productEffectiveDate = productEffectiveDate;
                _productInterestRate = productInterestRate;
            }
        }

        private static ProductType GetProductType(ProductInterestRateInfo productInterestRateInfo)
        {
            bool longTerm = false;
            if (productInterestRateInfo.ProductInterestRate.InterestRateType == InterestRateType.Fixed)
            {
                // Only fixed rates with a fixed end date and a known effective date can be long
                // term. Variable rates, and products whose effective date was missing
                // (DateTime.MinValue), always fall into the shorter category.
                if (productInterestRateInfo.ProductInterestRate.FixedEndDate.HasValue &&
                    productInterestRateInfo.ProductInterestRate.FixedEndDate > DateTime.MinValue &&
                    productInterestRateInfo.ProductEffectiveDate > DateTime.MinValue)
                {
                    var effectiveDate = productInterestRateInfo.ProductEffectiveDate;
                    var yearsBeyondEffectiveYear = effectiveDate.AddYears(5);
                    // Long term means the fixed period ends on or after the fifth anniversary of
                    // the effective date. An end date exactly five years later counts; one day
                    // earlier does not.
                    longTerm = (productInterestRateInfo.ProductInterestRate.FixedEndDate.Value >= yearsBeyondEffectiveYear);
                }
            }

            if (!longTerm)
                return ProductType.LessThanFiveYearFixedOrTracker;
            return ProductType.FiveYearFixedOrLonger;
        }

        public static ProductType GetProductType(Product product)
        {
            // Applies the same rule to a loaded Product, using its effective date and its initial
            // rate.
            return GetProductType(new ProductInterestRateInfo(product.EffectiveDate, product.InitialInterestRate));
        }

        private ICollection<ProductInterestRateInfo> GetProductInterestRateInfos()
        {
            var productInterestRateInfos = new List<ProductInterestRateInfo>();
            foreach (var o in _dataView)
            {
                var row = (DataRowView) o;
                var productRow = row.Row as ProductDataSet.productRow;
                // The view's rows are expected to be typed product rows. Only the first
                // interest-rates child of each product is followed, and all rows are read at their
                // Original version.
                var productChildRows = (ProductDataSet.rateRow[])productRow.GetChildRows(ProductToInterestRatesRelationship, DataRowVersion.Original)[0].GetChildRows(InterestRatesToRateRelationship, DataRowVersion.Original);
                foreach (ProductDataSet.rateRow rate in productChildRows)
                {
                    // The period id is compared as raw text, so only rows whose id is exactly "1"
                    // are kept; "01" would not match.
                    if (rate["interest_rate_period_id", DataRowVersion.Original] as string == "1")
                    {
                        var productInterestRate = DataSetProductInterestRateReader.GetProductInterestRate(rate, DataRowVersion.Original);
                        var productEffectiveDate = GetProductEffectiveDate(productRow);
                        var productInterestRateInfo = new ProductInterestRateInfo(productEffectiveDate, productInterestRate);
                        productInterestRateInfos.Add(productInterestRateInfo);
                    }
                }
            }
            return productInterestRateInfos;
        }

        internal class ProductInterestRateRateComparer : IComparer<ProductInterestRate>
        {
            public int Compare(ProductInterestRate a, ProductInterestRate b)
            {
                // Null rates sort before any non-null rate. Otherwise ordering uses Rate alone, so
                // two rates with an equal Rate compare as equal.
                if (a == null)
                {
                    if (b == null)
                        return 0;
                    return -1;
                }
                if (b == null)
                    return 1;

                return a.Rate.CompareTo(b.Rate);
            }
        }

        private static ICollection<ProductInterestRate> GetUniqueInterestRates(IEnumerable<ProductInterestRateInfo> productInterestRateInfos)
        {
            var productInterestRates = new List<ProductInterestRate>();
            foreach (var productInterestRateInfo in productInterestRateInfos)
            {
                // BinarySearch needs the list sorted by the same comparer, which is why the list
                // is re-sorted after every insert. Rates 2.5, 1.9, 2.5 give [2.5], then [1.9,
                // 2.5]; the second 2.5 is then found and skipped. The result is ascending by Rate.
                if (productInterestRates.BinarySearch(productInterestRateInfo.ProductInterestRate, new ProductInterestRateRateComparer()) < 0)
                {
                    productInterestRates.Add(productInterestRateInfo.ProductInterestRate);
                    productInterestRates.Sort(new ProductInterestRateRateComparer());
                }
            }
            return productInterestRates;
        }

        private ICollection<ProductInterestRateInfo> GetProductInterestRateInfosForType(ProductType productType)
        {
            var productInterestRateInfos = GetProductInterestRateInfos();
            var filteredProductInterestRateInfos = new List<ProductInterestRateInfo>();
            foreach (var productInterestRateInfo in productInterestRateInfos)
            {
                if (IsRateValidForProductType(productInterestRateInfo, productType))
                    filteredProductInterestRateInfos.Add(productInterestRateInfo);
            }
            return filteredProductInterestRateInfos;
        }

        private static bool IsRateValidForProductType(ProductInterestRateInfo productInterestRateInfo, ProductType productType)
        {
            return GetProductType(productInterestRateInfo) == productType;
        }

        private static DateTime GetProductEffectiveDate(ProductDataSet.productRow productRow)
        {
            // Defaults to DateTime.MinValue when the column is null or empty, and GetProductType
            // treats that value as unknown.
            DateTime productEffectiveDate = DateTime.MinValue;
            string effectiveDate = string.Empty;
            try
            {
                // Parsing uses the invariant culture. Unparseable text becomes a
                // ProductViewException quoting the value, and a StrongTypingException leaves the
                // MinValue default.
                effectiveDate = productRow["effective_date", DataRowVersion.Original] as string;
                if (!string.IsNullOrEmpty(effectiveDate))
                    productEffectiveDate = DateTime.Parse(effectiveDate, CultureInfo.InvariantCulture);
            }
            catch (FormatException fe) { throw new ProductViewException(string.Format("Failed to convert product effective date \"{0}\" to a date", effectiveDate), fe); }
            catch (System.Data.StrongTypingException) { }
            return productEffectiveDate;
        }
	}
}
