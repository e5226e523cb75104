using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DorraBex.Utilities;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    /// A combo box on a view model property: its items are the key/description pairs of the view
    /// model's item source, or, where it has none and the property is an enum, the enum's members
    /// as the WinForms combo boxes list them (EnumHelpers.GetBindableList).
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        public ComboBox()
        {
            SelectedValuePath = "Key";
            DisplayMemberPath = "Value";
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ControlBehaviour.IsDesignMode())
            {
                return;
            }

            ControlBehaviour.ApplyConventions(this, SelectedValueProperty);

            var expression = BindingOperations.GetBindingExpression(this, SelectedValueProperty);
            var property = expression == null || expression.ResolvedSource == null ? null : expression.ResolvedSource.GetType().GetProperty(expression.ResolvedSourcePropertyName);
            if (property == null)
            {
                return;
            }

            // An item source keyed by text (as the WinForms combo boxes take it) on a property of
            // another type: the value is shown as its text and read back from it.
            var firstKey = ItemsSource == null ? null : ItemsSource.Cast<object>().Select(item => item.GetType().GetProperty("Key")).FirstOrDefault();
            if (firstKey != null && firstKey.PropertyType == typeof(string) && property.PropertyType != typeof(string) && !(expression.ParentBinding.Converter is KeyTextConverter))
            {
                SetBinding(SelectedValueProperty, new Binding(expression.ParentBinding.Path.Path) { Converter = new KeyTextConverter(property.PropertyType) });
                return;
            }

            var enumType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (ItemsSource != null || !enumType.IsEnum)
            {
                return;
            }

            // The keys are the members themselves, so they match the bound property's value.
            ItemsSource = EnumHelpers.GetBindableList(enumType)
                .Select(item => new KeyValuePair<object, string>(Enum.Parse(enumType, item.Key), item.Value))
                .ToList();
        }

        private class KeyTextConverter : IValueConverter
        {
            private readonly Type _propertyType;

            public KeyTextConverter(Type propertyType)
            {
                _propertyType = propertyType;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null ? null : value.ToString();
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null ? null : TypeDescriptor.GetConverter(_propertyType).ConvertFromInvariantString((string)value);
            }
        }
    }
}
