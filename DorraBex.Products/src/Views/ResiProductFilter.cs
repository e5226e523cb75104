/*
 * Keeps products whose regulatory_frame is anything but 'Non-regulated', the opposite of the BTL
 * filter, ANDed onto the view's row filter.
 */
using System.Data;
using System.Collections;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Filter for residential Mortgage Products
	/// </summary>
	class ResiProductFilter : DataViewProductFilter
	{
		protected string Filter = "(regulatory_frame <> 'Non-regulated')";
		
		public override ICollection Apply(DataView view)
		{
			ApplyRowFilter(view, Filter);
			return view;
		}
	}
}
