// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): a text box that also exposes its text
// as a Value of the type ValueDataType names.
using System;
using System.Globalization;
using System.Windows;

namespace Xceed.Wpf.Toolkit.Primitives
{
    public class ValueRangeTextBox : AutoSelectTextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ValueRangeTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty ValueDataTypeProperty = DependencyProperty.Register(
            "ValueDataType", typeof(Type), typeof(ValueRangeTextBox), new UIPropertyMetadata(null));

        /// <summary>Set while the box itself writes Text or Value, so neither echoes back into the other.</summary>
        protected bool IsUpdating { get; set; }

        public ValueRangeTextBox()
        {
            TextChanged += (sender, args) =>
            {
                if (!IsUpdating)
                {
                    OnTextChangedByUser();
                }
            };
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Type ValueDataType
        {
            get { return (Type)GetValue(ValueDataTypeProperty); }
            set { SetValue(ValueDataTypeProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (ValueRangeTextBox)d;
            if (!box.IsUpdating)
            {
                box.OnValueChangedFromOutside(e.NewValue);
            }
        }

        /// <summary>Text edited in the box (or set from outside): Value follows it.</summary>
        protected virtual void OnTextChangedByUser()
        {
            SetValueFromText(Text);
        }

        /// <summary>Value set from outside: the text shows it.</summary>
        protected virtual void OnValueChangedFromOutside(object value)
        {
            IsUpdating = true;
            try
            {
                Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            finally
            {
                IsUpdating = false;
            }
        }

        /// <summary>Writes Value from the given text, converted to ValueDataType; blank text gives null.</summary>
        protected void SetValueFromText(string text)
        {
            object value;
            if (ValueDataType == null || ValueDataType == typeof(string))
            {
                value = text;
            }
            else if (string.IsNullOrWhiteSpace(text))
            {
                value = null;
            }
            else
            {
                var type = Nullable.GetUnderlyingType(ValueDataType) ?? ValueDataType;
                try
                {
                    value = Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
                {
                    // Text that does not convert leaves the last good value.
                    return;
                }
            }

            IsUpdating = true;
            try
            {
                Value = value;
            }
            finally
            {
                IsUpdating = false;
            }
        }
    }
}
