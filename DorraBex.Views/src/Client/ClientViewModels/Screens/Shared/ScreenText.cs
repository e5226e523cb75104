/*
 * Shows RTF text read-only in a rich text box: setting the Rtf dependency property replaces the
 * whole document with the parsed RTF, or clears it when the text is null or empty.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DorraBex.Client.ClientViewModels.Screens.Shared
{
    /// <summary>
    /// Read-only text shown from RTF, such as a field's contextual information in its popup.
    /// </summary>
    public class ScreenText : RichTextBox
    {
        public static readonly DependencyProperty RtfProperty = DependencyProperty.Register(
            "Rtf", typeof(string), typeof(ScreenText), new PropertyMetadata(null, OnRtfChanged));

        public ScreenText()
        {
            IsReadOnly = true;
            // Not focusable, so keyboard focus does not move into it when it is tabbed past or
            // clicked.
            Focusable = false;
        }

        public string Rtf
        {
            get { return (string)GetValue(RtfProperty); }
            set { SetValue(RtfProperty, value); }
        }

        private static void OnRtfChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var screenText = (ScreenText)d;
            var range = new TextRange(screenText.Document.ContentStart, screenText.Document.ContentEnd);
            var rtf = e.NewValue as string;
            if (string.IsNullOrEmpty(rtf))
            {
                range.Text = string.Empty;
                return;
            }

            // The string is turned into bytes with the system's default encoding before
            // TextRange.Load parses those bytes as RTF.
            using (var stream = new MemoryStream(Encoding.Default.GetBytes(rtf)))
            {
                range.Load(stream, DataFormats.Rtf);
            }
        }
    }
}
