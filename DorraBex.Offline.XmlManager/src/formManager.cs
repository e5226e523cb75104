using DorraBex.Offline.XmlManager.FormDataBinding;
using DorraBex.Offline.FormDataModel;

using FormTypeUtils = DorraBex.Offline.Storage.FormTypeUtils;
using IFormIllustration = DorraBex.Offline.Storage.FormIllustration.IFormIllustration;

using Logging = DorraBex.Utilities.Logging.Logging;

using StorageManager = DorraBex.Offline.Storage.StorageManager;

namespace DorraBex.Offline.XmlManager;

/// <summary>
/// Manages refresh and validation of data on a form and keeps track of dtu node children and validation errors
/// </summary>
public class formManager
{
    #region Protected Variables
    /// <summary>
    /// parent form of this formManager
    /// </summary>
    private readonly System.Windows.Forms.Form _parentForm;

    /// <summary>
    /// Handles refresh of data for the forms
    /// </summary>
    private xmlDataManager _formMgr;

    /// <summary>
    /// Handles context sensitive validation for forms
    /// </summary>
    private readonly validationCoordinator _validationMgr;

    /// <summary>
    /// used to access the database
    /// </summary>
    private StorageManager _storage;
    #endregion

    #region Private Variables
    /// <summary>
    /// Mapping between the form designer control keys and the controls
    /// </summary>
    private System.Collections.Hashtable _controlDictionary;


    /// <summary>
    /// The form name for this formManager
    /// </summary>
    private string _formName;
    #endregion

    #region Constructors

    /// <summary>
    /// cannot load item yet as no form data store has yet been provided
    /// <param name="parentForm">the parent form for this formmanager</param>
    /// <param name="ctlDictionary">the dictionary of controls the user can interact with</param>
    /// <param name="validationMgr">the xml validation manager</param>
    /// </summary>
    public formManager(
        System.Windows.Forms.Form parentForm,
        System.Collections.Hashtable ctlDictionary,
        validationCoordinator validationMgr)
    {
        // This constructor leaves the data manager unset, so loadForm must run before saveForm,
        // getDataNode or refresh.
        this._parentForm = parentForm;
        this._validationMgr = validationMgr;
        this._storage = new StorageManager();

        this._controlDictionary = ctlDictionary;
    }

    /// <summary>
    /// Used for each cx_selector while the parent's config is being read. It shares the parent's
    /// reader, so it consumes the elements up to the closing cx_selector before the parent carries
    /// on.
    /// </summary>
    private formManager(
        System.Windows.Forms.Form parentForm,
        System.Xml.XmlNodeReader readerFormConfig, xmlDataManager formMgr,
        System.Collections.Hashtable ctlDictionary, validationCoordinator validationMgr)
    {
        this._parentForm = parentForm;
        this._validationMgr = validationMgr;
        initialise(readerFormConfig, formMgr, ctlDictionary);
    }

    private void initialise(
        System.Xml.XmlNodeReader readerFormConfig, xmlDataManager formMgr, System.Collections.Hashtable ctlDictionary)
    {
        this._formMgr = formMgr;

        this._controlDictionary = ctlDictionary;
        this._storage = new StorageManager();
        processConfig(readerFormConfig);
    }
    #endregion

    #region Public Methods

    /// <param name="formID">
    /// the unique ID to save the form as, will be set if empty
    /// </param>
    /// <param name="forceFormInvalid">
    /// Invalidate the form even if it is not dirty
    /// </param>
    /// <summary>
    /// Add the form data to the database.
    /// </summary>
    public bool saveForm(ref string formID, bool forceFormInvalid)
    {
        // Only the //data subtree is passed to storage, so the config part of the document is
        // never stored with the form.
        System.Xml.XmlDocument formData = this._formMgr.DomDataStore;
        // save unique data as we DO NOT want to save config data
        this._storage.AddForm(this._formName, ref formID, string.Empty, formData.SelectSingleNode("//data"), true, forceFormInvalid);
        return true;
    }

