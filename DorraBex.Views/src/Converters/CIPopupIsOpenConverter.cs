using System;
using System.Globalization;
using System.Windows.Data;

namespace DorraBex.Views.Converters
{
    /// <summary>
    /// Whether a field's contextual information popup is open: from the field control's keyboard
    /// focus and the popup's RTF text, open while the control has the focus and there is text.
    /// </summary>
    public class CIPopupIsOpenConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Length > 1 && values[0] is bool && (bool)values[0] && !string.IsNullOrEmpty(values[1] as string);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
