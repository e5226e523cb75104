/*
 * Drives a OneOfXItems control from a repeated XML element list. The control's context-changed,
 * add and delete events become context changes, additions and deletions in the base data manager,
 * and loaded data resets the control to the element count. A field path given to setFieldPath is
 * rewritten by text replacement into queries for a named field and for fields carrying errors,
 * optionally filtered by a change token. These queries run against the element at selectedIndex.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Forms.Shared;
using System.Collections;
using System.Windows.Forms;
using Logging = DorraBex.Utilities.Logging;

namespace DorraBex.Offline.XmlManager
{
	public class xmlOneOfXItemsManager : xmlDataManager, IHandleValidationResults
	{
		private DorraBex.Offline.Forms.Shared.OneOfXItems _oneOfXItems;
		private XPathExpression _compiledDisplayXpath;
		private XPathExpression _compiledValueXpath;
		private ArrayList _FirstControls;
		private string _errorFieldsXPath_token = "";
		private string _errorFieldsXPath = "";
		private string _fieldPath = "";

		public xmlOneOfXItemsManager(IXMLSubscribe xmlServer, string xPath, DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItems, string displayField_xPath, string valueField_xPath) : base(xmlServer, xPath)
		{
			XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();

			_compiledDisplayXpath = xPathNavigator.Compile(displayField_xPath);
			_compiledValueXpath = xPathNavigator.Compile(valueField_xPath);

			// The expressions are compiled before this check and nothing in the constructor
			// catches exceptions, so a bad XPath or a null control fails construction.
			if (oneOfXItems == null)
			{
				throw new Exception(string.Format("OneOfXItems is null ({0})", xPath));
			}
			else
			{
				_oneOfXItems = oneOfXItems;
				_oneOfXItems.ContextChanged += new DorraBex.Offline.Forms.Shared.OneOfXItems.ContextChangedEvent(_oneOfXItems_ContextChanged);
				_oneOfXItems.AddNewItemEvent += new OneOfXItems.AddNewItemHandler(_oneOfXItems_AddNewItemEvent);
				_oneOfXItems.DeleteItem += new DorraBex.Offline.Forms.Shared.OneOfXItems.ContextChangedEvent(_oneOfXItems_DeleteNewItem);
			}
		}

		internal ArrayList FirstControls
		{
			set { _FirstControls = value; }
		}

		internal override string XPath
		{
			get
			{
				// selectedIndex is zero-based and XPath positions start at 1, so index 2 on base
				// path a/item gives a/item[3].
				return base.XPath + "[" + (selectedIndex+1) + "]";
			}
		}

		public void registerClientxmlTabManager()
		{
		}

		public void refreshToCurrentContext()
		{
			if (_nodeData != null)
			{
				UpdateXml(_nodeData);
				UpdateUI(null);
			}
		}
		
		protected void notifyClientxmlTabManagers()
		{
		}

		protected override void onMgrDataLoaded()
		{
			onJobDone();
		}

		protected override void onJobDone()
		{
			_oneOfXItems.reset(_elementList.Length);
		}

		private void _oneOfXItems_ContextChanged(int currentItem)
		{
			if (_FirstControls != null && _FirstControls.Count > 0)
			{
				foreach (Control c in _FirstControls)
				{
					if (c == null)
					{
						Logging.Logging.Log.Warn("Control is null in _FirstControls. Check Config");
						continue;
					}
					// Listed controls are visible only while the first item, index 0, is current;
					// null entries are logged and skipped.
					c.Visible = (currentItem == 0);
				}
			}

			onContextChange(currentItem);
		}

		private void _oneOfXItems_AddNewItemEvent(int currentItem, bool switchContext)
		{
			addNew(switchContext);
		}

		private void _oneOfXItems_DeleteNewItem(int currentItem)
		{
			delete(currentItem);
		}

		public XmlNodeList getInvalidFieldNodes()
		{
			try	
			{
				XmlNodeList nList = null;
				if (selectedIndex > -1)
				{
					// An index past the end of _elementList raises IndexOutOfRangeException, which
					// is logged and becomes a null return.
					nList = _elementList[selectedIndex].SelectNodes(_errorFieldsXPath);
				}
				return nList;
			}
			catch (IndexOutOfRangeException iex)
			{
				Logging.Logging.Log.Error(iex.Message, iex);
			}
			catch (XPathException xpex)
			{
				Logging.Logging.Log.Error(xpex.Message, xpex);
				// Here an invalid expression is logged and rethrown with a hint; the token
				// overload below catches only IndexOutOfRangeException.
				throw new XPathException("_errorFieldsXPath could be invalid. Has cx_selector got field_path='field'? ", xpex);
			}
			return null;
		}

		public XmlNodeList getInvalidFieldNodes(int dataChangeToken)
		{
			try
			{
				// $token is filled by text replacement, so token 7 turns field[errors[@token =
				// '$token']] into field[errors[@token = '7']].
				string errorFieldsXPath_token = _errorFieldsXPath_token.Replace("$token", dataChangeToken.ToString());
				XmlNodeList nList = null;

				if (selectedIndex > -1)
				{
					nList = _elementList[selectedIndex].SelectNodes(errorFieldsXPath_token);
				}
				return nList;
			}
			catch (IndexOutOfRangeException iex)
			{
				Logging.Logging.Log.Error(iex.Message, iex);
			}
			
			return null;
		}

		/// <summary>
		/// Every occurrence of the text field is replaced, so group/field becomes
		/// group/field[errors], and in fieldset/field both occurrences are rewritten.
		/// </summary>
		public void setFieldPath(string fieldPath)
		{
			// field path in config cx_selector field_path=
			_fieldPath = fieldPath;

			// replace element name with errors[name= ]
			_errorFieldsXPath = fieldPath.Replace("field", "field[errors]");
			// replace element name with errors[name= ]
			_errorFieldsXPath_token = fieldPath.Replace("field", "field[errors[@token = '$token']]");
		}

		public XmlNode getFieldNode(string fieldName, int index)
		{
			// compose xpath to specific field node in the current selected node
			string nameExpr = "field[@name='" + fieldName + "']";
			// With field path group/field and name amount, this gives group/field[@name='amount'].
			string xpath = _fieldPath.Replace("field", nameExpr);

			// A negative index, as passed by the one-argument overload, uses getNode without an
			// index.
			if (index > -1)
			{
				return getNode(xpath, index);
			}
			else
			{
				return getNode(xpath);
			}

		}

		public XmlNode getFieldNode(string fieldName)
		{
			return getFieldNode(fieldName, -1);
		}
	}
}
