/*
 * Connects a WinForms control to a WPF binding. Create builds the proxy, chooses OneWay or TwoWay
 * by whether the source property is writable, and binds Value to the path against dataContext.
 * Changes to Value are pushed into the control through WinFormControlUpdate. Visible toggles the
 * control together with its related controls. Validation errors from an INotifyDataErrorInfo
 * source are shown through the ErrorProvider.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using Binding = System.Windows.Data.Binding;
using Control = System.Windows.Forms.Control;
using TextBox = System.Windows.Forms.TextBox;

namespace DorraBex.Offline.Forms.Shared.Tools
{
    public class WinFormBindingProxy<T> : FrameworkElement
    {
        /// <summary>
        /// Value starts as null. Each new value first passes OnCoerceValueCallback and then reaches
        /// OnValueChanged, which writes it into the control.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T), typeof(WinFormBindingProxy<T>), new PropertyMetadata(null,
                OnValueChanged, OnCoerceValueCallback));

        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(nameof(Visible),
            typeof(bool), typeof(WinFormBindingProxy<T>), new PropertyMetadata((d, e) =>
                UpdateVisibility((WinFormBindingProxy<T>) d, (bool) e.NewValue)));

        private readonly ErrorProvider _errorProvider;
        private readonly Control _control;
        /// <summary>
        /// These controls follow the main control's visibility in UpdateVisibility.
        /// </summary>
        private readonly Control[] _relatedControls;
        private readonly Type _propertyType;
        private readonly string _bindingPath;

        private WinFormBindingProxy
        (ErrorProvider errorProvider, Control control, string propertyName,
         Control[] relatedControls, Type propertyType,
         string bindingPath)
        {
            _errorProvider = errorProvider;
            _control = control;
            _relatedControls = relatedControls;
            _propertyType = propertyType;
            _bindingPath = bindingPath;
            PropertyName = propertyName;
        }

        public static WinFormBindingProxy<T> Create(ErrorProvider errorProvider, Control control,
            Control[] relatedControls,
            string propertyName, Type propertyType, string bindingPath, object dataContext)
        {
            var proxy = new WinFormBindingProxy<T>(errorProvider, control, propertyName, relatedControls, propertyType,
                bindingPath);
            proxy.DataContext = dataContext;

            // This throws before any binding is made if propertyName is not a public property of
            // propertyType.
            var bindingMode = DetermineBindingMode(propertyType, propertyName);
            // TextBox controls pass "LostFocus" to CustomisedBinding. Other controls pass null.
            var updateSourceTrigger = control is TextBox ? "LostFocus" : null;
            var binding = DorraBex.Framework.Utility.BindingConvention.CustomisedBinding(new Binding(bindingPath)
            {
                Mode = bindingMode
            }, updateSourceTrigger);
            // The expression is kept so that UpdateErrors can find the resolved source and
            // property name. The as-cast gives null if SetBinding returns another kind of binding
            // expression.
            proxy.BindingExpression =
                BindingOperations.SetBinding(proxy, ValueProperty, binding) as BindingExpression;

            // Each validation error event reruns UpdateErrors, so the ErrorProvider follows the
            // source's current errors.
            System.Windows.Controls.Validation.AddErrorHandler(proxy, (sender, args) => { proxy.UpdateErrors(); });

            return proxy;
        }

        /// <summary>
        /// Reconfigure sets this to true while WinFormControlConfigure runs and clears it
        /// afterwards.
        /// </summary>
        public bool SuppressControlEvents { get; set; }

        internal string PropertyName { get; }

        internal BindingExpression? BindingExpression { get; private set; }

        private static object OnCoerceValueCallback(DependencyObject d, object baseValue)
        {
            var currentValue = d.GetValue(ValueProperty);
            // Setting an equal value raises no change callback, so equal decimals update the
            // control here instead. Decimal equality ignores scale: 1.50m equals a current 1.5m,
            // and the control still receives 1.50m.
            if (baseValue != null && currentValue != null && baseValue is decimal &&
                Equals(baseValue, currentValue))
            {
                var self = (WinFormBindingProxy<T>) d;
                // If we're updating with the same value, we still change controls so the UI can formaat the values etc.
                WinFormControlUpdate.Update(self.DataContext, (dynamic) self._control, baseValue, self.PropertyName);
            }

            return baseValue;
        }

        public T Value
        {
            get => (T) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool Visible
        {
            get => (bool) GetValue(VisibleProperty);
            set => SetValue(VisibleProperty, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = (WinFormBindingProxy<T>) d;
            try
            {
                // The dynamic cast picks a WinFormControlUpdate.Update overload by the control's
                // runtime type. If no overload matches, the RuntimeBinderException is rethrown
                // with a message that wraps it.
                WinFormControlUpdate.Update(self.DataContext, (dynamic) self._control, e.NewValue, self.PropertyName);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException ex)
            {
                throw new Microsoft.CSharp.RuntimeBinder.RuntimeBinderException("Couldn't identify the correct method to call. Has a new control type been added that hasn't been implemented yet?", ex);
            }
        }

        internal static void UpdateVisibility(WinFormBindingProxy<T> proxy, bool newValue)
        {
            proxy._control.Visible = newValue;
            // Related controls get the same visibility value as the main control.
            foreach (var relatedControl in proxy._relatedControls)
            {
                relatedControl.Visible = newValue;
            }
        }

        internal void UpdateErrors()
        {
            // If the source is not an INotifyDataErrorInfo, error stays an empty string and the
            // provider's message for the control is cleared.
            var source = BindingExpression.ResolvedSource as INotifyDataErrorInfo;
            var error = string.Empty;

            if (source != null)
            {
                // Only the first error is shown. If there are no errors, FirstOrDefault gives
                // null.
                error = source.GetErrors(BindingExpression.ResolvedSourcePropertyName).Cast<string>().FirstOrDefault();
            }

            _errorProvider.SetError(_control, error);
        }

        private static BindingMode DetermineBindingMode(Type type, string propertyName)
        {
            // A read-only property gives OneWay, so the control cannot write back to the source. A
            // writable property gives TwoWay.
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                throw new InvalidOperationException("The property name '" + propertyName +
                                                    "' does not exist on type '" + type.Name + "'");
            }

            if (!property.CanWrite)
            {
                return BindingMode.OneWay;
            }

            return BindingMode.TwoWay;
        }

        public void Reconfigure()
        {
            SuppressControlEvents = true;
            // The dynamic cast picks a Configure overload by the control's runtime type. The proxy
            // itself is passed along so that the overload can read SuppressControlEvents.
            WinFormControlConfigure.Configure((dynamic) _control, this);
            SuppressControlEvents = false;
        }
    }
}
