using System.Data;
using System.Collections;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// This filter should find just one instance of each unique interest rate within a product list
	/// </summary>
	class UniqueInterestRateProductFilter : IProductFilter
	{
		public ICollection Apply(DataView view)
		{
			ProductInterestRateProvider provider = new ProductInterestRateProvider(view);
			// Returns null if the provider's result is not an ICollection, since "as" does not
			// throw.
			return provider.GetUniqueProductInterestRates() as ICollection;
		}
	}
}
