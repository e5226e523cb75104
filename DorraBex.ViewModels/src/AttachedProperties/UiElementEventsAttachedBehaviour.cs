/*
 * Lets XAML bind a command that runs when an element loses focus, with an optional parameter taken
 * from a second attached property. Setting the command hooks one shared static LostFocus handler
 * onto the element, and clearing it unhooks that handler.
 */
using System.Windows;
using System.Windows.Input;

namespace DorraBex.ViewModels.AttachedProperties
{
    public class UiElementEventsAttachedBehaviour
    {
        public static DependencyProperty LostFocusCommandProperty =
            DependencyProperty.RegisterAttached("LostFocusCommand", typeof (ICommand),
                                                typeof (UiElementEventsAttachedBehaviour),
                                                new FrameworkPropertyMetadata(LostFocusPropertyChanged));
        public static void SetLostFocusCommand(DependencyObject target, ICommand value)
        {
            target.SetValue(LostFocusCommandProperty, value);
        }
        public static ICommand GetLostFocusCommand(DependencyObject target)
        {
            return (ICommand) target.GetValue(LostFocusCommandProperty);
        }

        public static DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object),
                                                typeof (UiElementEventsAttachedBehaviour));
        public static void SetCommandParameter(DependencyObject target, object value)
        {
            target.SetValue(CommandParameterProperty, value);
        }
        public static object GetCommandParameter(DependencyObject target)
        {
            return target.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Only null-to-value and value-to-null transitions change the subscription. Swapping one
        /// command for another leaves the single handler in place, and the handler reads the
        /// current command when the event fires.
        /// </summary>
        private static void LostFocusPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs args)
        {
            UIElement element = target as UIElement;
            // On a non-UIElement the command is stored but never hooked.
            if (element == null)
                return;

            // and now we subscribe to the event
            if (args.NewValue != null && args.OldValue == null)
            {
                element.LostFocus += ElementOnLostFocus;
            }

            // or unsubscribe
            if (args.NewValue == null && args.OldValue != null)
            {
                element.LostFocus -= ElementOnLostFocus;
            }
        }

        private static void ElementOnLostFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            // LostFocus bubbles up from children, so tabbing between two text boxes inside a bound
            // panel reaches the panel while focus is still within it. That case is skipped, so the
            // command runs only when keyboard focus leaves the element entirely.
            if (((UIElement) sender).IsKeyboardFocusWithin)
                return;

            var element = (UIElement) sender;

            // get the command and execute it
            var command = (ICommand) element.GetValue(LostFocusCommandProperty);
            // The parameter is read at fire time, so a bound CommandParameter passes its current
            // value.
            command.Execute(element.GetValue(CommandParameterProperty));
        }
    }

}
