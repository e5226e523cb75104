using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;
using DorraBex.Components;
using DorraBex.Framework.MarkupConverter;
using DorraBex.Shared.Utilities;

namespace DorraBex.Views.Converters
{
    /// <summary>
    /// A form field control's contextual information text, as RTF: from the control's contextual
    /// information id, form type and illustration type, the text stored under
    /// "FormType.IllustrationType.Id", converted from HTML as the WinForms screens do. No id or no
    /// stored text gives null. While control names are asked for, the text is the key itself.
    /// </summary>
    public class FormFieldControlToCITextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var id = values.Length > 2 ? values[0] as string : null;
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }

            var key = string.Format("{0}.{1}.{2}", values[1], values[2], id);
            if (SystemOptions.ShowControlNamesInContextualInformation)
            {
                return @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil\fcharset0 Microsoft Sans Serif;}}\viewkind4\uc1\pard\f0\fs17 " + key + @"\par}";
            }

            var html = ContextualInfoHelper.Instance.GetContextualInfoText(key);
            if (string.IsNullOrEmpty(html))
            {
                return null;
            }

            return Regex.Replace(HtmlToRtfConverter.ConvertHtmlToBriterioRtf(html), @"\\ltrch ?", string.Empty);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
