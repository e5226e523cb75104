/*
 * Adapts a Windows Forms TextBox to ITextBoxFilter, paired with a WPF BindingExpression given at
 * construction. Every member reads or writes the wrapped box on each access, so nothing is cached
 * here.
 */
using System.Windows.Data;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.Shared.Tools
{
    /// <summary>
    /// A Windows Forms text box seen through ITextBoxFilter, with the binding of the property it
    /// edits.
    /// </summary>
    public class WinFormTextBoxFilter : ITextBoxFilter
    {
        private readonly System.Windows.Forms.TextBox _textBox;

        public WinFormTextBoxFilter(System.Windows.Forms.TextBox textBox, BindingExpression bindingExpression)
        {
            _textBox = textBox;
            BindingExpression = bindingExpression;
        }

        public int CaretIndex
        {
            // Windows Forms has no separate caret index, so the selection start stands in for it.
            // With a selection, the caret is reported at its lower end even when the user dragged
            // backwards.
            get { return _textBox.SelectionStart; }
        }

        public int SelectionLength
        {
            get { return _textBox.SelectionLength; }
        }

        public int SelectionStart
        {
            get { return _textBox.SelectionStart; }
            set { _textBox.SelectionStart = value; }
        }

        public string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public BindingExpression BindingExpression { get; private set; }
    }
}
