/*
 * Presents a WPF TextBox through ITextBoxFilter so that FilteringHelpers can check and modify its
 * text. Each member reads or writes the box directly, so values are always current. The binding
 * expression locates the bound source property.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// A WPF text box seen through ITextBoxFilter, with the binding of the property it edits.
    /// </summary>
    public class WpfTextBoxFilter : ITextBoxFilter
    {
        private readonly TextBox _textBox;

        public WpfTextBoxFilter(TextBox textBox, BindingExpression bindingExpression)
        {
            _textBox = textBox;
            BindingExpression = bindingExpression;
        }

        public int CaretIndex
        {
            get { return _textBox.CaretIndex; }
        }

        public int SelectionLength
        {
            get { return _textBox.SelectionLength; }
        }

        public int SelectionStart
        {
            get { return _textBox.SelectionStart; }
            // Setting this moves the box's own caret and selection start.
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
