using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Provides a basis for handling product filters on a DataView
	/// </summary>
	abstract class DataViewProductFilter : IProductFilter
	{
		private readonly string And = " And ";
		
		public abstract ICollection Apply(DataView view);

		/// <summary>
		/// Changes the RowFilter of the passed view in place, so the caller's view is filtered too.
		/// </summary>
		protected void ApplyRowFilter(DataView view, string newFilter)
		{
			// Existing conditions are kept and the new one is joined with " And ", e.g. "(a)" then
			// "(b)" gives "(a) And (b)".
			if (view.RowFilter != null && view.RowFilter.Length > 0)
				view.RowFilter += And + newFilter;
			else
				view.RowFilter = newFilter;
		}
	}
}
