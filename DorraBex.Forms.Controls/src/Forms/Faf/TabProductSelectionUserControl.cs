namespace DorraBex.Forms.Controls.Forms.Faf
{
    /// <summary>
    /// Product selection tab of the full application: the product group, type and product lists
    /// the form fills and reads, laid out as the buy-to-let full application's tab.
    /// </summary>
    public class TabProductSelectionUserControl : BtlFaf.TabProductSelectionUserControl
    {
    }
}
