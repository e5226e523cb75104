using System.Windows;
using System.Windows.Data;
using DorraBex.Client.Utilities;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    ///     Wraps a masked textbox and applies a couple of default properties to it
    /// </summary>
    public class MaskedTextBox : Xceed.Wpf.Toolkit.MaskedTextBox
    {
        public MaskedTextBox()
        {
            Loaded += OnLoaded;
            AutoSelectBehavior = AutoSelectBehavior.OnFocus;
            // The value is kept as text that includes the mask's literals but not its prompt
            // characters.
            ValueDataType = typeof(string);
            IncludePromptInValue = false;
            IncludeLiteralsInValue = true;
        }

        /// <summary>
        ///     Ensures that the control conventions are applied when the control is loaded
        /// </summary>
        private static void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            var control = sender as MaskedTextBox;
            if (BindingOperations.GetBinding(control, TextProperty) != null)
            {
                ControlBehaviour.ApplyConventions(control, TextProperty);
            }
            else if (BindingOperations.GetBinding(control, ValueRangeTextBox.ValueProperty) != null)
            {
                ControlBehaviour.ApplyConventions(control, ValueRangeTextBox.ValueProperty);
            }

            FilteringHelpers.ApplyAttributeFiltering(control, TextProperty);
        }
    }
}
