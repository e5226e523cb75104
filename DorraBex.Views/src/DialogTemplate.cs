/*
 * Lets a dialog's markup supply two separate FrameworkElement pieces, a header and a body, besides
 * its ordinary Content. A control template can then place them, and both are null until set.
 */
namespace DorraBex.Views {
    using System.Windows.Controls;
    using System.Windows;

    using DorraBex.ViewModels;
    using System.CodeDom.Compiler;
    using System.Windows.Automation;

    public class DialogTemplate : ContentControl {
        public FrameworkElement Header
        {
            get { return (FrameworkElement)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public FrameworkElement Body
        {
            get { return (FrameworkElement)GetValue(BodyProperty); }
            set { SetValue(BodyProperty, value); }
        }

        /// <summary>
        /// The registered name must stay "Header" to match the wrapper, because XAML and bindings
        /// go straight to GetValue and SetValue and skip the property's getter and setter.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header",
                                        typeof(FrameworkElement),
                                        typeof(DialogTemplate), new PropertyMetadata(null));

        public static readonly DependencyProperty BodyProperty =
            DependencyProperty.Register("Body",
                                        typeof(FrameworkElement),
                                        typeof(DialogTemplate), new PropertyMetadata(null));
    }
}
