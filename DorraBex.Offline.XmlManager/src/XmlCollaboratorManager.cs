/*
 * Keeps one data node (the first node the inherited xPath selects) in step with a collaborator,
 * which is either another xmlDataManager or a control reached through ITalkToControl. The
 * constructor that is used fixes the mode. In manager mode, a compiled value path and the
 * FindByValue handler are set up and the collaborator's FieldValidated event is subscribed; in
 * control mode, the control's field-validated callback is subscribed. After the inherited load,
 * onJobDone pushes the stored value out to the collaborator. When the collaborator reports a new
 * value, the callbacks write it into the data node and, if it changed, InformValidator notifies
 * the validationCoordinator, the data-model conduit and possibly refreshes.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.XmlManager.DataModelHook;

namespace DorraBex.Offline.XmlManager
{
    public class XmlCollaboratorManager : xmlDataManager
    {
        //***** Fields *****//
        private readonly validationCoordinator _validationMgr;
        private readonly xmlDataManager _xmlCollaborator;
        private readonly ITalkToControl _ctlCollaboratorr;
        /// <summary>
        /// Compiled once, then applied by CollaboratorSubscriptionCallBack to each node the
        /// collaborator reports; it stays null in control mode.
        /// </summary>
        private XPathExpression _compiledCollabValueXpath;
        /// <summary>
        /// Set only in manager mode; onJobDone uses it being non-null to choose between pushing to
        /// the collaborator manager and writing to the control.
        /// </summary>
        private cxSelectorSearchHandler _formDataChangeHandler;

        //***** Constructor *****//
        public XmlCollaboratorManager(IXMLSubscribe xmlServer, string xPath, xmlDataManager xmlCollaborator, string collabValueFieldXPath, validationCoordinator validationMgr)
            : base(xmlServer, xPath)
        {
            _validationMgr = validationMgr;
            _xmlCollaborator = xmlCollaborator;

            Initialise(collabValueFieldXPath);
        }

        public XmlCollaboratorManager(IXMLSubscribe xmlServer, string xPath, ITalkToControl ctlCollaboratorr, validationCoordinator validationMgr)
            : base(xmlServer, xPath)
        {
            _validationMgr = validationMgr;
            _ctlCollaboratorr = ctlCollaboratorr;
            Initialise();
        }

        private void Initialise(string collabValueFieldXPath)
        {
            try
            {
                // Compiling against the inherited navigator here lets every later callback reuse
                // the expression without parsing the path again.
                _compiledCollabValueXpath = _dataNavigator.Compile(collabValueFieldXPath);
                _formDataChangeHandler = new cxSelectorSearchHandler(FindByValue);
                if (_xmlCollaborator != null)
                {
                    _xmlCollaborator.FieldValidated += CollaboratorSubscriptionCallBack;
                }
            }
            catch (Exception e)
            {
                // Errors here are only written to the console, so the constructor still returns
                // and the manager may be left without its handler or subscription.
                Console.WriteLine(e.Message);
            }
        }
        private void Initialise()
        {
            try
            {
                if (_ctlCollaboratorr != null)
                {
                    _ctlCollaboratorr.SubscribeFieldValidated(CtlSubscriptionCallBack);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        //***** Private Methods *****//
        private void FindByValue(string searchText)
        {
            // The cast needs the collaborator manager to also implement ITalkToControl; if it does
            // not, an InvalidCastException is thrown.
            _xmlCollaborator.DataIsLoaded = true;
            ((ITalkToControl)_xmlCollaborator).SetControlValue(searchText);
        }

        //***** Protected Methods *****//
        protected override void onMgrDataLoaded()
        {
            if (_xmlCollaborator != null)
            {
                // The collaborator is told its parent context changed before onJobDone pushes this
                // manager's freshly loaded value to it.
                _xmlCollaborator.parentContextChanged();
            }
            onJobDone();
        }

        protected override void onJobDone()
        {
            // Nothing is pushed until the inherited load has finished and the path has matched at
            // least one node.
            if (DataIsLoaded == true && _elementList != null && _elementList.Length > 0)
            {
                XmlNode me = _elementList[0];
                string myVal = string.Empty;
                // An attribute holds its value in Value and an element in InnerText; any other
                // node type leaves myVal empty.
                switch (me.NodeType.ToString())
                {
                    case "Attribute":
                        myVal = me.Value;
                        break;

                    case "Element":
                        myVal = me.InnerText;
                        break;
                }
                if (_formDataChangeHandler != null)
                {
                    _formDataChangeHandler(myVal);
                }
                else
                {
                    // Control mode: the stored value is written straight into the control.
                    _ctlCollaboratorr.SetControlValue(myVal);
                }
            }
        }
        private void CollaboratorSubscriptionCallBack(XmlNode nodeData)
        {
            // With no data node there is nothing to update.
            if (_elementList.Length == 0)
            {
                return;
            }
            XmlNode me = _elementList[0];
            // Applies the compiled value path to the node the collaborator reported and takes the
            // first match as the new value.
            XPathNodeIterator valueIterator = nodeData.CreateNavigator().Select(_compiledCollabValueXpath);
            XmlNode[] valueNodes = new XmlNodesEnumerable(valueIterator).ToArray();
            XmlNode valueNode = valueNodes[0];
            string theVal = string.Empty;

            switch (valueNode.NodeType.ToString())
            {
                case "Attribute":
                    theVal = valueNode.Value;
                    break;
                case "Element":
                    theVal = valueNode.InnerText;
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show (String.Format("Unrecognised node type - {0} ", me.NodeType));
                    break;
            }
            // currentVal keeps the value from before the write, so the validator is informed only
            // on a real change, e.g. "A" to "B" but not "A" to "A".
            string currentVal = string.Empty;
            switch (me.NodeType.ToString())
            {
                case "Attribute":
                    currentVal = me.Value;
                    if (me.Value != theVal)
                    {
                        me.Value = theVal;
                    }
                    break;
                case "Element":
                    currentVal = me.InnerText;
                    if (me.InnerText != theVal)
                    {
                        me.InnerText = theVal;
                    }
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show(String.Format("Unrecognised node type - {0} ", me.NodeType));
                    break;
            }
            if (currentVal != theVal)
            {
                InformValidator(theVal);
            }
        }

        private void CtlSubscriptionCallBack(string theValue)
        {
            // While the inherited JobInProgress flag is set, reported control values are neither
            // stored nor passed on to the validator.
            if (JobInProgress) { return; }

            XmlNode me = _elementList[0];
            String currentValue = String.Empty;
            switch (me.NodeType.ToString())
            {
                case "Attribute":
                    currentValue = me.Value;
                    me.Value = theValue;
                    break;
                case "Element":
                    // Writing the text child rather than InnerText keeps any other children of the
                    // element; when there is no text child, one is created and currentValue stays
                    // empty.
                    XmlNode textNode = me.SelectSingleNode("text()");
                    if (textNode == null)
                    {
                        textNode = me.OwnerDocument.CreateTextNode(theValue);
                        me.AppendChild(textNode);
                    }
                    else
                    {
                        currentValue = textNode.Value;
                        textNode.Value = theValue;
                    }
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show(String.Format("Unrecognised node type - {0} ", me.NodeType));
                    break;
            }
            if (currentValue != theValue)
            {
                InformValidator(theValue);
            }
        }

        private void InformValidator(String theValue)
        {
            // formDataChange on the coordinator re-validates the node and refreshes warnings only
            // once the form has been validated.
            if (_validationMgr != null && _elementList != null && _elementList.Length != 0)
            {
                _validationMgr.formDataChange(_elementList[0]);
            }

            LegacyDataChangeConduit.InformDataModel(this, theValue);

            // After the notifications, the stored value is read back; if it is neither
            // xmlData.NullValue nor the value just written, Refresh reloads the manager.
            string storedValue = _elementList[0].NodeType == XmlNodeType.Attribute ? _elementList[0].Value : _elementList[0].SelectSingleNode("text()").Value;
            if (storedValue != xmlData.NullValue && storedValue != theValue)
            {
                Refresh();
            }
        }

    }
}
