using System.Collections;
using System.Data;

namespace DorraBex.Products.Views
{
	/// <summary>
	/// One filtering step of a product view; DataView filters return the view they narrowed.
	/// </summary>
	interface IProductFilter
	{
		ICollection Apply(DataView view);
	}
}
