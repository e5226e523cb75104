using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.TabControl;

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

        /// <summary>
        /// Fills the combo box with the items, showing each item's Text and giving its Value.
        /// </summary>
        public static void BindArrayListToComboBox(ComboBox comboBox, ArrayList items)
        {
            comboBox.DisplayMember = "Text";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = items;
        }

        /// <summary>
        /// The first control named name among controls or, failing that, among their children at
        /// any depth; null when there is none.
        /// </summary>
        public static Control GetControl(this IEnumerable controls, string name)
        {
            foreach (object item in controls)
            {
                var control = item as Control;
                if (control != null && control.Name == name)
                    return control;
            }
            foreach (object item in controls)
            {
                var control = item as Control;
                Control found = control == null ? null : GetControl(control.Controls, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The key the form config knows the control by: its name prefixed with its parents'
        /// names, e.g. "grpbxPanel.txtName", up to the first nameless container, tab page or form.
        /// </summary>
        public static string GetControlKey(this Control control)
        {
            string key = control.Name;
            Control parent = control.Parent;
            while (parent != null && !(parent is INamelessContainer || parent is BriterioTabPageControl || parent is Form))
            {
                key = parent.Name + "." + key;
                parent = parent.Parent;
            }

            return key;
        }

        /// <summary>
        /// Sets the named field under parent, adding a field element when there is none. The value
        /// goes into its value attribute, or into its text when asValueAttribute is false.
        /// </summary>
        public static XmlElement CreateOrUpdateField(string fieldName, string value, XmlNode parent, bool asValueAttribute)
        {
            var field = (XmlElement)parent.SelectSingleNode(string.Format("field[@name='{0}']", fieldName));
            if (field == null)
            {
                field = parent.OwnerDocument.CreateElement("field");
                field.SetAttribute("name", fieldName);
                parent.AppendChild(field);
            }

            if (asValueAttribute)
            {
                field.SetAttribute("value", value);
            }
            else
            {
                field.InnerText = value;
            }
            return field;
        }

        /// <summary>
        /// The key of an applicant main tab in a context: "mainTab1stApp" for context 1,
        /// "mainTab2ndApp" for context 2, and so on.
        /// </summary>
        public static string GetApplicantMainTabKey(string tabName, int context)
        {
            if (context <= 1)
            {
                return tabName;
            }
            int tens = context % 100;
            string suffix = tens >= 11 && tens <= 13 ? "th"
                : context % 10 == 1 ? "st" : context % 10 == 2 ? "nd" : context % 10 == 3 ? "rd" : "th";
            return tabName.Replace("1st", context + suffix);
        }

        /// <summary>
        /// The key of a property main tab in a context: "tabProperty1", "tabProperty2" and so on.
        /// </summary>
        public static string GetPropertyMainTabKey(string tabName, int context)
        {
            return Regex.Replace(tabName, @"\d+$", string.Empty) + context;
        }

        /// <summary>
        /// The key of a sub tab in a context: its name in context 1, the name and the context
        /// number after that, e.g. "tabEmployment2".
        /// </summary>
        public static string GetSubTabKey(string tabName, int context)
        {
            return context > 1 ? tabName + context : tabName;
        }

        /// <summary>
        /// Adds every named control under controls, at any depth, keyed as GetControlKey keys it
        /// (prefix, then the names of the containers between, e.g. "grpPaymentMethod.txtFee").
        /// A key already present keeps its first control.
        /// </summary>
        public static void AddControlsToDictionary(this Hashtable dictionary, Control.ControlCollection controls, string prefix = "")
        {
            foreach (Control control in controls)
            {
                if (!string.IsNullOrEmpty(control.Name) && !dictionary.ContainsKey(prefix + control.Name))
                {
                    dictionary.Add(prefix + control.Name, control);
                }

                bool nameless = control is INamelessContainer || control is BriterioTabPageControl || control is Form;
                AddControlsToDictionary(dictionary, control.Controls, nameless ? prefix : prefix + control.Name + ".");
            }
        }

        /// <summary>
        /// Disposes every WPF element host under controls, at any depth, so the hosted views are
        /// released with the form. The host type is matched by name, so screens without WPF run
        /// where WPF is missing.
        /// </summary>
        public static void DisposeAllElementHosts(Control.ControlCollection controls)
        {
            foreach (Control control in new ArrayList(controls))
            {
                for (Type type = control.GetType(); type != null; type = type.BaseType)
                {
                    if (type.FullName == "System.Windows.Forms.Integration.ElementHost")
                    {
                        control.Dispose();
                        break;
                    }
                }

                if (!control.IsDisposed)
                {
                    DisposeAllElementHosts(control.Controls);
                }
            }
        }

        /// <summary>
        /// The box's text as a number; empty or non-numeric text counts as 0.
        /// </summary>
        public static float TextboxValueAsFloat(this TextBox textBox)
        {
            float value;
            return float.TryParse(textBox.Text, out value) ? value : 0f;
        }

        /// <summary>
        /// True when no control inside container, at any depth, carries an error of errorProvider.
        /// </summary>
        public static bool ValidateControls(Control container, ErrorProvider errorProvider)
        {
            foreach (Control control in Children(container))
            {
                if (!string.IsNullOrEmpty(errorProvider.GetError(control)) || !ValidateControls(control, errorProvider))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Clears errorProvider's error on every control inside container, at any depth.
        /// </summary>
        public static void RemoveExistingErrors(Control container, ErrorProvider errorProvider)
        {
            foreach (Control control in Children(container))
            {
                errorProvider.SetError(control, string.Empty);
                RemoveExistingErrors(control, errorProvider);
            }
        }

        /// <summary>
        /// The container's controls as they are now, without an error provider's own icon windows: Mono's
        /// ErrorProvider adds one to the parent for each control it is asked about, so walking the live
        /// collection never ends.
        /// </summary>
        public static Control[] Children(Control container)
        {
            ArrayList children = new ArrayList();
            foreach (Control control in container.Controls)
            {
                if (control.GetType().DeclaringType != typeof(ErrorProvider))
                    children.Add(control);
            }
            return (Control[])children.ToArray(typeof(Control));
        }

        /// <summary>
        /// Selects the first item of the combo box whose text is text; the selection is left
        /// unchanged when there is none.
        /// </summary>
        public static void SelectItem(ComboBox comboBox, string text)
        {
            int index = comboBox.FindStringExact(text);
            if (index >= 0)
                comboBox.SelectedIndex = index;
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
