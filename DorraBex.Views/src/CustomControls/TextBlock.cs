/*
 * TextBlock that, when loaded outside the designer, passes itself and its TextProperty to
 * ControlBehaviour.ApplyConventions, so the conventions act on its Text.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    public class TextBlock : System.Windows.Controls.TextBlock
    {
        public TextBlock()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ControlBehaviour.IsDesignMode()) return;

            // Apply various conventions.
            ControlBehaviour.ApplyConventions(sender as TextBlock, TextProperty);
        }
    }
}
