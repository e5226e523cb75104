/*
 * Coordinates validation of a form with what the user sees: it wraps a ValidationManager and shows
 * per-field warnings through ErrorProviders and, when an option is on, tiny hidden labels.
 * validateForm runs a full validation and opens the gate for incremental work. After that,
 * formDataChange re-validates a changed node under a new token, walks the context managers above
 * the node to set warnings for the invalid fields they report, updates the tab controller and
 * raises DataChanged. The Obsolete* and setTabScope methods show or hide controls, record an
 * in_scope attribute on field data nodes and set or clear the matching warnings, resolving
 * controls through the control table with a fallback to the config.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.XmlManager
{
    public class validationCoordinator
    {
        //***** Fields *****//
        private readonly ValidationManager _validationMgr;
        /// <summary>
        /// Form config: queried for field, cx_selector and mgr_name entries to link controls, data
        /// fields and context managers.
        /// </summary>
        private readonly XmlNode _configNode;
        /// <summary>
        /// Control table keyed by control or field name; values are cast to Control on read, and a
        /// missing key gives null.
        /// </summary>
        private readonly Hashtable _ctlDictionary;
        private readonly ErrorProvider _mandatoryErrorProvider;
        private readonly ErrorProvider _problemErrorProvider;
        private readonly Form _formToValidate;
        /// <summary>
        /// Test labels keyed by control name and error level joined with an underscore; each is
        /// created once and then only has its text updated.
        /// </summary>
        private readonly Hashtable m_testLabels;
        /// <summary>
        /// Incremented before every validation run and passed to ValidationManager, so
        /// setContextWarnings can ask only for fields flagged in the latest run.
        /// </summary>
        private int _dataChangeToken;
        private readonly int _formType;
        /// <summary>
        /// False until validateForm has run; until then formDataChange and onContextChange do
        /// nothing.
        /// </summary>
        private bool _isFormValidated;
        private readonly ITabController _tabController;

        //***** Constructor *****//
        public validationCoordinator(int formType, Form formToValidate, XmlNode configNode, Hashtable controls,
                                     ErrorProvider mandatoryErrorProvider, ErrorProvider problemErrorProvider, ITabController tabController)
        {
            if (tabController == null)
            {
                // The tab controller is required, since formDataChange and setTabScope call it
                // without a null check.
                throw new Exception("Tab Manager not set");
            }
            _validationMgr = new ValidationManager(formType, formToValidate, configNode, controls);
            _configNode = configNode;
            _ctlDictionary = controls;
            _mandatoryErrorProvider = mandatoryErrorProvider;
            _problemErrorProvider = problemErrorProvider;
            _formToValidate = formToValidate;
            _formType = formType;
            _tabController = tabController;
            m_testLabels = new Hashtable();
        }

        //***** Methods *****//
        private void setFieldWarnings(XmlNode fieldNode, bool isInScope)
        {
            // The data field's name attribute is the key into the control table; fields without a
            // control are skipped.
            String fieldKey = fieldNode.GetAttribute("name");
            Control mainControl = getControl(fieldKey);
            if (mainControl == null)
                return;
            SetErrorInformation(mainControl, fieldNode, isInScope);
            // if a duplicate control is present set it up too
            XmlNode duplicateNameNode = _configNode.SelectSingleNode(String.Format(".//field[@control='{0}']/@duplicate_control", fieldKey));
            if (duplicateNameNode != null)
            {
                // The duplicate control's name comes from the config field whose control attribute
                // equals this field's key.
                Control duplicateControl = (Control)_ctlDictionary[duplicateNameNode.Value];
                SetErrorInformation(duplicateControl, fieldNode, isInScope);
            }
        }

        private void SetErrorInformation(Control control, XmlNode dataNode, bool inScope)
        {
            // Both levels are cleared first, so a field that is out of scope or has no data node
            // ends up showing no warning.
            SetErrorWithTestLabel(errorLevel.PROBLEM, control, String.Empty);
            SetErrorWithTestLabel(errorLevel.MANDATORY, control, String.Empty);

            if (!inScope)
            { return; }
            if (dataNode == null)
            { return; }

            // Only the first errors/error entry is read; when it is missing the level defaults to
            // 0.
            int errorLevelValue = dataNode.SelectSingleNodeAsInt("errors/error/@error_level", 0);
            // A literal backslash-n in the config text becomes a real line break in the message.
            String errorText = dataNode.GetAttribute("error_text", "errors/error").Replace("\\n", "\n");

            switch (errorLevelValue)
            {
                // A mandatory field with an empty value is shown as a PROBLEM; once it holds a
                // value, MANDATORY is passed, which only updates test labels. Example: value ""
                // shows the error text on the problem provider.
                case errorLevels.MANDATORY:
                    string value;
                    if (dataNode.Attributes != null && dataNode.Attributes["value"] != null)
                    {
                        value = dataNode.Attributes["value"].Value;
                    }
                    else
                    {
                        value = dataNode.InnerText;
                        // For App1OrApp2Checkboxes an inner text of "0" counts as unanswered, so
                        // it is treated as empty.
                        if (value == "0" && control is App1OrApp2Checkboxes)
                        {
                            value = null;
                        }
                    }
                    SetErrorWithTestLabel(xmlData.IsNullOrEmpty(value) ? errorLevel.PROBLEM : errorLevel.MANDATORY, control, errorText);
                    break;
                case errorLevels.PROBLEM:
                // BLOCK errors are shown the same way as PROBLEM errors.
                case errorLevels.BLOCK:
                    SetErrorWithTestLabel(errorLevel.PROBLEM, control, errorText);
                    break;
                default:
                    break;
            }
        }

        private void SetErrorWithTestLabel(errorLevel level, Control c, string message)
        {
            //Throw ArgumentNullException if c is null.
            if (c == null)
            {
                throw new ArgumentNullException("c", "Control cannot be null");
            }

            //Throw ArguementNullException if message is null.
            if (message == null)
            {
                throw new ArgumentNullException("message", "Error message cannot be null");
            }

            //Throw ArgumentException if the error level is not problem or mandatory
            if (level != errorLevel.PROBLEM && level != errorLevel.MANDATORY)
            {
                throw new ArgumentException("Error level must be either PROBLEM or MANDATORY");
            }

            // Only the PROBLEM level reaches an ErrorProvider; MANDATORY affects test labels
            // alone.
            if (level == errorLevel.PROBLEM)
            {
                _problemErrorProvider.SetError(c, message);
            }

            if (SystemOptions.AddValidationLabels)
            {
                // Example: a control named txtName at PROBLEM level gives a label named from
                // txtName, an underscore and the level; it is placed 1 pixel right of the control
                // and sized 1×1, so it holds the message without showing it.
                string lbName = String.Format("{0}_{1}", c.Name, level);
                if (m_testLabels[lbName] == null)
                {
                    Label lb = new Label();
                    lb.Location = new System.Drawing.Point(c.Location.X + c.Width + 1, c.Location.Y);
                    lb.Name = lbName;
                    lb.Text = message;
                    lb.Visible = true;
                    lb.Width = 1;
                    lb.Height = 1;
                    _formToValidate.Controls.Add(lb);
                    m_testLabels.Add(lbName, lb);
                }
                else
                {
                    Label lb = m_testLabels[lbName] as Label;
                    lb.Text = message;
                }
            }
        }

        private void setContextWarnings(XmlNode contextNode, bool currentTokenOnly)
        {
            string contextManagerName = contextNode.GetAttribute("mgr_name");
            // Matches the config root when it carries this mgr_name, or any cx_selector with it.
            String xPath =
                    "self::config[@mgr_name = '" + contextManagerName + "']|" +
                    ".//cx_selector[@mgr_name = '" + contextManagerName + "']";
            XmlNode configCxNode = _configNode.SelectSingleNode(xPath);
            if (configCxNode != null)
            {
                xmlManagerDictionary cxMgrSelectCxDictionary = xmlManagerDictionary.getXmlManagerDictionary();
                xmlDataManager contextManager = cxMgrSelectCxDictionary.getXmlManager(contextManagerName);
                // Only managers implementing IHandleValidationResults can report invalid fields;
                // any other manager is skipped without warnings.
                if (contextManager != null && contextManager is IHandleValidationResults)
                {
                    int selectedIndex = contextManager.selectedIndex + 1;
                    XmlNodeList invalidFieldNodes = null;

                    // With currentTokenOnly, only fields flagged under the latest token are asked
                    // for; otherwise every invalid field is.
                    if (currentTokenOnly)
                    {
                        invalidFieldNodes = ((IHandleValidationResults)contextManager).getInvalidFieldNodes(_dataChangeToken);
                    }
                    else
                    {
                        invalidFieldNodes = ((IHandleValidationResults)contextManager).getInvalidFieldNodes();
                    }

                    if (invalidFieldNodes == null)
                    {
                        return;
                    }
                    foreach (XmlNode field in invalidFieldNodes)
                    {
                        setFieldWarnings(field, true);
                    }
                }
            }
            else
            {
                // A context missing from the config throws only under a debugger; otherwise it is
                // skipped.
                if (Debugger.IsAttached)
                {
                    throw new InvalidOperationException("No config node found in setContextWarnings, validationCoordinator for manager [" + contextManagerName + "]");
                }
            }
        }
        public void validateForm(XmlNode dataNode)
        {
            // Each full validation gets a new token before it runs, so results can be told apart
            // from earlier runs.
            _dataChangeToken++;
            _validationMgr.ValidateForm(_dataChangeToken, dataNode);
            // From here on, data changes and context switches update warnings incrementally.
            _isFormValidated = true;
        }
        public void formDataChange(XmlNode dataNode)
        {
            if (_isFormValidated)
            {
                _dataChangeToken++;
                _validationMgr.formDataChange(_dataChangeToken, dataNode);
                // Every ancestor of the changed node that carries mgr_name is a context whose
                // warnings are refreshed for this token.
                XmlNodeList contextNodeList = dataNode.SelectNodes("ancestor::*[@mgr_name]");

                processContextNodes(contextNodeList, true);

                // "/" selects the document root, so the tab controller and DataChanged subscribers
                // always receive the whole document rather than the changed node.
                _tabController.displayValidationResults((XmlNode)dataNode.SelectSingleNode("/"), xmlManagerDictionary.getXmlManagerDictionary().GetManagerDictionary());
                if (DataChanged != null)
                {
                    DataChanged((XmlNode)dataNode.SelectSingleNode("/"));
                }
            }
        }

        private void processContextNodes(XmlNodeList contextNodeList, bool currentTokenOnly)
        {
            int count = contextNodeList.Count;
            // An empty list means the node sits under no context manager, so nothing can be
            // refreshed.
            if (count == 0)
            {
                System.Console.WriteLine("Null context in setCxWarnings, validationCoordinator.cs");
                return;
            }

            for (int c = count - 1; c >= 0; c--)
            {
                setContextWarnings(contextNodeList[c], currentTokenOnly);
            }
        }

        private void setCxWarnings(XmlNode dataNode)
        {
            // The [1] on the reverse ancestor-or-self axis picks the nearest context at or above
            // the node, and the union adds every context below it; all their invalid fields are
            // shown, not just the latest token's.
            XmlNodeList contextNodeList = dataNode.SelectNodes("ancestor-or-self::*[@mgr_name][1]|.//*[@mgr_name]");
            processContextNodes(contextNodeList, false);
        }
        public void onContextChange(XmlNode dataNode)
        {
            if (_isFormValidated)
            {
                setCxWarnings(dataNode);
            }
        }

        /// <summary>
        /// The container's visibility follows isInScope. Every config field whose name merely
        /// contains the control key is handled, so key "txt_a" also matches "txt_ab".
        /// bSetChildControlVisibility chooses between scoping each field's control, which changes
        /// visibility, and marking the data only.
        /// </summary>
        private void ObsoleteSetFieldContainerScope(Control ctl, bool isInScope, bool bSetChildControlVisibility, int index, bool forAllContexts)
        {
            ctl.Visible = isInScope;
            string controlKey = ctl.GetControlKey();
            string requestString = ".//field[contains(@name, '" + controlKey + "')]";
            XmlNodeList fieldNodes = _configNode.SelectNodes(requestString);

            foreach (XmlNode fieldNode in fieldNodes)
            {
                string fieldName = fieldNode.GetAttribute("name");
                if (bSetChildControlVisibility)
                {
                    if (getControl(fieldName) != null)
                    {
                        ObsoleteSetFieldScope(getControl(fieldName), isInScope, index, forAllContexts);
                    }
                }
                else
                {
                    ObsoleteSetFieldScope(fieldNode, fieldName, isInScope, index, forAllContexts);
                }
            }
            if (bSetChildControlVisibility)
            {
                foreach (Control ctlChild in ctl.Controls)
                {
                    ctlChild.Visible = isInScope;
                }
            }
        }
        /// <summary>
        /// The public overloads fill in defaults: index -1 for no particular row, children affected
        /// (true), and current context only (false).
        /// </summary>
        public void ObsoleteSetFieldContainerScope(Control ctl, bool isInScope)
        {
            ObsoleteSetFieldContainerScope(ctl, isInScope, -1);
        }
        public void ObsoleteSetFieldContainerScope(Control ctl, bool isInScope, int index)
        {
            ObsoleteSetFieldContainerScope(ctl, isInScope, true, index);
        }
        public void ObsoleteSetFieldContainerScope(Control ctl, bool isInScope, bool bSetChildControlVisibility)
        {
            ObsoleteSetFieldContainerScope(ctl, isInScope, bSetChildControlVisibility, -1);
        }
        public void ObsoleteSetFieldContainerScope(Control ctl, bool isInScope, bool bSetChildControlVisibility, int index)
        {
            ObsoleteSetFieldContainerScope(ctl, isInScope, bSetChildControlVisibility, index, false);
        }

        private void ObsoleteSetFieldScope(XmlNode fieldConfigNode, string fieldName, bool isInScope, int index, bool forAllContexts)
        {
            if (fieldConfigNode == null && !isInScope)
            {
                return;
            }

            // Fields marked disable_legacy_scope in the config are left to other code and not
            // touched here.
            if (!string.IsNullOrEmpty(fieldConfigNode.GetAttribute("disable_legacy_scope")))
            {
                return;
            }

            if (fieldConfigNode == null)
            {
                throw new ArgumentNullException("fieldConfigNode", string.Format("Xml not found. Is this control '{0}' managed in the xml config?", fieldName));
            }
            // The owning manager is the nearest config ancestor carrying mgr_name, looked up by
            // that name in the shared manager dictionary.
            XmlNode nearestCxMgrXmlNodeBelowField = fieldConfigNode.SelectSingleNode("ancestor::*[@mgr_name][1]");
            string mgrName = nearestCxMgrXmlNodeBelowField.GetAttribute("mgr_name");
            xmlManagerDictionary dictionaryOfXmlMgrs = xmlManagerDictionary.getXmlManagerDictionary();
            xmlDataManager manager = dictionaryOfXmlMgrs.getXmlManager(mgrName);
            if (manager == null)
            {
                throw new ArgumentNullException("mgrName", string.Format("IHandleValidationResults error, could not find mgr_name '{0}'. Has the form been loaded? Does the config have the mgr_name attribute?", mgrName));
            }

            if (manager is IHandleValidationResults)
            {
                if (forAllContexts)
                {
                    // For all contexts, every matching field in the data of the manager named on
                    // the config root is marked; warnings are set only when bringing fields into
                    // scope.
                    string managerName = _configNode.Attributes["mgr_name"].Value;
                    xmlDataManager managerForCurrentContext = dictionaryOfXmlMgrs.getXmlManager(managerName);
                    XmlNode managerNode = managerForCurrentContext.getNode(".");
                    foreach (XmlNode fieldNode in managerNode.SelectNodes(String.Format("//field[@name='{0}']", fieldName)))
                    {
                        ObsoleteSetInScopeAttribute(fieldNode, isInScope);
                        if (isInScope == true)
                        {
                            setFieldWarnings(fieldNode, true);
                        }
                    }
                }
                else
                {
                    // A non-negative index asks the manager for that row's field node; otherwise
                    // the manager chooses. A returned child node is climbed to its enclosing field
                    // element.
                    XmlNode fieldNode = index > -1 ? ((IHandleValidationResults)manager).getFieldNode(fieldName, index) : ((IHandleValidationResults)manager).getFieldNode(fieldName);
                    if (fieldNode != null && !("field".Equals(fieldNode.Name)))
                    {
                        fieldNode = fieldNode.SelectSingleNode("ancestor::field");
                    }
                    ObsoleteSetInScopeAttribute(fieldNode, isInScope);
                    // Warnings are set only for the row on show, or when no row was given; other
                    // rows just get their in_scope attribute.
                    if (index < 0 || manager.selectedIndex == index)
                    {
                        setFieldWarnings(fieldNode, isInScope);
                    }
                }
            }
            else
            {
                System.Console.WriteLine("WARNING - setFieldScope called for field managed by manager not implementing IHandleValidationResults");
                System.Console.WriteLine("fieldName {0}, manager name {1}", fieldName, mgrName);
                // A field owned by a manager that cannot report validation results is treated as a
                // config error.
                throw new Exception("IHandleValidationResults error in validationCoordinator");
            }
        }

        public void ObsoleteSetInScopeAttribute(XmlNode fieldNode, bool isInScope)
        {
            if (fieldNode == null)
            { return; }
            // Scope is stored as the strings "1" and "0" in an in_scope attribute, which is
            // created if missing and rewritten only when it differs.
            var isInScopeValue = isInScope ? "1" : "0";
            var in_scopeAttr = fieldNode.Attributes.GetNamedItem("in_scope");
            if (in_scopeAttr == null)
            {
                in_scopeAttr = fieldNode.OwnerDocument.CreateAttribute("in_scope");
                in_scopeAttr.Value = isInScopeValue;
                fieldNode.Attributes.Append(in_scopeAttr as XmlAttribute);
            }

            if (in_scopeAttr.Value != isInScopeValue)
            {
                in_scopeAttr.Value = isInScopeValue;
            }
        }

        public void ObsoleteSetFieldScopeAllContexts(Control ctl, bool isInScope)
        {
            ObsoleteSetFieldScope(ctl, isInScope, -1, true);
        }

        public void ObsoleteSetFieldScope(Control ctl, bool isInScope)
        {
            ObsoleteSetFieldScope(ctl, isInScope, -1);
        }
        public void ObsoleteSetFieldScope(Control ctl, bool isInScope, int index)
        {
            ObsoleteSetFieldScope(ctl, isInScope, index, false);
        }
        public void ObsoleteSetFieldScope(Control ctl, bool isInScope, int index, bool forAllContexts)
        {
            string controlKey = ctl.GetControlKey();
            string requestString = "//field[@name='" + controlKey + "']";
            // The lookup is by field name first, then by a field's control attribute or one of its
            // collaborator controls; in that case controlKey becomes the field's name for the
            // data-side call.
            XmlNode fieldConfigNode = _configNode.SelectSingleNode(requestString);

            // if the field is not found in the control dictionary it may be because the control name does not match the name
            // of the field in the config. This would be the case, for example, if a separate control is being created to accomodate
            // various tooltips et al, as in by_txt_loan_ltv_toolTip for loan to value.
            if (fieldConfigNode == null)
            {
                fieldConfigNode = _configNode.SelectSingleNode(String.Format("//field[@control='{0}'] | //field[collaborators/collaborator[@control='{0}']]", controlKey));
                if (fieldConfigNode != null)
                {
                    controlKey = fieldConfigNode.Attributes["name"].Value;
                }
            }

            if (!string.IsNullOrEmpty(fieldConfigNode.GetAttribute("disable_legacy_scope")))
            {
                return;
            }
            xmlDataManager manager = null;
            if (fieldConfigNode != null)
            {
                XmlNode nearestCxMgrXmlNodeBelowField = fieldConfigNode.SelectSingleNode("ancestor::*[@mgr_name][1]");
                string mgrName = nearestCxMgrXmlNodeBelowField.GetAttribute("mgr_name");
                manager = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager(mgrName);
            }
            else
            {
                System.Console.WriteLine("INFO: Could not find config XmlNode for control '{0}'. Is the control managed?", controlKey);
            }
            // Visibility is changed only when no manager is found, no row is given, or the row is
            // the manager's selected one; the data is still marked for other rows below.
            if (manager == null || index < 0 || manager.selectedIndex == index)
            {
                ctl.Visible = isInScope;
                if (isInScope == false)
                {
                    // Hiding a control also clears its problem message, so no icon remains on a
                    // hidden control.
                    _problemErrorProvider.SetError(ctl, string.Empty);
                    _problemErrorProvider.SetError(ctl, string.Empty);
                }
            }
            // We don't want to turn the scope on and off for PictureBox because adding RE App information can reset the VisitDate after secondpage is initialised
            if (!(ctl is PictureBox))
            {
                ObsoleteSetFieldScope(fieldConfigNode, controlKey, isInScope, index, forAllContexts);
            }
        }
        public void setTabScope(BriterioTabPageControl tab, bool isInScope)
        {
            setTabScope(tab, isInScope, false);
        }
        public void setTabScope(BriterioTabPageControl tab, bool isInScope, bool bSetChildControlScope)
        {
            setTabScope(tab, isInScope, bSetChildControlScope, false);
        }

        public void setTabScope(BriterioTabPageControl tab, bool isInScope, bool bSetChildControlScope, bool allContexts)
        {
            // Form type 5 hides or shows the tab page itself too; for other types only the tab
            // controller's sub-tab visibility changes.
            if (_formType == 5) { tab.Visible = isInScope; }
            if (allContexts)
            { _tabController.SetSubTabVisibilityForAllContexts(tab.Name, isInScope); }
            else
            {
                _tabController.SetSubTabVisibilityForCurrentContext(tab.Name, isInScope);
            }
            // Children are processed whenever the tab goes out of scope, but on showing only when
            // bSetChildControlScope asks for it.
            if (!isInScope | bSetChildControlScope)
            {
                SetChildControlScope(tab.Controls, isInScope, allContexts);
            }
        }

        private void SetChildControlScope(Control.ControlCollection controls, bool isInScope, bool allContexts)
        {
            foreach (Control ctlToSetScope in controls)
            {
                // A control tagged disable_legacy_scope is skipped, and the loop goes on with its
                // later siblings.
                if (((string)ctlToSetScope.Tag ?? "").Contains("disable_legacy_scope"))
                {
                    continue;
                }
                // Controls are shown here up front; hiding is left to ObsoleteSetFieldScope per
                // field, so labels, buttons and containers are not hidden by this loop.
                if (isInScope)
                {
                    ctlToSetScope.Visible = true;
                }
                try
                {
                    // Containers are recursed into, so nested fields get the same scope as direct
                    // children.
                    if ((ctlToSetScope is GroupBox) || (ctlToSetScope is Panel) || (ctlToSetScope is INamelessContainer) || (ctlToSetScope is IRecurseScope))
                    {
                        SetChildControlScope(ctlToSetScope.Controls, isInScope, allContexts);
                    }
                    else if (ctlToSetScope is Label || ctlToSetScope is Button || ctlToSetScope is RichTextBox || ctlToSetScope is OneOfXItems)
                    {
                        // do nothing, including the output label on the page 855 signature control, which would otherwise not be in the config.
                    }
                    else
                    {
                        ObsoleteSetFieldScope(ctlToSetScope, isInScope, -1, allContexts);
                    }
                }
                catch (Exception e)
                {
                    // Under a debugger a failing control stops the walk; otherwise the error is
                    // logged and the remaining siblings are still processed.
                    if (Debugger.IsAttached)
                    { throw new InvalidOperationException("Couldn't find XML Config for the control. If this is entirely bound with the new framework then add 'disable_legacy_scope' to the control.Tag property."); }
                    Logging.Log.Error(e.Message, e);
                }
            }
        }

        public void setContextSelectorOptionScope(OneOfXItems conSel, bool isInScope)
        {
            conSel.Visible = isInScope;
            // The cx_selector is found by the selector control's name; without one only the
            // selector's visibility changes.
            XmlNode cxConfigNode = _configNode.SelectSingleNode(string.Format("//cx_selector[@control='{0}']", conSel.Name));
            if (cxConfigNode == null)
            { return; }
            SetListScope(cxConfigNode.Attributes["mgr_name"].Value, isInScope);
        }

        private void SetListScope(string mgrName, bool isInScope)
        {
            xmlDataManager xmlMgrSelectionList = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager(mgrName);
            if (xmlMgrSelectionList == null)
            {
                throw new NullReferenceException(string.Format("mgr not found in xmlManagerDictionary called '{0}'. Is the xml in the correct order? Does the mgr_name exist in the config?", mgrName));
            }
            if (xmlMgrSelectionList.getNode(".") == null)
            { return; }
            // in_scope is set on the parent of the manager's current node, marking the whole list
            // the selector works on.
            ObsoleteSetInScopeAttribute(xmlMgrSelectionList.getNode(".").ParentNode, isInScope);
        }
        public bool ObsoleteIsInScope(XmlNode field)
        {
            if (field == null)
                throw new ArgumentNullException("field node is null");
            // A field with no in_scope attribute counts as in scope; only the value "0" means out
            // of scope.
            if (field.Attributes["in_scope"] != null && field.Attributes["in_scope"].Value == "0")
                return false;
            return true;
        }

        private Control getControl(string key)
        {
            Control ctl = (Control)_ctlDictionary[key];
            // there may be a reason why getControl is passed the map throughout all these classes, instead of supplying
            // the constructors with the map - so if ctl == null then the code above may need changing to accomodate that
            if (ctl == null)
            {
                // Fallback: a config field whose data_path contains @name='key' is found, and its
                // control attribute, or its first collaborator's, is used for the lookup.
                XmlNode fnode = _configNode.SelectSingleNode(String.Format(".//field[contains(@data_path, \"@name='{0}'\")]", key));
                if (fnode != null)
                {
                    XmlAttribute ctlAttr = fnode.Attributes["control"];
                    // if control attribute is not set, the field should be a collaborator
                    if (ctlAttr == null)
                    {
                        XmlNode theNode = fnode.SelectSingleNode(".//collaborators/collaborator");
                        if (theNode != null)
                            ctlAttr = theNode.Attributes["control"];
                    }
                    ctl = ((Control)_ctlDictionary[ctlAttr.Value]);
                }
            }
            return ctl;
        }

        public void ObsoleteValidateAndRefreshCollaborator(string collaboratorName, string fieldName, xmlDataManager xmlDataManager)
        {
            // The named field under the given manager is re-validated through formDataChange
            // before the collaborator manager is refreshed.
            XmlNode collaboratorNode = xmlDataManager.getNode(string.Format("field[@name='{0}']", fieldName));
            formDataChange(collaboratorNode);

            xmlDataManager xmlCollabManager = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager(collaboratorName);

            // This is redone as ViewSests check what is selected in
            // xmlCollabManager before performing actions and the page
            // won't reload the extra Jn info as is doesn't think it has changed.
            xmlCollabManager.Refresh();
        }
        public void SetModelAdaptor(ILegacyFrameworkAdaptor frameworkModelAdaptor)
        {
            _validationMgr.SetModelAdaptor(frameworkModelAdaptor);
        }
        /// <summary>
        /// Raised by formDataChange after warnings and tabs are updated, with the document root as
        /// argument.
        /// </summary>
        public event Changed DataChanged;
        public delegate void Changed(XmlNode dataNode);
    }
}
