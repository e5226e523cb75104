/*
 * Button with a nullable IsValid dependency property. It derives from the custom Button, and that
 * base constructor subscribes to Loaded first, so each load runs the base handler with
 * ContentProperty before this one runs with IsValidProperty.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    public class ButtonWithValidation : Button
    {
        /// <summary>
        /// Registered with a null default, so IsValid starts out neither true nor false until it is
        /// set or bound.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool?), typeof(ButtonWithValidation), new PropertyMetadata((object)null));

        public bool? IsValid
        {
            get { return (bool?)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public ButtonWithValidation()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            // Apply various conventions.
            ControlBehaviour.ApplyConventions(sender as ButtonWithValidation, IsValidProperty);
        }
    }
}
