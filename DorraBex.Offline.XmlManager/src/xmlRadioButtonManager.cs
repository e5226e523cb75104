using System;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;
using Logging = DorraBex.Utilities.Logging;

namespace DorraBex.Offline.XmlManager
{
	/// <summary>
	/// Summary description for XmlRadioButtonManager.
	/// XmlRadioButtonManager extends xmlDataManager by linking the underlying xml data to a cxSelector _ctlCollection of RadioButtons.
	/// 
	/// An XmlRadioButtonManager contains a list of nodes. The validity of the user's selection (possibly preset) is determined by
	/// navigating an of _elementList to find a valid value, before setting the _cxSelector using SetValueSearchPath.
	/// 
	/// XmlRadioButtonManager requires to know the xpath to the list of nodes in order to perform the navigation
	/// 
	/// XmlRadioButtonManager ---->> required parameters ---->> underlying xml data source name and path
	///							      ---->> xPath to list of nodes
	///								  ---->> cxSelector
	///								  ---->> xPath to get the description of the node for display in cxSelector
	/// </summary>
	public class XmlRadioButtonManager : xmlDataManager, ICollaborate, IXMLSubscribe, ITalkToControl
	{
        private readonly Control.ControlCollection _ctlCollection;
		private readonly Control _cxSelector;
		private readonly XPathExpression _compiledDisplayXpath;
        private Hashtable _radioDictionary;
        private XPathExpression _compiledValueSearchXpath;
        private XPathExpression _compiledSearchPath;
	    private bool _preventButtonChangedEvent;
	    private cxSelectorSearchHandler _valueChange;
		
		/// <summary>
		/// Setup failures are logged and swallowed, which leaves the manager partly built.
		/// </summary>
		public XmlRadioButtonManager(string strXml, string xPath, Control cxSelector, string displayFieldXPath, string valueFieldXPath) 
            : base(strXml, xPath)
		{
		    try
			{
                XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();
                _compiledDisplayXpath = xPathNavigator.Compile(displayFieldXPath);
                XPathExpression compiledValueXpath = xPathNavigator.Compile(valueFieldXPath);

				_ctlCollection = cxSelector.Controls;
				_cxSelector = cxSelector;


			    // RadioButtons accepting button clicks
			    RegisterForRadioChange();

				subscriptionCallBack();
			}
			catch (Exception x)
			{
				Logging.Logging.Log.Warn(x.Message, x);
			}
		}

        protected override void onMgrDataLoaded()
        {
	        // The dictionary must exist before any click, because click handling looks up the
	        // button Name in it.
	        _radioDictionary = ToCxSelectorDictionary();
            onJobDone();
        }

	    protected override void onJobDone()
	    {
	    }

	    /// <summary>
	    /// Keys are node display texts and values are node indices. A duplicate display text makes
	    /// Hashtable.Add throw, and a node whose display lookup fails reuses the previous text.
	    /// </summary>
	    private Hashtable ToCxSelectorDictionary()
        {
            Hashtable hashtable = new Hashtable();

			string displayText = "";

            for (int i = 0; i < _elementList.Length; i++)
            {
                try
                {
                    XmlNode node = _elementList[i];

					XPathNodeIterator xpIterator = node.CreateNavigator().Select(_compiledDisplayXpath);
					xpIterator.MoveNext();
					displayText = xpIterator.Current.Value;
                }
                catch (Exception x)
                {
					Logging.Logging.Log.DebugFormat("Error navigating CxSelector XML: {0}", x);
                }

                hashtable.Add(displayText, i);
            }

            return hashtable;
        }

        /// <summary>
        /// A button Name must equal some node's display text; otherwise the unboxing cast throws.
        /// </summary>
        void _ctlCollection_radioButtonChanged(Object sender, EventArgs e)
		{
		    // This flag is set while SetContextSelectorIndex unchecks buttons, so programmatic
		    // changes do not move the context.
		    if (_preventButtonChangedEvent)
		    {
                return;
		    }

		    string displayText = (sender as RadioButton).Name;
			int index = (Int32)(_radioDictionary[displayText]);

		    // The context is switched first, then validation is reported for the same index.
		    onContextChange(index);
            onDataValidated(index);

		    // Subscribers are told the display text of the button the user picked.
		    if (_valueChange != null)
		    {
		        _valueChange(displayText);
		    }
		}

        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            _valueChange += subscriberEventHandler;
            return true;
        }

