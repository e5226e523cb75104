namespace DorraBex.Views {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using DorraBex.Shared.Utilities;
    using DorraBex.Utilities.Events;
    using DorraBex.ViewModels.AttachedProperties;

    /// <summary>
    /// Interaction logic for BriterioFormTemplate.xaml
    /// </summary>
    public partial class BriterioFormTemplate : UserControl {
        public BriterioFormTemplate() {
            InitializeComponent();

            KeyDown += (sender,
                        e) => OnKeyDown(this,
                                        sender,
                                        e);
        }

        /// <summary>
        /// Static so other forms can forward key presses; works only when debug output is enabled
        /// and only for Ctrl+F1 or Ctrl+F2 with no other modifiers.
        /// </summary>
        public static void OnKeyDown(UIElement wpfForm, object sender, KeyEventArgs e){
            if (!SystemOptions.ShowDebugOutputWindow) {
                return;
            }

            // Show the Path that leads to the last clicked control
            if ((e.Key != Key.F1) && (e.Key != Key.F2)) {
                return;
            }

            if (e.KeyboardDevice.Modifiers != ModifierKeys.Control) {
                return;
            }

            // Get the mouse position
            var mouseScreenPosition = wpfForm.PointToScreen(Mouse.GetPosition(wpfForm));

            // Determine the Position of the MouseClick using the Point object

            var clickPoint = wpfForm.PointFromScreen(mouseScreenPosition);

            // Use VisualTreeHelper to determine the UIElement that was clicked on
            var hitTestResult = VisualTreeHelper.HitTest(wpfForm, clickPoint);

            // bail if clicking on nothing

            if (hitTestResult == null)
                return;

            switch (e.Key) {
                    case Key.F1: {
                        // F1 logs the nearest contextual information id, found by walking up from
                        // the hit element; nothing is logged when none exists.
                        var contextualInformationId = FindAncestorContextualInformationId(hitTestResult.VisualHit);
                        if (!string.IsNullOrWhiteSpace(contextualInformationId)) {
                            SystemOptions.ApplicationEvents.Publish(new DebugOutputLogEvent(DebugOutputLogEvent.TypeEnum.ContextInfo, contextualInformationId));
                        }

                    }

                    break;

                  case Key.F2: {

                      // get the Path to this control
                        var fullAutomationPath = FindFullAutomationPath(hitTestResult.VisualHit);

                        // The path is gathered from child to parent, so it is reversed to read
                        // from the outer element down, e.g. "btn|panel|win" becomes
                        // "win|panel|btn".
                        if (!string.IsNullOrWhiteSpace(fullAutomationPath)) {
                            // because it gets built by starting at the control itself and back up to the parent.
                            var fullPath = Enumerable.Reverse(fullAutomationPath.Split(Convert.ToChar("|")));

                            SystemOptions.ApplicationEvents.Publish(new DebugOutputLogEvent(DebugOutputLogEvent.TypeEnum.AutoPath, string.Join("|", fullPath)));
                        }
                  }
                      break;
            }
        }

        /// <summary>
        /// Walks up the visual tree to the root, appending each non-blank automation id with "|"
        /// between them; elements that have no id are skipped. Recursion depth equals the tree
        /// depth.
        /// </summary>
        public static string FindFullAutomationPath(DependencyObject depObj,
                                                    string currentPath = "") {
            if (depObj == null)
                return currentPath;

            // get all the parents name each time stopping at the window level
            if (depObj is FrameworkElement) {
                var automationId = AutomationProperties.GetAutomationId(depObj);
                if (!string.IsNullOrWhiteSpace(automationId))
                    currentPath = $"{currentPath}{(string.IsNullOrWhiteSpace(currentPath) ? string.Empty : "|")}{automationId}";
            }

            return FindFullAutomationPath(VisualTreeHelper.GetParent(depObj),
                                          currentPath);
        }

        /// <summary>
        /// Returns the closest non-blank automation id at or above the element, or an empty string
        /// when none exists.
        /// </summary>
        public static string FindAncestorAutomationId(DependencyObject depObj) {
            if (depObj == null)
                return string.Empty;

            // get all the parents name each time stopping at the window level 
            if (depObj is FrameworkElement) {
                var automationId = AutomationProperties.GetAutomationId(depObj);
                if (!string.IsNullOrWhiteSpace(automationId))
                    return automationId;
            }

            return FindAncestorAutomationId(VisualTreeHelper.GetParent(depObj));
        }

        /// <summary>
        /// Same walk as the automation id lookup, but reads the contextual information id instead.
        /// </summary>
        public static string FindAncestorContextualInformationId(DependencyObject depObj) {
            if (depObj == null)
                return string.Empty;

            // get all the parents name each time stopping at the window level 
            if (depObj is FrameworkElement) {
                var contextualInformationId = ContextualInformation.GetId(depObj);
                if (!string.IsNullOrWhiteSpace(contextualInformationId))
                    return contextualInformationId;
            }

            return FindAncestorContextualInformationId(VisualTreeHelper.GetParent(depObj));
        }
    }
}
