// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): a text box that selects all of its
// text when it takes the keyboard focus, if AutoSelectBehavior is OnFocus.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public class AutoSelectTextBox : TextBox
    {
        public static readonly DependencyProperty AutoSelectBehaviorProperty = DependencyProperty.Register(
            "AutoSelectBehavior", typeof(AutoSelectBehavior), typeof(AutoSelectTextBox), new UIPropertyMetadata(AutoSelectBehavior.Never));

        public AutoSelectBehavior AutoSelectBehavior
        {
            get { return (AutoSelectBehavior)GetValue(AutoSelectBehaviorProperty); }
            set { SetValue(AutoSelectBehaviorProperty, value); }
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            if (AutoSelectBehavior == AutoSelectBehavior.OnFocus)
            {
                SelectAll();
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A click that brings the focus in selects all rather than placing the caret.
            if (AutoSelectBehavior == AutoSelectBehavior.OnFocus && !IsKeyboardFocusWithin)
            {
                Focus();
                e.Handled = true;
                return;
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }
    }
}
