/*
 * Bridges a WPF binding to a plain callback. Create reads the bound value once through the
 * compiled expression and hands it to the setter. It then binds the proxy's Value to the same
 * path, so later changes reach the setter through OnValueChanged.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

#nullable enable

namespace DorraBex.Offline.Forms.Shared.Tools
{
    public class LegacyBindingProxy<T> : FrameworkElement
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T), typeof(LegacyBindingProxy<T>),
                new PropertyMetadata(default(T), OnValueChanged));

        internal readonly Action<T> Setter;

        public LegacyBindingProxy
            (Action<T> setter) =>
            Setter = setter;

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = (LegacyBindingProxy<T>) d;
            self.Setter((T) e.NewValue);
        }

        public T Value
        {
            get => (T) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static LegacyBindingProxy<T> Create(Action<T> setter, object dataContext,
            Expression<Func<object?>> bindingExpressionPath)
        {
            // The expression is used two ways: as a path string for the WPF Binding, and compiled
            // for the immediate read below.
            var path = StringUtils.StringFrom.Expr(bindingExpressionPath);

            var readValue = bindingExpressionPath.Compile();

            var initialValue = readValue();

            // A null initial value gives the setter default(T), for example null for string or 0
            // for int.
            if (initialValue == null)
            {
                setter(default!);
            }
            else
            {
                // Only a string target is converted, so an int 5 with T = string becomes "5". Any
                // other type mismatch reaches the cast below, which throws if the value is not of
                // type T.
                if (typeof(T) != initialValue.GetType() && typeof(T) == typeof(string))
                {
                    initialValue = initialValue.ToString();
                }

                setter((T) initialValue);
            }

            // DataContext is set before the binding so that the path resolves against dataContext.
            var proxy = new LegacyBindingProxy<T>(setter) {DataContext = dataContext};
            BindingOperations.SetBinding(proxy, ValueProperty, new Binding(path));
            return proxy;
        }
    }
}
