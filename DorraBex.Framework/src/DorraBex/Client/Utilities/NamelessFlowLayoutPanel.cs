using System.Windows.Forms;

namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// A flow layout panel whose own name is not part of its child controls' keys.
    /// </summary>
    public class NamelessFlowLayoutPanel : FlowLayoutPanel, INamelessContainer
    {
    }
}
