using System;
using System.Reflection;
using System.Windows.Forms;

namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// Helpers shared by the WinForms screens.
    /// </summary>
    public static class FormUtils
    {
        /// <summary>
        /// Raises the control's LostFocus as if focus had left it, so handlers that commit an
        /// edit on leaving run now.
        /// </summary>
        public static void InvokeLostFocus(Control control)
        {
            InvokeControlEvent(control, "OnLostFocus");
        }

        /// <summary>
        /// Raises the control's Validated as if it had just passed validation.
        /// </summary>
        public static void InvokeValidated(Control control)
        {
            InvokeControlEvent(control, "OnValidated");
        }

        private static void InvokeControlEvent(Control control, string onMethodName)
        {
            // The On... methods are protected, so they are reached through reflection; the
            // control's own override runs, as for a real event.
            MethodInfo method = typeof(Control).GetMethod(onMethodName, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null);
            method.Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
