// The product catalogue as the illustration stand-in reads it: the yearly interest rate of a scheme code, from the
// catalogue files under Data/Products (helper i13's data).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	public static class ProductCatalogue
	{
		/// <summary>The initial yearly rate (per cent) of the product, or null when no catalogue file holds it.</summary>
		public static decimal? Rate(Store store, string schemeCode)
		{
			string folder = store.DataPath("Products");
			if (string.IsNullOrEmpty(schemeCode) || !Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories))
			{
				XElement product = XDocument.Load(file).Descendants()
					.FirstOrDefault(e => e.Elements().Concat<XObject>(e.Attributes()).Any(v => IsCode(v) && string.Equals(Text(v), schemeCode, StringComparison.OrdinalIgnoreCase)));
				if (product == null)
					continue;
				string rate = product.DescendantsAndSelf().SelectMany(e => e.Elements().Concat<XObject>(e.Attributes()))
					.Where(v => Name(v).IndexOf("rate", StringComparison.OrdinalIgnoreCase) >= 0)
					.Select(Text).FirstOrDefault(t => decimal.TryParse(t, NumberStyles.Number, CultureInfo.InvariantCulture, out _));
				if (rate != null)
					return decimal.Parse(rate, CultureInfo.InvariantCulture);
			}
			return null;
		}

		private static bool IsCode(XObject value)
		{
			string name = Name(value).ToLowerInvariant();
			return name == "scheme_code" || name == "schemecode" || name == "code";
		}

		private static string Name(XObject value)
		{
			return value is XAttribute a ? a.Name.LocalName : ((XElement)value).Name.LocalName;
		}

		private static string Text(XObject value)
		{
			return value is XAttribute a ? a.Value : (((XElement)value).HasElements ? null : ((XElement)value).Value);
		}
	}
}
