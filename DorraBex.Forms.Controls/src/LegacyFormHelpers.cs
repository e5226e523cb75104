/*
 * Stamps a form type and illustration type onto the WPF content of every ElementHost in a WinForms
 * control tree. It walks the tree depth-first from the given root, so hosts nested at any depth
 * get the same values.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels.AttachedProperties;

namespace DorraBex.Forms.Controls
{
    public class LegacyFormHelpers
    {
        public static void AssignContextualInformation(Control control, FormType? formType, IllustrationType? illustrationType)
        {
            if (control is ElementHost)
            {
                var uiElement = (control as ElementHost).Child;

                uiElement.SetValue(ContextualInformation.FormTypeProperty, formType);
                uiElement.SetValue(ContextualInformation.IllustrationTypeProperty, illustrationType);
            }

            // The recursion also runs for ElementHost controls, so WinForms children of a host are
            // visited too.
            foreach (Control childControl in control.Controls)
            {
                AssignContextualInformation(childControl, formType, illustrationType);
            }
        }
    }
}
