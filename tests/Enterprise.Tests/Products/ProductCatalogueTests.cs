/*
 * Tests how the product catalogue reads lender product XML. A product data set is loaded from
 * generated product elements. It is then read through the non-public data-set reader, filtered
 * through the internal view manager, or passed to the interest-rate provider. Each test sets only
 * the fields that matter to it and checks how codes in the XML become availability, landlord, fee,
 * charge and rate values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DorraBex.Products;
using DorraBex.Products.Resources;
using Xunit;

namespace Enterprise.Tests.Products
{
    public class ProductCatalogueTests
    {
        private const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Runs once before the class's first test, and sets PROGRAMDATA only when the environment
        /// lacks it.
        /// </summary>
        static ProductCatalogueTests()
        {
            // The reader logs its timings; the trace log's folder lives under %PROGRAMDATA%.
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.GetTempPath());
        }

        /// <summary>
        /// Every product gets the same fees (a 999 arrangement fee and 0.5 percent), an 85 maximum
        /// LTV, one fixed rate and one 3 percent ERC. The optional arguments vary only the fields
        /// the tests check, and extra is inserted as raw XML before the fees.
        /// </summary>
        private static string Product(string code, string frame, string cashback = "0", string ftb = "N", string review = "N",
            string exclusive = "0", string rate = "4.5", string fixedEnd = "2026-03-01", string extra = "")
        {
            return "<product><scheme_code>" + code + "</scheme_code><name>Name " + code + "</name><product_full_desc>d</product_full_desc>"
                + "<cashback>" + cashback + "</cashback><effective_date>2024-03-01</effective_date><is_rmplus_product>N</is_rmplus_product>"
                + "<is_valuation_fee_refunded>Y</is_valuation_fee_refunded><income_multiplier_type>STANDARD</income_multiplier_type>"
                + "<exclusive>" + exclusive + "</exclusive><regulatory_frame>" + frame + "</regulatory_frame>"
                + "<first_time_buyer>" + ftb + "</first_time_buyer><mortgage_review>" + review + "</mortgage_review>" + extra
                + "<fees><arrangement>999</arrangement><fee_percentage>0.5</fee_percentage></fees><secured_loan><max_ltv>85</max_ltv></secured_loan>"
                + "<interest_rates><rate><interest_rate_period_id>1</interest_rate_period_id><interest_rate_type>FIXED</interest_rate_type>"
                + "<fixed_rate>" + rate + "</fixed_rate><fixed_end_date>" + fixedEnd + "</fixed_end_date></rate></interest_rates>"
                + "<early_repayment_charges><charge><percentage_charged>3</percentage_charged><charge_type>PERCENTOFLOANAMOUNT</charge_type></charge></early_repayment_charges></product>";
        }

        private static ProductDataSet Load(params string[] products)
        {
            var data = new ProductDataSet();
            // All products sit in one group under one product type, so tests differ only in the
            // products themselves.
            data.ReadXml(new StringReader("<mortgage_product><product_group><group_name>Standard</group_name><product_type><name>Fixed</name>"
                + string.Concat(products) + "</product_type></product_group></mortgage_product>"));
            data.AcceptChanges();
            return data;
        }

        private class Provider : IDataProvider
        {
            public object Data;
            public object GetProductData() { return Data; }
        }

        private static IProductReader Reader(ProductDataSet data)
        {
            // The reader class is not public, so it is created by reflection with its non-public
            // constructor allowed.
            var reader = (IProductReader)Activator.CreateInstance(typeof(IProductReader).Assembly.GetType("DorraBex.Products.DataSetProductReader"), true);
            reader.ReadData(new Provider { Data = data });
            return reader;
        }

        private static List<string> View(ProductDataSet data, ProductViews which)
        {
            Type type = typeof(IProductReader).Assembly.GetType("DorraBex.Products.Views.ProductViewManager");
            // The view manager and its GetView method are internal, so both are reached through
            // reflection with the Internal binding flags.
            object manager = Activator.CreateInstance(type, Internal, null, new object[] { data }, null);
            var view = (ICollection)type.GetMethod("GetView", Internal).Invoke(manager, new object[] { which });
            // Scheme codes are sorted so each expected list does not depend on the view's row
            // order.
            return view.Cast<DataRowView>().Select(r => (string)r["scheme_code"]).OrderBy(c => c).ToList();
        }

        [Fact]
        public void Reader_BuildsProductWithAvailabilityLandlordFeesAndErcs()
        {
            // Non-regulated makes a buy-to-let product and Standard a residential one. The test
            // expects first-time buyer N to hide and O to be optional, mortgage review M to show
            // and X to be not applicable, and portfolio landlord O to be optional.
            var reader = Reader(Load(
                Product("AB12", "Non-regulated", ftb: "N", review: "M", extra: "<is_portfolio_landlord>O</is_portfolio_landlord>"),
                Product("CD34", "Standard", ftb: "O", review: "X")));

            Product btl = reader.GetProductBySchemeCode("AB12");
            Assert.True(btl.IsBtl);
            Assert.False(btl.IsResidential);
            Assert.Equal(AvailabilityType.Hide, btl.Availability.FirstTimeBuyer);
            Assert.Equal(AvailabilityType.Show, btl.Availability.MortgageReview);
            Assert.Equal(IsPortfolioLandlord.Optional, btl.IsPortfolioLandlord);
            // Percentages in the XML become fractions: the 85 maximum LTV reads as 0.85 and the 3
            // percent charge as 0.03.
            Assert.Equal(0.85m, btl.SecuredDetails.MaximumLtv);
            Assert.Equal(0.03m, btl.Erc.Single().Percentage);
            Assert.Equal(ErcChargeType.BorrowedAmount, btl.Erc.Single().ChargeType);
            // 1999 is the 999 arrangement fee plus 0.5 percent of 200000, which is 1000.
            Assert.Equal(1999m, btl.ProductFee(200000m));

            Product resi = reader.GetProductBySchemeCode("CD34");
            Assert.Equal(AvailabilityType.Optional, resi.Availability.FirstTimeBuyer);
            Assert.Equal(AvailabilityType.NotApplicable, resi.Availability.MortgageReview);
            // A product without an is_portfolio_landlord element gets NotApplicable.
            Assert.Equal(IsPortfolioLandlord.NotApplicable, resi.IsPortfolioLandlord);
            Assert.Equal(2, reader.GetAllProducts().Length);
        }

        [Fact]
        public void Reader_UnknownSchemeCodeIsNotFound_AndBadFrameFailsTheProduct()
        {
            // Loading succeeds despite an unrecognised regulatory frame, and only looking up that
            // product fails. An unknown code gets the separate not-found exception.
            var reader = Reader(Load(Product("AB12", "Standard"), Product("ZZ99", "Unregulated")));

            Assert.Throws<ProductNotFoundException>(() => reader.GetProductBySchemeCode("QQ11"));
            Assert.Throws<ProductException>(() => reader.GetProductBySchemeCode("ZZ99"));
        }

        [Fact]
        public void Views_SplitResidentialBuyToLetCashbackAndProductTransfer()
        {
            var data = Load(
                Product("RE01", "Standard"),
                Product("RC02", "Standard", cashback: "500"),
                Product("BT03", "Non-regulated"),
                Product("BC04", "Non-regulated", cashback: "250"),
                Product("PT05", "Standard", review: "M"));

            // The main view holds residential products with or without cashback, including the
            // mortgage-review one. Buy-to-let holds only the cashback product, so BT03 appears in
            // no view. Customer services holds every cashback product, and product transfer holds
            // only the product marked for review.
            Assert.Equal(new[] { "PT05", "RC02", "RE01" }, View(data, ProductViews.MainView));
            Assert.Equal(new[] { "RC02" }, View(data, ProductViews.NrrfForm));
            Assert.Equal(new[] { "BC04" }, View(data, ProductViews.BuyToLet));
            Assert.Equal(new[] { "BC04", "RC02" }, View(data, ProductViews.CustomerServices));
            Assert.Equal(new[] { "PT05" }, View(data, ProductViews.ProductTransferView));
        }

        [Fact]
        public void InterestRates_AreUniqueAndSplitAtFiveYearsFromTheEffectiveDate()
        {
            // AA01 and AA02 share a rate, and both fixed periods end five years or more after the
            // effective date. AA03's period ends just short of that point.
            var data = Load(
                Product("AA01", "Standard", rate: "4.5", fixedEnd: "2029-03-01"),
                Product("AA02", "Standard", rate: "4.5", fixedEnd: "2029-06-01"),
                Product("AA03", "Standard", rate: "3.9", fixedEnd: "2029-02-28"));
            var provider = new ProductInterestRateProvider(new DataView(data.product));

            // The shared 4.5 rate appears once, so rates are de-duplicated within a type.
            Assert.Equal(new[] { 4.5m }, provider.GetUniqueProductInterestRatesForType(ProductType.FiveYearFixedOrLonger).Select(r => r.Rate));
            Assert.Equal(new[] { 3.9m }, provider.GetUniqueProductInterestRatesForType(ProductType.LessThanFiveYearFixedOrTracker).Select(r => r.Rate));
        }

        [Fact]
        public void ExclusiveProduct_IsNotAvailableWithoutIntermediaryAndRoute()
        {
            var reader = Reader(Load(Product("OP01", "Standard"), Product("EX02", "Standard", exclusive: "1")));

            Assert.True(reader.GetProductBySchemeCode("OP01").IsAvailableTo(null, null));
            // An exclusive product is refused when an intermediary number is given without a
            // route, while the open product is available with neither.
            Assert.False(reader.GetProductBySchemeCode("EX02").IsAvailableTo(1007, null));
        }
    }
}
