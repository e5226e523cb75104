/*
 * Ties a YesNo control to a list of XML option elements whose display text is matched against yes
 * and no. Loading data builds a map from display text to element index. A Yes or No click looks up
 * that index, changes context, reports validation and passes the control's text to each
 * subscriber. SetControlValue works the other way: it finds the option matching a value through a
 * caller-set XPath search and checks that button, or clears both buttons when the value is null.
 * SetValueSearchPath must run first, or a non-null value is never found.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;
using Logging = DorraBex.Utilities.Logging;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Summary description for XmlYesNoManager.
    /// XmlYesNoManager extends xmlDataManager by linking the underlying xml data to a cxSelector Yes and No control.
    /// 
    /// An XmlYesNoManager contains a list of nodes. The validity of the user's selection (possibly preset) is determined by
    /// navigating an of _elementList to find a valid value, before setting the _cxSelector using SetValueSearchPath.
    /// 
    /// XmlYesNoManager requires to know the xpath to the list of nodes in order to perform the navigation
    /// 
    /// XmlYesNoManager ---->> required parameters ---->> underlying xml data source name and path
    ///							      ---->> xPath to list of nodes
    ///								  ---->> cxSelector
    ///								  ---->> xPath to get the description of the node for display in cxSelector
    /// </summary>
    public class XmlYesNoManager : xmlDataManager, ICollaborate, IXMLSubscribe, ITalkToControl
    {
        private readonly YesNo _cxSelector;
        private readonly XPathExpression _compiledDisplayXpath;
        /// <summary>
        /// Display text of each option mapped to its position in _elementList; built when data
        /// loads.
        /// </summary>
        private Hashtable _radioDictionary;
        private XPathExpression _compiledValueSearchXpath;
        /// <summary>
        /// Copy of the value search expression taken on each SetControlValue call and used by Find.
        /// </summary>
        private XPathExpression _compiledSearchPath;
        cxSelectorSearchHandler _valueChange;
	    /// <summary>
	    /// True only while SetContextSelectorIndex clears both buttons.
	    /// </summary>
	    private bool _isNull;

        public XmlYesNoManager(string strXml, string xPath, YesNo cxSelector, string displayFieldXPath)
            : base(strXml, xPath)
        {
            // Any failure, including a bad display path, is only logged at debug level, and the
            // control is then left unbound with no subscription made.
            try
            {
                XPathNavigator xPathNavigator = _domDataStore.CreateNavigator();
                _compiledDisplayXpath = xPathNavigator.Compile(displayFieldXPath);

                _cxSelector = cxSelector;

                // RadioButtons accepting button clicks
                RegisterForRadioChange();

                subscriptionCallBack();
            }
            catch (Exception x)
            {
                Logging.Logging.Log.DebugFormat("Error instantiating XmlYesNoManager: {0}", x);
            }
        }

        protected override void onMgrDataLoaded()
        {
            _radioDictionary = ToCxSelectorDictionary();
            onJobDone();
        }

        protected override void onJobDone()
        {
        }

        public Hashtable ToCxSelectorDictionary()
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
					// On failure, displayText keeps the previous element's text, so the Add below
					// can meet an existing key; Hashtable.Add throws on a duplicate, such as two
					// options both showing yes.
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

        public void cxSelector_yesClicked()
        {
            // Needs an option whose display text is exactly yes; a missing key gives null, and
            // unboxing null to int throws NullReferenceException.
            int index = (Int32)(_radioDictionary["yes"]);
            YesNoClicked(index);
        }

        public void cxSelector_noClicked()
        {
            int index = (Int32)(_radioDictionary["no"]);
            YesNoClicked(index);
        }

        private void YesNoClicked(int index)
        {
			// Clicks raised while the buttons are cleared programmatically are ignored.
			if (!_isNull)
			{
				onContextChange(index);
				onDataValidated(index);

				if (_valueChange != null)
				{
					// Each subscriber is called on its own, so one that throws is logged and the
					// rest still get the control text.
					foreach (cxSelectorSearchHandler d in _valueChange.GetInvocationList())
					{
						try 
						{
							d(_cxSelector.ControlText);
						} 
						catch (Exception x) 
						{
							Logging.Logging.Log.Error(x.Message, x);
						}
					} 
				}
			}
		}

        private void cxSelector_nothingClicked()
        {
			onDataValidated(0);
        }

        public void SetValueSearchPath(string searchPath)
        {
            // The expression may use the variable $value, which Find binds to the search text.
            _compiledValueSearchXpath = DynamicContext.Compile(searchPath);
        }

        public void SetControlValue(string searchText)
        {
            int selectionIndex = -1;
            _compiledSearchPath = _compiledValueSearchXpath;

            // A null value clears both buttons by passing -1. Setting selectionIndex to 0
            // afterwards keeps the not-found error from being logged.
            if (xmlData.isNull(searchText))
            {
                SetContextSelectorIndex(selectionIndex);
                selectionIndex = 0;
            }
            else
            {
				selectionIndex = Find(searchText);
            }
            
            // Find returns -1 when no search path is set or nothing matches; both cases are
            // logged.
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
                // The variable context goes on a clone, so the stored expression is not bound to
                // any one search value.
                XPathExpression compiledSearch = _compiledSearchPath.Clone();
                compiledSearch.SetContext(dyn);

                XPathNavigator xPathNav = _nodeData.CreateNavigator();

                XPathNodeIterator xPathIterator = xPathNav.Select(compiledSearch);
                // Only the first node returned is used, even when several match.
                if (xPathIterator.Count > 0)
                {
                    XmlNodesEnumerable nodesEnumerable = new XmlNodesEnumerable(xPathIterator);
                    XmlNode[] nodes = nodesEnumerable.ToArray();
                    XmlNode node = nodes[0];
                    // The index is the number of preceding sibling nodes of any kind, so a match
                    // that is the third child gives 2. That number is then used as an index into
                    // _elementList.
                    while (node.PreviousSibling != null)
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
            // Yes, No and Nothing events go to the handlers above, and focus changes are forwarded
            // to the control's setFocus and loseFocus.
            _cxSelector.YesClicked += new YesNo.Clicked(cxSelector_yesClicked);
            _cxSelector.NoClicked += new YesNo.Clicked(cxSelector_noClicked);
			_cxSelector.NothingClicked += new YesNo.Clicked(cxSelector_nothingClicked);
            ((Control)_cxSelector).GotFocus += new EventHandler(_cxSelector_GotFocus);
            ((Control)_cxSelector).LostFocus += new EventHandler(_cxSelector_LostFocus);
        }

        private void SetContextSelectorIndex(int index)
        {
            if (index > -1)
            {
                XmlNode node = _elementList[index];

                XPathNodeIterator xpIterator = node.CreateNavigator().Select(_compiledDisplayXpath);
                xpIterator.MoveNext();
                string displayText = xpIterator.Current.Value;

                // Only the exact lower-case texts check a button; any other text clears both.
                switch (displayText)
                {
                    case "yes":
                        _cxSelector.YesChecked = true;
                        break;
                    case "no":
                        _cxSelector.NoChecked = true;
                        break;
                    default:
                        _cxSelector.YesChecked = false;
                        _cxSelector.NoChecked = false;
                        break;
                }
            }
            else
            {
				// The flag is raised around the clearing and lowered right after, so YesNoClicked
				// skips any clicks the clearing raises.
				_isNull = true;
                _cxSelector.YesChecked = false;
                _cxSelector.NoChecked = false;
				_isNull = false;
            }
        }

        void _cxSelector_GotFocus(object sender, EventArgs e)
        {
            _cxSelector.setFocus();
        }

        void _cxSelector_LostFocus(object sender, EventArgs e)
        {
            _cxSelector.loseFocus();
        }

        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            // Handlers combine into one multicast delegate; the method always returns true.
            _valueChange += subscriberEventHandler;
            return true;
        }
    }
}
