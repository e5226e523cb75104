/*
 * Paints date cells of the case grid with the same silver completed-row and italic route-tracked
 * styling as the text column, and shows a blank cell where the bound value is the minimum date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using System.Collections;
using DorraBex.Utilities;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridDateColumn.
	/// </summary>
	internal class DataGridDateColumn : DataGridTextColumn
	{
		public DataGridDateColumn () : base()
		{
		}

		public DataGridDateColumn (ArrayList _data) : base(_data)
		{
		}

		/// <summary>
		/// Overridden Paint method to display the date columns in the required style
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try
			{
				grid = this.DataGridTableStyle.DataGrid;

				if (grid != null && data.Count > 0)
				{
					// An item that is not a CaseInfo gives null here, so the Complete check throws
					// and the catch leaves the cell unpainted.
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
					string dataValue = this.GetColumnValueAtRow(source, rowNum).ToString();

					// Both sides use the current culture's default DateTime text, so a bound
					// DateTime.MinValue prints as an empty cell instead of the year-one date.
					if(dataValue == DateTime.MinValue.ToString())
						dataValue = string.Empty;

					g.DrawString(dataValue, cellFont, foreBrush, bounds.X, bounds.Y);

					if (data[rowNum] is Storage.Case && ((Storage.Case) fieldInfo).CaseTrackedByRoute)
						cellFont.Dispose();
				}
			}
			catch 
			{
				// Do nothing
			}
		}
	}
}
