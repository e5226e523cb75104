using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using DorraBex.Utilities.Logging;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Validation.ValidationStrategy;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Validation
{

	/// <summary> Manages all aspects of validation on a form
	/// 
	/// </summary>
	public class ValidationManager 
	{
		private enum validationState: int {none, grey, red};
		
		private Form form;
		private int type;
		private XmlNode config;
		private XmlNode m_refData;
		private Hashtable controls;

		private Validator validator;
		private Hashtable controlHash;

        private ILegacyFrameworkAdaptor _frameworkModelAdaptor;
        private XmlNode _threadNode;
        
        internal const string MANDATORY_OVERRIDE = "MANDATORY_OVERRIDE";

		public ValidationManager(int type, Form form, XmlNode config, Hashtable controls)
		{
			this.type = type;
			this.form = form;
            this.config = config;
            this.controls = controls;
			this.m_refData = ReferenceDataManager.ReferenceData;

			// Build the appropriate validation class based on the form type
			Initialise();
		}

		private void Initialise()
		{
			if (type > 0)
			{
				switch(type)
				{
					case 1:
						validator = new DorraBex.Offline.Validation.AIPValidation.AIPValidator();
						break;

					case 2:
						validator = new DorraBex.Offline.Validation.FAFValidation.FAFValidator();
						break;

					case 5:
						validator = new DorraBex.Offline.Validation.KFIValidation.KFIValidator();
						break;

					case 6:
						validator = new DorraBex.Offline.Validation.BTLFAFValidation.BTLFAFValidator();
						break;

					default:
						throw new Exception("Invalid form type specified");
				}
			}

			xpathExpressionGetAllFields = DynamicContext.Compile(xPathGetAllFields);
			xPathExpressionFindControlAttribute = DynamicContext.Compile(xPathFindControlAttribute);
			xPathExpressionGetFieldByName = DynamicContext.Compile(xPathGetFieldByName);
		
			controlHash = new Hashtable();
			m_errorMessages = new Hashtable();
           
			SetFormValidation();
		}

		private void SetFormValidation()
		{
			// Applies validation to each control
			// Only applies where there is config information

			if (config.HasChildNodes && controls.Count > 0 )
			{
				int tabIndex = 0;

				// Get a list of all group host controls in advance of the main loop, so that they can be assigned a specific tabindex
				var groupControls = new Dictionary<string, int?>();

			    // The cast assumes every key is a string and every value is a Control; anything
			    // else becomes null and would fail the type checks below.
			    var controlsDictionary=controls.OfType<DictionaryEntry>().ToDictionary(de=>de.Key as string,de=> de.Value as Control);
				foreach(KeyValuePair<string, Control> keyValuePair in controlsDictionary)
				{
					// The GroupBox check uses an exact type match, so subclasses of GroupBox are
					// not treated as hosts unless they also match one of the other checks.
					if (keyValuePair.Value is Panel || keyValuePair.Value.GetType() == typeof(GroupBox) || keyValuePair.Value is INamelessContainer || keyValuePair.Value is UserControl)
					{
						groupControls.Add(keyValuePair.Key, null);
					}
				}

				// Find any and all fields which contain the name of the control we're trying to evaluate.
				foreach(XmlNode fieldNode in XmlUtils.GetXmlNodesEnumerable(config, xpathExpressionGetAllFields))
				{
					string controlName = GetControlNameFromFieldNode(fieldNode);
					if (controlName!=string.Empty) // Don't bother setting tabIndex where there is no control.
					{
						// The controls table is keyed by the control name used in the config, so a
						// name mismatch results in a null here.
						var crtControl = (Control)controls[controlName];
						
						if (crtControl == null)
						{
							// When the control does not exist at all, this indicates that a configuration problem exists.  Log a warning and throw.
							// The most common problem is when the name in the field configuration does not match the control name.
							string errMsg = string.Format("Control not found {0}", controlName);
							Logging.Log.Warn(errMsg);
                            throw new Exception(errMsg);
                        }
                        
                        // Host containers must receive their tab index before the controls inside
                        // them, so the containers come first in the tab sequence.
                        tabIndex=SetTabIndexForHostControls(groupControls, controlName, tabIndex);
                        

						if (fieldNode.Attributes["disable_control_binding"] == null)
						{
							CreateValidationControllerForControl(crtControl, fieldNode);
						}
						
						bool isDisplayOnlyField = IsDisplayOnlyField(fieldNode);
						XmlNodeList containerControlNameNodes = fieldNode.SelectNodes("descendant::collaborator");
						// note - this check has to be here so that the TabIndex will be set
						// only do this if the primary control wasn't included in the list  
						if (containerControlNameNodes.Count > 1) 
						{
							foreach(XmlNode containerControlNameNode in containerControlNameNodes)
							{
								string containerControlName = containerControlNameNode.Attributes["control"].Value;
								Control containerControl = controls[containerControlName] as Control;
								tabIndex = this.SetTabIndex(containerControl, tabIndex, isDisplayOnlyField);
							}
						}
						else
						{
							tabIndex = this.SetTabIndex(crtControl, tabIndex, isDisplayOnlyField);
						}
                        
					}
				}
			}
		}
	
		private bool IsDisplayOnlyField(System.Xml.XmlNode field)
		{
			return field != null && field.Attributes["display_only"] != null && field.Attributes["display_only"].Value == "true";
		}
        
		/// <summary>
		/// CreateValidationControllerForControl
		/// </summary>
		/// <param name="control"></param>
		/// <param name="field"></param>
		private void CreateValidationControllerForControl(System.Windows.Forms.Control control, System.Xml.XmlNode field)
		{
			System.Xml.XmlNode node;

			// Create validation controller and hold validation attributes
			ValidationController controller = new ValidationController(control);

			// Set validation type 
			if (field.Attributes["validation_type"] != null && field.Attributes["validation_type"].Value != string.Empty)
			{
				// Get validation from ref data
				node = m_refData.SelectSingleNode("validation/" + field.Attributes["validation_type"].Value);
				if (node != null)
				{
					SetAttributes(controller.Attributes, node);
				}
				else
				{
					throw new Exception(
						string.Format("Validation type not found in Ref Data ({0})", 
						field.Attributes["validation_type"].Value));
				}
			}

			// Field attributes are applied after the reference-data type, so the field's values
			// win, and defaults only fill whatever is still unset.
			SetAttributes(controller.Attributes, field, true);
			SetControlValidation(control, controller);
		}

		private int SetTabIndexForHostControls(Dictionary<string, int?> groupControls, string controlName, int tabIndex)
		{
			if (groupControls.Count > 0)
			{
				string[] names = controlName.Split('.');
				if (names.Length > 1)
                {
					string hostControlName = string.Empty;
					for (int i = 0; i < names.Length - 1; i++)
					{
						// For the control name "a.b.c", the host candidates are "a" and then
						// "a.b"; the last segment is the control itself.
						hostControlName = string.IsNullOrEmpty(hostControlName) ? names[i] : string.Format("{0}.{1}", hostControlName, names[i]);
						if (groupControls.ContainsKey(hostControlName))
                        {
                            // Each host container is numbered only once, the first time any of its
                            // children is reached.
                            if (!groupControls[hostControlName].HasValue)
                            {
                                int currentTabIndex = tabIndex++;

                                groupControls[hostControlName] = currentTabIndex;
                                var crtGrp = (Control) controls[hostControlName];
                                crtGrp.TabIndex = currentTabIndex;
                            }
						}
					}
				}
			}

			return tabIndex;
		}

		private int SetTabIndex(Control control, int tabIndex, bool isDisplayOnly)
		{
			if (control is ITextControl)
			{
				var textControl = control as ITextControl;
				if (isDisplayOnly)
				{
                    // Tend to ignore display only's in this class.  Don't want to increment the tab index, however, don't want them to be at 0 either.
					textControl.SetTabIndex(1000);
				}
				else
				{
                    // Here, the call to textControl.SetTabIndex sets the tab index for each of the controls within the composite control whilst incrementing the tabindex of the composite control itself.
					tabIndex = textControl.SetTabIndex(tabIndex);
				}
			}
			else
			{
				if (isDisplayOnly)
				{
					control.TabIndex = 1000; // Tend to ignore display only's in this class.  Don't want to increment the tab index, however, don't want them to be at 0 either.
				}
				else
				{
					// A display-only control is fixed at 1000 and does not consume a number; other
					// controls take the current index, which is then increased by one.
					control.TabIndex = tabIndex++;
				}
			}

			return tabIndex;
		}

		/// <summary>
		/// SetControlValidation
		/// </summary>
		/// <param name="control"></param>
		/// <param name="controller"></param>
		private void SetControlValidation(System.Windows.Forms.Control control, ValidationController controller)
		{
			string maxLength;
			
			// ---------------------------------------
			// Setup individual control validation 
			// We generally need to access the control 
			// directly where setting validation 
			if (control is TextBox)
			{
				maxLength = controller.Attributes["max_length"];
				// A max_length that is not an integer is ignored for a TextBox.
				if (!string.IsNullOrEmpty(maxLength))
				{
					if (DorraBex.Utilities.StringUtils.StringIs.Integer(controller.Attributes["max_length"]))
					{
						((TextBox)control).MaxLength = Convert.ToInt32(controller.Attributes["max_length"]);
					}
				}

				// "capitalise" and "cap1stonly" fall to the default case and leave the casing as
				// Normal; they are applied on TextChanged instead.
				if (controller.Attributes["caps_format"] != null)
				{
					switch (controller.Attributes["caps_format"])
					{
						case "upper":
							((TextBox)control).CharacterCasing = CharacterCasing.Upper;
							break;

						case "lower":
							((TextBox)control).CharacterCasing = CharacterCasing.Lower;
							break;

						case "normal":
							((TextBox)control).CharacterCasing = CharacterCasing.Normal;
							break;

						default:
							((TextBox)control).CharacterCasing = CharacterCasing.Normal;
							break;
					}
				}

				control.TextChanged += new System.EventHandler(control_TextChanged);
				control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(control_KeyPress);
			}				
			else if (control is ComboBox)
			{
				((ComboBox) control).DropDownStyle = ComboBoxStyle.DropDownList;				
			}
			else if (control is ISetMaxLength)
			{
				maxLength = controller.Attributes["max_length"];
				if (!string.IsNullOrEmpty(maxLength))
				{
					// A composite control takes a comma list, such as "2,2,4", with one length for
					// each inner part.
					string[] maxLengths = controller.Attributes["max_length"].Split(',');
					int[] len = new int[maxLengths.Length];
					for(int i = 0; i < maxLengths.Length; i++)
					{
						len[i] = Utils.ConvertToInt(maxLengths[i]);
					}
					((ISetMaxLength)control).SetMaxLength(len);
				}
			}

			// Clean up controller attributes
			// A display only field cannot be a warning or problem
			if (controller.Attributes["display_only"] != null && controller.Attributes["display_only"] == "true")
			{
				controller.SetDisplayOnly();
			}
			// A field which is mandatory, but dependant on another being entered cannot be mandatory itself
			else if ((controller.Attributes["required"] != null 
					&& controller.Attributes["required"] == "mandatory") 
					&& (controller.Attributes["related_either"] != null 
					&& controller.Attributes["related_either"] != string.Empty))
			{
				// Need to override this to something other than 'mandatory'
				controller.Attributes["required"] = "optional";
			}

			AddControllerToHash(control, controller);
		}

		private void AddControllerToHash(System.Windows.Forms.Control control, ValidationController controller)
		{
			string key = getKeyFromControl(control, "");
			// The first controller registered under a key is kept, and later duplicates are
			// ignored.
			if(controlHash[key]==null) controlHash.Add(key, controller);
		}

		private ValidationController GetControllerFromHash(string controlName)
		{
			if(controlName != string.Empty)
			{
				return (ValidationController)controlHash[controlName];
			}
			return null;
		}

		private string getKeyFromControl(System.Windows.Forms.Control ctl, string ctlName)
		{
			string key = string.Empty;
			try
			{
				// Keys are built from the innermost control outwards, e.g. "panel1.txtName",
				// stopping at a nameless container or a tab page so that keys match the config
				// names.
				key = (ctlName == "") ? ctl.Name : ctl.Name + "." + ctlName;

				if(!(ctl.Parent is INamelessContainer || ctl.Parent is BriterioTabPageControl)){
					key = getKeyFromControl(ctl.Parent, key);
				}

			} 
			catch (System.NullReferenceException e)
			{
				DorraBex.Utilities.Logging.Logging.Log.Error(e.Message, e);
			}
			return key;
		}

		
		private ValidationController GetControllerFromHash(object sender)
		{
			if(sender is Control)
			{
				string controlName = getKeyFromControl((System.Windows.Forms.Control)sender, "");
				if(controlHash[controlName]!=null)
				{
					return (ValidationController)controlHash[controlName];
				}
			}
			return null;
		}

		private void SetAttributes(ValidationAttributes attributes, System.Xml.XmlNode node)
		{
			SetAttributes(attributes, node, false);
		}

		private void SetAttributes(ValidationAttributes attributes, System.Xml.XmlNode node, bool setDefaults)
		{
			SetAttribute(attributes, node, "required", setDefaults);	
			SetAttribute(attributes, node, "oneof_ref_data", setDefaults);	
			SetAttribute(attributes, node, "match", setDefaults);	
			SetAttribute(attributes, node, "max_length", setDefaults);	
		
			SetAttribute(attributes, node, "min_length", typeof(int), setDefaults);	
			
			SetAttribute(attributes, node, "text_format", setDefaults);	
			SetAttribute(attributes, node, "caps_format", setDefaults);	
			SetAttribute(attributes, node, "allowed_chars", setDefaults);	
			SetAttribute(attributes, node, "mask", setDefaults);	

			SetAttribute(attributes, node, "number_between", setDefaults);	
			SetAttribute(attributes, node, "date_between", setDefaults);	
			SetAttribute(attributes, node, "date_before", setDefaults);	
			SetAttribute(attributes, node, "date_after", setDefaults);	
			SetAttribute(attributes, node, "date_is", setDefaults);	
			SetAttribute(attributes, node, "aged_between", setDefaults);	
			SetAttribute(attributes, node, "aged_minimum_ref", setDefaults);	
			SetAttribute(attributes, node, "aged_maximum_ref", setDefaults);	

			SetAttribute(attributes, node, "related", setDefaults);	
			SetAttribute(attributes, node, "related_either", setDefaults);
			SetAttribute(attributes, node, "dependants", setDefaults);
			
			SetAttribute(attributes, node, "error_message", setDefaults);	
			SetAttribute(attributes, node, "error_message_ref", setDefaults);	
			SetAttribute(attributes, node, "display_only", setDefaults);	

			SetAttribute(attributes, node, "info_message", setDefaults);	
			SetAttribute(attributes, node, "info_message_ref", setDefaults);	
			SetAttribute(attributes, node, "info_message_cond", setDefaults);
			SetAttribute(attributes, node, "disable_legacy_validation", setDefaults);
		}
		
		private void SetAttribute(ValidationAttributes attributes, System.Xml.XmlNode node, string name, bool setDefaults)
		{
			SetAttribute(attributes, node, name, typeof(string), setDefaults);
		}

		private void SetAttribute(ValidationAttributes attributes, System.Xml.XmlNode node, string name, System.Type type, bool setDefaults)
		{
			if (node != null && name != string.Empty)
			{	
				// Set from node if present
				if (node.Attributes[name] != null && node.Attributes[name].Value != string.Empty)	
				{
					string value = node.Attributes[name].Value;

					// We have specified an attribute with type string
					if (type == typeof(string))
					{
						attributes[name] = value;
					}
					else if (type == typeof(int))
					{
						// If the attribute is supposed to be int type, ensure that it is an INT and if so, assign it, else, leave it black
						if (DorraBex.Utilities.StringUtils.StringIs.Integer(value))
						{
							attributes[name] = value;
						}
					}
				}			
			
				// If specified true then set from defaults
				if (setDefaults && attributes[name] == null)	
				{
					node = m_refData.SelectSingleNode("validation/defaults");
					if (node != null)
					{
						if (node.Attributes[name] != null)
						{
							attributes[name] = node.Attributes[name].Value;
						}
					}
				}

				// Reference-data substitution runs before unescaping, so "&amp" sequences are
				// still present while ParseFormFromRefData reads the value.
				ParseFormFromRefData(attributes, name);
				ReplaceEscapedChars(attributes, name);
			}
		}

		private void ParseFormFromRefData(ValidationAttributes attributes, string key)
		{
			if (attributes[key] != null && attributes[key] != string.Empty)
			{
				attributes[key] = ReferenceDataManager.ParseFormFromRefData(attributes[key]);
			}
		}

		private void ReplaceEscapedChars(ValidationAttributes attributes, string key)
		{
			if (attributes[key] != null && attributes[key] != string.Empty)
			{
				attributes[key] = attributes[key].Replace(@"&amp", @"&");
			}
		}

		private int _dataChangeToken;
        
        public void formDataChange(int dataChgToken, XmlNode nodeData)
		{
			_dataChangeToken = dataChgToken;
            
            if (nodeData != null)
            {
                dataChange(nodeData);
            }
		}
        
        private void dataChange(XmlNode nodeData)
		{
			string controlName = string.Empty ;

			try
			{
				// A value of "{null}" marks a cleared field, and no validation runs for it.
				if (nodeData.InnerText == "{null}") return ;

                var dataNode = nodeData.SelectSingleNode("self::field|parent::field");
				if (dataNode != null)
                {
					string fieldName = XmlUtils.GetAttribute(dataNode, "name");
					XmlNode fieldNode = GetConfigNodeUsingFieldName(fieldName);
					if (fieldNode != null)
                    {
						controlName = GetControlNameFromFieldNode(fieldNode);
						ValidationController controller = GetControllerFromHash(controlName);
						if(controller != null)
						{
							// So that we can set each validation controller to the newest corresponding Data node, we want to give it a 
							// reference each time it changes...

							controller.setDataNode(nodeData);
                            
                            // Validation always restarts from the root of the data document, not
                            // from the changed node.
                            _threadNode = nodeData.SelectSingleNode("/data");
                            
							ValidateForm(_threadNode);
						}
					}
				}
			}
			catch (Exception e)
			{
				DorraBex.Utilities.Logging.Logging.Log.Error(e.Message, e);
			}
		}

		private XmlNode GetConfigNodeUsingFieldName(string name)
		{
			// The name is placed directly inside the XPath, so a name containing a quote would
			// make the query invalid.
			XmlNode fieldNode  = config.SelectSingleNode(".//field[@name='" + name + "']");
			if (fieldNode == null) //  Test to see if the configNode is represented by a composite control. e.g. '../customers/forename'
			{
				// Composite controls are configured with data_path values that contain @name='x',
				// so they are matched through data_path when the field name itself is not found.
				fieldNode = config.SelectSingleNode(string.Format(".//field[contains(@data_path, \"@name='{0}'\")]", name));
			}

			return fieldNode;
		}

		#region Validation Event Handlers
		private void control_TextChanged(object sender, System.EventArgs e)
		{
			var controller = GetControllerFromHash(sender);

			if (controller != null) // Not all controls may have a controller at this stage.
			{
				// A mask takes precedence over allowed_chars, text_format and caps_format.
				if (controller.Attributes["mask"] != null && controller.Attributes["mask"] != string.Empty)
				{
					KeyHandler.HandleMaskTextChanged(controller.Attributes["mask"], sender, e);
				}
				else
				{
					string allowedChars = "";
					if (controller.Attributes["allowed_chars"] != null && controller.Attributes["allowed_chars"] != string.Empty)
					{
						allowedChars = controller.Attributes["allowed_chars"];
					}

					switch (controller.Attributes["text_format"])
					{
						case "numeric":
							KeyHandler.HandleTextChanged(allowedChars, false, true, sender, e);
							break;
						case "alpha":
							KeyHandler.HandleTextChanged(allowedChars, true, false, sender, e);
							break;

						case "alphanumeric":
							KeyHandler.HandleTextChanged(allowedChars, true, true, sender, e);
							break;

						// "all" and any unknown format accept the text unchanged.
						case "all":
							break;
					}

					if (controller.Attributes["caps_format"] == "capitalise")
					{
						KeyHandler.CapitaliseText(sender, e);
					}
					else if (controller.Attributes["caps_format"] == "cap1stonly")
					{
						KeyHandler.CapitaliseFirstCharOnly(sender, e);
					}
				}
			}
		}

		private void control_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			var controller = GetControllerFromHash(sender);

			if (controller != null) // Not all controls may have a controller at this stage.
			{
				if (controller.Attributes["mask"] != null && controller.Attributes["mask"] != string.Empty)
				{
					KeyHandler.HandleMaskKeyPress(controller.Attributes["mask"], sender, e);
				}
				else
				{
					string allowedChars = "";
					if (controller.Attributes["allowed_chars"] != null && controller.Attributes["allowed_chars"] != string.Empty)
					{
						allowedChars = controller.Attributes["allowed_chars"];
					}

					switch (controller.Attributes["text_format"])
					{
						case "numeric":
							KeyHandler.HandleNumericOnlyKeyPress(allowedChars, sender, e);
							break;

						case "alpha":
							KeyHandler.HandleAlphaOnlyKeyPress(allowedChars, sender, e);
							break;

						case "alphanumeric":
							KeyHandler.HandleAlphaNumericKeyPress(allowedChars, sender, e);
							break;
					}
				}
			}
		}
		#endregion

		private void CheckRelated(ValidationController controller, FieldValidationStrategy fieldValidationStategy)
		{
			string value;
			string errorMsg;

			// Loop through the related attribute
			if (controller.Attributes["related"] != null && controller.Attributes["related"] != string.Empty)
			{
				bool bFound = false;
				// The list starts with the source controller so that its own value counts toward
				// "any related value is present".
				ArrayList relatedList = new ArrayList{controller};
				

                // This method will add to the related list the controllers of all these fields which correspond with the control itself.
                // For example, where the dataPath (control.getRelatedFieldConfigNode(control)) is "ancestor::customer/mortgage[@name=4]/deal[@name=5]" and the config name of the field is IncomeType and if the field attribute "related" was valued 'Amount'
                // then were are looking for the Amount data field on the same node as the IncomeType field in the config xml: ancestor::customer/mortgage[@name=4]/deal[@name=5]/income[@name = 10]/Amount
                // Save all the controllers for each of these fields so that we can propogate the state accordingly.
				foreach(string item in controller.Attributes["related"].Split(','))
				{
                    // Find the appropriate data node using the control.getRelatedFieldConfigNode(control) path in the data tree using the field attribute related to the field on our current form. 
                    // e.g. ancestor::customer/mortgage[@name=4]/deal[@name=5]/income[@name = 10]/Amount
					XmlNode relatedNode = controller.getRelatedFieldNode(item);   // this gets us the related data node corresponding with our current node and the current form field with name "item".
                    if (relatedNode != null)
                    {
                        // Find the appropriate config node for this data node on the form by finding the 'name' attribute of the parent field of the node.
                        XmlNode node = relatedNode.SelectSingleNode("self::field|parent::field");
                        string nodeName = XmlUtils.GetAttribute(node, "name");
                        XmlNode configNode = this.GetConfigNodeUsingFieldName(nodeName);
                        string controlName = GetControlNameFromFieldNode(configNode);
                        if (controlName != string.Empty)
                        {
                            ValidationController relatedController = GetControllerFromHash(controlName);

                            if (relatedController != null)
                            {
                                // We don't want to validate fields which are not in scope.  For example, we don't want to validate the employment type field on the data screen,
                                // if we're on the applicant tab and there is no employment record in the data.
                                if (node is XmlAttribute || node.Attributes["in_scope"] == null || node.Attributes["in_scope"].Value != "0")
                                {
                                    // We wish to reset each related controller to the set of related data we've now found.  This prevents reversion to invalid old related data states.
                                    relatedController.setDataNode(relatedNode); // Important that we do this before the value is obtatined in the next statement.

                                    // Add the newly set up relatedController to the relatedList.
                                    relatedList.Add(relatedController);
                                }
                            }
                            else
                            {
                                DorraBex.Utilities.Logging.Logging.Log.DebugFormat("Cannot find related controller - {0}", controlName);
                            }
                        }
                    }
                    else
                    {
                        DorraBex.Utilities.Logging.Logging.Log.DebugFormat("Error finding data node for related field - {0}", item);
                    }
				}
				
				// Do we have at least one value of the related set ?
				// Loop through all the controllers we have saved, to see if any of them have a value
				value = "";
				foreach(ValidationController relatedController in relatedList)
				{
                    // If the final value returned is null, then controller.getValue returns an empty string.
                    value = relatedController.GetValue();
                    
                    // If we have found a related control which has changed and has a value.
					if(value != string.Empty && !xmlData.isNull(value))
					{
						bFound = true;
						break;
					}
				}

				// We have found at least one populated value so create correct error level for each field
				// in the related set
				foreach(ValidationController relatedController in relatedList)
                {
                    // Once any value in the set is present, filled members are validated and empty
                    // members become problems.
                    if (bFound)
                    {
                        value = relatedController.GetValue();
                        if (value.Length > 0 && !xmlData.isNull(value)) // Do not display the Warning for a control where the value is null.
                        {
                            if (!fieldValidationStategy.IsFieldValid(relatedController))
                            {
                                // Stipulate validation for other related fields
                                errorMsg = GetErrorMessageForAttributes(relatedController.Attributes);
                                relatedController.SetValidation(errorLevel.PROBLEM, errorMsg, _dataChangeToken);
                            }
                            else
                            {
                                relatedController.SetValidation(errorLevel.MANDATORY, string.Empty, _dataChangeToken);
                            }
                        }
                        else
                        {
                            // Stipulate validation for other related fields
                            errorMsg = GetErrorMessageForAttributes(relatedController.Attributes);
                            relatedController.SetValidation(errorLevel.PROBLEM, errorMsg, _dataChangeToken);
                        }
                    }
                    else
                    {
                        // Set all but this one to mandatory
                        relatedController.SetValidation(errorLevel.NONE, "", _dataChangeToken);
                    }
				}
			}

			// Loop though the related_either attribute
			if (controller.Attributes["related_either"] != null && controller.Attributes["related_either"] != string.Empty)
			{
				bool bFound = false;
				ArrayList relatedList = new ArrayList();
				relatedList.Add(controller);

				XmlNode fieldNode = null;
				string fieldName = "";

				foreach(string item in controller.Attributes["related_either"].Split(','))
				{
					fieldNode = controller.getRelatedFieldNode(item);
                    if (fieldNode == null)
                    {
                        Logging.Log.DebugFormat("Error finding data node for related field - {0}", item);
                        continue;
                    }

                    fieldName = XmlUtils.GetAttribute(fieldNode, "name");
					string controlName = null;

					// Only controls found through data_path are considered here, unlike
					// GetConfigNodeUsingFieldName, which tries @name first.
					XmlNode formFieldConfigNode = config.SelectSingleNode(string.Format(".//field[contains(@data_path, \"@name='{0}'\")]", fieldName));
					if (formFieldConfigNode != null)
					{
						XmlAttribute controlAttribute = formFieldConfigNode.Attributes["control"];
						if (controlAttribute != null)
						{
							controlName = controlAttribute.Value;
						}
					}

					
					if (!string.IsNullOrEmpty(controlName))
                    {
						var controllerFromHash = GetControllerFromHash(controlName);
						if (controllerFromHash != null)
						{
                            // Forces a resetting of the controller's data node to the newly found data node.  This prevents reversion to the old state.  This is important to 
                            // whether or not a related NONE field will have an error applied later in this function, so this must stay!
                            controllerFromHash.setDataNode(fieldNode);

                            // Add all the controllers for all the related_either fields of the specified "control" in the field into one list so that we can work with all of them together.
                            relatedList.Add(controllerFromHash);
						} 
					}
				}

				// Do we have at least one value of the related set ?
				bool bFirstValidation = true; // As soon as we have one value the result should be that there should be no errors on any of the wider related set.  bFirstValidation (first validation attempt for the set of fields) enforces this.
				// bFirstValidation stays true only when every member of the set is empty.
				foreach(ValidationController relatedController in relatedList)
				{
					value = relatedController.GetValue();
					if(!xmlData.IsNullOrEmpty(value)) 
					{
						bFound = true;
						bFirstValidation = false;
					}
				}

				// We have found at least one populated value so create correct error level for each field
				// in the related set
				value = "";
				foreach(ValidationController relatedController in relatedList)
				{
					validationState relatedValidationState = validationState.grey;
					// With at least one value in the set, empty members become none and filled
					// members are red only if they are invalid. When the whole set is empty, every
					// member is red, so the grey default is never kept.
					if (!bFirstValidation) 
					{
						value = relatedController.GetValue();
						if(xmlData.IsNullOrEmpty(value)) // This one has not been set.
						{
							if (bFound) // Has at least one value been entered in the related_either set ?
							{
								relatedValidationState = validationState.none; // Related to null - no worries!
							}
							else
							{
								relatedValidationState = validationState.red; // Not related to null...
							}
						}
						else
						{
							if(!fieldValidationStategy.IsFieldValid(relatedController))  relatedValidationState = validationState.red;
						}
					}
					else // None of the related_either set has a value.
					{
						relatedValidationState = validationState.red;
					}
					switch(relatedValidationState)
					{
						case validationState.none:
							relatedController.SetValidation(errorLevel.NONE, string.Empty, _dataChangeToken);
							break;

						case validationState.grey:
							relatedController.SetValidation(errorLevel.MANDATORY, string.Empty, _dataChangeToken);
							break;

						case validationState.red:

							errorMsg = GetErrorMessageForAttributes(relatedController.Attributes);
							relatedController.SetValidation(errorLevel.PROBLEM, errorMsg, _dataChangeToken);
							break;
					}
				}
			}		
		
			// Here we only check the dependent on the basis of itself populated or not
			// Dependants are then checked independent of any related fields
			// - i.e., turns out are related if populated, you could be required to 
			// stipulate another field even before the related stuff above
			if (controller.Attributes["dependants"] != null && controller.Attributes["dependants"] != string.Empty)
			{
				bool bFound = false;
				ArrayList dependantList = new ArrayList();

				// Loop through dependants populating dependantList
				foreach(string item in controller.Attributes["dependants"].Split(','))
				{
					XmlNode configNode = XmlUtils.GetXmlNode(config, xPathExpressionGetFieldByName, new string[,] { { "name", item } });
                    string controlName = GetControlNameFromFieldNode(configNode);
					if(configNode != null && controlName != string.Empty)
					{
						ValidationController dependantController = GetControllerFromHash(controlName);

						if(dependantController != null)
						{
							dependantList.Add(dependantController);
						}
					}

					// bFound depends only on this controller's own value, not on any dependant.
					if(controller.GetValue() != string.Empty)
					{
						bFound = true;
					}

					// If need be stipulate an error on source controller
					foreach(ValidationController dependantController in dependantList)
					{
						if(bFound)
						{
							if(!fieldValidationStategy.IsFieldValid(dependantController))
							{
								// Stipulate validation for other related fields
								errorMsg = GetErrorMessageForAttributes(dependantController.Attributes);
								controller.SetValidation(errorLevel.PROBLEM, errorMsg, _dataChangeToken);
								break;
							}
							else
							{
								controller.SetValidation(errorLevel.MANDATORY, string.Empty, _dataChangeToken);
	                        }
						}
						else
						{
							controller.SetValidation(errorLevel.NONE, string.Empty, _dataChangeToken);
	                    }
					}
				}
			}		
		}

        #region Form Validation
		public Hashtable ValidateForm(int dataChgToken, XmlNode dataNode)
		{
			_dataChangeToken = dataChgToken;
			return ValidateForm(dataNode);
		}

		private Hashtable ValidateForm(XmlNode dataNode)
		{
			Hashtable results = new Hashtable();
            if (dataNode == null)
            {
                return results;
            }

		    // A fresh instance of the same validator type is built on every pass, so values
		    // populated by an earlier pass never leak into this one.
		    validator = (Validator) Activator.CreateInstance(validator.GetType());

		    // Note: Validation Manager (with the data xml) and the DorraBex.Offline.Validation classes are pretty closely coupled
		    // as the classes in the offline project share the same object structure and property names as the data.
		    PopulateValidator(config, dataNode, validator);

		    Hashtable dataToValidate = Validate(validator);

            // Check each data node corresponds with a form node so that we know every field has been checked.
		    ValidateNode(config, dataNode, dataToValidate,results, string.Empty);
		   
			return results; 
		}

        private bool ValidateNode(XmlNode currentConfig, XmlNode currentData, Hashtable validatorResult, Hashtable results, string prefix)
        {
            bool allValid = true;
            string xpath="child::*"; // Set up for all the children of the current node.
            var childrenXpathExpression = DynamicContext.Compile(xpath);
            try
            {
                foreach (XmlNode node in XmlUtils.GetXmlNodesEnumerable(currentConfig, childrenXpathExpression))
                {

                    var nodeValidationStategy = GetFieldValidationStrategy(node);
                    bool valid = true;

                    string validation_object = XmlUtils.GetAttribute(node, "validation_object");

                    string name = XmlUtils.GetAttribute(node, "name");
                    string dataPath = XmlUtils.GetAttribute(node, "data_path");

                    string qualifiedName = prefix + validation_object;
                    bool mandatoryOverride = false;

                    if (!string.IsNullOrEmpty(validation_object))
                    {
                        if (validatorResult[validation_object] is bool && (bool)validatorResult[validation_object] == true)
                        {
                            // Validation for this node is true, so skip checking this node
                            // If validation is false, we continue with
                            // - we now check for non-null error messages
                            // - an empty string means no validation problem for the property
                            // - an MANDATORY_OVERRIDE error message mean that current
                            //   field's validation is satisfied (no warning message to display)
                            //   but one of the child fields has thrown a warning
                            // - this current field is forced to mandatory
                            continue;
                        }
                        else if (validatorResult[validation_object] is string && (string)validatorResult[validation_object] != string.Empty && (string)validatorResult[validation_object] != MANDATORY_OVERRIDE)
                        {
                            // Validation for the current field has thrown an error message of a 
                            // child control/field, and we want to show a message
                            valid = false;
                        }
                        else if (validatorResult[validation_object] is string[] && ((string[])validatorResult[validation_object]).Length > 0)
                        {
                            // Validation for the current field has thrown an error message of a 
                            // child control/field, and we want to show an expanded message
                            valid = false;
                        }
                        // check prefixed name
                        else if (!string.IsNullOrEmpty(prefix))
                        {
                            // Validation for the child fields/controls have thrown an
                            // error message and this named field causes the display of a warning.
                            if (validatorResult[qualifiedName] is string && (string)validatorResult[qualifiedName] != string.Empty && (string)validatorResult[qualifiedName] != MANDATORY_OVERRIDE)
                            {
                                valid = false;
                            }
                            // Validation for the child fields/controls have thrown an
                            // error message and this named field causes the display of
                            // an expanded warning message.
                            if (validatorResult[qualifiedName] is string[] && ((string[])validatorResult[qualifiedName]).Length > 0)
                            {
                                valid = false;
                            }
                        }


                    }

                    XmlNode newData = currentData;
                    if (!string.IsNullOrEmpty(dataPath))
                    {
                        // newData can become null here when data_path matches nothing; the "field"
                        // branch below throws in that case, but only while the field is still
                        // valid.
                        newData = currentData.SelectSingleNode(dataPath);
                    }

                    // If just a standard node then run recursively this function on each child node
                    if (node.Name == "cx_selector")
                    {
                        int i = 0;
                        // Each repeated data item gets an indexed name such as "Incomes[0]" or
                        // "Incomes[1]", matching the prefixes that Validate builds for ArrayList
                        // members, so results and validator keys line up.
                        foreach (XmlNode item in currentData.SelectNodes(dataPath))
                        {
                            string item_validation_object = XmlUtils.GetAttribute(node, "validation_object");
                            if (!string.IsNullOrEmpty(item_validation_object))
                            {
                                name = prefix + item_validation_object + "[" + i + "]";
                                validation_object = item_validation_object + "[" + i + "]";

                                if (validatorResult[validation_object] is bool && (bool)validatorResult[validation_object] == true)
                                {
                                    // Validation for this node is true, so skip checking this node
                                    // If validation is false, we continue with
                                    // - we now check for non-null error messages
                                    // - an empty string means no validation problem for the property
                                    // - an MANDATORY_OVERRIDE error message mean that current
                                    //   field's validation is satisfied (no warning message to display)
                                    //   but one of the child fields has thrown a warning
                                    // - this current field is forced to mandatory
                                    results.Add(name, true);
                                }
                                else if (valid && ValidateNode(node, item, validatorResult, results, name + "."))
                                {
                                    results.Add(name, true);
                                }
                                else
                                {
                                    results.Add(name, false);
                                    allValid = false;
                                }
                            }
                            else
                            {
                                Logging.Log.DebugFormat("validation_object attribute not found for item '{0}' of data '{1}'", i, dataPath);
                            }
                            i++;
                        }

                        continue;
                    }

                    switch (node.Name)
                    {
                        case "maintab":
                        case "tab":

                            if (ValidateNode(node, newData, validatorResult, results, prefix))
                            {
                                Utils.AddToHash(results, prefix + name, true);
                            }
                            else
                            {
                                Utils.AddToHash(results, prefix + name, false);
                                allValid = false;
                            }

                            break;

                        case "field":

                            if (valid)
                            {
                                if (newData == null)
                                {
                                    throw new InvalidOperationException("newData for field '" + node.OuterXml + "' is null which probably means the data xpath in the config does not match the field in the data element. Check config xml (e.g. AIPConfig.xml) to confirm that the xpath in the data_path attribute matches the xpath for the element in the data block.");
                                }
                                
                                // Have to determine the framework model xpath from the dataNode that refers to the current field
                                string modelXPath = newData.GetModelXPath();
                                string frameworkError = _frameworkModelAdaptor.GetError(modelXPath); 
                                if (!string.IsNullOrEmpty(frameworkError))
                                {
                                    // A qualifiedName that is empty or ends in "." means the field
                                    // has no validation_object of its own, so the framework error
                                    // would have nowhere to be stored.
                                    if (qualifiedName.EndsWith(".") || string.IsNullOrEmpty(qualifiedName))
                                    {
                                        throw new InvalidOperationException("The qualifiedName ends with a full-stop which indiciates that you need to add a validation_object attribute to your <field/> and the corresponding property on the validation object. The model path is '"+modelXPath+"'");
                                    }
                                    
                                    // Storing the error as {"MESSAGE", text} makes the display
                                    // code below use the text verbatim instead of treating it as a
                                    // reference-data key.
                                    Utils.AddToHash(validatorResult, qualifiedName, new string[]{"MESSAGE", frameworkError});
                                    valid = false;
                                }
                            }
                            string controlName = GetControlNameFromFieldNode(node);

                            ValidationController controller = GetControllerFromHash(controlName);
                            if (controller != null)
                            {
                                string errorMsg = "";
                                errorLevel errorLvl = errorLevel.NONE;

                                // The controller must point at this pass's data node before
                                // IsFieldValid reads its value; otherwise it would validate a
                                // stale node.
                                controller.setDataNode(newData);


                                bool isValid = valid && nodeValidationStategy.IsFieldValid(controller);
                                if (!isValid)
                                {
                                    if (validatorResult[qualifiedName] is string && (string)validatorResult[qualifiedName] != string.Empty && (string)validatorResult[qualifiedName] != MANDATORY_OVERRIDE)
                                    {
                                        errorMsg = "Warning: " + ReferenceDataManager.GetErrorMessage((string)validatorResult[qualifiedName]);
                                    }
                                    else if (validatorResult[qualifiedName] is string[] && ((string[])validatorResult[qualifiedName]).Length > 0)
                                    {
                                        string[] refSplit = (string[])validatorResult[qualifiedName];
                                        string refKey = refSplit[0];
                                        if (refKey == "MESSAGE")
                                        {
                                            errorMsg = refSplit[1];
                                        }
                                        else
                                        {
                                            errorMsg = "Warning: " + ReferenceDataManager.GetErrorMessage(refKey);
                                            // The first element is the reference key, and the
                                            // remaining elements are the format arguments. For
                                            // {"KEY", "18", "75"}, the message is formatted with
                                            // "18" and "75".
                                            object[] parameters = LooseFirstElement((string[])validatorResult[qualifiedName]);
                                            errorMsg = string.Format(errorMsg, parameters);
                                        }

                                    }
                                    else
                                    {
                                        errorMsg = "Warning: " + GetErrorMessageForAttributes(controller.Attributes);
                                    }

                                    errorLvl = errorLevel.PROBLEM;
                                    allValid = false;
                                }
                                else
                                {
                                    // A valid field still shows as mandatory when its validator
                                    // entry, plain or prefixed, equals MANDATORY_OVERRIDE.
                                    mandatoryOverride = ((validatorResult[validation_object] as string) == MANDATORY_OVERRIDE) || ((validatorResult[qualifiedName] as string) == MANDATORY_OVERRIDE);
                                }

                                controller.SetValidation(errorLvl, errorMsg, _dataChangeToken, mandatoryOverride);
                                if (controller.InScope)
                                {
                                    // Related, related_either and dependant rules run only after
                                    // this field's own state is set, because they may overwrite
                                    // it.
                                    CheckRelated(controller, nodeValidationStategy);
                                }
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the walk is logged and swallowed, so a bad config node stops
                // the rest of this level but never the caller.
                if (Debugger.IsAttached)
                    Debugger.Break();

                Logging.Log.Error(ex.Message, ex);
            }


            return allValid;
        }

        private void PopulateValidator(XmlNode currentConfig, XmlNode currentData, object validator)
        {
            string childrenXpath = "child::*";
            var childrenXpathExpression = DynamicContext.Compile(childrenXpath);
            // Set up for all the children of the current node.
            foreach (XmlNode node in XmlUtils.GetXmlNodesEnumerable(currentConfig, childrenXpathExpression))
            {
                string validationObjectAttr = XmlUtils.GetAttribute(node, "validation_object");
                if (validationObjectAttr != string.Empty)
                {
                    PropertyInfo pi;
                    object lastValidator = validator;
                    
                    // For a dotted path such as "Client.Identification.Number", the loop walks or
                    // creates each intermediate object, and the last segment is then resolved as
                    // the property below.
                    if (validationObjectAttr.IndexOf(@".") > 0)
                    {
                        while (validationObjectAttr.IndexOf(@".") > 0)
                        {
                            try
                            {
                                string currentValidatorName = validationObjectAttr.Substring(0, validationObjectAttr.IndexOf(@"."));

                                // check to see if the validator object itself has the property given in currentValidatorName
                                pi = null;
                                foreach (PropertyInfo property in validator.GetType().GetProperties())
                                {
                                    if (property.Name == currentValidatorName)
                                    {
                                        pi = property;
                                        break;
                                    }
                                }
                                if (pi != null)
                                {
                                    // get the property value or create an instance of the object
                                    // ( the latter allows us NOT to define empty objects aka Client.Identification  )
                                    if (pi.GetValue(validator, null) == null)
                                    {
                                        // A missing intermediate object is created rather than
                                        // read, and is assigned back to its parent property
                                        // where that property is writable.
                                        object newIntermediate = Activator.CreateInstance(pi.PropertyType);
                                        if (pi.CanWrite)
                                        {
                                            pi.SetValue(validator, newIntermediate, null);
                                        }
                                        validator = newIntermediate;
                                    }
                                    else
                                    {
                                        validator = pi.GetValue(validator, null);
                                    }
                                }
                                else
                                {
                                    // An unknown intermediate name stops the walk, and the
                                    // remaining dotted text is then looked up as a single property
                                    // name, which normally fails and throws below.
                                    break;
                                }
                                validationObjectAttr = validationObjectAttr.Substring(validationObjectAttr.IndexOf(@".") + 1);
                            }
                            catch (Exception ex)
                            {
                                Logging.Log.Error(ex.Message, ex);
                                break;
                            }
                        }
                    }
                    try
                    {
                        pi = validator.GetType().GetProperty(validationObjectAttr);
                    }
                    catch (Exception ex)
                    {
                        Logging.Log.Error(ex.Message, ex);
                        continue;
                    }

                    if (pi != null && pi.CanWrite)
                    {
                        // Most common use is a string property
                        // - overriding data retrived from another object (i.e. performs a lookup)
                        // - using the config node data_path attribute are the source of the xpath look upchain
                        if (pi.PropertyType == typeof(string))
                        {
                            pi.SetValue(validator, GetDataFromField(currentData, node), null);
                        }
                        // ArrayList type - we will perform handling on attributes defining the type
                        // of the list container type
                        else if (pi.PropertyType == typeof(ArrayList))
                        {
                            // The second lookup also includes non-public properties, so the
                            // ValidatorType attribute can be read from either kind of declaration.
                            PropertyInfo t = validator.GetType().GetProperty(validationObjectAttr, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                            if (t != null && t.IsDefined(typeof(ValidatorType), true))
                            {
                                ValidatorType customAttribute = (ValidatorType)t.GetCustomAttributes(typeof(ValidatorType), true)[0];

                                string dataPath = XmlUtils.GetAttribute(node, "data_path");
                                foreach (XmlNode item in currentData.SelectNodes(dataPath))
                                {
                                    object newValidator = Activator.CreateInstance(customAttribute.MyType);

                                    // We do not want to validate fields that are not in scope, for example,
                                    // if site management have created employment records under the corporate
                                    // applicant and the main page has non-employed worker selected (owner / retired)
                                    if (item.Attributes["in_scope"] == null || item.Attributes["in_scope"].Value == "1")
                                    {
                                        PopulateValidator(node, item, newValidator);
                                        ((ArrayList)pi.GetValue(validator, null)).Add(newValidator);

                                    }
                                }
                            }
                        }
                        else
                        {
                            object newValidator;
                            if (pi.GetValue(validator, null) == null)
                            {
                                newValidator = Activator.CreateInstance(pi.PropertyType);
                            }
                            else
                            {
                                newValidator = pi.GetValue(validator, null);
                            }
                            
                            string dataPath = XmlUtils.GetAttribute(node, "data_path");
                            if (dataPath != string.Empty && currentData.SelectNodes(dataPath).Count > 0)
                            {
                                XmlNode currentNode = currentData.SelectSingleNode(dataPath);
                                PopulateValidator(node, currentNode, newValidator);
                            }
                            else
                            {
                                PopulateValidator(node, currentData, newValidator);
                            }

                            pi.SetValue(validator, newValidator, null);
                        }
                    }
                    else
                    {
                        Logging.Log.DebugFormat("ValidationManager.PopulateValidator({0}, {1}), {2} does not exist for object {3}", currentConfig.Name, currentData.Name, validationObjectAttr, validator.GetType().ToString());
                        throw new Exception(string.Format("'{0}' does not exist for object {1}. Please check that the validation_object defined in the form config is correct and corresponds with a member on the validator object ( ValidationManager.Initialise() determines the root of the validator object hierarchy and one in that hierarchy must have a member matching the validation_object and decorated with the ValidationTypeAttribute() type.)", validationObjectAttr, validator));
                    }
                    // validator is reassigned during the dotted-path walk, so it is reset here
                    // before the next config node is handled.
                    validator = lastValidator; // Restore validator to refer to the instantiated validator (not the array list).  The validator which is used recursively is set above.
                }
                else if (node.HasChildNodes)
                {
                    // Not a validation object so run populate workds on the child nodes
                    // with assumption that there is relevant config for one of the child nodes
                    PopulateValidator(node, currentData, validator);
                }
            }
        }

        private Hashtable Validate(object validator)
        {
            Hashtable validation_results = new Hashtable();
            Validate(validator, validation_results, string.Empty);

            return validation_results;
        }

        private void Validate(object validator, Hashtable results, string prefix)
        {
            if (validator == null)
                return;
            
            MemberInfo[] members = validator.GetType().GetMembers();
            foreach (MemberInfo member in members)
            {
                if (member.IsDefined(typeof(CustomValidation), true))
                {
                    // All methods
                    MethodInfo t = member as MethodInfo;

                    // Methods marked CustomValidation are called by parameter count: 3 for
                    // (results, refData, prefix), 2 for (results, refData), and 1 for (results).
                    // Any other count throws.
                    if (t.GetParameters().Length == 3) // VALIDATE
                    {
                        t.Invoke(validator, new object[] { results, m_refData, prefix });
                    }
                    else if (t.GetParameters().Length == 2) // VALIDATE
                    {
                        t.Invoke(validator, new object[] { results, m_refData });
                    }
                    else if (t.GetParameters().Length == 1) // NO VALIDATE
                    {
                        t.Invoke(validator, new object[] { results });
                    }
                    else
                    {
                        Logging.Log.DebugFormat("{0}{1} is not valid", prefix, t.Name);
                        throw new Exception(string.Format("Validation problem (method {0} is incorrect)", t.Name));
                    }
                }
                else if (member.IsDefined(typeof(ValidatorType), true))
                {
                    PropertyInfo t = member as PropertyInfo;
                    if (t != null)
                    {
                        string thisPrefix = prefix + t.Name + ".";

                        if (t.PropertyType == typeof(ArrayList))
                        {
                            // It is possible that the validator does not have the arraylists instantiated.
                            if (t.GetValue(validator, null) != null)
                            {
                                for (int i = 0; i < ((ArrayList)t.GetValue(validator, null)).Count; i++)
                                {
                                    // The prefix "Incomes." becomes "Incomes[0].", which matches
                                    // the indexed names used by ValidateNode for cx_selector
                                    // items.
                                    Validate(((ArrayList)t.GetValue(validator, null))[i], results, thisPrefix.Substring(0, thisPrefix.Length - 1) + "[" + i + "].");
                                }
                            }
                        }
                        else if (t.IsDefined(typeof(ValidatorType), true))
                        {
                            Validate(t.GetValue(validator, null), results, thisPrefix);
                        }
                    }
                }
            }
        }

        private string ReplaceDate(string date)
        {
            if(date != string.Empty){
                switch( date )
                {
                    case "today":
                        DateTime today = System.DateTime.Now;
                        date = today.ToString("dd/MM/yyyy");
                        break;
                    case "tomorrow":
                        DateTime tomorrow = System.DateTime.Now;
                        tomorrow = tomorrow.AddDays(1);
                        date = tomorrow.ToString("dd/MM/yyyy");
                        break;
                    case "yesterday":
                        DateTime yesterday = System.DateTime.Now;
                        yesterday = yesterday.AddDays(-1);
                        date = yesterday.ToString("dd/MM/yyyy");
                        break;
                    case "oneYearAgo":
                        DateTime oneYearAgo = System.DateTime.Now;
                        oneYearAgo = oneYearAgo.AddYears(-1);
                        date = oneYearAgo.ToString("dd/MM/yyyy");
                        break;
                    case "sixYearsAgo":
                        DateTime sixYearsAgo = System.DateTime.Now;
                        sixYearsAgo = sixYearsAgo.AddYears(-6);
                        date = sixYearsAgo.ToString("dd/MM/yyyy");
                        break;
                }
            }
            return date;
        }

        private string GetControlNameFromFieldNode(XmlNode field)
        {
            if (field != null)
            {
                try
                {
                    // This node doesn't have name, so try its descendant
                    XmlNodesEnumerable enumerator = XmlUtils.GetXmlNodesEnumerable(field, xPathExpressionFindControlAttribute);

                    var controlAttributeValue = enumerator.ToArray();  
                    if (controlAttributeValue.Length>0)
                    {
                        return controlAttributeValue[0].InnerText;
                        
                    }

                    // Nothing found, return an empty string
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex.Message, ex);
                }
            }
            return string.Empty;
        }

        private string GetDataFromField(XmlNode data, XmlNode field)
        {
            string name = XmlUtils.GetAttribute(field, "name");
            string dataPath = XmlUtils.GetAttribute(field, "data_path");

            if (dataPath == string.Empty)
                dataPath = "field[@name='" + name + "']";

            XmlNode node = data.SelectSingleNode(dataPath);

            if (node != null)
            {
                return node.InnerText;
            }
            
            Logging.Log.DebugFormat("Data node not found : {0}", dataPath );
            return string.Empty;
        }

        private string GetErrorMessageForAttributes(ValidationAttributes attributes)
        {
            if (attributes["error_message"] != null && attributes["error_message"] != string.Empty)
            {
                return attributes["error_message"];
            }

            // A missing error_message_ref is null, which is not equal to empty, so it still
            // reaches the reference-data lookup.
            if (attributes["error_message_ref"] != string.Empty)
            {
                attributes["error_message"] = ReferenceDataManager.GetErrorMessage(attributes["error_message_ref"]);
                return attributes["error_message"];
            }

            return ReferenceDataManager.MandatoryErrorMessage;
        }

        private Hashtable m_errorMessages;
        /// <summary>
        /// Only top-level fields are selected; fields nested inside another field are handled
        /// through their parent.
        /// </summary>
        const string xPathGetAllFields = ".//field[count(ancestor::field) = 0]";
        /// <summary>
        /// The field's own control is used if present; otherwise the first innermost collaborator
        /// that has a control is used.
        /// </summary>
        const string xPathFindControlAttribute = "self::field[@control]/@control|descendant::collaborator[count(collaborator) = 0][@control]/@control";
        const string xPathGetFieldByName = ".//field[@name=$name]";
		private XPathExpression xpathExpressionGetAllFields;
		private XPathExpression xPathExpressionFindControlAttribute;
		private XPathExpression xPathExpressionGetFieldByName;
        private object[] LooseFirstElement(string[] items)
        {
            object[] values;
            if (items.Length > 0)
            {
                // This drops the first item. For {"KEY", "a", "b"}, the result is {"a", "b"}; an
                // empty input gives an empty array.
                values = new object[items.Length - 1];
                for (int i = 0; i < items.Length - 1; i++)
                {
                    values[i] = items[i + 1];
                }
            }
            else
            {
                values = new object[] { };
            }
            return values;
        }

		private FieldValidationStrategy GetFieldValidationStrategy(XmlNode node)
		{
			string strategyName = XmlUtils.GetAttribute(node, "validation_strategy");
			
			FieldValidationStrategyType strategyType = FieldValidationStrategyType.Unspecified;
			FieldValidationStrategy validationStrategy = null;
			
			if (!string.IsNullOrEmpty(strategyName)) 
			{
				// Parsing ignores case, and an unknown name throws.
				strategyType = (FieldValidationStrategyType) Enum.Parse(typeof(FieldValidationStrategyType), strategyName, true);
			}
			
			switch (strategyType)
			{
				case FieldValidationStrategyType.None:
					validationStrategy = new IgnoreFieldValidationStrategy();
					break;
                case FieldValidationStrategyType.Default:
				case FieldValidationStrategyType.Unspecified:
                    validationStrategy = new DefaultFieldValidationStrategy(controls);
                    break;
                default:
                    // Any strategy other than None uses the default strategy.
                    validationStrategy = new DefaultFieldValidationStrategy(controls);
                    break;
			}

			return validationStrategy;
		}
        #endregion

        public void SetModelAdaptor(ILegacyFrameworkAdaptor frameworkModelAdaptor)
        {
            _frameworkModelAdaptor = frameworkModelAdaptor;
        }
	}
}
