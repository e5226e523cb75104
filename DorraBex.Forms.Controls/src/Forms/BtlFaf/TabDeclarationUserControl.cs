namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    /// <summary>
    /// Declaration tab of the buy-to-let full application: the full application's declaration
    /// layout (the declaration text, its button, the read flag and the yes/no answer).
    /// </summary>
    public class TabDeclarationUserControl : Faf.TabDeclarationUserControl
    {
    }
}
