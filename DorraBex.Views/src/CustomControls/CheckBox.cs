/*
 * CheckBox that, on load at run time, applies ControlBehaviour conventions keyed on
 * ToggleButton.IsCheckedProperty, the property holding its checked state.
 */
using System.Windows;

namespace DorraBex.Views.CustomControls
{
    public class CheckBox : System.Windows.Controls.CheckBox
    {
        public CheckBox()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Returns early in the designer, so the conventions run only in the live application.
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            // Apply various conventions.
            ControlBehaviour.ApplyConventions(sender as CheckBox, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);
        }
    }
}
