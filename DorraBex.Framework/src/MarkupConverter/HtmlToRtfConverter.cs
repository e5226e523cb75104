using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DorraBex.Framework.MarkupConverter
{
    /// <summary>
    /// Converts HTML to RTF by way of XAML and a WPF document. The input must not be null, because
    /// StartsWith is called on it before any other check.
    /// </summary>
    public static class HtmlToRtfConverter
    {
        /// <summary>
        /// Converts the HTML to RTF, tweaking the bullet point colours so that the BRITERIO's highlighting works as expected
        /// </summary>
        /// <param name="htmlText"></param>
        /// <returns></returns>
        public static string ConvertHtmlToBriterioRtf(string htmlText)
        {
            // Text that is already in RTF format (that is, it starts with "{\rtf") is returned unchanged
            if (htmlText.StartsWith(@"{\rtf")) return htmlText;

            #region Workaround for problematic conversion of bullet point RTF to WPF

            // When importing RTF with bullet points to a WPF window, the highlighting is messed up.

            // The colours aren't correct if there's a \li tag on the line - so change all \li lines to \li240

            // Also, the text is greatly indented if there's a \tx tag. So change all \tx lines to \tx0

            // Also, if there's a \fi tag, that also seems to change the highlighting, so change all \fi lines to \fi-240

            var newText =
            Regex.Replace(Regex.Replace(Regex.Replace(
            ConvertHtmlToRtf("<style>.body { font-family: 'Microsoft Sans Serif' !important; font-size: 8.25pt !important; }</style>" + htmlText) // The font size gets huge without this.
            , @"(\\'B7)(.*)\\li\d{1,3}", @"$1$2\li240", RegexOptions.IgnoreCase)
            , @"(\\'B7)(.*)\\tx\d{1,3}", @"$1$2\tx0", RegexOptions.IgnoreCase)
            , @"(\\'B7)(.*)\\fi-?\d{1,3}", @"$1$2\fi-240", RegexOptions.IgnoreCase);
            #endregion

            // Each pattern only matches text after a \'B7 bullet on the same line. Because .* is
            // greedy, only the last \li, \tx or \fi on that line is rewritten, and only values of
            // one to three digits match.
            return newText;
        }

        /// <summary>
        /// Convert html to the rtf format suitable for BRITERIO
        /// </summary>
        /// <param name="htmlText"></param>
        /// <returns></returns>
        private static string ConvertHtmlToRtf(string htmlText)
        {
            // The path is HTML to XAML, then XAML loaded into a WPF document and saved back out as
            // RTF.
            return ConvertXamlToRtf(HtmlToXamlConverter.ConvertHtmlToXaml(htmlText, false));
        }

        /// <summary>
        /// Converts XAML to RTF
        /// </summary>
        /// <param name="xamlText">The XAML.</param>
        /// <returns>The WPF-compatible RTF markup</returns>
        private static string ConvertXamlToRtf(string xamlText)
        {
            // RichTextBox is a WPF control, so this must run on an STA thread.
            var richTextBox = new RichTextBox();
            if (string.IsNullOrEmpty(xamlText))
            {
                return "";
            }

            TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (MemoryStream ms = new MemoryStream())
            {
                // Load must happen inside this block, because disposing the writer also closes the
                // MemoryStream.
                using (StreamWriter writer = new StreamWriter(ms))
                {
                    writer.Write(xamlText);
                    writer.Flush();
                    // Rewind after writing, otherwise Load starts reading at the end of the stream
                    // and loads nothing.
                    ms.Seek(0, SeekOrigin.Begin);
                    textRange.Load(ms, System.Windows.DataFormats.Xaml);
                }
            }

            using (MemoryStream ms = new MemoryStream())
            {
                // A new range spans the whole document as it stands after the load, so all of it
                // is saved.
                textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                textRange.Save(ms, System.Windows.DataFormats.Rtf);
                // Rewind so the reader sees the saved RTF from its start.
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(ms))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
