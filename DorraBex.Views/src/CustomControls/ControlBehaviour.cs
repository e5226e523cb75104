using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Data;
using DorraBex.ViewModels;
using DorraBex.ViewModels.AttachedProperties;
using DorraBex.ViewModels.Attributes;
using DorraBex.Views.Converters;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    /// The conventions the custom controls apply once loaded, read from the view model property
    /// their main dependency property is bound to.
    /// </summary>
    public static class ControlBehaviour
    {
        /// <summary>
        /// Makes sure the WPF application holding the shared styles exists.
        /// </summary>
        public static void InitialiseApplication()
        {
            App.Initialise();
        }

        public static bool IsDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        /// <summary>
        /// For a control whose given property is bound to the path P of a view model:
        /// - its automation id, when not set, is P;
        /// - its contextual information id, when not set, is "ViewModelTypeName.P", the key the
        ///   contextual information texts use for view model fields;
        /// - where the bound object has a "PVisible" property, the control is shown while it is true,
        ///   and otherwise hidden, or collapsed when that property is marked CollapseWhenInvisible;
        /// - inside a FormField with no label of its own, the field's label is the property's Label
        ///   attribute text, or the property its ReferenceProperty names.
        /// A control without that binding is left alone.
        /// </summary>
        public static void ApplyConventions(FrameworkElement control, DependencyProperty property)
        {
            var expression = control == null ? null : BindingOperations.GetBindingExpression(control, property);
            if (expression == null || expression.ParentBinding.Path == null || string.IsNullOrEmpty(expression.ParentBinding.Path.Path))
            {
                return;
            }

            var binding = expression.ParentBinding;
            var path = binding.Path.Path;

            if (string.IsNullOrEmpty(AutomationProperties.GetAutomationId(control)))
            {
                AutomationProperties.SetAutomationId(control, path);
            }

            if (string.IsNullOrEmpty(ContextualInformation.GetId(control)) && control.DataContext != null)
            {
                ContextualInformation.SetId(control, control.DataContext.GetType().Name + "." + path);
            }

            var source = expression.ResolvedSource;
            var sourceProperty = source == null ? null : source.GetType().GetProperty(expression.ResolvedSourcePropertyName);
            if (sourceProperty == null)
            {
                return;
            }

            var visibleProperty = source.GetType().GetProperty(expression.ResolvedSourcePropertyName + "Visible");
            if (visibleProperty != null && BindingOperations.GetBinding(control, UIElement.VisibilityProperty) == null)
            {
                var collapse = visibleProperty.IsDefined(typeof(CollapseWhenInvisibleAttribute), true);
                control.SetBinding(UIElement.VisibilityProperty, CopyBinding(binding, path + "Visible", new VisibleToVisibilityConverter(collapse)));
            }

            var formField = control.Parent as FormField;
            var label = (LabelAttribute)Attribute.GetCustomAttribute(sourceProperty, typeof(LabelAttribute), true);
            if (formField == null || label == null || formField.ReadLocalValue(FormField.LabelProperty) != DependencyProperty.UnsetValue)
            {
                return;
            }

            if (string.IsNullOrEmpty(label.ReferenceProperty))
            {
                formField.Label = label.Description;
            }
            else
            {
                // The referenced property sits beside the bound one, e.g. "Retirement.Payback"
                // with reference "PaybackText" gives "Retirement.PaybackText".
                var lastDot = path.LastIndexOf('.');
                var referencePath = lastDot < 0 ? label.ReferenceProperty : path.Substring(0, lastDot + 1) + label.ReferenceProperty;
                formField.SetBinding(FormField.LabelProperty, CopyBinding(binding, referencePath, null));
            }
        }

        /// <summary>
        /// A one-way binding to another path from the same source as the given binding.
        /// </summary>
        private static Binding CopyBinding(Binding binding, string path, IValueConverter converter)
        {
            var copy = new Binding(path) { Mode = BindingMode.OneWay, Converter = converter };
            if (binding.Source != null)
            {
                copy.Source = binding.Source;
            }
            else if (binding.RelativeSource != null)
            {
                copy.RelativeSource = binding.RelativeSource;
            }
            else if (binding.ElementName != null)
            {
                copy.ElementName = binding.ElementName;
            }

            return copy;
        }
    }
}
