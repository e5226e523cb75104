/*
 * Lists products whose regulatory_frame is not 'Non-regulated', from the product table's original
 * rows.
 */
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
    /// <summary>
    /// Resi products view
    /// </summary>
    class ResiProductsView : ProductView
	{
		#region Constructors
		
		public ResiProductsView(DorraBex.Products.Resources.ProductDataSet dataSet)
		{
			// GetView relies on the view created here, so it cannot be called before loading.
			LoadDataView(dataSet);
		}
		
		#endregion
		
		#region Methods
		
		internal override ICollection GetView()
		{
			List<IProductFilter> filters = new List<IProductFilter>();
			filters.Add(new ResiProductFilter());
			
			return ApplyFilters(filters);
		}

		#endregion
	}
}