        public void SetValueSearchPath(string searchPath)
        {
	        _compiledValueSearchXpath = DynamicContext.Compile(searchPath);
        }

        /// <summary>
        /// A null value unchecks every button and counts as found. Otherwise Find selects the
        /// match, and only a failed search is logged.
        /// </summary>
        public void SetControlValue(string searchText)
        {
            int selectionIndex = -1;
            _compiledSearchPath = _compiledValueSearchXpath;

            if (xmlData.isNull(searchText))
            {
                SetContextSelectorIndex(selectionIndex);
                selectionIndex = 0;
            }
            else
            {
                selectionIndex = Find(searchText);
            }

            if (selectionIndex < 0)
            {
                Logging.Logging.Log.ErrorFormat("{0} not found", searchText);
            }
        }

		private int Find(string searchText)
		{
			int selectionIndex = -1;
			int counter = 0;

			// if there is a search path compile it, otherwise return the _default_xpath
			if (_compiledSearchPath != null)
			{
				// represent searchText as value in a variable, so we can search for (ancestor-or-self::*node/node()= _compiledSearchPath. This is better than string processing.
				DynamicContext dyn = new DynamicContext();
				dyn.AddVariable("value", searchText);
				// The expression is cloned so that setting the variable context leaves the shared
				// compiled expression unchanged.
				XPathExpression compiledSearch = _compiledSearchPath.Clone();
				compiledSearch.SetContext(dyn);

				XPathNavigator xPathNav = _nodeData.CreateNavigator();

				XPathNodeIterator xPathIterator = xPathNav.Select(compiledSearch);
				// The index is the first match's count of preceding siblings, so 0 means the first
				// child. Matches must sit at the same sibling positions as the nodes in
				// _elementList.
				if (xPathIterator.Count > 0)
				{
					XmlNodesEnumerable nodesEnumerable = new XmlNodesEnumerable(xPathIterator);
					XmlNode[] nodes = nodesEnumerable.ToArray();
					XmlNode node = nodes[0];
					while(node.PreviousSibling != null)
					{
						node = node.PreviousSibling;
						counter++;
					}
					
					selectionIndex = counter;
				}

				if (selectionIndex > -1)
				{
					SetContextSelectorIndex(selectionIndex);
				}
			}

			return selectionIndex;
		}

	    private void RegisterForRadioChange()
	    {
	        // Only direct child radio buttons are wired. They use Click, which is raised by user
	        // clicks rather than by setting Checked.
	        foreach (RadioButton ctl in _ctlCollection.OfType<RadioButton>())
	        {
				ctl.Click += new EventHandler(_ctlCollection_radioButtonChanged);
	        }

			if ((_cxSelector is IRadioControl))
			{
				(_cxSelector as IRadioControl).NothingClicked += new Clicked(cxSelector_nothingClicked);
				_cxSelector.GotFocus += new EventHandler((sender, e)=> { ((IRadioControl)sender).setFocus(); } );
				_cxSelector.LostFocus += new EventHandler((sender, e) => { ((IRadioControl) sender).loseFocus(); });
			}
	    }

		/// <summary>
		/// A negative index, or a display text that matches no button name, unchecks every button.
		/// </summary>
		private void SetContextSelectorIndex(int index)
		{
		    bool found=false;
			if (index > -1)
			{
                XmlNode node = _elementList[index];
			    
                XPathNodeIterator xpIterator = node.CreateNavigator().Select(_compiledDisplayXpath);
                xpIterator.MoveNext();
                string displayText = xpIterator.Current.Value;

				foreach (Control ctl in _ctlCollection)
				{
					if (ctl.Name == displayText)
					{
						(ctl as RadioButton).Checked = true;
					    found = true;
					}
				}
			}
            
		    if (!found)
		    {
                // The guard wraps the loop so that unchecking does not change the context.
                _preventButtonChangedEvent = true;
                
                foreach (RadioButton ctl in _ctlCollection.OfType<RadioButton>())
                {
                    ctl.Checked = false;
                }
                
                _preventButtonChangedEvent = false;
            }
		}

        private void cxSelector_nothingClicked() 
		{
		    // Clicking no option reports validation for index 0.
		    onDataValidated(0);
		}
	}
}
