using System.Data;
using System.Collections;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// Filter for products offered on mortgage review (product transfer), marked "M"; the new-loan
	/// product filter leaves these out.
	/// </summary>
	class MortgageReviewProductFilter : DataViewProductFilter
	{
		protected string Filter = "(mortgage_review = 'M')";

		public override ICollection Apply(DataView view)
		{
			ApplyRowFilter(view, Filter);
			return view;
		}
	}
}
