/*
 * Loads the product data set into a data view, then on each GetView call narrows it to
 * mortgage-review products marked "M".
 */
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Products offered for a product transfer
	/// </summary>
	class ProductTransferProductsView : ProductView
	{
		public ProductTransferProductsView(DorraBex.Products.Resources.ProductDataSet dataSet)
		{
			LoadDataView(dataSet);
		}

		internal override ICollection GetView()
		{
			return ApplyFilters(new List<IProductFilter> { new MortgageReviewProductFilter() });
		}
	}
}
