using System.Collections;
using System.Collections.Generic;
using DorraBex.Products.Resources;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Holds one view a ProductViews value over the product data set. The cashback questions of
	/// the forms ask whether any cashback product is offered: residential ones for the full
	/// application (NrrfForm), buy-to-let ones for the BTL application, any for an illustration.
	/// </summary>
	class ProductViewManager
	{
		private readonly Dictionary<ProductViews, ProductView> views;

		internal ProductViewManager(ProductDataSet dataSet)
		{
			views = new Dictionary<ProductViews, ProductView>
			{
				{ ProductViews.MainView, new ResiProductsView(dataSet) },
				{ ProductViews.ProductTransferView, new ProductTransferProductsView(dataSet) },
				{ ProductViews.BuyToLet, new BtlCashbackProductsView(dataSet) },
				{ ProductViews.BuyToLetInterestRates, new BtlUniqueInterestRatesProductView(dataSet) },
				{ ProductViews.NrrfForm, new ResiCashbackProductsView(dataSet) },
				{ ProductViews.PopAsst, new CashbackProductsView(dataSet) },
				{ ProductViews.CustomerServices, new CashbackProductsView(dataSet) }
			};
		}

		internal ICollection GetView(ProductViews requiredView)
		{
			return views[requiredView].GetView();
		}
	}
}
