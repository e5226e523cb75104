/*
 * Exposes a text box's caret, selection, text and binding expression, so that filtering code can
 * read and change them.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

namespace DorraBex.Client.Utilities
{
    public interface ITextBoxFilter
    {
        int CaretIndex { get; }
        int SelectionLength { get; }
        int SelectionStart { get; set; }
        String Text { get; set; }

        BindingExpression BindingExpression { get; }
    }
}
