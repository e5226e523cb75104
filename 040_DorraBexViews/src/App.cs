using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DorraBex.Views
{
    /// <summary>
    /// The WPF side of the application: the WinForms frame hosts the WPF views, so there is no WPF
    /// application of its own until Initialise makes one to hold the shared styles the views look
    /// up (the form field's label and control alignment styles).
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Callable more than once. Where the runtime has no WPF (Mono), there is nothing to set up
        /// and the WinForms application goes on without it.
        /// </summary>
        public static void Initialise()
        {
            try
            {
                InitialiseWpfApplication();
            }
            catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
            {
            }
        }

        /// <summary>
        /// Kept apart from Initialise so that the WPF assemblies are only loaded when this runs.
        /// The application shuts down only when told to, as the WinForms frame owns the lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitialiseWpfApplication()
        {
            var application = Application.Current ?? new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

            if (!application.Resources.Contains("AutoLabelStyle"))
            {
                var autoLabelStyle = new Style(typeof(System.Windows.Controls.TextBlock));
                autoLabelStyle.Setters.Add(new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center));
                autoLabelStyle.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextWrappingProperty, TextWrapping.Wrap));
                application.Resources.Add("AutoLabelStyle", autoLabelStyle);
            }

            if (!application.Resources.Contains("DefaultControlAlignmentStyle"))
            {
                var defaultControlAlignmentStyle = new Style(typeof(FrameworkElement));
                defaultControlAlignmentStyle.Setters.Add(new Setter(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left));
                application.Resources.Add("DefaultControlAlignmentStyle", defaultControlAlignmentStyle);
            }
        }
    }
}
