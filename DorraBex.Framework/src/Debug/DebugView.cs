/*
 * Builds a plain-text report of a form's data-model validation errors and of its controls without
 * contextual information, then shows it in a read-only window. The overload taking only the form
 * finds the model through a public "Model" property and passes it to the full ShowFor. The full
 * ShowFor calls the supplied delegate, has BuildReport assemble the text and opens the window.
 * BuildReport walks the data model through AppendErrors, which recurses into child models and into
 * models held in collections. One visited set is shared by the whole walk, so a model reached
 * twice is reported once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DorraBex.Framework.Model;
using DorraBex.Shared.Utilities.DataModel;

namespace DorraBex.Framework.Debug
{
    /// <summary>
    /// The Debug menu's validation window: the validation errors standing in a form's data model
    /// and the form controls that have no contextual information.
    /// </summary>
    public static class DebugView
    {
        /// <summary>
        /// For a legacy form; its model is read from its Model property when it has one.
        /// </summary>
        public static void ShowFor(object form, Func<IEnumerable<ContextualInfoItem>> getMissingContextualInfoControls)
        {
            // A null form, or one without a public Model property, gives a null model, which the
            // report shows as "(no data model)".
            PropertyInfo modelProperty = form == null ? null : form.GetType().GetProperty("Model");
            object model = modelProperty == null ? null : modelProperty.GetValue(form, null);

            ShowFor(form, model, null, getMissingContextualInfoControls);
        }

        public static void ShowFor(object form, object dataModel, object viewModel, Func<IEnumerable<ContextualInfoItem>> getMissingContextualInfoControls)
        {
            // The delegate is invoked once here, before the window is built; a null result just
            // leaves the controls section empty.
            string report = BuildReport(form, dataModel, viewModel, getMissingContextualInfoControls());

            Form window = new Form();
            window.Text = "Debug Validation";
            window.Width = 700;
            window.Height = 500;
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.Dock = DockStyle.Fill;
            text.Text = report;
            window.Controls.Add(text);
            // Show, not ShowDialog: the window is modeless, so this returns at once and the form
            // stays usable beside it.
            window.Show();
        }

        /// <summary>
        /// One line per property holding errors ("Path.Property: error"), then one line per control
        /// without contextual information.
        /// </summary>
        private static string BuildReport(object form, object dataModel, object viewModel, IEnumerable<ContextualInfoItem> missingContextualInfoControls)
        {
            StringBuilder report = new StringBuilder();
            report.AppendFormat("Form: {0}", form == null ? "(none)" : form.GetType().FullName).AppendLine();
            if (viewModel != null)
                report.AppendFormat("View model: {0}", viewModel.GetType().FullName).AppendLine();

            report.AppendLine().AppendLine("Validation errors:");
            // The root path is the model type's short name, so errors read like "LoanModel.Amount:
            // error".
            ModelBase model = dataModel as ModelBase;
            if (model != null)
                AppendErrors(report, model, model.GetType().Name, new HashSet<object>());
            else
                report.AppendLine("  (no data model)");

            report.AppendLine().AppendLine("Controls without contextual information:");
            if (missingContextualInfoControls != null)
            {
                foreach (ContextualInfoItem item in missingContextualInfoControls)
                {
                    report.AppendFormat("  {0} ({1} {2}) {3}", item.Control, item.IllustrationType, item.FormType, item.Description).AppendLine();
                }
            }

            return report.ToString();
        }

        private static void AppendErrors(StringBuilder report, ModelBase model, string path, HashSet<object> visited)
        {
            // Add returns false for a model already in the set, which ends cycles between models
            // and avoids duplicate lines.
            if (!visited.Add(model))
                return;

            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers cannot be read without arguments, and Parent is skipped so the walk
                // only goes down the tree, never back up.
                if (property.GetIndexParameters().Length > 0 || property.Name == "Parent")
                    continue;

                // Errors are listed before the getter runs, so a property whose getter throws
                // still has its errors reported.
                if (model.HasError(property.Name))
                {
                    foreach (object error in model.GetErrors(property.Name))
                    {
                        report.AppendFormat("  {0}.{1}: {2}", path, property.Name, error).AppendLine();
                    }
                }

                object value;
                try
                {
                    value = property.GetValue(model, null);
                }
                catch (TargetInvocationException)
                {
                    // Reflection wraps an exception thrown by the getter in
                    // TargetInvocationException; that property is skipped and the walk continues.
                    continue;
                }

                ModelBase child = value as ModelBase;
                if (child != null)
                {
                    AppendErrors(report, child, path + "." + property.Name, visited);
                }
                else if (value is IEnumerable && !(value is string))
                {
                    // The index counts every element, models or not, so "[2]" is the element's
                    // position in the collection.
                    int index = 0;
                    foreach (object element in (IEnumerable)value)
                    {
                        ModelBase elementModel = element as ModelBase;
                        if (elementModel != null)
                            AppendErrors(report, elementModel, string.Format("{0}.{1}[{2}]", path, property.Name, index), visited);
                        index++;
                    }
                }
            }
        }
    }
}
