/*
 * Keeps products whose cashback value is not '0', appending that condition to any row filter
 * already on the view.
 */
using System.Data;
using System.Collections;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Filter for cashback products
	/// </summary>
	class CashbackProductFilter : DataViewProductFilter
	{
		protected string Filter = "(cashback <> '0')";
		
		public override ICollection Apply(DataView view)
		{
			ApplyRowFilter(view, Filter);
			return view;
		}
	}
}
