using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// Keystroke filtering of text boxes by the filter attributes of the property they are bound
    /// to.
    /// </summary>
    public static class FilteringHelpers
    {
        /// <summary>
        /// The property that carries the validation attributes: the data model's property when the
        /// source forwards the named property to a data model, otherwise the source's own.
        /// </summary>
        public static PropertyInfo GetPassthroughModelPropertyInfo(object source, string propertyName)
        {
            var provider = source as IPassthroughModelProvider;
            object model = provider == null ? null : provider.GetModelFromPropertyName(propertyName);
            PropertyInfo property = model == null ? null : model.GetType().GetProperty(propertyName);
            return property ?? source.GetType().GetProperty(propertyName);
        }

        /// <summary>
        /// True when the text box's text with input typed in place of its selection would be
        /// refused by one of the bound property's filter attributes. Empty input (a key that
        /// types nothing) is never refused.
        /// </summary>
        public static bool NewTextIsInvalid(ITextBoxFilter textBox, string input)
        {
            if (string.IsNullOrEmpty(input) || textBox.BindingExpression == null || textBox.BindingExpression.ResolvedSource == null)
            {
                return false;
            }

            string text = textBox.Text ?? string.Empty;
            int start = Math.Min(textBox.SelectionStart, text.Length);
            int length = Math.Min(textBox.SelectionLength, text.Length - start);
            string newText = text.Substring(0, start) + input + text.Substring(start + length);

            PropertyInfo property = GetPassthroughModelPropertyInfo(textBox.BindingExpression.ResolvedSource, textBox.BindingExpression.ResolvedSourcePropertyName);
            if (property == null)
            {
                return false;
            }

            // A filter answers true for text it refuses.
            return property.GetCustomAttributes(typeof(ValidationAttribute), true)
                .OfType<IFilterAttribute>()
                .Any(filter => filter.Filter(newText, (ValidationAttribute)filter));
        }

        /// <summary>
        /// Filters a WPF text box by the attributes of the property that the given dependency
        /// property of the box is bound to: typed or pasted text a filter attribute refuses is
        /// dropped, and the modifier attributes (such as capitals) are applied after each change.
        /// A box without that binding is left alone.
        /// </summary>
        public static void ApplyAttributeFiltering(System.Windows.Controls.TextBox textBox, System.Windows.DependencyProperty property)
        {
            var bindingExpression = textBox == null ? null : System.Windows.Data.BindingOperations.GetBindingExpression(textBox, property);
            if (bindingExpression == null)
            {
                return;
            }

            var filter = new WpfTextBoxFilter(textBox, bindingExpression);
            textBox.PreviewTextInput += (sender, args) => args.Handled = NewTextIsInvalid(filter, args.Text);
            System.Windows.DataObject.AddPastingHandler(textBox, (sender, args) =>
            {
                if (NewTextIsInvalid(filter, args.SourceDataObject.GetData(System.Windows.DataFormats.UnicodeText) as string))
                {
                    args.CancelCommand();
                }
            });
            textBox.TextChanged += (sender, args) =>
            {
                if (bindingExpression.ResolvedSource == null)
                {
                    return;
                }

                PropertyInfo boundProperty = GetPassthroughModelPropertyInfo(bindingExpression.ResolvedSource, bindingExpression.ResolvedSourcePropertyName);
                if (boundProperty == null)
                {
                    return;
                }

                foreach (var modifier in boundProperty.GetCustomAttributes(typeof(ValidationAttribute), true).OfType<IModifierAttribute>())
                {
                    modifier.Modify(filter, textBox.Text ?? string.Empty);
                }
            };
        }

        /// <summary>
        /// The character a key types: letters (in the case Shift and Caps Lock give), digits, space,
        /// point and minus; an empty string for any other key.
        /// </summary>
        public static string KeyCodeToUnicode(Keys key)
        {
            if (key >= Keys.A && key <= Keys.Z)
            {
                bool upper = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) != Control.IsKeyLocked(Keys.CapsLock);
                string letter = ((char)('a' + (key - Keys.A))).ToString();
                return upper ? letter.ToUpperInvariant() : letter;
            }
            if (key >= Keys.D0 && key <= Keys.D9)
            {
                return ((char)('0' + (key - Keys.D0))).ToString();
            }
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            {
                return ((char)('0' + (key - Keys.NumPad0))).ToString();
            }
            switch (key)
            {
                case Keys.Space:
                    return " ";
                case Keys.OemPeriod:
                case Keys.Decimal:
                    return ".";
                case Keys.OemMinus:
                case Keys.Subtract:
                    return "-";
                default:
                    return string.Empty;
            }
        }
    }
}
