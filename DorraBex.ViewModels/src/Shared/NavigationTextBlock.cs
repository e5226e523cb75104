using DorraBex.Framework.Interfaces;

namespace DorraBex.ViewModels.Shared
{
    /// <summary>
    /// A note shown in a sub tab's navigation bar, wrapped to the given width; its text is its key.
    /// </summary>
    public class NavigationTextBlock : INavigationBarControl
    {
        public NavigationTextBlock(string text, double width)
        {
            Text = text;
            Width = width;
        }

        public string Key
        {
            get { return Text; }
        }

        public string Text { get; private set; }

        public double Width { get; private set; }
    }
}
