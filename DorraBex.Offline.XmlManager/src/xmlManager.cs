using System;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Collections;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.XmlManager
{
	/// <summary>
	/// xmlManager extends xmlDataManager by linking the underlying xml data to a cxSelector ListBox.
	/// 
	/// An xmlManager contains a list of nodes. The user can navigate between the nodes using the cxSelector.
	/// 
	/// xmlManager requires to know the xpath to the list of nodes in order to perform the navigation
	/// 
	/// xmlManager ---->> required parameters ---->> underlying xml data source name and path
	///							     ---->> xPath to list of nodes
	///								 ---->> cxSelector
	///								 ---->> xPath to get the description of the node for display in cxSelector
	/// </summary>
	public class xmlManager : xmlDataManager
	{
		private ListBox _cxSelector;
		private ArrayList cxSelectorArrayList;
		XPathExpression _compiledDisplayXpath;
		XPathExpression _compiledValueXpath;

		/// <summary>
		/// Exceptions here are caught and discarded, so a cxSelector that is not a ListBox leaves
		/// the manager without a selector. Unlike the other constructors, this one does not call
		/// subscriptionCallBack.
		/// </summary>
		public xmlManager(IXMLSubscribe xmlServer, string xPath, Control cxSelector, string displayField_xPath, string valueField_xPath) : base(xmlServer, xPath)
		{
			try
			{
				XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();

				_compiledDisplayXpath = xPathNavigator.Compile(displayField_xPath);
				_compiledValueXpath = xPathNavigator.Compile(valueField_xPath);

				_cxSelector = (ListBox)cxSelector;
				_cxSelector.SelectedIndexChanged += new EventHandler(_cxSelector_SelectedIndexChanged);
			}
			catch(Exception)
			{

			}
		}

		public xmlManager(string strXML, string xPath, ListBox cxSelector, string displayField_xPath, string valueField_xPath) : base(strXML, xPath)
		{
			try
			{
				XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();

				_compiledDisplayXpath = xPathNavigator.Compile(displayField_xPath);
				_compiledValueXpath = xPathNavigator.Compile(valueField_xPath);

				_cxSelector = cxSelector;
				_cxSelector.SelectedIndexChanged += new EventHandler(_cxSelector_SelectedIndexChanged);

				subscriptionCallBack();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// This overload hooks SelectedIndexChanged, so selection changes in the list box
		/// change the manager's context.
		/// </summary>
		public xmlManager(XmlDocument xmlDoc, string xPath, ListBox cxSelector, string displayField_xPath, string valueField_xPath) : base((XmlNode)xmlDoc, xPath)
		{
			try
			{
				XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();

				_compiledDisplayXpath = xPathNavigator.Compile(displayField_xPath);
				_compiledValueXpath = xPathNavigator.Compile(valueField_xPath);

				_cxSelector = cxSelector;
				_cxSelector.SelectedIndexChanged += new EventHandler(_cxSelector_SelectedIndexChanged);

				subscriptionCallBack();
			}
			catch(Exception)
			{

			}

		}

		public void registerClientxmlManager()
		{
			// nothing, this is where client xmlManagers register after their creation
		}

		protected void notifyClientxmlManagers()
		{
		}

		/// <summary>
		/// The list is built before binding because onJobDone hands cxSelectorArrayList to the list
		/// box.
		/// </summary>
		protected override void onMgrDataLoaded()
		{
			cxSelectorArrayList = ToCxSelectorArrayList();
			onJobDone();
		}

		protected override void onJobDone()
		{
			// DisplayMember and ValueMember name properties of displayData.
			_cxSelector.DataSource = cxSelectorArrayList;
			_cxSelector.DisplayMember = "displayText";
			_cxSelector.ValueMember = "valueText";
		}

		public ArrayList ToCxSelectorArrayList()
		{
			ArrayList arrayList = new ArrayList();
			displayData dData = null;
			string displayText = "";
			string valueText = "";
			XmlNode node = null;
			XPathNodeIterator xpIterator = null;

			// There is one entry per node, in the same order, so a list box index equals the node
			// index passed to onContextChange.
			for (int i =0; i < _elementList.Length; i++)
			{
				// If the display lookup fails, the node keeps the previous node's displayText, or
				// an empty string for the first node.
				try
				{
					node = _elementList[i];

					xpIterator = node.CreateNavigator().Select(_compiledDisplayXpath);
					xpIterator.MoveNext();
					displayText = xpIterator.Current.Value;

				}
				catch(Exception)
				{
				}

				// The value lookup is outside the try block; a node with no value match gets an
				// empty valueText.
				xpIterator = null;
				xpIterator = node.CreateNavigator().Select(_compiledValueXpath);
				valueText = xpIterator.MoveNext() ? xpIterator.Current.Value : "";

				xpIterator = null;

				dData = new displayData(displayText, valueText);
				arrayList.Add(dData);
			}

			return arrayList;
		}

		/// <summary>
		/// SelectedIndex is -1 when nothing is selected, and that value is passed on unchanged.
		/// </summary>
		private void _cxSelector_SelectedIndexChanged(object sender, EventArgs e)
		{
			onContextChange(_cxSelector.SelectedIndex);
		}
	}

}
