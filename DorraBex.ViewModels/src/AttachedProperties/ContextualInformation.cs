/*
 * Declares three attached properties that tag any element with a form type, an illustration type
 * and an id, and the static Get/Set pairs that XAML and code use to read and write them. Form type
 * and illustration type are registered with inheritance, so a value set on a container flows to
 * every descendant that has not set its own; the id does not flow. Each accessor only wraps
 * SetValue or GetValue on the element passed in.
 */
using System.Windows;
using DorraBex.DataModel.Enums;

namespace DorraBex.ViewModels.AttachedProperties
{
    public class ContextualInformation : DependencyObject
    {
        /// <summary>
        /// Because the value inherits, setting it on a container applies it to every descendant. An
        /// element with no value set reads Unknown.
        /// </summary>
        public static readonly DependencyProperty FormTypeProperty =
            DependencyProperty.RegisterAttached("FormType", typeof(FormType), typeof(FrameworkElement),
                new FrameworkPropertyMetadata(FormType.Unknown, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// This value inherits down the tree too, and defaults to Unknown.
        /// </summary>
        public static readonly DependencyProperty IllustrationTypeProperty =
            DependencyProperty.RegisterAttached("IllustrationType", typeof(IllustrationType), typeof(FrameworkElement),
                new FrameworkPropertyMetadata(IllustrationType.Unknown, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Plain metadata with no inherit flag, so each element reads only its own id, and null
        /// when none was set.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.RegisterAttached("Id", typeof(string), typeof(FrameworkElement), new PropertyMetadata(null));

        public static void SetFormType(DependencyObject element, FormType value)
        {
            element.SetValue(FormTypeProperty, value);
        }

        public static FormType GetFormType(DependencyObject element)
        {
            // Unboxes the local, inherited or default value, so an element outside any tagged
            // container reads Unknown.
            return (FormType)element.GetValue(FormTypeProperty);
        }

        public static void SetIllustrationType(DependencyObject element, IllustrationType value)
        {
            element.SetValue(IllustrationTypeProperty, value);
        }

        public static IllustrationType GetIllustrationType(DependencyObject element)
        {
            return (IllustrationType)element.GetValue(IllustrationTypeProperty);
        }

        public static void SetId(DependencyObject element, string value)
        {
            element.SetValue(IdProperty, value);
        }
        

        public static string GetId(DependencyObject element)
        {
            return (string)element.GetValue(IdProperty);
        }
    }

}
