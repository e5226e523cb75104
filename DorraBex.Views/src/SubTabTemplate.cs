/*
 * Gives a sub-tab the same Header and Body slots as DialogTemplate, each holding a
 * FrameworkElement that starts as null and is set from markup.
 */
namespace DorraBex.Views {
    using System.Windows.Controls;
    using System.Windows;

    using DorraBex.ViewModels;

    public class SubTabTemplate : ContentControl {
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
        /// Registered against SubTabTemplate, so these values are stored separately from
        /// DialogTemplate's properties that have the same names.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header",
                                        typeof(FrameworkElement),
                                        typeof(SubTabTemplate), new PropertyMetadata(null));

        public static readonly DependencyProperty BodyProperty =
            DependencyProperty.Register("Body",
                                        typeof(FrameworkElement),
                                        typeof(SubTabTemplate), new PropertyMetadata(null));
    }
}
