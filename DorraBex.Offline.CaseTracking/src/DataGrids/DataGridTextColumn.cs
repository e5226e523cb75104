/*
 * Base painting for the read-only case grid columns: each row is styled from the CaseInfo at the
 * same index in the shared data list. Completed, unselected rows get a silver background and black
 * text, and route-tracked cases use italic text. Subclasses reuse the data, grid and errorString
 * fields.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using System.Collections; 

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridTextColumn.
	/// </summary>
	internal class DataGridTextColumn : DataGridNoEditColumn
	{
		/// <summary>
		/// Transaction status that marks a row as failed; a completed row whose status equals it
		/// keeps its normal colours. Among these columns only DataGridTransactionStatusColumn's
		/// constructor assigns it.
		/// </summary>
		protected string errorString;

		public DataGridTextColumn () : base()
		{
		}

		public DataGridTextColumn (ArrayList _data) : base(_data)
		{
		}
	
		/// <summary>
		/// Overridden Paint method to display general data columns in the required style
		/// </summary>
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try 
			{
				grid = this.DataGridTableStyle.DataGrid ;

				if (grid != null && data.Count > 0)
				{
					CaseInfo fieldInfo = data[rowNum] as CaseInfo;
			
					if (fieldInfo.Complete && !grid.IsSelected(rowNum) && fieldInfo.TransactionStatus != errorString)
					{
						backBrush = new SolidBrush(Color.Silver);
						foreBrush = new SolidBrush(Color.Black);
					}

					Font cellFont = grid.Font;

					if (data[rowNum] is Storage.Case && ((Storage.Case) fieldInfo).CaseTrackedByRoute)
					{
						cellFont = new Font(grid.Font, FontStyle.Italic);
					}

					g.FillRectangle(backBrush, bounds);
					object dataObject = this.GetColumnValueAtRow(source, rowNum);
					// A null bound value leaves the filled cell without text.
					if (dataObject != null)
					{
						g.DrawString(dataObject.ToString(), cellFont, foreBrush, bounds.X, bounds.Y);
					}

					if (data[rowNum] is Storage.Case && ((Storage.Case) fieldInfo).CaseTrackedByRoute)
						cellFont.Dispose();
				}
			}
			catch 
			{
			}
		}
	}
}
