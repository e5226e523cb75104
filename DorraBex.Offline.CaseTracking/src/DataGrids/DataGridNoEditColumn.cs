using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridNoEditColumn.
	/// </summary>
	internal class DataGridNoEditColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// This is the row list behind the grid, indexed by row number; every Paint override
		/// assumes it lines up one-to-one with the grid rows.
		/// </summary>
		protected ArrayList data;
		protected DataGrid grid;

		public DataGridNoEditColumn () : base()
		{
		}

		public DataGridNoEditColumn (ArrayList _data)
		{
			data = _data;
		}

		/// <summary>
		/// Overridden Edit method to make the column read only
		/// </summary>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
		{	
			// Intentionally left empty
		}
	}
}
