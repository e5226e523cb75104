/*
 * DataGrid whose empty OnMouseDown skips all base mouse-down handling and MouseDown events.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.CaseTracking.Forms;

public class DataGridNoClick : DataGrid
{
    protected override void OnMouseDown(MouseEventArgs e)
    {
    }
}