    /// <param name="formName">the key for the form file to be loaded</param>
    /// <param name="formID">the id of the form to be multiuse if required</param>
    /// <returns>true if form successfully loaded</returns>
    /// <summary>
    /// loads the form configuration and data into the formManager
    /// </summary>
    public bool loadForm(string formName, string formID)
    {
        // int.MinValue means "no illustration type override"; the other overload checks for
        // exactly this value.
        return loadForm(formName, formID, int.MinValue);
    }

    /// <param name="formName">the key for the form file to be loaded</param>
    /// <param name="formID">the id of the form to be multiuse if required</param>
    /// <param name="illustrationType">the ID of the illustration type to override the form data e.g. if its on the left hand menu</param>
    /// <returns>true if form successfully loaded</returns>
    /// <summary>
    /// loads the form configuration and data into the formManager
    /// </summary>
    public bool loadForm(string formName, string formID, int illustrationType)
    {
        // An empty formID loads the blank config template. Otherwise the stored key is formName
        // followed directly by formID, e.g. "Loan" + "42" gives "Loan42".
        this._formName = formName;

        System.Xml.XmlDocument formData;

        // get form data
        if (formID == string.Empty)
        {
            formData = this._storage.GetFormConfigData(formName);
        }
        else if (this._storage.Contains(formName + formID))
        {
            formData = this._storage.GetMigratedFormData(formName + formID);
        }
        else
        {
            // A non-empty ID with no stored form is an error, not a fallback to a blank form.
            throw new System.Exception($"Form data not found ({formName + formID})");
        }

        // get data root node (config path = form config file)
        string? configPath = formData.DocumentElement.GetAttribute("config_path");
        // Both paths are XPath expressions read from attributes on the document root, evaluated
        // relative to that root.
        string? dataPath   = formData.DocumentElement.GetAttribute("data_path");
        System.Xml.XmlNode? configNode = formData.DocumentElement.SelectSingleNode(configPath);
        System.Xml.XmlNode? dataNode = formData.DocumentElement.SelectSingleNode(dataPath);

        // create xml form manager
        this._formMgr = new xmlFormManager(dataNode, ".");

        // The manager is created as a new xmlFormManager just above, so this check depends on that
        // type.
        if (this._formMgr is DorraBex.Offline.Forms.Shared.IHandleValidationResults)
        {
            string? theField_path = DorraBex.Shared.Utilities.XmlUtils.GetAttribute(configNode, "field_path");
            if (theField_path != null)
            {
                ((DorraBex.Offline.Forms.Shared.IHandleValidationResults)this._formMgr).setFieldPath(theField_path);
            }
            else
            {
                System.Console.WriteLine("ERROR - no field_path attribute for context manager that implements IHandleValidationResults");
            }
        }

        // The override is written into the data before the config is processed, so the bindings
        // see the overridden value.
        if (illustrationType != int.MinValue)
        {
            this._formMgr.getNode($"field[@name='grpIllustrationType']/@value").InnerText = illustrationType.ToString();
        }

        // checks if manager is named and if so add to config class
        System.Xml.XmlNode? theNode = configNode.Attributes.GetNamedItem("mgr_name");
        // A named root manager is registered globally so ErrorBinder can find it by mgr_name
        // later.
        if (theNode != null)
        {
            string      xmlMgrName = theNode.InnerText;
            xmlManagerDictionary mgr        = xmlManagerDictionary.getXmlManagerDictionary();
            mgr.addManager(xmlMgrName, this._formMgr);
        }

        // The reader is closed in finally, even when processing the config throws.
        System.Xml.XmlNodeReader? readerFormConfig = null;
        
        try
        {
            // create xml reader on node containing form config
            readerFormConfig = new System.Xml.XmlNodeReader(configNode);
        
            // run form processing
            processConfig(readerFormConfig);
        }
        finally
        {
            readerFormConfig?.Close();
        }
        
        return true;
    }

