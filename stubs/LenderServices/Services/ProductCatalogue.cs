// The product catalogue as the illustration stand-in reads it: Data/Products/products.xml (helper i13's data, the
// catalogue the product download serves), a product's initial yearly rate as the client reads it (ProductInterestRate):
// the rate of period 1, its base_rate when positive, else its fixed_rate.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	public static class ProductCatalogue
	{
		/// <summary>The product of the scheme code, or null when the catalogue has none (or it is withdrawn).</summary>
		public static XElement Product(Store store, string schemeCode)
		{
			string file = store.DataPath("Products", "products.xml");
			if (string.IsNullOrEmpty(schemeCode) || !File.Exists(file))
				return null;
			return XDocument.Load(file).Descendants("product").FirstOrDefault(p =>
				string.Equals((string)p.Element("scheme_code"), schemeCode, StringComparison.OrdinalIgnoreCase)
				&& string.IsNullOrEmpty((string)p.Element("withdrawn_date")));
		}

		/// <summary>The initial yearly rate (per cent) of the product, or null when there is no such product.</summary>
		public static decimal? Rate(Store store, string schemeCode)
		{
			XElement rate = Product(store, schemeCode)?.Descendants("rate").FirstOrDefault(r => (string)r.Element("interest_rate_period_id") == "1");
			if (rate == null)
				return null;
			decimal baseRate = Number((string)rate.Element("base_rate")), fixedRate = Number((string)rate.Element("fixed_rate"));
			return baseRate > 0 ? baseRate : fixedRate;
		}

		private static decimal Number(string text)
		{
			decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value);
			return value;
		}
	}
}
