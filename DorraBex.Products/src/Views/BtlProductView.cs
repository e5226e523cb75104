using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// All BTL (Buy To Let) products
	/// </summary>
	class BtlProductView : ProductView
	{
		
		#region Constructors
		
		internal BtlProductView(DorraBex.Products.Resources.ProductDataSet dataset)
		{
			LoadDataView(dataset);
		}

		#endregion
		
		#region Methods
		
		/// <summary>
		/// Apply the filters
		/// </summary>
		internal override ICollection GetView()
		{
			// ApplyFilters clears any earlier RowFilter first, so calling GetView again gives the
			// same rows rather than stacking conditions.
			return ApplyFilters(GetFilters());
		}

		/// <summary>
		/// Get the filters to apply
		/// </summary>
		/// <returns>List of filters</returns>
		private List<IProductFilter> GetFilters()
		{
			// Only the non-regulated condition is set, so the result is the filtered DataView
			// itself.
			return new List<IProductFilter>{new BtlProductFilter()};
		}

		#endregion
	}
}
