// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): a text box whose input follows a
// mask (the System.Windows.Forms MaskedTextBox mask language: 0 digit, 9 optional digit, L letter,
// ? optional letter, A alphanumeric, literals as written). The masking is done by
// System.ComponentModel.MaskedTextProvider: typed and pasted characters go into the next editable
// positions, characters the mask refuses are dropped, Backspace and Delete remove one, and the box
// shows the prompt character in unfilled positions. Value is the text with or without the
// literals and prompts, as IncludeLiteralsInValue and IncludePromptInValue say.
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    public class MaskedTextBox : ValueRangeTextBox
    {
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(MaskedTextBox), new UIPropertyMetadata(string.Empty, OnMaskChanged));

        public static readonly DependencyProperty PromptCharProperty = DependencyProperty.Register(
            "PromptChar", typeof(char), typeof(MaskedTextBox), new UIPropertyMetadata('_', OnMaskChanged));

        public static readonly DependencyProperty IncludePromptInValueProperty = DependencyProperty.Register(
            "IncludePromptInValue", typeof(bool), typeof(MaskedTextBox), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IncludeLiteralsInValueProperty = DependencyProperty.Register(
            "IncludeLiteralsInValue", typeof(bool), typeof(MaskedTextBox), new UIPropertyMetadata(true));

        public MaskedTextBox()
        {
            DataObject.AddPastingHandler(this, OnPasting);
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public char PromptChar
        {
            get { return (char)GetValue(PromptCharProperty); }
            set { SetValue(PromptCharProperty, value); }
        }

        public bool IncludePromptInValue
        {
            get { return (bool)GetValue(IncludePromptInValueProperty); }
            set { SetValue(IncludePromptInValueProperty, value); }
        }

        public bool IncludeLiteralsInValue
        {
            get { return (bool)GetValue(IncludeLiteralsInValueProperty); }
            set { SetValue(IncludeLiteralsInValueProperty, value); }
        }

        /// <summary>The provider doing the masking; null while no mask is set (the box is then a plain text box).</summary>
        public MaskedTextProvider MaskProvider { get; private set; }

        private static void OnMaskChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (MaskedTextBox)d;
            if (string.IsNullOrEmpty(box.Mask))
            {
                box.MaskProvider = null;
                return;
            }

            box.MaskProvider = new MaskedTextProvider(box.Mask, CultureInfo.CurrentCulture) { PromptChar = box.PromptChar };
            box.MaskProvider.Set(box.Text ?? string.Empty);
            box.ShowMaskedText(box.SelectionStart);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (MaskProvider == null || IsReadOnly)
            {
                base.OnPreviewTextInput(e);
                return;
            }

            e.Handled = true;
            InsertText(e.Text);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (MaskProvider == null || IsReadOnly || (e.Key != Key.Back && e.Key != Key.Delete))
            {
                base.OnPreviewKeyDown(e);
                return;
            }

            e.Handled = true;
            int start = SelectionStart;
            if (SelectionLength > 0)
            {
                MaskProvider.RemoveAt(start, start + SelectionLength - 1);
                ShowMaskedText(start);
                return;
            }

            // Backspace removes the editable character before the caret, Delete the one after it;
            // the characters after it move up.
            int position = e.Key == Key.Back
                ? (start > 0 ? MaskProvider.FindEditPositionFrom(start - 1, false) : -1)
                : MaskProvider.FindEditPositionFrom(start, true);
            if (position < 0)
            {
                return;
            }

            MaskProvider.RemoveAt(position);
            ShowMaskedText(position);
        }

        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (MaskProvider == null || IsReadOnly)
            {
                return;
            }

            e.CancelCommand();
            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            if (!string.IsNullOrEmpty(text))
            {
                InsertText(text);
            }
        }

        /// <summary>
        /// Puts the text in place of the selection, one character at a time into the next editable
        /// positions; a character the mask refuses there is dropped.
        /// </summary>
        private void InsertText(string text)
        {
            int position = SelectionStart;
            if (SelectionLength > 0)
            {
                MaskProvider.RemoveAt(position, position + SelectionLength - 1);
            }

            foreach (char c in text)
            {
                int testPosition;
                MaskedTextResultHint hint;
                if (position >= MaskProvider.Length)
                {
                    break;
                }

                if (MaskProvider.Replace(c, position, out testPosition, out hint))
                {
                    position = testPosition + 1;
                }
            }

            ShowMaskedText(position);
        }

        /// <summary>Shows the provider's text with prompts, puts the caret at the given position and updates Value.</summary>
        private void ShowMaskedText(int caret)
        {
            IsUpdating = true;
            try
            {
                Text = MaskProvider.ToDisplayString();
                SelectionLength = 0;
                CaretIndex = System.Math.Min(caret, Text.Length);
            }
            finally
            {
                IsUpdating = false;
            }

            SetValueFromText(MaskProvider.ToString(IncludePromptInValue, IncludeLiteralsInValue));
        }

        protected override void OnTextChangedByUser()
        {
            if (MaskProvider == null)
            {
                base.OnTextChangedByUser();
                return;
            }

            // Text set from outside (a binding on Text, or code) is put through the mask.
            MaskProvider.Set(Text ?? string.Empty);
            ShowMaskedText(CaretIndex);
        }

        protected override void OnValueChangedFromOutside(object value)
        {
            if (MaskProvider == null)
            {
                base.OnValueChangedFromOutside(value);
                return;
            }

            if (value == null)
            {
                MaskProvider.Clear();
            }
            else
            {
                MaskProvider.Set(System.Convert.ToString(value, CultureInfo.CurrentCulture));
            }

            IsUpdating = true;
            try
            {
                Text = MaskProvider.ToDisplayString();
            }
            finally
            {
                IsUpdating = false;
            }
        }
    }
}
