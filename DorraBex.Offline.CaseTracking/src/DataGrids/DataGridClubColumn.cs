/*
 * Paints the Club column of a read-only case grid, styling each row from the Case at the same
 * index in the shared data list. Completed rows get a silver background, route-tracked cases use
 * italic text, and a club name wider than the column is cut down and ends in an ellipsis.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using System.Collections;
using DorraBex.Utilities;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridClubColumn.
	/// </summary>
	internal class DataGridClubColumn : DataGridTextColumn
	{
		public DataGridClubColumn () : base()
		{
		}

		public DataGridClubColumn (ArrayList _data) : base(_data)
		{
		}

		/// <summary>
		/// Overridden Paint method to display the Club ref column in the required style
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try
			{
				grid = this.DataGridTableStyle.DataGrid;

				if (grid != null && data.Count > 0)
				{
					// The direct cast throws for any item that is not a Case, and an index past
					// the list's end throws too; the empty catch then leaves the cell unpainted.
					Case fieldInfo = (Case) data[rowNum];
			
					if (fieldInfo.Complete && !grid.IsSelected(rowNum) && fieldInfo.TransactionStatus != errorString)
					{
						backBrush = new SolidBrush(Color.Silver);
						foreBrush = new SolidBrush(Color.Black);
					}
					
					Font cellFont = grid.Font;

					if (fieldInfo.CaseTrackedByRoute)
					{
						cellFont = new Font(grid.Font, FontStyle.Italic);
					}

					g.FillRectangle(backBrush, bounds);
					SizeF stringSize = g.MeasureString(fieldInfo.Club, cellFont);

					if (stringSize.Width > this.Width)
					{
						// Shortens from the full length one character at a time and draws the
						// first prefix whose text plus "..." fits the column width; if even a
						// one-character prefix is too wide, no text is drawn.
						for (int c = fieldInfo.Club.Length; c > 0; c--)
						{
							string appendString = fieldInfo.Club.Substring(0,c) + "...";
							if (g.MeasureString(appendString, cellFont).Width <= this.Width)
							{
								g.DrawString(appendString, cellFont, foreBrush, bounds.X, bounds.Y);
								break;
							}
						}
					}
					else
						g.DrawString(GetColumnValueAtRow(source, rowNum).ToString(), cellFont, foreBrush, bounds.X, bounds.Y);

					// Only the italic font created above is disposed; grid.Font belongs to the
					// grid and is used as it is.
					if (fieldInfo.CaseTrackedByRoute)
					{
						cellFont.Dispose();
					}
				}
		
			}
			catch 
			{
				// Do nothing
			}
		}
	}
}
