using System.Windows.Forms;

namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// A panel whose own name is not part of its child controls' keys.
    /// </summary>
    public class NamelessPanel : Panel, INamelessContainer
    {
    }
}
