using System.Windows.Forms;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for ScrolledDataGrid.
	/// </summary>
	internal class ScrolledDataGrid : DataGrid
	{
		/// <summary>
		/// Public method allowing the user to scroll the grid
		/// </summary>
		public void ScrollTo(int rowNumber)
		{
			if (DataSource != null)
			{
				// The row number is passed to GridVScrolled as a LargeIncrement scroll event;
				// without a DataSource the call does nothing.
				GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, rowNumber));
			}
		}
	}
}
