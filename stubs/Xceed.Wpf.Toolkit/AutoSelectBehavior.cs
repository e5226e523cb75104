// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): when an auto-select text box selects
// its whole text by itself.
namespace Xceed.Wpf.Toolkit
{
    public enum AutoSelectBehavior
    {
        Never,
        OnFocus
    }
}
