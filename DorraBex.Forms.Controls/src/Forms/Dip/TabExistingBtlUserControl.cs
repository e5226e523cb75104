using DorraBex.Forms.Controls.Financial;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    /// <summary>
    /// Existing buy-to-let tab of the DIP: the existing buy-to-let section, whose controls the hosting
    /// form shows and scopes.
    /// </summary>
    public class TabExistingBtlUserControl : ExistingBtls
    {
    }
}
