using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	abstract class ProductView
	{
		#region Fields
		
		protected DataView view;
		
		#endregion
		
		#region Methods

		internal abstract ICollection GetView();
		
		#endregion
		
		#region Constructors
		
		internal ProductView()
		{
			view = null;
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The default view of the product DataView
		/// </summary>
		internal DataView View
		{
			get { return view; }
		}
		#endregion
		
		#region Protected Methods
		
		/// <summary>
		/// Load a view of the product table of the specified data set
		/// </summary>
		protected virtual void LoadDataView(DorraBex.Products.Resources.ProductDataSet dataset)
		{
			DataViewManager viewManager = dataset.DefaultViewManager;
			view = viewManager.CreateDataView (dataset.product);
			
			// Only original row versions are shown, so rows added since the last AcceptChanges are
			// hidden and deleted rows still appear with their original values.
			view.RowStateFilter = DataViewRowState.OriginalRows;
		}

		/// <summary>
		/// Apply filter
		/// </summary>
		protected ICollection ApplyFilters(List<IProductFilter> filters)
		{
			// Resets the filter so conditions from an earlier call are not carried into this one.
			view.RowFilter = string.Empty;
			ICollection products = null;
			foreach (IProductFilter filter in filters)
			{
				// An empty filter list leaves products null, so null is returned rather than the
				// unfiltered view.
				if (products == null)
				{
					// On first iteration apply the filter to the data view
					products = filter.Apply(view);
				}
				else if (products is DataView)
				{
					// Apply the following filters to the data view
					products = filter.Apply(products as DataView);
				}
				else
				{
					// Reached when an earlier filter returned something other than a DataView; a
					// filter like that can only be the last in the list.
					throw new ProductException("Filtering can only be applied to System.Data.DataView instances");
				}
			}
			return products;
		}
		
		/// <summary>
		/// Apply a filter to the view and return the filtered result
		/// </summary>
		protected object ApplyFilter(IProductFilter filter)
		{
			return filter.Apply(view);
		}

		#endregion
	}
}
