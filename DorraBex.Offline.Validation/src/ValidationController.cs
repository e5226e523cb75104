using System;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Shared.Utilities;

using DorraBex.Offline.Storage;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Validation;

using System.Text.RegularExpressions;

namespace DorraBex.Offline.Validation
{
	/// <summary>
	/// Controls the information carried by a field and will be used to determine if that information is in an acceptable state for online submission.
	/// </summary>
	public class ValidationController
	{
		private ValidationAttributes attributes;
		private XmlNode _dataNode;
		private Control _fieldControl;

		public ValidationController(Control fieldControl)
		{
			attributes  = new ValidationAttributes();
			_fieldControl = fieldControl;
		}

		public void SetValidation(errorLevel warningLevel, string errorMessage, int dataChangeToken,bool mandatoryOverride = false)
		{
			// When legacy validation is turned off, the XML errors are never written or cleared.
			if (attributes.IsLegacyValdidationDisabled)
				return;

			if (_dataNode == null)
			{
				if (_fieldControl != null && _fieldControl.Name != null)
				{
					throw new ArgumentNullException("_dataNode",string.Format("_dataNode is null when validating. is the data_path correct for control '{0}'?",_fieldControl.Name));
				}
				else
				{
					throw new ArgumentNullException("_dataNode","_dataNode is null when validating. is the data_path correct. _fieldControl is also null!");
				}
			}

			// Values -1 and NONE stand for "no earlier result", so a new errors node never matches
			// the early return.
			int checksum = -1;
			errorLevel ticks = errorLevel.NONE;
			//look to see if variable error texts has been assigend to this field.
			if (string.IsNullOrEmpty(errorMessage))
			{
				//if not then look to see if there is an info_message_ref assigned to this field
				string info_message_ref = attributes["info_message_ref"];
				if (string.IsNullOrEmpty(info_message_ref))
				{
					//if there is no info_message_ref assign then look to see if there is a default
					//mandatory error to fall back in and if so then use it.
					errorMessage = ReferenceDataManager.MandatoryErrorMessage;
				}
				else
				{
					//if there is an info_message_ref then check to see if there is a condition.
					#region Look For a Condition
					bool hasCondition = true;
					string info_message_cond = attributes["info_message_cond"];
					if (!string.IsNullOrEmpty(info_message_cond))
					{
						// The pattern comes from the field attributes and is built on each call. A
						// match against the current value picks the field-specific message.
						Regex conditional = new Regex(info_message_cond);
						hasCondition = conditional.IsMatch(GetValue());
					}
					#endregion Look For a Condition

					//If there is a condition then only use the specified info message if the current
					//value matches the condition provide otherwise use the default mandatoryerror
					errorMessage = (hasCondition) ? ReferenceDataManager.GetErrorMessage(info_message_ref) : ReferenceDataManager.MandatoryErrorMessage;
				}
			}

			#region Get Error Node or Create New One

			XmlDocument doc = _dataNode.OwnerDocument;
			// get the field
			XmlNode field = _dataNode.SelectSingleNode("self::field|parent::field");

			XmlAttribute token;
			XmlAttribute errorLevelAttr;
			// get the errors node
			XmlNode errors = field.SelectSingleNode("errors");
			if (errors == null)
			{
				// create an errors node
				errors     = doc.CreateElement("errors");
				token     = doc.CreateAttribute("token");
				errorLevelAttr    = doc.CreateAttribute("error_level");
				errors.Attributes.Append(token);
				errors.Attributes.Append(errorLevelAttr);
				field.AppendChild(errors);
			}
			else
			{
				// load variables
				token     = errors.Attributes["token"];
				errorLevelAttr    = errors.Attributes["error_level"];
				string validateTokenValue = token.Value;
				// An empty token or level from a newly created errors node is skipped, and text
				// that is not a number makes int.Parse throw.
				if (validateTokenValue != "" && validateTokenValue != null)
					checksum = int.Parse(token.Value);
				string validateOutcome = errorLevelAttr.Value;
				if (validateOutcome != "" && validateOutcome != null)
					ticks = (errorLevel)int.Parse(errorLevelAttr.Value);
			}
			// Validation is skipped when the data is unchanged and the new level is no more severe
			// than the one recorded. This relies on errorLevel values growing with severity.
			if (checksum == dataChangeToken && (int)warningLevel <= (int)ticks)
				return;

			#endregion Get Error Node or Create New One

			#region Apply Mandatory Logic

			//If the warning level is set to NONE and the required "flag" is set as mandatory (or mandatory is overridden)
			//overwrite the warning value with either MANDATORY if the field is non empty or MANDATORY_NULL if the field is empty
			if (warningLevel == errorLevel.NONE && (attributes["required"] == "mandatory" || mandatoryOverride))
			{
				warningLevel = (xmlData.isNull(_dataNode.InnerText)) ? errorLevel.MANDATORY_NULL : errorLevel.MANDATORY;
			}

			#endregion Apply Mandatory Logic
			
			#region Set New Error on Node or Remove Old Error
			int outcome = (int)warningLevel;
			// Token and level are written even at NONE, so the same unchanged data skips this work
			// next time.
			token.Value    = dataChangeToken.ToString();
			errorLevelAttr.Value = outcome.ToString();
			XmlNode error = errors.SelectSingleNode("error");
			// The errors node holds at most one error element, which is reused and rewritten each
			// time.
			if (warningLevel != errorLevel.NONE)
			{
				XmlAttribute err_lev;
				XmlAttribute err_txt;
				// create the error if necessary
				if (error == null)
				{
					error                = doc.CreateElement("error");
					err_lev = doc.CreateAttribute("error_level");
					err_txt = doc.CreateAttribute("error_text");
					error.Attributes.Append(err_lev);
					error.Attributes.Append(err_txt);
					errors.AppendChild(error);
				}
				else
				{
					// reset existing attributes
					err_lev = error.Attributes["error_level"];
					err_txt = error.Attributes["error_text"];
				}
				err_lev.Value = outcome.ToString();
				err_txt.Value = errorMessage;
			}
			else if (error != null)
			{
				// remove the error message if no longer necessary
				errors.RemoveChild(error);
			}

			#endregion Set New Error on Node or Remove Old Error
   
		}

