/*
 * Paints the decision column as a solid colour block chosen from the numeric Decision of the
 * CaseInfo at the row's index; no text is drawn, and any exception leaves the cell unpainted.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using System.Collections;

namespace DorraBex.Offline.CaseTracking.DataGrids
{
	/// <summary>
	/// Summary description for DataGridDecisionColumn.
	/// </summary>
	internal class DataGridDecisionColumn : DataGridTextColumn
	{
		public DataGridDecisionColumn (ArrayList _data)
		{
			// The parameterless base constructor runs first and leaves data unset, so the list is
			// assigned here directly.
			data = _data;
		}

		/// <summary>
		/// Overridden Paint method to display the decision column in the required style
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try 
			{
				grid = this.DataGridTableStyle.DataGrid ;
				if (grid != null && data.Count > 0)
				{
					switch (((CaseInfo) data[rowNum]).Decision)
					{
						// Codes 0 to 4 map to white, red, yellow, green-yellow and orange; any
						// other value falls back to white.
						case 0:
							backBrush = new SolidBrush(Color.White);
							break;
						case 1:
							backBrush = new SolidBrush(Color.Red);
							break;
						case 2:
							backBrush = new SolidBrush(Color.Yellow);
							break;
						case 3:
							backBrush = new SolidBrush(Color.GreenYellow);
							break;
						case 4:
							backBrush = new SolidBrush(Color.Orange);
							break;
						default:
							backBrush = new SolidBrush(Color.White);
							break;
					}

					g.FillRectangle(backBrush, bounds);

					return; 
				}
			}
			catch  
			{
			}
		}
	}
}
