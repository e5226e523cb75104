namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Summary tab of the buy-to-let full application. The form fills the same boxes as the
    /// buy-to-let DIP's summary (club, applicants, the property grid and the totals), so it is
    /// that tab's layout.
    /// </summary>
    public class TabSummaryUserControl : Dip.TabBtlSummaryUserControl
    {
    }
}
