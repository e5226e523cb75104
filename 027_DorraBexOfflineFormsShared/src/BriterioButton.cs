using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// The program's push button; the screens set its look (colours, font, image) themselves.
	/// </summary>
	public class BriterioButton : Button
	{
	}
}
