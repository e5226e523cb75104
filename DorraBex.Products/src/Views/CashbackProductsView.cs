/*
 * Lists products whose cashback is not '0', read from the original row versions of the product
 * table.
 */
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Products with cashback
	/// </summary>
	class CashbackProductsView : ProductView
	{
		#region Constructors
		
		public CashbackProductsView(DorraBex.Products.Resources.ProductDataSet dataSet)
		{
			LoadDataView(dataSet);
		}

		#endregion
		
		#region Methods
		
		internal override ICollection GetView()
		{
			List<IProductFilter> filters = new List<IProductFilter>();
			filters.Add(new CashbackProductFilter());
			
			// ApplyFilters clears RowFilter first, so calling GetView again does not stack the
			// condition twice.
			return ApplyFilters(filters);
		}

		#endregion
	}
}
