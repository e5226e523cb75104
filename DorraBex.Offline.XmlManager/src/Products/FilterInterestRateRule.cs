using ProductDataSet = DorraBex.Products.Resources.ProductDataSet;

namespace DorraBex.Offline.XmlManager.Products
{
    using System;

    /// <summary>
    /// Compares a product's initial interest rate with the chosen rate, e.g. a 5 percent limit
    /// passes a product at 4.5.
    /// </summary>
    internal class FilterInterestRateRule : FilterIntRule
    {
        private readonly string ProductToInterestRatesRelationship = "product_interest_rates";
        private readonly string InterestRatesToRateRelationship = "interest_rates_rate";

        internal FilterInterestRateRule(CompareType compareType, decimal match, bool isGood)
            : base(String.Empty, compareType, match, isGood)
        {
            // The rule takes the whole product row, since the rate lives in child rows.
            m_PassRow = true;
        }

        /// <summary>
        /// Tests the product's interest rate against the value passed in.  This filter only tests
        /// the initial interest rate (i.e. interest rate period ID == 1).
        /// </summary>
        /// <param name="valueToTest">DataRow in expected Product XML format</param>
        /// <returns>whether or not the product passes the test</returns>
        public override bool IsValid(object valueToTest)
        {
            // If the data is not the expected Product XML, thro an exception
            ProductDataSet.productRow valueRow = valueToTest as ProductDataSet.productRow;
            if (valueRow != null)
            {
                decimal rate = GetRate(valueRow);
                return base.IsValid(rate);
            }
            
            throw new ProductFilterException("Product data cannot be filtered as it's not in the expected format");
        }

        /// <summary>Obtain the initial interest rate from the product data.</summary>
        /// <param name="productData">The raw product data</param>
        /// <returns>The rate for the product with interest rate period ID == 1</returns>
        private decimal GetRate(ProductDataSet.productRow productData)
        {
            // get the table of interest rates for the product
            ProductDataSet.rateRow[] rateRows = productData.GetChildRows(ProductToInterestRatesRelationship, System.Data.DataRowVersion.Original)[0].GetChildRows(InterestRatesToRateRelationship, System.Data.DataRowVersion.Original) as ProductDataSet.rateRow[];

            decimal rate = 0.00m;
            // iterate over each row to find the initial interest rate
            for (int i = 0; i < rateRows.Length; i++)
            {
                // if the row is the initial rate
                if (rateRows[i]["interest_rate_period_id", System.Data.DataRowVersion.Original] as string == "1")
                {
                    // try to set the rate from fixed rate
                    if (!(rateRows[i]["fixed_rate", System.Data.DataRowVersion.Original] is System.DBNull))
                    {
                        string strRate = rateRows[i]["fixed_rate", System.Data.DataRowVersion.Original] as string;
                        rate = Convert.ToDecimal(strRate, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // try to set the rate from base rate
                    else if (!(rateRows[i]["base_rate", System.Data.DataRowVersion.Original] is System.DBNull))
                    {
                        string strRate = rateRows[i]["base_rate", System.Data.DataRowVersion.Original] as string;
                        rate = Convert.ToDecimal(strRate, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        throw new ProductFilterException("Filter rule cannot be applied as product does not have an interest rate");
                    }
                }
            }
            return rate;
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
