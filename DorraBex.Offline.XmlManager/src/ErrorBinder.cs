using System.Collections;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.XmlManager
{
    using System;
    using System.Xml;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using DorraBex.Client.Utilities;
    using DorraBex.Shared.Utilities;

    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Validation;

    /// <summary>
    /// Makes errors on the form visible
    /// </summary>
    public class ErrorBinder
    {
        /// <summary>
        /// Xml Node that contains the XML View controls configuration
        /// </summary>
        private readonly XmlNode _configNode;

        /// <summary>
        /// error provider for tick boxes
        /// </summary>
        private readonly ErrorProvider _mandatoryErrorProvider;

        /// <summary>
        /// error provider for error boxes
        /// </summary>
        private readonly ErrorProvider _problemErrorProvider;

        /// <summary>
        /// The screen on which the controls are displayed and validated
        /// </summary>
        private readonly Form _formToValidate;

        /// <summary>
        /// Labels displayed as data for testing
        /// </summary>
        private readonly Hashtable _testLabels;

        /// <summary>
        /// Constructs a new ErrorBnider instance
        /// </summary>
        /// <param name="problemErrorProvider">Error provider used to show any control with error (99) level</param>
        /// <param name="mandatoryErrorProvider">Error provider used to show any control with warning (1) level</param>
        /// <param name="configNode">Node containing the form controls configuration</param>
        /// <param name="formToValidate">The screen on which the controls are displayed and validated</param>
       public ErrorBinder(ErrorProvider problemErrorProvider, ErrorProvider mandatoryErrorProvider, XmlNode configNode, Form formToValidate)
        {
            _configNode = configNode;
            _problemErrorProvider = problemErrorProvider;
            _mandatoryErrorProvider = mandatoryErrorProvider;
            _formToValidate = formToValidate;
            _testLabels = new Hashtable();
        }

        /// <summary>
        /// Binds the error information for a particular control to the relevant error provider.
        /// </summary>
        /// <param name="control">The control to bind.</param>
        public void Bind(Control control)
        {
            // One of X controls cannot be handled during the validation manager
            // validation step, because they don't have attached error info.
            // Therefore don't allow these to be passed in as a parameter.
            if (control is OneOfXItems)
            {
                throw new ArgumentException(
                    "This is not intended for use with OneOfX, they have no attached error info so " +
                    "you can set their visibility directly.",
                    nameof(control));
            }

            // Looks in field, then collaborator, then cx_selector config; more than one match
            // throws.
            XmlNode configNode = GetControlConfigNode(control);

            if (configNode == null)
            {
                // Probably a control that manages it's own error visibility
                ClearErrorInformation(control);
                return;
            }

            var mgr = GetXmlManager(configNode);

            // get control config
            var dataNode = mgr.getNode(configNode.SelectSingleNode("ancestor-or-self::field/@data_path").Value);

            // Errors are read from the owning field element, not from an attribute node.
            if (dataNode is XmlAttribute)
            {
                // Cannot (or will not) attach errors to attributes
                // Editing the attribute is also bound to an event
                // and is hanled at the mouse click or telephone field changed event
                dataNode = dataNode.SelectSingleNode("parent::field");
            }

            SetErrorInformation(control, dataNode);
        }

        /// <summary>
        /// Sets the error info on the data model node to the corresponding error provider
        /// </summary>
        /// <param name="control">The control to bind the error to</param>
        /// <param name="dataNode">The data node with the error info embedded in it.</param>
        private void SetErrorInformation(Control control, XmlNode dataNode)
        {
            // Don't bind the error info directly to the control because if it's changed from elsewhere
            // the bindings with that type of error provider are broken.
            ClearErrorInformation(control);

            if (dataNode == null)
            {
                return;
            }

            // get error level and error text
            int errorLevel = dataNode.SelectSingleNodeAsInt("errors/error/@error_level", 0);
            string errorText = DorraBex.Shared.Utilities.XmlUtils.GetAttribute(dataNode, "error_text", "errors/error").Replace("\\n", "\n");

            // Levels 2 and 3 are shown as level3 problems. Level 1 carries on to the
            // mandatory-value check. Level 0 and any other value show nothing.
            switch (errorLevel)
            {
                case 2:
                case 3:
                    UpdateErrorProviders(DorraBex.Offline.Validation.errorLevel.PROBLEM, control, errorText);
                    return;
                case 1:
                    break;
                case 0:
                    return;
                default:
                    return;
            }

            string nodeValue;
            if (dataNode.Attributes != null && dataNode.Attributes["value"] != null)
            {
                // node is an attribute and value is needed for manager for registering events
                nodeValue = dataNode.Attributes["value"].Value;
            }
            else
            {
                // Without a value attribute the node's text is used. An App1OrApp2Checkboxes
                // reporting "0" counts as empty, so the mandatory rule asks for a tick.
                nodeValue = dataNode.InnerText;
                // If none of the checkboxes have been ticked (so innertext = 0) to be mandatory (we want tick)
                if (nodeValue == "0" && control is App1OrApp2Checkboxes)
                {
                    nodeValue = null;
                }
            }

            // A mandatory field that is still empty is raised to level3; a filled one gets level1.
            UpdateErrorProviders(xmlData.IsNullOrEmpty(nodeValue) ? DorraBex.Offline.Validation.errorLevel.PROBLEM : DorraBex.Offline.Validation.errorLevel.MANDATORY, control, errorText);
        }

        /// <summary>
        /// Clear control of all error information.
        /// 
        /// Use it against any control whose configuration sub model has changed.
        /// </summary>
        /// <param name="control"></param>
        private void ClearErrorInformation(Control control)
        {
            UpdateErrorProviders(errorLevel.PROBLEM, control, string.Empty);

            UpdateErrorProviders(errorLevel.MANDATORY, control, string.Empty);
        }

        /// <summary>
        /// Writes to the corresponding error providers the error text and level for a particular control
        /// </summary>
        /// <param name="level">The error level of the control.</param>
        /// <param name="control">The control to associate the error to.</param>
        /// <param name="message">The error message.</param>
        public void UpdateErrorProviders(errorLevel level, Control control, string message)
        {
            // An empty message is how errors are cleared; null is rejected.
            if (control == null) throw new System.ArgumentNullException(nameof(control), "Control cannot be null");
            if (message == null) throw new System.ArgumentNullException(nameof(message), "Error message cannot be null");

            switch (level)
            {
                case errorLevel.NONE:
                    ClearErrorInformation(control);
                    break;
                case errorLevel.MANDATORY:
                    _mandatoryErrorProvider.SetError(control, message);
                    break;
                case errorLevel.PROBLEM:
                    _problemErrorProvider.SetError(control, message);
                    break;
            }
            // Add a hidden label to the form with the associated error text (used for testing)
            FudgeUpTestPartnerLabels(level, control, message);
        }

        /// <summary>
        /// Retrieves the xml configuration node for a particular control
        /// </summary>
        /// <param name="control">The control to get the node for.</param>
        /// <returns>The node</returns>
        private XmlNode GetControlConfigNode(Control control)
        {
            string controlConfigKey = control.GetControlKey();

            // get control config
            var configNodes = _configNode.SelectNodes($"//field[@control='{controlConfigKey}']");
            if (configNodes == null || configNodes.Count == 0)
            {
                configNodes = _configNode.SelectNodes($"//field/collaborators/collaborator[@control='{controlConfigKey}']");
            }

            if (configNodes == null || configNodes.Count == 0)
            {
                configNodes = _configNode.SelectNodes($"//cx_selector[@control='{controlConfigKey}']");
            }

            if(configNodes != null && configNodes.Count > 1)
            {
                throw new ArgumentException($"Multiple configuration elements found for Control Key '{controlConfigKey}', there can be only one.");
            }

            return configNodes != null && configNodes.Count > 0 ? configNodes[0] : null;
        }

        /// <summary>
        /// Gets the xml configu manager for a xml node
        /// </summary>
        /// <param name="configNode">The configuration node for which to find the manager.</param>
        /// <returns>The xml data manager</returns>
        private static xmlDataManager GetXmlManager(XmlNode configNode)
        {
            // get control's manager
            var managerNode = configNode.SelectSingleNode("ancestor-or-self::*[local-name()='config' or local-name()='cx_selector'][@mgr_name][1]/@mgr_name");
            
            if (managerNode == null)
            {
                throw new ArgumentException("No ancestor xml manager name found for config element");
            }
            // retreive the manager from the dictionary
            xmlDataManager mgr = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager(managerNode.Value);

            if (mgr == null)
            {
                throw new ArgumentException($"No xml manager called '{managerNode.Value}' found in the Xml Manager Dictionary");
            }

            return mgr;
        }

        /// <summary>
        /// Ensure that a label has been created with the correct error text to allow for this to be
        /// tested by test partners after packaging.
        /// </summary>
        /// <param name="c">The control thats getting a new labeled created (if one isn't already) for it.</param>
        /// <param name="message">The message text.</param>
        private void FudgeUpTestPartnerLabels(errorLevel level, Control c, string message)
        {
            // Labels are created once per control and level and reused afterwards. They are 1x1
            // pixels placed just right of the control.
            if (SystemOptions.AddValidationLabels)
            {
                // create test label name controlname_<errorlevel>
                // and update its text
                string labelName = $"{c.Name}_{level}";
                Label theLabel;
                if (this._testLabels[labelName] == null)
                {
                    theLabel = new Label
                    {
                        Location = new System.Drawing.Point(c.Location.X + c.Width + 1, c.Location.Y),
                        Name = labelName,
                        Text = message,
                        Visible = true,
                        Width = 1,
                        Height = 1
                    };

                    this._formToValidate.Controls.Add(theLabel);
                    this._testLabels.Add(theLabel.Name, theLabel);
                }
                else
                {
                    theLabel = (Label)this._testLabels[labelName];
                    theLabel.Text = message;
                }
            }
        }
    }
}
