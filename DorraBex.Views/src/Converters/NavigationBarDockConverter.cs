using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using DorraBex.ViewModels.Shared;

namespace DorraBex.Views.Converters
{
    /// <summary>
    /// Where an item of a sub-tab's navigation bar docks: a button where it says, any other item
    /// (a note, a list's paging) on the left, as only a button has a dock of its own.
    /// </summary>
    public class NavigationBarDockConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var button = value as ButtonGroupButton;
            return button == null ? Dock.Left : button.Dock;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
