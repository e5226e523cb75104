/*
 * Binds a repeated XML element list to a tabContextSelector. A tab change becomes a base context
 * change only when an element exists at that index. Loading data tells the selector how many
 * elements there are, then notifies subscribers. Field and error queries are built from a
 * configured field path by text replacement and run against the element at selectedIndex.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.XmlManager
{
	public class xmlTabManager : xmlDataManager, IHandleValidationResults
	{
		private readonly tabContextSelector _cxSelector;
		private string _errorFieldsXPath_token = "";
		private string _errorFieldsXPath = "";
		private string _fieldPath = "";

		public xmlTabManager(IXMLSubscribe xmlServer, string xPath, tabContextSelector cxSelector, string displayField_xPath, string valueField_xPath) : base(xmlServer, xPath)
		{
			try
			{
				_cxSelector = cxSelector;
				_cxSelector.contextChanged += new tabContextSelector.selectedTabChangedHandler(_cxSelector_SelectedIndexChanged);
				// Starts at the first element, so XPath resolves to position [1] before any tab is
				// chosen.
				selectedIndex = 0;
			}
			catch(Exception)
			{

			}
		}

		internal override string XPath
		{
			get
			{
				// Zero-based selectedIndex 1 yields the base path followed by [2].
				return base.XPath + "[" + (selectedIndex+1) + "]";
			}
		}


		protected override void onMgrDataLoaded()
		{
			onJobDone();
		}

		protected override void onJobDone()
		{
			_cxSelector.maxIndex = _elementList.Length;
			UpdateSubscribers();
		}

		private void _cxSelector_SelectedIndexChanged(int index)
		{
			// Tabs beyond the loaded elements are ignored: with three elements, tab index 3 leaves
			// the context unchanged.
			if (_elementList.Length > index)
				onContextChange(index);
		}
		
		public XmlNodeList getInvalidFieldNodes()
		{
			XmlNodeList nList = null;
			if (selectedIndex > -1)
			{
				// No exception is caught here, so an out-of-range index or a bad expression
				// reaches the caller.
				nList = _elementList[selectedIndex].SelectNodes(_errorFieldsXPath);
			}
			return nList;
		}

		public XmlNodeList getInvalidFieldNodes(int dataChangeToken)
		{
			string errorFieldsXPath_token = _errorFieldsXPath_token.Replace("$token", dataChangeToken.ToString());
			XmlNodeList nList = null;

			if (selectedIndex > -1)
			{
				nList = _elementList[selectedIndex].SelectNodes(errorFieldsXPath_token);
			}
			return nList;
		}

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
			string xpath = _fieldPath.Replace("field", nameExpr);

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
