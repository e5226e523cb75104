using DorraBex.Forms.Controls.Financial;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Existing buy-to-let tab of the buy-to-let full application: the existing buy-to-let section,
    /// whose controls the hosting form shows and scopes (as the DIP's tab of the same name).
    /// </summary>
    public class TabExistingBtlUserControl : ExistingBtls
    {
    }
}
