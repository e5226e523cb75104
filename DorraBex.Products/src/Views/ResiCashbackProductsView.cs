/*
 * Lists products outside the 'Non-regulated' frame that also have a cashback other than '0'.
 */
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Resi products with cashback
	/// </summary>
	class ResiCashbackProductsView : ProductView
	{
		#region Constructors
		
		public ResiCashbackProductsView(DorraBex.Products.Resources.ProductDataSet dataSet)
		{
			LoadDataView(dataSet);
		}

		#endregion
		
		#region Methods
		
		internal override ICollection GetView()
		{
			List<IProductFilter> filters = new List<IProductFilter>();
			filters.Add(new ResiProductFilter());
			filters.Add(new CashbackProductFilter());
			
			// Both filters append to one RowFilter, giving "(regulatory_frame <> 'Non-regulated')
			// And (cashback <> '0')".
			return ApplyFilters(filters);
		}

		#endregion
	}
}
