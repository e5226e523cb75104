using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DorraBex.Views.Converters
{
    /// <summary>
    /// A view model's "Visible" flag (bool or bool?) to a visibility: true shows the control,
    /// anything else hides it, or collapses it where it is to take no space.
    /// </summary>
    public class VisibleToVisibilityConverter : IValueConverter
    {
        private readonly bool _collapse;

        public VisibleToVisibilityConverter(bool collapse)
        {
            _collapse = collapse;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Visibility.Visible;
            }

            return _collapse ? Visibility.Collapsed : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
