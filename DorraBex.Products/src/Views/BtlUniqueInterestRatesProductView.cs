/*
 * Narrows the product table to non-regulated rows, then hands that DataView to the unique interest
 * rate filter and returns that filter's result.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// BTL products view that should have only one instance of each interest rate
	/// </summary>
	class BtlUniqueInterestRatesProductView : ProductView
	{
		#region Constructors
		
		internal BtlUniqueInterestRatesProductView(DorraBex.Products.Resources.ProductDataSet dataset)
		{
			LoadDataView(dataset);
		}

		#endregion
		
		#region Methods
		
		internal override ICollection GetView()
		{
			return ApplyFilters(GetFilters());
		}

		private List<IProductFilter> GetFilters()
		{
			// Order matters: the unique-rate result is not a DataView, so ApplyFilters would throw
			// on any filter placed after it.
			return new List<IProductFilter>{new BtlProductFilter(), new UniqueInterestRateProductFilter()};
		}

		#endregion
	}

	class BtlProductFilter : DataViewProductFilter
	{
		protected string Filter = "(regulatory_frame = 'Non-regulated')";
		
		public override ICollection Apply(DataView view)
		{
			ApplyRowFilter(view, Filter);
			return view;
		}
	}
}
