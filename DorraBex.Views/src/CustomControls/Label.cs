using System.Windows;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    ///     Wraps the supplied label control with default actions we re after.
    /// </summary>
    public class Label : System.Windows.Controls.Label
    {
        public Label()
        {
            Loaded += OnLoaded;
        }

        /// <summary>
        ///     Ensure that the control conventions are applied when the control is loaded
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            ControlBehaviour.ApplyConventions(sender as Label, ContentProperty);
        }
    }
}
