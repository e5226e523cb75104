/*
 * Keeps a list of XML record nodes picked by a compiled XPath, tracks which record is selected,
 * and tells subscribers when the selection changes or a record is validated. xmlDataManager owns
 * the document and runs the XPath in UpdateXml, optionally through a variable filter context, to
 * rebuild the record array; a manager built from a parent manager hooks the parent's
 * contextChanging and contextChanged events, so each selection in the parent re-runs the child's
 * XPath on the parent's new record and then refreshes the child. xmlFilteredListManager binds its
 * records to a ComboBox or ListBox and turns control selections back into context changes, taking
 * its filter variables from evaluators named in form configuration. xmlFormManager wraps one form
 * node and finds field and error nodes inside it, and XmlEventManager only relays FieldValidated.
 * UpdateXml has to run before selectedIndex, length or any record lookup, since they all read the
 * array it builds.
 */
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using System;
namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Base for the record managers: subclasses supply onMgrDataLoaded, which UpdateUI calls after
    /// data changes, and onJobDone, the control-rebinding step.
    /// </summary>
    public abstract class xmlDataManager : IXMLSubscribe, DorraBex.Offline.XmlManager.FormDataBinding.IFormDataProvider
    {
        #region instance variables
        /// <summary>
        /// Owned document, filled by the string or node constructors; a manager built from a parent
        /// leaves it empty and reads the parent's records through _nodeData instead.
        /// </summary>
        protected System.Xml.XmlDocument _domDataStore = new System.Xml.XmlDocument();
        /// <summary>
        /// Record-selecting expression, compiled once by a constructor and evaluated against
        /// _nodeData on each UpdateXml.
        /// </summary>
        protected System.Xml.XPath.XPathExpression _compiledXpath;
        /// <summary>
        /// Set by setXPathFilter and used only while _filterContext is non-null; UpdateXml clones
        /// it before binding variables, so this stored copy never holds a context.
        /// </summary>
        System.Xml.XPath.XPathExpression _compiledFilteredXpath;
        /// <summary>
        /// Root node the record XPath is run against: this manager's document element, or the
        /// parent's currently selected record for a child manager.
        /// </summary>
        protected System.Xml.XmlNode _nodeData;
        #endregion


        internal string MgrName { get { return mgrName; } set { mgrName = value; } }
        /// <summary>
        /// True only while onContextChange is firing events; JobInProgress reads it.
        /// </summary>
        bool contextChangeInProgress;

        /// <summary>
        /// Snapshot array of the matched records, rebuilt by every UpdateXml; all indexes in this
        /// class refer to it, so after any edit of the XML it must be rebuilt before indexing.
        /// </summary>
        protected System.Xml.XmlNode[] _elementList;
        /// <summary>
        /// Navigator over _domDataStore that compileXPath uses only to compile expressions.
        /// </summary>
        protected System.Xml.XPath.XPathNavigator _dataNavigator;
        
        /// <summary>
        /// -1 means nothing is selected; the selectedIndex getter reports 0 in that case whenever
        /// records exist.
        /// </summary>
        private int currentContextIndex = -1;
        /// <summary>
        /// Variable bindings for the filtered XPath; null means the plain _compiledXpath is used.
        /// </summary>
        DorraBex.Shared.Utilities.DynamicContext _filterContext;

        /// <summary>
        /// Set only when the server passed to the constructor is itself an xmlDataManager; null for
        /// root managers.
        /// </summary>
        xmlDataManager parent;
        private string mgrName;

        protected abstract void onMgrDataLoaded();
        protected abstract void onJobDone();

        #region constructors
        /// <summary>
        /// Builds a child manager whose data comes from the server's selected record rather than
        /// from its own document.
        /// </summary>
        protected xmlDataManager(IXMLSubscribe xmlServer, string xPath)
        {
            // A server of another IXMLSubscribe type gives a null parent, so no subscription is
            // made and the manager stays empty until UpdateXml is called directly.
            this.parent= xmlServer as xmlDataManager;

            // Compiling needs no data, so the still-empty owned document's navigator is enough
            // here.
            compileXPath(xPath);

            if (parent != null)
            {
                // UpdateXml becomes the parent's contextChanging handler and UpdateUI its
                // contextChanged handler; if the parent already has records, subscribe calls
                // UpdateXml with the parent's first record at once, so the child is loaded before
                // this constructor returns.
                parent.subscribe(UpdateXml, UpdateUI);
            }

  
        }

        /// <summary>
        /// Parses the XML text into the owned document; records are not selected until a subclass
        /// or caller runs UpdateXml.
        /// </summary>
        protected xmlDataManager(string strXML, string xPath)
        {
            bool createdOk = true;
            try
            {
                // Malformed XML is swallowed here: the XPath is then left uncompiled and
                // _compiledXpath stays null.
                _domDataStore.LoadXml(strXML);
            }
            catch (System.Xml.XmlException) { createdOk = false; }

            if (createdOk)
            {
                 compileXPath(xPath);
            }
         }

        /// <summary>
        /// Takes a deep copy of dataNode into the owned document, so later edits change the copy,
        /// not the document dataNode came from.
        /// </summary>
        protected xmlDataManager(System.Xml.XmlNode dataNode, string xPath)
        {
            // allow reference to child of DomDataStore e.g. replicatingForm.Form type

            bool createdOk = true;
            try
            {
                System.Xml.XmlNode importedForm  = _domDataStore.ImportNode(dataNode, true);
                // The imported copy becomes the document element of the owned document.
                _domDataStore.AppendChild(importedForm);
            }
            catch (System.Xml.XmlException) { createdOk = false; }

            if (createdOk)
            {
                compileXPath(xPath);
            }
         }
        #endregion

        /// <summary>
        /// Returns the text of the compiled record XPath, not a recompiled or filtered form.
        /// </summary>
        internal virtual string XPath { get { return this._compiledXpath.Expression; } }


        internal xmlDataManager Parent { get { return parent; } }

        #region public members
        /// <summary>
        /// Re-runs the selection on the current _nodeData, refreshes the subclass, then selects
        /// record 0 and pushes it to contextChanged subscribers; the order matters because
        /// UpdateXml leaves the index at -1.
        /// </summary>
        public void Update()
        {
            UpdateXml(_nodeData);
            UpdateUI(null);
            this.selectedIndex = 0;
            UpdateSubscribers();
        }

        /// <summary>
        /// Rebuilds _elementList from newData, which must not be null because a navigator is
        /// created from it first; it also resets the selection to -1 and marks the data as loaded.
        /// </summary>
        protected void UpdateXml(System.Xml.XmlNode newData)
        {
            _nodeData = newData;

            System.Xml.XPath.XPathNavigator dataNavigator = _nodeData.CreateNavigator();
            System.Xml.XPath.XPathNodeIterator elements = null;
            XmlNodesEnumerable elementIterator = null;

            if (_elementList != null)
            {
                _elementList = null;
            }

            // Any reload drops the selection to -1, so callers that need to keep a record selected
            // save currentContextIndex first and restore it afterwards, as addNew and
            // RefreshAfterAddNew do.
            parentContextChanged();

            if (_filterContext == null)
            {
                elements = dataNavigator.Select(this._compiledXpath);
            }
            else 
            {
                // The clone gets the variable context, keeping the stored filtered expression free
                // of bindings between calls.
                System.Xml.XPath.XPathExpression filteredXpath = this._compiledFilteredXpath.Clone();
                filteredXpath.SetContext(_filterContext);
                elements = dataNavigator.Select(filteredXpath);
            }


            // Only the xmlOneOfXItemsManager subclass repairs an empty result, by copying a
            // template record from the form's configuration.
            if (elements.Count == 0 && this is xmlOneOfXItemsManager)
            {
                //add first element data_path from form data

                Storage.FormIllustration.IFormIllustration ci = Storage.FormTypeUtils.ObsoleteGetFormIllustrationFromFormData(_nodeData.OwnerDocument);


                // The form type and illustration type read from the data document pick which
                // configuration document is loaded.
                DorraBex.Offline.Storage.StorageManager storageManager = new Storage.StorageManager();
                System.Xml.XmlDocument formConfigData = storageManager.GetFormConfigData(ci.FormType, ci.IllustrationType);

                if (formConfigData != null)
                {//copy first element from config

                    // Only the first step of the record XPath is used; for an XPath of
                    // "plan/field" this gives "plan".
                    string firstElementPath = this._compiledXpath.Expression.Split('/')[0];

                    // Looks for that element name anywhere below form/data in the configuration.
                    System.Xml.XmlNode firstElementNode = formConfigData.SelectSingleNode(String.Format("form/data//{0}", firstElementPath));

                    if (firstElementNode != null)
                    {
                        // A deep copy of the template is imported into the data document and
                        // appended directly under _nodeData.
                        _nodeData.AppendChild(_nodeData.OwnerDocument.ImportNode(firstElementNode.CloneNode(true), true));
                    }
                    else 
                    {
                        // When the configuration exists but lacks the element, loading fails with
                        // this exception; when no configuration is found at all, nothing is added
                        // and the list stays empty.
                        throw new System.Exception(String.Format("A node is missing from the opened form and inserting a copy failed, node xpath is '{0}'",firstElementPath ));
                    }
                }

                // The second selection uses the unfiltered expression even when a filter context
                // is set.
                elements = dataNavigator.Select(this._compiledXpath);
            }


            elementIterator = new XmlNodesEnumerable(elements);
            // The iterator is copied into an array, so later document edits do not change the list
            // until the next UpdateXml.
            _elementList = elementIterator.ToArray();
            this.DataIsLoaded = true;

        }


        /// <summary>
        /// Fires contextChanging and then contextChanged with the record at currentContextIndex,
        /// but only when that index lies inside a loaded, non-empty list; handlers run one by one
        /// and an exception from any of them stops the rest and propagates.
        /// </summary>
        void PerformContextChange()
        {
            if (_elementList != null)
            {
                if (_elementList.Length > currentContextIndex && currentContextIndex > -1)
                {
                    if (_elementList.Length > 0 && DataIsLoaded)
                    {
                        if (contextChanging != null)
                        {
                            foreach (xmlManagerActionEventHandler subscr in contextChanging.GetInvocationList())
                                subscr(_elementList[currentContextIndex]);
                        }
                        if (contextChanged != null)
                        {
                            foreach (xmlManagerActionEventHandler subscr in contextChanged.GetInvocationList())
                                subscr(_elementList[currentContextIndex]);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Pushes the selected record to contextChanged subscribers only; contextChanging handlers
        /// such as child UpdateXml are not run, and currentContextIndex must be below the list
        /// length.
        /// </summary>
        protected void UpdateSubscribers()
        {
            if (contextChanged != null)
            {
                if (currentContextIndex >= 0)
                {
                    foreach (xmlManagerActionEventHandler subscr in contextChanged.GetInvocationList())
                        subscr(_elementList[currentContextIndex]);
                }
            }
        }

        /// <summary>
        /// Moves the selection and notifies subscribers; when the new index equals the current one
        /// nothing fires, and an index of -1 or past the end is stored but PerformContextChange
        /// then fires nothing.
        /// </summary>
        protected void onContextChange(int newContextIndex)
        {
            if (this.contextChanging != null || contextChanged != null)
            {
                if (currentContextIndex != newContextIndex)
                {
                    try
                    {
                        // While handlers run, JobInProgress on this manager and on its children
                        // reports true; the finally clears the flag even when a handler throws.
                        contextChangeInProgress = true;
                        selectedIndex = newContextIndex;
                        PerformContextChange();
                    }
                    finally
                    {
                        contextChangeInProgress = false;
                    }
                }
            }
            else
            {
                // With no subscribers the index is just stored.
                selectedIndex = newContextIndex;
            }

        }

        /// <summary>
        /// Notifies the FieldValidated subscribers with the record at the given index
        /// </summary>
        /// <param name="contextIndex"></param>
        protected void onDataValidated(int contextIndex)
        {
            // Each guard below returns silently: no list, an empty list, an index out of range, a
            // negative index or data not yet loaded all skip notification.
            if (_elementList == null)
            {
                return;
            }

            if (_elementList.Length == 0)
            {
                return;
            }

            if (_elementList.Length <= contextIndex)
            {
                return;
            }

            if (contextIndex < 0)
            {
                return;
            }

            if (!this.DataIsLoaded)
            {
                return;
            }

            if (this.FieldValidated != null)
            {

            
                // Each handler is called on its own so one failing subscriber is logged and does
                // not stop the others; with a debugger attached execution also breaks there.
                foreach (xmlManagerActionEventHandler subscr in this.FieldValidated.GetInvocationList())
                {
                    try
                    {
                        subscr(_elementList[contextIndex]);
                    }
                    catch (System.Exception ex)
                    {
                        DorraBex.Utilities.Logging.Logging.Log.Debug(ex.Message, ex);

                        if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                    }
                }
            }
        }

        #region IDataManager Members

        /// <summary>
        /// Set to true by UpdateXml; the only assignment in this code sets it to true.
        /// </summary>
        internal bool DataIsLoaded { get; set; }

        #endregion
        #endregion

        #region private members

        /// <summary>
        /// Compiles against the owned document's navigator; the compiled expression can then be run
        /// against any node.
        /// </summary>
        private void compileXPath(string xPath)
        {
            _dataNavigator = _domDataStore.CreateNavigator();
            _compiledXpath = _dataNavigator.Compile(xPath);
        }




        #region filtered current data

        /// <summary>
        /// Compiles with DynamicContext so the expression may reference variables; it takes effect
        /// only once setFilterContext has created a context.
        /// </summary>
        public void setXPathFilter(string xPath)
        {
            this._compiledFilteredXpath = null;
            this._compiledFilteredXpath = DorraBex.Shared.Utilities.DynamicContext.Compile(xPath);
        }


        /// <summary>
        /// Get a variable off the _filterContext correctly.
        /// </summary>
        /// <param name="name">Variable Name e.g. plan-idx</param>
        /// <returns></returns>
        public string getVariable(string name)
        {

            // Without a filter context there are no variables, so null is returned.
            if (_filterContext == null)
            {
                return null;
            }
            else
            {


                // The variable is looked up with an empty prefix and evaluated against the same
                // context, and the result is returned as text.
                Object val = _filterContext.ResolveVariable(String.Empty, name).Evaluate(_filterContext);

                if (val == null)
                {
                    return null;
                }

                return val.ToString();
            }
        }


        /// <summary>
        /// Reads a flat array of name and value pairs: {"a","1","b","2"} adds two variables; with
        /// an odd length such as 5, contextCount is 2 and the last entry is ignored. Null or empty
        /// input leaves any existing context as it is, while other input replaces it with a new
        /// one.
        /// </summary>
        public void setFilterContext(string[] contextVariables)
        {
            if (contextVariables == null || contextVariables.Length == 0) { return; }

            this._filterContext = new DorraBex.Shared.Utilities.DynamicContext();
            int contextCount = contextVariables.Length / 2;

            int arrayIndex = 0;
            for (int i = 0; i < contextCount; i++)
            {
                arrayIndex = i * 2;
                string variableName = contextVariables[arrayIndex];
                string variableValue = contextVariables[arrayIndex + 1];
                this._filterContext.AddVariable(variableName, variableValue);
            }



        }
        #endregion


        internal void parentContextChanged()
        {
            // After a reload the old index may point at a different record or past the end, so the
            // selection is cleared.
            this.selectedIndex = -1;//parent must have changed
        }


        #endregion
        /// <summary>
        /// Runs the subclass refresh without re-selecting records.
        /// </summary>
        public void Refresh()
        {
            UpdateUI(null);
        }

        /// <summary>
        /// The node argument is ignored; it exists so this method matches the handler type and can
        /// be subscribed to a parent's contextChanged.
        /// </summary>
        protected void UpdateUI(System.Xml.XmlNode nodeData)
        {
                  onMgrDataLoaded();
        }


        #region handler callback delegate
        /// <summary>
        /// Reloads from this manager's own document element; a manager built from a parent has an
        /// empty document, so this path is for managers that own their data.
        /// </summary>
        protected void subscriptionCallBack()
        {
            UpdateXml(_domDataStore.DocumentElement);
            UpdateUI(null);
        }
        #endregion
        #region properties
        /// <summary>
        /// Reports the selected record index; reading it needs _elementList to exist because of the
        /// length check below.
        /// </summary>
        public int selectedIndex
        {
            get
            {
                int retVal = this.currentContextIndex;


                // Reading before data is loaded is only traced; the stored value is still
                // returned.
                if (!DataIsLoaded)
                {
                    System.Diagnostics.Trace.WriteLine("Request for selected Index when dataIsLoaded set to false");
                }

                // An unset selection reads as 0 whenever records exist, so checks like
                // selectedIndex > -1 pass on any non-empty list.
                if (retVal == -1 && _elementList.Length != 0) { retVal = 0; }
                return retVal;
            }
            set
            {
                
                // Stores without range checks and fires no events; onContextChange is the
                // notifying path.
                this.currentContextIndex = value;
              
            }
        }


        /// <summary>
        /// Number of records in the current snapshot; a read before loading is only logged and
        /// needs _elementList to exist.
        /// </summary>
        public int length
        {
            get 
            {
                if (!DataIsLoaded)
                {
                    DorraBex.Utilities.Logging.Logging.Log.Debug("xmLDataManager *should* wait for data to finish loading before returning a value (but it doesn't)");
                }

                return _elementList.Length; 
            }
        }



        public System.Xml.XmlDocument DomDataStore { get { return _domDataStore; } }


        #endregion

        #region delete
        /// <summary>
        /// Delete the actual record at selectedIndex from the XML managed by this Manager
        /// </summary>
        /// <returns></returns>
        public bool delete()
        {
            // An index past the end, e.g. 5 in a list of 3, is logged and moved to the last
            // record, 2, before deleting.
            if (selectedIndex > -1)
            {
                if (selectedIndex >= _elementList.Length)
                {
                    DorraBex.Utilities.Logging.Logging.Log.ErrorFormat("selectedIndex:{0} >= _elementList.Length{1} ", selectedIndex.ToString(), _elementList.Length.ToString());
                    selectedIndex = _elementList.Length - 1; //last record now.
                }
            }
            return this.delete(selectedIndex);

        }


        /// <summary>
        /// Delete the actual record from the XML managed by this Manager
        /// </summary>
        /// <param name="indexToDelete">Node must exist in Manager list</param>
        /// <returns></returns>
        public bool delete(int indexToDelete)
        {
            // A negative index deletes nothing, yet the method still returns true, as it does in
            // every case that does not throw.
            if (indexToDelete > -1)
            {
                // The selection is read before the reload because UpdateXml resets it to -1.
                int contextIndexToUse = selectedIndex;
                // indexToDelete must lie within the current snapshot.
                System.Xml.XmlNode deletedNode = _elementList[indexToDelete];

                System.Xml.XmlNode parentNode = deletedNode.ParentNode;
                parentNode.RemoveChild(deletedNode);

                // The record list is rebuilt from the edited data.
                UpdateXml(_nodeData);

                // Keeps the same record selected after a deletion: with record 3 selected and
                // record 1 deleted the selection becomes 2; with record 1 selected and record 3
                // deleted it stays 1. When the selected record itself is deleted the index is
                // kept, so the next record moves into its place.
                if (contextIndexToUse != indexToDelete)
                {
                    if (contextIndexToUse > indexToDelete)
                    {
                        contextIndexToUse--;
                    }
                    selectedIndex = contextIndexToUse;
                }

                // Clamps to the last record; in a list left empty this gives -1.
                if (contextIndexToUse >= _elementList.Length)
                {
                    contextIndexToUse = (_elementList.Length - 1);
                }


                onContextChange(contextIndexToUse);
                Refresh();

            }

            return true;
        }

        #endregion
        #region add new

        /// <summary>
        /// Adds a cloned record to the record set and switches to it
        /// </summary>
        public void addNew()
        {
            // Clones the last record and switches to the copy.
            this.addNew(true);
        }

       
        /// <summary>
        /// Imports emptyData into the document of the last record and appends it beside that
        /// record, so at least one record must already exist.
        /// </summary>
        public void addNew(bool switchContext, System.Xml.XmlNode emptyData)
        {

            System.Xml.XmlDocument ownerDoc = _elementList[_elementList.Length - 1].OwnerDocument;
            System.Xml.XmlNode nodeWithCorrectDocRef = ownerDoc.ImportNode(emptyData, true);
            System.Xml.XmlNode parentNode = _elementList[_elementList.Length - 1].ParentNode;
            parentNode.AppendChild(nodeWithCorrectDocRef);
            // Saved because UpdateXml resets the selection to -1.
            Int32 tmpIdx = this.currentContextIndex;
            UpdateXml(_nodeData);

            if (switchContext)
            {
                // The appended node is the last match after the reload, so the selection moves to
                // it and subscribers are told.
                onContextChange(_elementList.Length - 1);
                Refresh();
            }
            else
            {
                // Without switching, the earlier selection is put back silently.
                selectedIndex = tmpIdx;
            }
        }
        /// <summary>
        /// Adds a cloned record to the record set
        /// </summary>
        public void addNew(bool switchContext)
        {
            //use this.selectedIndex
            if (selectedIndex > -1)
            {
                // The guard passes whenever records exist, because the getter maps -1 to 0; the
                // template is always the last record, not the selected one.
                AppendClonedNode();
                RefreshAfterAddNew(switchContext);
            }
        }

        /// <summary>
        /// Appends a blank copy of the last record next to it; callers then run RefreshAfterAddNew
        /// so the copy enters the record list.
        /// </summary>
        private void AppendClonedNode()
        {
            System.Xml.XmlNode node = _elementList[_elementList.Length - 1];

            // Clone copies the whole subtree, so nested lists and field values come with it and
            // are trimmed below.
            System.Xml.XmlNode cloneNode = node.Clone();


            // Removes every child but the first of managed non-field nodes in the clone
            System.Xml.XmlNodeList nodestoremove = cloneNode.SelectNodes("//*[not(self::field)][@mgr_name]/*[position() != 1]");
            // Each matched extra child is detached, so nested managed lists in the new record
            // start with a single entry.
            for (int index = 0; index < nodestoremove.Count; index++)
            {
                nodestoremove[index].ParentNode.RemoveChild(nodestoremove[index]);
            }

            // The shared null marker used in place of empty field values.
            string nullValue=DorraBex.Shared.Utilities.xmlData.NullValue;

            // Each field's value attribute and text content in the copy is set to the null marker,
            // so the new record has the structure but none of the data.
            System.Xml.XmlNodeList currentValue = cloneNode.SelectNodes("//field/@value|//field/text()");
            for (int index = 0; index < currentValue.Count; index++)
            {
                currentValue[index].Value = nullValue;
            }


            // The copy is appended after the last record as its sibling.
            node.ParentNode.AppendChild(cloneNode);

        }

        public void RefreshAfterAddNew(bool switchContext)
        {
        
            // Saved because UpdateXml resets the selection to -1.
            int tmpIdx = this.currentContextIndex;
            UpdateXml(_nodeData);

            if (switchContext)
            {
                onContextChange(_elementList.Length - 1);
                // FieldValidated subscribers are also told about the new record so they can check
                // it.
                onDataValidated(_elementList.Length - 1);
                Refresh();
            }
            else
            {
                // Without switching, the earlier selection is restored without events.
                selectedIndex = tmpIdx;
            }

        }

        #endregion

        /// <summary>
        /// Reloads after an outside deletion and selects newContextIndex, clamped to 0 from below
        /// and to the last index of the list as it stands before the reload.
        /// </summary>
        public void RefreshAfterDelete(Int32 newContextIndex)
        {
            if (newContextIndex < 0)
            {
                newContextIndex = 0;
            }

            if(newContextIndex>=_elementList.Length)
            {
                newContextIndex=_elementList.Length-1;
            }

            UpdateXml(_nodeData);
            onContextChange(newContextIndex);
            // After the context change the same record is also sent to FieldValidated subscribers.
            onDataValidated(newContextIndex);
            Refresh();

        }

        #region copy data
        /// <summary>
        /// Searches relative Xpath under current context
        /// finds first matching node and clones it
        /// searches relative path under current context
        /// finds first match and appends node as 
        /// child of the found node.
        /// </summary>
        /// <param name="xPathToNodeToCopy">Xpath of node to copy</param>
        /// <param name="xPathToParentNode">XPath of target parent node</param>
        /// <returns></returns>
        public System.Xml.XmlNode copyData(string xPathToNodeToCopy, string xPathToParentNode)
        {
            // Appends a copy rather than replacing the target.
            System.Xml.XmlNode nodeToCopy = copyData(xPathToNodeToCopy, xPathToParentNode, false);
            return (nodeToCopy);


        }
        /// <summary>
        /// A convenience method to clone a node
        /// and append it to or replace the found target node
        /// </summary>
        /// <param name="xPathToNodeToCopy">Xpath of node to copy</param>
        /// <param name="xPathToTargetNode">XPath of target insert node</param>
        /// <param name="blnReplace"> Boolean indicating whether to replace the found target node</param>
        /// <returns></returns>
        public System.Xml.XmlNode copyData(string xPathToNodeToCopy, string xPathToTargetNode, bool blnReplace)
        {
            // Stays null when nothing is selected or no node matches xPathToNodeToCopy.
            System.Xml.XmlNode nodeToCopy = null;
            // Both XPaths are run relative to the selected record.
            int thisSelectedIndex = selectedIndex;
            if (thisSelectedIndex > -1)
            {

                //1) select node from xpath xPathToNodeToCopy - relative from selected nodes within context context
                nodeToCopy = _elementList[thisSelectedIndex].SelectSingleNode(xPathToNodeToCopy);
                // Target lookup happens after cloning, so replacing a node with a copy of itself
                // is possible.
                System.Xml.XmlNode selectedTargetNode = null;

                if (nodeToCopy != null)
                {

                    //2) build clone of this node

                    nodeToCopy = nodeToCopy.Clone();

                    //3) match node in record set from xpath xPathToTargetNode - relative from selected nodes within context context
                    selectedTargetNode = _elementList[thisSelectedIndex].SelectSingleNode(xPathToTargetNode);
                    //4) replace or append at the target node

                    if (selectedTargetNode != null)
                    {
                        // Replacing keeps the record count, so the same index is reselected; after
                        // the reload the current index is -1, so subscribers are told.
                        if (blnReplace)
                        {
                            System.Xml.XmlNode parentNode = selectedTargetNode.ParentNode.ReplaceChild(nodeToCopy, selectedTargetNode);
                            thisSelectedIndex = selectedIndex;
                        }
                        else
                        {
                            //append clone of this node
                            selectedTargetNode.AppendChild(nodeToCopy);
                            // Appending sets the target index to the old record count;
                            // PerformContextChange fires only if the rebuilt list has grown past
                            // that index.
                            thisSelectedIndex = _elementList.Length;

                        }
                        UpdateXml(_nodeData);
                        onContextChange(thisSelectedIndex);

                        Refresh();
                    }
                }


            }

            // Returns the copy, which is attached only when a target node was found.
            return nodeToCopy;


        }
        #endregion

        #region IXMLSubscribe Members

        /// <summary>
        /// Fired first with the new record; child managers hook UpdateXml here.
        /// </summary>
        public event xmlManagerActionEventHandler contextChanging;
        /// <summary>
        /// Fired second with the new record; child managers hook UpdateUI here.
        /// </summary>
        public event xmlManagerActionEventHandler contextChanged;
        /// <summary>
        /// Fired by onDataValidated, with each handler's exceptions caught.
        /// </summary>
        public event xmlManagerActionEventHandler FieldValidated;

        /// <summary>
        /// Registers only a contextChanged handler, so the caller gets no replay of the first
        /// record.
        /// </summary>
        public void subscribe(xmlManagerActionEventHandler contextChangedEventHandler)
        {
            this.subscribe(null, contextChangedEventHandler);
        }

        /// <summary>
        /// Sub class subscriber: only for one off project specific events!
        /// 
        /// </summary>
        /// <param name="contextChangingEventHandler"></param>
        /// <param name="contextChangedEventHandler"></param>
        private void subscribe(xmlManagerActionEventHandler contextChangingEventHandler, xmlManagerActionEventHandler contextChangedEventHandler)
        {
            // Null handlers are skipped, so either event can be subscribed alone.
            if (contextChangingEventHandler != null)
            {
                this.contextChanging += contextChangingEventHandler;
            }
            if (contextChangedEventHandler != null)
            {
                this.contextChanged += contextChangedEventHandler;
            }

            // A new contextChanging handler receives the first record at once; this is how a child
            // manager loads its initial data. The contextChanged handler is not called here.
            if (_elementList != null)
            {
                if (_elementList.Length > 0)
                {
                    if (contextChangingEventHandler != null)
                    {
                        contextChangingEventHandler(_elementList[0]);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the inner text of the first match of xPath under the selected record, or an
        /// empty string when data is not loaded, nothing is selected or nothing matches.
        /// </summary>
        public string getValue(string xPath)
        {

            string retVal = "";
            string xPathInContext = "./" + xPath;

            if (DataIsLoaded)
            {
                System.Xml.XmlNode thisNode = null;
                System.Xml.XmlNode returnNode = null;

                if (selectedIndex > -1)
                {
                    thisNode = _elementList[selectedIndex];
                    // The raw xPath is used; xPathInContext plays no part in the lookup.
                    returnNode = thisNode.SelectSingleNode(xPath);
                    if (returnNode != null)
                    {
                        retVal = returnNode.InnerText;
                    }
                }
            }
            return retVal;
        }

        public System.Xml.XmlNode getNode(string xPath, params object[] args)
        {
            // Fills placeholders before the lookup, e.g. "field[@name='{0}']" with "age" becomes
            // "field[@name='age']".
            xPath = String.Format(xPath,args);
            return getNode(xPath);
         }

        public System.Xml.XmlNode getNode(string xPath)
        {
            // Every exception, including the out-of-range and node-not-found ones thrown below,
            // becomes a null result here.
            try
            {
                return getNode(xPath, -1);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first match of xPath under one record; when the node is missing it consults
        /// the form configuration and may add template nodes to the data before looking again.
        /// </summary>
        public System.Xml.XmlNode getNode(string xPath, int index)
        {
            // Returns null until data has been loaded.
            if (!DataIsLoaded)
            {
                return null;
            }
            System.Xml.XmlNode retVal = null;
            System.Xml.XmlNode thisNode = null;
            // A negative index means use the selected record.
            int indexToUse = (index > -1) ? index : selectedIndex;

            if (indexToUse > -1)
            {
                if (indexToUse >= _elementList.Length)
                {
                    // An index at or past the end throws, naming the index, the selection and the
                    // list length.
                    throw new System.ArgumentOutOfRangeException("indexToUse", indexToUse, String.Format("Index bigger than the number of elements in the List. Has the record been created/deleted? index={0}, selectedIndex={1}, _elementList.Length={2}", index, selectedIndex, _elementList.Length));

                }

                thisNode = _elementList[indexToUse];
                retVal = thisNode.SelectSingleNode(xPath);
                if (retVal == null)
                {
                    // The form and illustration types read from the record's document pick the
                    // configuration to search.
                    Storage.FormIllustration.IFormIllustration ci = DorraBex.Offline.Storage.FormTypeUtils.ObsoleteGetFormIllustrationFromFormData(thisNode.OwnerDocument);

                    //check config to see if we assumed the wrong illustration type
                    DorraBex.Offline.Storage.StorageManager storageManager = new Storage.StorageManager();
                    System.Xml.XmlDocument formConfigData = storageManager.GetFormConfigData(ci.FormType, ci.IllustrationType);
                    if (formConfigData != null)
                    {
                        System.Xml.XmlNode configNode = formConfigData.SelectSingleNode(String.Format(".//{0}", xPath));
                        // A match inside a config element redirects the lookup to its data_path
                        // attribute, which must be present, searched among the record's
                        // descendants.
                        if (configNode != null && configNode.SelectSingleNode("ancestor::config") != null)
                        {
                            xPath = configNode.Attributes["data_path"].Value;
                            retVal = thisNode.SelectSingleNode(String.Format(".//{0}", xPath));
                        }

                        //if still not got it...
                        if (retVal == null)
                        {
                            // A field name is cut from the XPath: "a/b|c" keeps "a/b";
                            // "x/field[@name='n']/@value" becomes "field[@name='n']/@value", and
                            // dropping the seven characters of "/@value" leaves
                            // "field[@name='n']".
                            string fieldName = xPath;
                            if (xPath.IndexOf("|") > -1)
                            {
                                //this method will only return 1 node...
                                fieldName = xPath.Substring(0, xPath.IndexOf("|"));
                            }
                            else if (xPath.IndexOf("field") > 0)
                            {
                                fieldName = fieldName.Substring(xPath.IndexOf("field"));
                            }

                            if (fieldName.EndsWith("@value"))
                            {
                                fieldName = fieldName.Substring(0, fieldName.Length - 7);

                            }

                            // The template for the missing node is taken from below form/data in
                            // the configuration.
                            System.Xml.XmlNode templateNode = formConfigData.SelectSingleNode(String.Format("form/data//{0}", fieldName));

                            if (templateNode != null)
                            {
                                // Chooses where the template goes: a path starting "field" goes
                                // under the record itself, one starting "current_address" goes
                                // under that element, and otherwise under everything before the
                                // last slash, e.g. "a/b/field" goes under "a/b".
                                string parentPath = string.Empty;
                                if (xPath.StartsWith("field"))
                                {
                                    parentPath = ".";
                                }
                                else if (xPath.StartsWith("current_address"))
                                {
                                    parentPath = "current_address";
                                }
                                else
                                {
                                    parentPath = xPath.IndexOf("/") > -1 ? xPath.Substring(0, xPath.LastIndexOf("/")) : ".";
                                }

                                // The template is added to every record, not only the selected
                                // one, so all records keep the same shape; parentPath must match
                                // in each record.
                                foreach (System.Xml.XmlNode rootNode in _elementList)
                                {
                                    System.Xml.XmlNode parentNode = rootNode.SelectSingleNode(parentPath);

                                    parentNode.AppendChild(rootNode.OwnerDocument.ImportNode((templateNode.Clone()), true));
                                }
                                // The original path is tried again on the selected record after
                                // the insert.
                                retVal = thisNode.SelectSingleNode(xPath);
                            }
                            else
                            {
                                // No template means the node cannot be created; getNode(string)
                                // turns this into null.
                                throw new Exception(String.Format("Node not found {0}", xPath));
                            }
                        }
                    }
                }

            }

            return retVal;
        }

        #region get node values
        /// <summary>
        /// Returns the node's inner text, or an empty string when the lookup gives null.
        /// </summary>
        public string getNodeString(string xPath, params object[] args)
        {
            System.Xml.XmlNode node = getNode(xPath, args);
            string retVal = string.Empty ;
            if (node != null)
            {
                retVal = node.InnerText;
            }
            return retVal;

        }
        public int getNodeInt(string xPath, params object[] args)
        {
            // 0 is the default handed to the conversion.
            return getNodeInt(0, xPath,args);
        }
        public int getNodeInt(int defaultVal,string xPath, params object[] args)
        {
            // The node must exist; the text and defaultVal go to Utils.ConvertToInt.
            System.Xml.XmlNode node = getNode(xPath, args);
            return Utils.ConvertToInt(node.InnerText, defaultVal);
        }
        public bool getNodeBool(string xPath, params object[] args)
        {
            return getNodeBool(false,xPath,args);
        }
        public bool getNodeBool(bool defaultVal,string xPath, params object[] args)
        {
            System.Xml.XmlNode node = getNode(xPath, args);

            // Empty text or the "{null}" marker gives the default; any other text is true only
            // when it is exactly "1", so "true" gives false.
            if (node.InnerText.Length == 0 || node.InnerText == "{null}")
            {
                return defaultVal;
            }
            return node.InnerText == "1";
        }
        public System.DateTime getNodeDateTime(string xPath,params object [] args)
        {
            // DateTime.MinValue is the default for this overload.
            return getNodeDateTime(System.DateTime.MinValue,xPath,args);
        }
        public System.DateTime getNodeDateTime(System.DateTime defaultVal,string xPath,params object [] args)
        {
            System.Xml.XmlNode node = getNode(xPath, args);
            // The node must exist; its text goes to Utils.ConvertToDate.
            return Utils.ConvertToDate(node.InnerText);

        }
        #endregion
        #region evaluate XPath Returniing Strings

        /// <summary>
        /// Evaluates xPath with the selected record as context and returns the result as text, e.g.
        /// count(field) over three fields gives "3"; it returns an empty string when data is not
        /// loaded or nothing is selected.
        /// </summary>
        public string evaluateXPath(string xPath)
        {
            string retVal = string.Empty;

            if (DataIsLoaded)
            {
                System.Xml.XmlNode thisNode = null;

                if (selectedIndex > -1)
                {
                    thisNode = _elementList[selectedIndex];
                    System.Xml.XPath.XPathNavigator itemNavigator = thisNode.CreateNavigator();
                    retVal = itemNavigator.Evaluate(xPath).ToString();
                }
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// helpful during debugging to see whats going on, otherwise event firing orders dont make much sense
        /// </summary>
        public bool JobInProgress 
        { 
            get 
            {

                // A manager mid-change reports true; otherwise the question goes up the parent
                // chain to the root.
                if (contextChangeInProgress || parent == null)
                    return contextChangeInProgress; 
                else 
                    return parent.JobInProgress;
                
            } 
        }

        /// <summary>
        /// A manager built from a parent has an empty document, so it returns the document that
        /// owns its current data instead.
        /// </summary>
        public System.Xml.XmlDocument GetFormData()
        {
            if (this.DomDataStore.DocumentElement == null)
            {
                return this._nodeData.OwnerDocument;
            }
            else
            {
                return this.DomDataStore;
            }
        }
    }
}

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Standalone relay for FieldValidated with no record list of its own.
    /// </summary>
    public class XmlEventManager  : DorraBex.Offline.XmlManager.IXMLSubscribe
    {

        /// <summary>
        /// Raises FieldValidated with the given node when any handler is attached.
        /// </summary>
        public void OnFieldValidated(System.Xml.XmlNode nodedata)
        {
            if (FieldValidated != null)
            {
                FieldValidated(nodedata);
            }
        }



        #region IXMLSubscribe Members

        public event xmlManagerActionEventHandler FieldValidated;
        #endregion
    }
}

namespace DorraBex.Offline.XmlManager
{
    using DorraBex.Offline.XmlManager.Extensions;
    using System;
    using System.Collections;
    using System.Xml;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Storage;

    /// <summary>
    /// Fills a ComboBox or ListBox with one row per record and maps selections in the control back
    /// onto this manager's context.
    /// </summary>
    public class xmlFilteredListManager : xmlDataManager, ICollaborate, IXMLSubscribe, ITalkToControl
    {
        /// <summary>
        /// Manager whose contextChanging event resets this list; it is also handed to each
        /// evaluator.
        /// </summary>
        xmlDataManager _server;
        #region instance members

        ListControl _cxSelector;
        /// <summary>
        /// Rows bound to the control; subclasses can replace them through SetCxSelectorArrayList.
        /// </summary>
        ArrayList cxSelectorArrayList;//link to this by property, allow subclasses to set...

        /// <summary>
        /// Run on each record to give the text shown in the control.
        /// </summary>
        System.Xml.XPath.XPathExpression _compiledDisplayXpath;
        /// <summary>
        /// Run on each record to give the value used when restoring and searching.
        /// </summary>
        System.Xml.XPath.XPathExpression _compiledValueXpath;

        /// <summary>
        /// True while onJobDone rebinds the control; exposed through IsUpdating.
        /// </summary>
        bool _IsUpdating;
        /// <summary>
        /// True during rebinding and whenever no rows are bound, so SelectedIndexChanged raised by
        /// the binding itself causes no context change.
        /// </summary>
        bool isNULL;

        #endregion

        private string _filterPath;
        /// <summary>
        /// Set when the server starts a context change and cleared by setContextSelectorIndex;
        /// while set, onJobDone does not restore the earlier selection.
        /// </summary>
        private bool inContextChange;
        /// <summary>
        /// Links this list to a server manager and builds the filter variables from the evaluator
        /// entries in the configuration reader.
        /// </summary>
        internal void SetContextFilter(string filterPath,
                                        XmlTextReader readerFormConfig,
                                        xmlDataManager xmlServer)
        {
            this._filterPath = filterPath;
            // _server is set before getContext runs, because each evaluator it creates is given
            // this manager.
            _server = xmlServer;
            // Each call adds the handler again, so calling this twice would run it twice per
            // change.
            xmlServer.contextChanging += xmlServer_contextChanging;//reset selections
            
            // The list alternates evaluator names and evaluated values.
            ArrayList context = getContext(readerFormConfig);
            String[] contextdet = null;

            if (context.Count > 0)
            {
                contextdet = new String[context.Count];
                for (int i = 0; i < context.Count; i++)
                {
                    // Each evaluated value must be a string or null for this cast.
                    contextdet[i] = (String)context[i];
                }
                this.setXPathFilter(filterPath);
                System.Xml.XPath.XPathExpression filteredXpath = DorraBex.Shared.Utilities.DynamicContext.Compile(filterPath);
                // With no field entries neither the filter nor a context is set, and the plain
                // record XPath stays in use.
                setFilterContext(contextdet);
            }
        }

        void xmlServer_contextChanging(System.Xml.XmlNode nodeData)
        {
            this.inContextChange = true;//flag for ondonejob listbox!
        }

        /// <summary>
        /// After the base class loads strXML, compiles the display and value paths, hooks the
        /// control events, then loads the records and binds the control.
        /// </summary>
        public xmlFilteredListManager(string strXML, 
                                        string xPath, 
                                        ListControl cxSelector,
                                        string displayField_xPath, 
                                        string valueField_xPath)
            : base(strXML, xPath)
        {
            
            try
            {
                System.Xml.XPath.XPathNavigator nav = base._domDataStore.CreateNavigator();
                _compiledDisplayXpath = nav.Compile(displayField_xPath);
                _compiledValueXpath = nav.Compile(valueField_xPath);
                _cxSelector = cxSelector;
                // Only ComboBox and ListBox have their selection changes hooked; other list
                // controls only report Validated.
                if (_cxSelector is ComboBox)
                {
                    ((ComboBox)_cxSelector).SelectedIndexChanged += new System.EventHandler(_cxSelector_SelectedIndexChanged);
                }
                else if (_cxSelector is ListBox)
                {
                    ((ListBox)_cxSelector).SelectedIndexChanged += new System.EventHandler(_cxSelector_SelectedIndexChanged);
                }
                _cxSelector.Validated += new EventHandler(_cxSelector_Validated);
                // Loads the records from the owned document and binds them to the control.
                subscriptionCallBack();
            }
            #region catch
            catch (Exception e) 
            {
                // Any setup failure is logged and not rethrown, so the object is still returned.
                DorraBex.Utilities.Logging.Logging.Log.Error(e.Message, e);
            }

            #endregion

        }


    #region ComboBox Stuff
    


        /// <summary>
        /// Rebuilds the rows from the records and rebinds them.
        /// </summary>
        protected override void onMgrDataLoaded()
        {
            cxSelectorArrayList = ToCxSelectorArrayList();
            onJobDone();
        
    }

        protected override void onJobDone()
        {
            // Both flags are raised first so the selection events caused by rebinding are ignored.
            _IsUpdating = true;
            isNULL = true;

            string value = null;
            if (_cxSelector.DataSource != null)
            {
                // The previous value is kept so it can be selected again once the new rows are
                // bound.
                value = (String)_cxSelector.SelectedValue;
                _cxSelector.DataSource = null;

                //this clears SelectedIndex... :(
                var comboBox = _cxSelector as ComboBox;
                if (comboBox != null)
                {
                    // Sorting is turned off on a ComboBox so that row positions match record
                    // indexes.
                    comboBox.Sorted = false;
                }
            }

            // These member names are looked up on each row by the binding.
            _cxSelector.DisplayMember = "displayText";
            _cxSelector.ValueMember = "valueText";

            if (cxSelectorArrayList != null)
            {
                if (cxSelectorArrayList.Count > 0)
                {
                    // Binding here raises selection events while isNULL is still true, so they do
                    // not change the context.
                    _cxSelector.DataSource = cxSelectorArrayList;
                    isNULL = false;
                    if (!this.inContextChange)
                    {
                        if (value != null)
                        {
                            // If binding already picked the old value, the manager's index is set
                            // to 0 without events.
                            if ((String)_cxSelector.SelectedValue == value)
                            {
                                selectedIndex = 0;
                            }
                            // These assignments raise SelectedIndexChanged with isNULL now false,
                            // so they do change the context; when the old value is gone, the top
                            // row is selected.
                            _cxSelector.SelectedValue = value;
                            if (_cxSelector.SelectedValue == null)
                            {//lost: select top row instead
                                _cxSelector.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            _IsUpdating = false;


        }
        #endregion
        /// <summary>
        /// Replaces the rows and rebinds them at once.
        /// </summary>
        public void SetCxSelectorArrayList(ArrayList val)
        {
            cxSelectorArrayList = val;
            onJobDone();
        }

        /// <summary>
        /// Builds one row per record from the first match of the display and value paths; a failed
        /// display lookup is logged and the row keeps the previous record's display text.
        /// </summary>
        public ArrayList ToCxSelectorArrayList()
        {
            ArrayList retVal = new ArrayList();
            displayData cxData = null;
            string displayText = "";
            string valueText = "";

            XmlNode currentNode = null;
            System.Xml.XPath.XPathNodeIterator elementNodes = null;

            for (int i = 0; i < _elementList.Length; i++)
            {
                try
                {
                    currentNode = _elementList[i];
                    //display text
                    elementNodes = currentNode.CreateNavigator().Select(_compiledDisplayXpath);
                    elementNodes.MoveNext();
                    displayText = elementNodes.Current.Value;
                }
                catch (Exception e)
                {
                    DorraBex.Utilities.Logging.Logging.Log.Error(e.Message, e);
                }
                elementNodes = null;

                //value text
                elementNodes = currentNode.CreateNavigator().Select(_compiledValueXpath);
                elementNodes.MoveNext();
                valueText = elementNodes.Current.Value;
                elementNodes = null;

                cxData = new displayData(displayText, valueText);

                retVal.Add(cxData);
            }

            return retVal;
        }

            #region handling events
        /// <summary>
        /// Ignored while rebinding; otherwise switches the context to the chosen row and sends it
        /// to FieldValidated subscribers.
        /// </summary>
        private void _cxSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isNULL)
            {
                onContextChange(_cxSelector.SelectedIndex);
                onDataValidated(_cxSelector.SelectedIndex);
            }


        }

        private void _cxSelector_Validated(object sender, EventArgs e)
        {
            // Leaving the control sends the selected row to FieldValidated subscribers.
            onDataValidated(_cxSelector.SelectedIndex);
        }


        #endregion

        #region ICxSelector members
        public void SetValueSearchPath(string searchPath)
        {
        
        }

        /// <summary>
        /// Null-marker text clears the selection through setContextSelectorIndex(-1); any other
        /// text searches the rows by value.
        /// </summary>
        public void SetControlValue(string searchText)
        {
            int inx = -1;
         
            if (DorraBex.Shared.Utilities.xmlData.isNull(searchText))
            {
                // With -1, setContextSelectorIndex selects the top row whenever rows exist.
                setContextSelectorIndex(inx);//rid selection
                inx=0;
            }
            else
            {
                inx = find(searchText);
            }

           
        // Only a failed search is logged; the null-marker branch sets inx to 0 first.
        if (inx<0)
        {
        DorraBex.Utilities.Logging.Logging.Log.ErrorFormat("{0} not found", searchText); 
        }
        
        
        }

        /// <summary>
        /// Returns the first row whose value text equals searchText exactly, or -1, after moving
        /// both the context and the control to it.
        /// </summary>
        private int find(string searchText)
        {
            int foundSelectIndex = -1;

            //switchToSelectedContext
            if (cxSelectorArrayList != null)
            {
                if (cxSelectorArrayList.Count > 0)
                {

                    for (int i = 0; i < cxSelectorArrayList.Count; i++)
                    {


                        // Rows that are not displayData are logged and skipped rather than failing
                        // the cast.
                        displayData currentRow = cxSelectorArrayList[i] as displayData;


                        if (currentRow == null)
                        {
                            //if the list doesnt have displayData in it as expected, log it rather than fail on a cast
                            DorraBex.Utilities.Logging.Logging.Log.WarnFormat("Unknown type in list : '{0}'", cxSelectorArrayList[i].ToString());
                        }
                        else
                        {
                            if (currentRow.ValueText == searchText)
                            {
                                foundSelectIndex = i;
                                break;
                            }                          
                        }


                    }

                }

            }

            // With -1 the index is stored, but PerformContextChange fires nothing for it.
            onContextChange(foundSelectIndex);
            setContextSelectorIndex(foundSelectIndex);

            return foundSelectIndex;
        }

        /// <summary>
        /// Set Combo Box To Specified index with a Refreshing Event
        /// </summary>
        /// <param name="index"></param>
        private void setContextSelectorIndex(int index)
        {
            // Negative indexes skip the control update and fall through to the reset below.
            if (index > -1)
            {
                if (_cxSelector is ComboBox)
                {
                    if (index < ((ComboBox)_cxSelector).Items.Count)
                    {
                        // Setting the same index would raise no event, so OnSelectedIndexChanged
                        // is called through reflection to make the handlers, this class's
                        // included, run anyway.
                        if (_cxSelector.SelectedIndex == index)//no change - no event
                        {
                            System.Reflection.MethodInfo dynMethod = _cxSelector.GetType().GetMethod("OnSelectedIndexChanged",
                                                                                                      System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            if (dynMethod != null)
                            {
                                dynMethod.Invoke((ComboBox)_cxSelector, new object[] { System.EventArgs.Empty });
                            }
                        }
                        else
                        {
                            _cxSelector.SelectedIndex = index;
                        }
                    }
                    else
                    {   //has tried to select beyond items collection!
                        // Indexes past the ComboBox items are logged and not applied.
                        DorraBex.Utilities.Logging.Logging.Log.WarnFormat("Index out of range ({0}, {1})", _cxSelector.Name, index);
                    }
                }
                else
                {
                    _cxSelector.SelectedIndex = index;
                }

                // Logs when the control did not accept the index.
                if (_cxSelector.SelectedIndex != index)
                {
                    
                        DorraBex.Utilities.Logging.Logging.Log.Warn(_cxSelector.Name + " index was not set to " + index.ToString());
                    
                }
            }
            // Ends the server context change begun in xmlServer_contextChanging, so later rebinds
            // restore selections again.
            inContextChange = false;


            // After a failed search with rows present, the top row is selected and the context
            // moves to it.
            if (index == -1 && cxSelectorArrayList != null && cxSelectorArrayList.Count > 0)//invalidate button after search if no matches
            {
                _cxSelector.SelectedIndex = 0;
                onContextChange(_cxSelector.SelectedIndex);
            }

        }

        public int contextIndex
        {
            get
            {
                // The control's selection, which may differ from this manager's selectedIndex.
                return _cxSelector.SelectedIndex;
            }
        }
        #endregion
        #region IXMLSubscribe Members

        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            // Registers nothing and always reports false.
            return false;
        }
        #endregion
        #region ICollaborate Members

        public bool IsUpdating
        {
            get { return _IsUpdating; }
        }


        #endregion
        #region ITalkToControl Members

        public void showData()
        {
            // Reloads from the owned document and rebinds the control.
            this.subscriptionCallBack();
        }

        #endregion
        #region collaboration
        /// <summary>
        /// Keeps the evaluators made by the last getContext call.
        /// </summary>
        ArrayList _contextArray;
        /// <summary>
        /// Reads the configuration forward until an end tag named inputs or the end of the stream;
        /// each start element named field creates an evaluator and adds its name and its evaluated
        /// value.
        /// </summary>
        private ArrayList getContext(XmlTextReader readerFormConfig)
        {
            
            ArrayList retVal = new ArrayList();
            this._contextArray = new ArrayList();
            while(readerFormConfig.Read())
            {
                if(readerFormConfig.IsStartElement())
                {
                    switch(readerFormConfig.LocalName)
                    {
                        case "field":

                #region create colaborator object

                            ICollaborationEvaluator evaluator;
                            string evaluatorFullName = readerFormConfig.GetAttribute("evaluator");
                            string evaluatorAssembly = String.Empty;
                            string evaluatorClass = String.Empty;

                            if (evaluatorFullName != null)
                            {
                                // The attribute takes the form "assembly;class" and must contain a
                                // semicolon; "Lib;Lib.Eval" gives class "Lib.Eval".
                                string[] evaluatorParts = evaluatorFullName.Split(';');
                                evaluatorAssembly = evaluatorParts[0];
                                evaluatorClass = evaluatorParts[1];
                            }
                            else
                            {
                                // Without the attribute the generic data-path evaluator is used.
                                evaluatorAssembly = "DorraBex.Offline.XmlManager";
                                evaluatorClass = "DorraBex.Offline.XmlManager.Extensions.GenericDataPathEvaluator";
                            }

                            try
                            {
                              
                                // The instance is made by name with Activator. The evaluators'
                                // former assemblies are built into this program's assembly, so the
                                // class is made from it whatever assembly the attribute names; any
                                // load or cast failure is wrapped in one exception.
                                System.Runtime.Remoting.ObjectHandle handle = Activator.CreateInstance(typeof(xmlDataManager).Assembly.FullName, evaluatorClass);
                                 evaluator = (ICollaborationEvaluator)handle.Unwrap();
                            }
                            catch (Exception e)
                            {
                                // Load or cast failures come out as the builder's exception, with
                                // the original as inner exception.
                                throw XmlManagerExceptionBuilder.XmlManagerNullReferenceException("The object referenced in the evaluator attribute could not be loaded. Check project references.", e);
                            }
                            evaluator.Name = readerFormConfig.GetAttribute("name");
                            evaluator.DataPath = readerFormConfig.GetAttribute("data_path");
                            // _server must already be set, as SetContextFilter does before calling
                            // here.
                            evaluator.XmlDataManager = _server;
                #endregion
                            _contextArray.Add(evaluator);
                            retVal.Add(evaluator.Name);
                            // Evaluated at once against the server's current state.
                            retVal.Add(evaluator.Evaluate());//switchToSelectedContext
                            
                            break;
                        default:
                        break;

                    }
                    
                }
                else
                {
                    if(readerFormConfig.LocalName == "inputs")
                    {
                        // This break leaves the read loop, not a switch, so reading stops with the
                        // reader on the inputs end tag.
                        break;
                    }
                }
            }
            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// Manages one copied form node and finds field and error nodes in its selected record, using
    /// path templates set by setFieldPath.
    /// </summary>
    public class xmlFormManager : xmlDataManager, DorraBex.Offline.Forms.Shared.IHandleValidationResults
    {
        /// <summary>
        /// Built by setFieldPath; all three stay empty until it is called.
        /// </summary>
        string _errorFieldsXPath_token = "";
        string _errorFieldsXPath = "";
        string _fieldPath = "";

        public xmlFormManager(System.Xml.XmlNode dataNode, string xPath)
            : base(dataNode, xPath)
        {
            try
            {
                // Selects records from the copied form straight away; a failure is only written to
                // the console.
                UpdateXml(_domDataStore.DocumentElement);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// Each refresh selects the first record and pushes it to contextChanged subscribers.
        /// </summary>
        protected override void onMgrDataLoaded()
        {
            this.selectedIndex = 0;
            UpdateSubscribers();
        }

        protected override void onJobDone()
        {
        }
        /// <summary>
        /// Returns the Nodes WHERE (_errorField != null)
        /// </summary>
        /// <returns></returns>
        public System.Xml.XmlNodeList getInvalidFieldNodes()
        {
            // Returns the fields with an errors child under the selected record; setFieldPath must
            // have been called first, and null comes back when nothing is selected.
            System.Xml.XmlNodeList retVal = null;

            if (selectedIndex > -1)
            {
                retVal = _elementList[selectedIndex].SelectNodes(_errorFieldsXPath);


            }
            return retVal;

        }

        public System.Xml.XmlNodeList getInvalidFieldNodes(int dataChangeToken)
        {
            // For token 7 and field path "section/field" this gives "section/field[errors[@token =
            // '7']]".
            string errorFieldsXPath_token = this._errorFieldsXPath_token.Replace("$token", dataChangeToken.ToString());
            System.Xml.XmlNodeList retVal = null;

            if (selectedIndex > -1)
            {
                retVal = _elementList[selectedIndex].SelectNodes(errorFieldsXPath_token);
            }
            return retVal;
        }

        public void setFieldPath(string fieldPath)
        {

            _fieldPath = fieldPath;
            // Every "field" in the path is replaced, so "fields/field" becomes
            // "field[errors]s/field[errors]".
            _errorFieldsXPath = fieldPath.Replace("field", "field[errors]");
            _errorFieldsXPath_token = fieldPath.Replace("field", "field[errors[@token = '$token']]");


        }

        public System.Xml.XmlNode getFieldNode(string fieldName, int index)
        {

            string fieldXpath = "field[@name='" + fieldName + "']";
            string pathXpath = _fieldPath.Replace("field", fieldXpath);

            // An explicit index uses the throwing lookup, while no index uses the form that
            // returns null on any failure.
            if (index > -1)
            {
                return base.getNode(pathXpath, index);
            }
            return getNode(pathXpath);
        }

        public System.Xml.XmlNode getFieldNode(string fieldName)
        {
            return getFieldNode(fieldName, -1);
        }
    }
}