		/// <summary>
		/// Returns the value of the xmlnode associated with the field
		/// </summary>
		/// <returns></returns>
		public string GetValue()
		{
			string retValue = string.Empty;
			if (_dataNode != null)
			{
				retValue = _dataNode.InnerText;
				xmlData.isNull(retValue);
			}
			return retValue;
		}

		/// <summary>
		/// Sets the attached field to read-only and thus stops any further input and validation.
		/// </summary>
		public void SetDisplayOnly()
		{
			// ITextControl is checked first, so a control that is also a TextBox uses DisplayOnly.
			if (_fieldControl is ITextControl)
			{
				((ITextControl)_fieldControl).DisplayOnly = true;
			}
			else if (_fieldControl is TextBox)
			{
				((TextBox)_fieldControl).ReadOnly = true;
				((TextBox)_fieldControl).Enabled = false;
			}
			else if (_fieldControl is ComboBox)
			{
				_fieldControl.Enabled = false;
			}
			else
			{
				// Throws for any other control type, and a control with no parent fails with a
				// null reference before that message is built.
				throw new Exception(string.Format("Control {0}.{1} does not implement ITextControl",_fieldControl.Parent.Name,_fieldControl.Name));
			}
		}

		#region Getter & Setter Methods

		public ValidationAttributes Attributes
		{
			get{return attributes;}
		}

		public void setDataNode(XmlNode dataNode)
		{
			_dataNode = dataNode;
		}
		
		public bool InScope
		{
			get
			{
				if (_dataNode != null)
				{
					// Attributes have no parent node, so scope is read from the element that owns
					// them.
					if (_dataNode is XmlAttribute)
					{
						return NodeInScope(((XmlAttribute)_dataNode).OwnerElement);
					}
					return NodeInScope(_dataNode);
				}
				return false;
			}
		}

		private bool NodeInScope(XmlNode node)
		{
			if (node != null)
			{
				// Only in_scope="0" puts a node out of scope, and a missing attribute counts as in
				// scope.
				if (node.Attributes["in_scope"] != null && node.Attributes["in_scope"].Value == "0")
					return false;
				else
					return true;
			}
			return false;
		}

		public XmlNode getRelatedFieldNode(string xPathToRelatedField)
		{
			XmlNode relatedFieldNode = null;
			// The XPath is evaluated relative to the data node, and null is returned when no node
			// has been set.
			if (_dataNode != null)
				relatedFieldNode = _dataNode.SelectSingleNode(xPathToRelatedField);
			return relatedFieldNode;
		}
		#endregion Getter & Setter Methods

	}
}
