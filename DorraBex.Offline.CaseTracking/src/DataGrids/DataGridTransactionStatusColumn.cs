/*
 * Paints the transaction status column, colouring a row red when its status equals the error
 * string given to the constructor and silver when the case is complete, then drawing the bound
 * value as text.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using System.Collections;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridTransactionStatusColumn.
	/// </summary>
	internal class DataGridTransactionStatusColumn : DataGridTextColumn
	{
		public DataGridTransactionStatusColumn (ArrayList _data, string _errorString) : base(_data)
		{
			errorString = _errorString;
		}

		/// <summary>
		/// Overridden Paint method to display the Status column in the required style
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try
			{
				grid = this.DataGridTableStyle.DataGrid;

				if (grid != null && data.Count > 0)
				{
					CaseInfo fieldInfo = data[rowNum] as CaseInfo;

					// Selected rows keep the colours the grid passed in, so status colouring does
					// not hide the selection highlight.
					if (!grid.IsSelected(rowNum))
					{
						// The error check comes first, so a completed case with the error status
						// is shown red rather than silver.
						if (fieldInfo.TransactionStatus == errorString)
						{
							backBrush = new SolidBrush(Color.Red);
							foreBrush = new SolidBrush(Color.Black);
						}
						else if (fieldInfo.Complete)
						{
							backBrush = new SolidBrush(Color.Silver);
							foreBrush = new SolidBrush(Color.Black);
						}
					}
					
					Font cellFont = grid.Font;

					if (data[rowNum] is Storage.Case && ((Storage.Case) fieldInfo).CaseTrackedByRoute)
					{
						cellFont = new Font(grid.Font, FontStyle.Italic);
					}
					
					g.FillRectangle(backBrush, bounds);
					// A null bound value throws on ToString, and the empty catch then leaves only
					// the filled background.
					g.DrawString(GetColumnValueAtRow(source,rowNum).ToString(), cellFont, foreBrush, bounds.X, bounds.Y);

					if (data[rowNum] is Storage.Case && ((Storage.Case) fieldInfo).CaseTrackedByRoute)
						cellFont.Dispose();
				}
			}
			catch 
			{
			    // Intentionally left empty
			}
		}
	}
}
