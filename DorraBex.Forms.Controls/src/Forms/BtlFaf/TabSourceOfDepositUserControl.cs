namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Source of deposit tab of the buy-to-let full application: the full application's source of
    /// deposit layout (the deposit list, its heading and the deposit and loan totals the form sets).
    /// </summary>
    public class TabSourceOfDepositUserControl : Faf.TabSourceOfDepositUserControl
    {
    }
}
