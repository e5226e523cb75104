using System;
using System.Collections.Generic;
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
            if (ItemsSource != null || expression == null || expression.ResolvedSource == null)
            {
                return;
            }

            var property = expression.ResolvedSource.GetType().GetProperty(expression.ResolvedSourcePropertyName);
            var enumType = property == null ? null : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (enumType == null || !enumType.IsEnum)
            {
                return;
            }

            // The keys are the members themselves, so they match the bound property's value.
            ItemsSource = EnumHelpers.GetBindableList(enumType)
                .Select(item => new KeyValuePair<object, string>(Enum.Parse(enumType, item.Key), item.Value))
                .ToList();
        }
    }
}