    /// <param name="readerFormConfig">the node containing the form configuration</param>
    /// <summary>
    /// Does the processing on the form elements reader
    /// </summary>
    private void processConfig(System.Xml.XmlNodeReader readerFormConfig)
    {
        // Get root configuration manager
        xmlManagerDictionary                          rootMgr        = xmlManagerDictionary.getXmlManagerDictionary();
        // controlKey and dataPath keep their values across elements, so a "collaborators" element
        // uses the data_path of the field read before it.
        string                                        controlKey     = string.Empty;
        string                                        dataPath       = string.Empty;
        // Set by a tab or maintab element that has event_mgr_name and cleared at the end of a tab.
        // Fields bound while it is set notify that event manager.
        string?                                       tabOnHideMgrKey = null;

        // loop through config file reader until no more
        while (readerFormConfig.Read())
        {
            // check if the reader is at the beginning of an xml element
            if (readerFormConfig.IsStartElement())
            {
                xmlDataManager    manager            = null;
                // get current manager name if it exists
                string? mgrName            = readerFormConfig.GetAttribute("mgr_name");
                string? eventMgrName       = readerFormConfig.GetAttribute("event_mgr_name");
                System.Windows.Forms.Control? theControl = null;

                // perform action depending which elmement type it is
                switch (readerFormConfig.LocalName)
                {
                    case "field":
                        // if its a field at the navigation level of this xpath (field[@control='something'])
                        controlKey = readerFormConfig.GetAttribute("control");
                        dataPath   = readerFormConfig.GetAttribute("data_path");

                        // if theres a path to the config
                        if (dataPath != null)
                        {
                            // select the corresponding node in the DTUManager
                            this._formMgr.getNode(dataPath);

                            // if theres a control associated
                            if (controlKey != null)
                            {
                                string? validate = readerFormConfig.GetAttribute("validate_instantly");

                                ITalkToControl? theControlManager = null;

                                // grab control from control dictionary
                                theControl = getControl(controlKey);

                                // A field marked disable_control_binding gets no control manager,
                                // but is still marked for the legacy-scope handling below.
                                bool isControlConfig = readerFormConfig.GetAttribute("disable_control_binding") != null
                                    && readerFormConfig.GetAttribute("disable_control_binding") == "true";

                                if (!isControlConfig)
                                {
                                    if (theControl is DorraBex.Offline.Forms.Shared.ITextControl)
                                    {
                                        // Text controls and text boxes validate instantly only
                                        // when validate_instantly is "true".
                                        bool boolValidate = (validate != null &&
                                                             validate == "true");
                                        theControlManager = new textControlManager((DorraBex.Offline.Forms.Shared.ITextControl)theControl, boolValidate);
                                    }
                                    else if (theControl is System.Windows.Forms.TextBox)
                                    {
                                        bool boolValidate = validate is { } && validate == "true";
                                        theControlManager = new textBoxManager((System.Windows.Forms.TextBox)theControl, boolValidate);
                                    }
                                    else if (theControl is System.Windows.Forms.CheckBox)
                                    {
                                        // Check boxes are the opposite: they validate instantly
                                        // unless validate_instantly is present and not "true".
                                        bool boolValidate = validate is null || validate == "true";
                                        theControlManager = new checkBoxManager((System.Windows.Forms.CheckBox)theControl, boolValidate);
                                    }
                                    else if (theControl is System.Windows.Forms.ComboBox || theControl is System.Windows.Forms.Label)
                                    {
                                        // combo boxes and labels are not bound to a control manager
                                    }
                                    else
                                    {
                                        Logging.Log.Error($"Unrecognised Control type {controlKey}");
                                    }
                                }

                                var disableLegacyScope = readerFormConfig.GetAttribute("disable_legacy_scope") != null
                                                    && readerFormConfig.GetAttribute("disable_legacy_scope") == "true";
                                if (disableLegacyScope || isControlConfig)
                                {
                                    // The marker is appended to any existing Tag text rather than
                                    // replacing it.
                                    if (theControl != null)
                                    {
                                        theControl.Tag = theControl.Tag?.ToString() + "disable_legacy_scope";
                                    }
                                    var theLabelControlName = readerFormConfig.GetAttribute("label_control") ?? "";
                                    var label_control = getControl(theLabelControlName);
                                    if (label_control != null)
                                    {
                                        label_control.Tag = label_control.Tag?.ToString() + "disable_legacy_scope";
                                    }
                                }

                                // if we've created a valid manager
                                if (theControlManager != null)
                                {
                                    // explicitly connect the form manager to the control
                                    XmlCollaboratorManager theCollaborator = new XmlCollaboratorManager(this._formMgr, dataPath, theControlManager, this._validationMgr);

                                    if (mgrName != null)
                                    {
                                        rootMgr.addFieldManager(mgrName, theControlManager);
                                    }

                                    if (tabOnHideMgrKey != null)
                                    {
                                        XmlEventManager mgrEvents = rootMgr.GetEventManager(tabOnHideMgrKey);
                                        if(mgrEvents == null)
                                        {
                                            mgrEvents = new XmlEventManager();
                                            rootMgr.AddEventManager(tabOnHideMgrKey, mgrEvents);
                                        }

                                        // The new value is dropped on purpose: the event manager
                                        // is only told that validation happened.
                                        theControlManager.SubscribeFieldValidated((newVal) => mgrEvents.OnFieldValidated(null)); // call it without the val, we don't want to do a comparison
                                    }
                                }
                            }
                            else
                            {
                                // A field with a data_path but no control attribute is treated as
                                // a list binding.
                                PerformFormDataBinding(readerFormConfig);
                            }
                        }

                        break;
                    case "collaborators":
                        // ReadOuterXml moves the reader past the whole collaborators element, so
                        // its children are not visited by this loop.
                        xmlCollaboratorGroupManager.XmlCollaboratorGroupManager(this._formMgr, dataPath, readerFormConfig.ReadOuterXml(), this.getControl, _validationMgr);
                        break;
                    case "cx_selector":

                        // definitely a manager
                        // Get sub form type to create
                        string? cxSelectorType = readerFormConfig.GetAttribute("type");
                        dataPath = readerFormConfig.GetAttribute("data_path");
                        if (cxSelectorType == "xmlOneOfXManager")
                        {
                            string? strFirstRecordControls = readerFormConfig.GetAttribute("first_record_controls");

                            controlKey = readerFormConfig.GetAttribute("control");
                            theControl = getControl(controlKey);

                            // Assumes the configured control is a OneOfXItems; any other control
                            // type makes this cast throw.
                            var xmlOneOfXItemsManager = new xmlOneOfXItemsManager(this._formMgr, dataPath, (DorraBex.Offline.Forms.Shared.OneOfXItems)theControl, 
                                                                                  ".", ".");

                            if (!string.IsNullOrEmpty(strFirstRecordControls))
                            {
                                System.Collections.ArrayList firstControls = new System.Collections.ArrayList();
                                // first_record_controls is a ';' separated list of control keys,
                                // e.g. "a;b" gives two controls.
                                string[] firstControlKeys = strFirstRecordControls.Split(new char[] { ';' });
                                for (int i = 0; i < firstControlKeys.Length; i++)
                                {
                                    string firstControlKey = firstControlKeys[i];
                                    System.Windows.Forms.Control firstControl = getControl(firstControlKey);
                                    if (strFirstRecordControls == null)
                                    {
                                        throw new System.Xml.XmlException(string.Format("first_record_controls can not find control '{0}'. Please check config of cx_selector node", firstControlKey));
                                    }
                                    firstControls.Add(firstControl);
                                }

                                xmlOneOfXItemsManager.FirstControls = firstControls;
                            }
                            
                            manager = xmlOneOfXItemsManager;
                        }
                        else
                        {
                            // Create another manager type
                            manager = xmlManagerFactory.createXML_Manager(cxSelectorType, dataPath, this._controlDictionary, this._formMgr);
                        }

                        // subscribe the validate method of the package to the manager
                        manager.subscribe(_validationMgr.onContextChange);
                        if (manager is DorraBex.Offline.Forms.Shared.IHandleValidationResults)
                        {
                            string? fieldPath = readerFormConfig.GetAttribute("field_path");
                            if (fieldPath != null)
                            {
                                ((DorraBex.Offline.Forms.Shared.IHandleValidationResults)manager).setFieldPath(fieldPath);
                            }
                        }

                        // also subscribe the whole form to react on any changes
                        var subFormManager = new formManager(this._parentForm, readerFormConfig, manager, this._controlDictionary, this._validationMgr);

                        break;
                    case "list":
                        PerformFormDataBinding(readerFormConfig);
                        
                        // Skips the list's content up to its first end element, so nested elements
                        // under a list are not processed.
                        do
                        {
                            readerFormConfig.Read();
                            if (readerFormConfig.NodeType.Equals(System.Xml.XmlNodeType.EndElement)) break;
                        } while (!readerFormConfig.Name.Equals("list"));
                        
                        break;
                    case "tab":
                    case "maintab":
                        // A tab without event_mgr_name keeps the key set by an enclosing tab.
                        if(eventMgrName != null)
                        {
                            tabOnHideMgrKey = eventMgrName;
                        }
                    break;
                    default:
                        // its not any of the above so ignore

                        break;
                }

                // where we have created a valid xml data manager
                if (manager != null && mgrName != null)
                {
                    // set the MgrName
                    manager.MgrName = mgrName;
                    // and register it with the dictionary
                    rootMgr.addManager(mgrName, manager);
                }
            }
            else
            {
                // Ending here is what returns control to the parent formManager's loop for a
                // nested cx_selector.
                if (readerFormConfig.LocalName == "cx_selector")
                {
                    // we've hit the end of the selector so hand back to the parent form manager
                    break;
                }
                else if (readerFormConfig.LocalName == "tab")
                {
                    // Only "tab" ends clear the key; a "maintab" end leaves it set.
                    tabOnHideMgrKey = null;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing if the form's illustration type is Unknown or no binder exists for the list
    /// name. A form type that cannot be determined is logged and ignored.
    /// </summary>
    private void PerformFormDataBinding(System.Xml.XmlNodeReader readerFormConfig)
    {
        var listTag = readerFormConfig.GetAttribute("name");
        try
        {
            IFormIllustration formData = FormTypeUtils.ObsoleteGetFormIllustrationFromFormData(this._formMgr.GetFormData());
            if (formData.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Unknown)
            {
                return;
            }

            FormDataBinderFactory factory = FormDataBinderFactory.GetFactory(_parentForm.GetType(), formData);
            IFormDataBinder binder = factory.GetFormDataBinder(listTag);
            if (binder != null)
            {
                FieldContext listFieldContext = new FieldContext(listTag);

                //
                // Creating a ControlProviderFormManagerAdaptor to hand back to
                // the DataBinders, since the New World form manager can't
                // handle this by itself.
                //
                binder.BindFormData(listFieldContext, new ControlProviderFormManagerAdaptor(this), _formMgr);
            }
        }
        catch (System.ArgumentOutOfRangeException)
        {
            Logging.Log.Debug("Failed to bind data as form type can't be determined.");
        }
    }

    public System.Xml.XmlNode getDataNode(string xPath)
    {
        // Paths are relative to the data root, so a path starting with the data node is rejected.
        if (xPath.StartsWith("//data") || xPath.StartsWith("data") || xPath.StartsWith("/data"))
        {
            throw new System.InvalidOperationException("Do not specify \"//data\" or \"data\" node");
        }

        System.Xml.XmlNode    dataNode;
        xmlDataManager manager  = this._formMgr;
        dataNode = manager.getNode(xPath);
        return dataNode;
    }

    /// <summary>
    /// Returns null for an unknown key; callers must handle a missing control.
    /// </summary>
    public System.Windows.Forms.Control getControl(string key)
    {
        return (System.Windows.Forms.Control)this._controlDictionary[key];
    }

    /// <param name="value">the name of the form</param>
    /// <returns>the name of the form</returns>
    /// <summary>
    /// Get or set the form name for this formManager
    /// </summary>
    public string FormName
    {
        get => this._formName;
        set => this._formName = value;
    }


    /// <summary>
    /// Refreshes all data maintained by this form manager
    /// </summary>
    public void refresh()
    {
        this._formMgr.Refresh();
    }

    #endregion
}
