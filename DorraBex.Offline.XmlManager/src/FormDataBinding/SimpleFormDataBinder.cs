using System;
using System.Windows.Forms;
using System.Xml;

using DorraBex.Offline.FormDataModel;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    /// <summary>
    /// Writes the single data value for a field into its control, choosing how by control type.
    /// </summary>
    public class SimpleFormDataBinder : BaseFormDataBinder
    {
        public override void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider)
        {
            string dataValue = this.GetDataValue(context, dataProvider);

            XmlNode controlNode = this.configNode.SelectSingleNode("@control");

            // Falls back to the first collaborator's control when the node has no control
            // attribute of its own.
            if (controlNode == null)
            {
                controlNode = this.configNode.SelectSingleNode("collaborators/collaborator/@control");
            }

            if (controlNode != null)
            {
                // move over to pull by control name
                string controlName = controlNode.Value;
                Control control = controlProvider.GetControl(controlName);

                // If the provider returns null for the name this throws; the type tests are
                // ordered, so the first match wins.
                if (typeof(TextBox).IsAssignableFrom(control.GetType()))
                {
                    control.Text = dataValue;
                }
                else if (typeof(ITextControl).IsAssignableFrom(control.GetType()))
                {
                    ITextControl textControl = (ITextControl)control;
                    textControl.ControlText = dataValue;
                }
                else if (typeof(Label).IsAssignableFrom(control.GetType()))
                {
                    // for label controls
                    Label label = (Label)control;
                    label.Text = dataValue;
                }
                else if (typeof(ComboBox).IsAssignableFrom(control.GetType()))
                {
                    // for special combo cases that are not strict value/index (code etc)
                    ComboBox combo = (ComboBox)control;
                    
                    // An empty combo is left untouched.
                    if (combo.Items.Count > 0)
                    {
                        int listIndex = -1;
                        // try to get a list index associated with the data
                        if (!int.TryParse(dataValue, out listIndex))
                        {
                            // failing to parse means this is a text value from the database, so attempt lookup
                            // we have to know the datasource if we want to look it up
                            listIndex = -1;

                            // what are we looking in, may be null
                            XmlNode refDataNode = this.configNode.SelectSingleNode("collaborators/@ref_data");
                            if (refDataNode != null)
                            {
                                string dataSource = refDataNode.Value;
                                listIndex = RefDataModel.GetListItemFromText(dataSource, dataValue); 
                            }
                        }

                        // A found index is set as a string, e.g. 3 becomes "3", so it matches the
                        // combo's string values.
                        if (listIndex >= 0)
                        {
                            // if we got an index now, then use it
                            combo.SelectedValue = Convert.ToString(listIndex);
                        }
                        else
                        {
                            // else revert to raw
                            combo.SelectedValue = dataValue;
                        }
                    }
                }
                else if (typeof(YesNo).IsAssignableFrom(control.GetType()))
                {
                    YesNo yesNo = (YesNo)control;

                    // "1" means yes and "2" means no; any other value, including empty, clears
                    // both.
                    yesNo.YesChecked = dataValue == "1";
                    yesNo.NoChecked = dataValue == "2";
                }
            }
        }
    }
}
