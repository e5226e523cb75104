/*
 * Text box whose string Value dependency property binds two-way by default and mirrors its Text.
 * Typing copies Text into Value. A Value change from elsewhere is written into Text only while the
 * box lacks keyboard focus, so input in progress is not overwritten. Losing focus copies Value
 * back into Text. On load at run time it applies the shared conventions and attribute-based
 * filtering against Value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DorraBex.Client.Utilities;

namespace DorraBex.Views.CustomControls
{
    public class NumericBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(NumericBox), new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(PropertyChangedCallback)));

        public NumericBox()
        {
            Loaded += OnLoaded;
            TextChanged += NumericBox_TextChanged;
            LostKeyboardFocus+= NumericBox_LostKeyboardFocus;
        }

        private void NumericBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Value changes that arrived while the box was focused were not copied to Text, so
            // they appear now. The TextChanged this raises writes the same string back into Value.
            Text = Value;
        }

        private void NumericBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            Value = Text;
        }

        public string Value
        {
            get
            {
                return (string)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject == null)
            {
                return;
            }

            var numericTextBox = (NumericBox)dependencyObject;
            // While the user is typing, each keystroke already sets Value through TextChanged.
            // Skipping here stops that echo, or a source update, from replacing the text being
            // edited.
            if (numericTextBox.IsKeyboardFocused)
            {
                return;
            }

            numericTextBox.Text = (string)dependencyPropertyChangedEventArgs.NewValue;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            // Both helpers work on ValueProperty rather than TextProperty, because Value is the
            // property registered to bind two-way by default.
            ControlBehaviour.ApplyConventions(sender as NumericBox, ValueProperty);
            FilteringHelpers.ApplyAttributeFiltering(sender as NumericBox, ValueProperty);
        }

        private void CheckForIncorrectBindings()
        {
            if (BindingOperations.GetBinding(this, TextProperty) != null)
            {
                throw new InvalidOperationException("Do not bind to the Text property of a NumericBox, use Value instead");
            }

            var binding = BindingOperations.GetBindingExpression(this, ValueProperty);
            if (binding != null && binding.ResolvedSource != null && !string.IsNullOrEmpty(binding.ResolvedSourcePropertyName))
            {
                var propertyInfo = binding.ResolvedSource.GetType().GetProperty(binding.ResolvedSourcePropertyName);
                if (propertyInfo != null && propertyInfo.PropertyType != typeof(int?) && propertyInfo.PropertyType != typeof(decimal?))
                {
                    throw new InvalidOperationException("Do not bind Value property to objects other than int or decimal");
                }
            }
        }
    }
}
