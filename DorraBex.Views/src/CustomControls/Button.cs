/*
 * Button that, once loaded at run time, passes itself and its Content property to
 * ControlBehaviour.ApplyConventions.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    public class Button : System.Windows.Controls.Button
    {
        public Button()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Design-time loads return early, so the conventions run only in the live application.
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            // Apply various conventions.
            ControlBehaviour.ApplyConventions(sender as Button, ContentProperty);
        }
    }
}
