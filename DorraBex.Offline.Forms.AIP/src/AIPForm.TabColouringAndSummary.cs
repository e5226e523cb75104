/*
 * Reacts to edits on the AIP/DIP form, decides which tabs show as complete, manages the
 * per-property tabs of a buy-to-let case and fills the two summary tabs. Handlers read and write
 * the form's XML through aipMgr, m_propMgr and the managers in mgrDictionary, then pass the
 * changed node to validationManager so validation and tab colouring follow. Property add and
 * delete keep each Property node's display_text and id numbered from 1, keep the PropertyCount
 * field equal to m_propMgr.length, and show or hide the matching tab. Many methods return early
 * until m_loaded is set, and kfi_Leave clears it again before the form is reopened.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels;
using DorraBex.ViewModels.Shared;

namespace DorraBex.Offline.Forms.AIP
{
    /// <summary>
    /// Form 1 & Form 2 - Full Form.
    /// </summary>
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        #region Interface implementation

        /// <summary>
        /// Backing store for _formID, which kfi_Leave passes to ReopenForm so the replacement form
        /// can take this form's place.
        /// </summary>
        public string FormID
        {
            get { return _formID; }
            set { _formID = value; }
        }

        public string FormTypeString
        {
            get
            {
                // Residential forms report "DIP" and buy-to-let forms report "BTLDIP".
                if (!IsBuyToLet)
                    return "DIP";
                return "BTLDIP";
            }
        }

        public CloseMessageState DisplayCloseMessageState
        {
            get => m_displayCloseMessage;
            set
            {
                // Only a move to Logout is accepted; any other value throws, so once this state is
                // Logout it cannot be set back through this property.
                if (value == CloseMessageState.Logout)
                    m_displayCloseMessage = value;
                else
                    throw new System.ArgumentException("DisplayCloseMessage can only be updated to CloseMessageState.Logout", "DisplayCloseMessage");
            }
        }

        #endregion Interface implementation

        #region Event handlers

        /// <summary>
        /// Runs after an entry is removed from the second applicant's previous-address list and
        /// sets how many entries the list may hold. The move date of the last remaining entry
        /// decides whether one more entry is allowed.
        /// </summary>
        private void oneOfXItemsPrevAdd2_DeleteItem(int currentItem)
        {
            var innerCeilingHasReduced = false;
            var prevAddressManager = mgrDictionary.getXmlManager("prev_address");
            // Picks the PrevAdd sibling with no following PrevAdd siblings, that is, the last
            // entry in the list.
            var lastPrevAddrNode = prevAddressManager.getNode("parent::*/PrevAdd[count(following-sibling::PrevAdd) = 0]");
            var dfDateMovedPrev2 = lastPrevAddrNode.SelectSingleNode("field[@name='dfDateMovedPrev2']");
            var value = dfDateMovedPrev2.InnerText;
            var dateMovedPrev2 = Utils.GetDateFromString(value);

            // A MinValue date means the stored text gave no usable date, so the ceiling is not
            // raised.
            if (dateMovedPrev2 != DateTime.MinValue)
            {
                var currentDate = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
                var occupancyPeriod = !IsBuyToLet
                    ? ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_OCCUPANCY_PERIOD")
                    : ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_OCCUPANCY_PERIOD");
                // The reference date is the occupancy period in years before today, for example
                // three years back when the parameter is 3; the residential and buy-to-let periods
                // are separate system parameters.
                var currentDateRefernce = currentDate.AddYears(-occupancyPeriod);

                // If the last move date is later than the reference date, the address history does
                // not yet cover the period, so innerCeiling becomes length + 1 and one more entry
                // can be added; otherwise the list is capped at its current length.
                if (currentDateRefernce < dateMovedPrev2)
                    innerCeilingHasReduced = true;
            }

            if (innerCeilingHasReduced)
            {
                tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.innerCeiling =
                    tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length + 1;
            }
            else
            {
                tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.innerCeiling =
                    tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length;
            }

            // The whole form is revalidated first, then a change is raised for the selected
            // entry's move date; both XPath positions add 1 because XPath positions start at 1 and
            // the indexes start at 0.
            validationManager.validateForm(aipManager.getDataNode("."));
            validationManager.formDataChange(aipMgr.getNode(string.Format("applicant_list/applicant[{0}]/PrevAdd2_list/PrevAdd[{1}]/field[@name='dfDateMovedPrev2']", CurrentApplicantIndex + 1, prevAddressManager.selectedIndex + 1)));
        }

        private void cmbIntermediary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored value is read before SetIntermediaryNode overwrites it, so the check
            // below can tell a real change from a reselection of the same item.
            string selectedItemPrior = aipMgr.getNode("field[@name='cmbIntermediary']/@value").InnerText;
            string intermediaryId = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cmbIntermediary);

            SetIntermediaryNode(intermediaryId);

            //Update route list
            m_RouteFilter.GetRoutes(tabIntIntroUserControl.cmbRoute, this.FormType, this.IllustrationType, intermediaryId);

            // The route is cleared only when the intermediary actually changes, so a route already
            // chosen for the same intermediary is kept.
            if (selectedItemPrior != intermediaryId)
            {
                SetRouteNode(string.Empty);
            }

            // An empty selection stores null; any other id is parsed as an unsigned integer, which
            // throws if the list value is not numeric.
            _frameworkModel.Metadata.Intermediary = !String.IsNullOrEmpty(intermediaryId) ?
                uint.Parse(intermediaryId) : (uint?)null;
        }

        /// <summary>
        /// When the illustration reference field loses focus after load, offers to rebuild this
        /// form from that illustration. The reference must be valid, resolve to an id for the
        /// current illustration type, and be confirmed by the user. A new DIP is then generated and
        /// stored, and the form is reopened on it.
        /// </summary>
        private void kfi_Leave(object sender, EventArgs e)
        {
            if (m_loaded && tabIntIntroUserControl.kfi.ControlText.Length > 1)
            {
                //Get the KFI and check it's valid
                string strKfi = tabIntIntroUserControl.kfi.ControlText;

                if (SearchIndex.Instance.IsValidKfiRefNum(strKfi))
                {
                    // An empty id means the reference exists but cannot pre-populate this
                    // illustration type, so the user is told and nothing is generated.
                    string id = SearchIndex.Instance.GetKfiIdFromRefNum(strKfi, this.IllustrationType);

                    //check the id is valid for this type of illustration
                    if (id.Length == 0)
                    {
                        BriterioMessageBox.Show("The Illustration reference entered is not a valid pre-population source for the current DIP illustration type.", "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        //get the answer
                        DialogResult dr = BriterioMessageBox.Show("Would you like to pre-populate this Decision In Principle (DIP) based on the Illustration? (Note: the form will briefly close and re-open automatically.)",
                                                                  "DorraBex Online",
                                                                  MessageBoxButtons.YesNo,
                                                                  MessageBoxIcon.Question);

                        if (dr == DialogResult.Yes)
                        {
                            //generate the form (load/save it)
                            string illId = "KFI" + id;
                            string raldaroId;
                            // The generated form's id is returned through raldaroId and is used
                            // both as the storage key suffix after "DIP" and for the reopen.
                            formLoadResult load = PrePopulation.GenerateForm(m_storageManager, raldaroFormType.AIP, raldaroFormType.DIP, illId, out raldaroId, UserManager.ObsoleteCurrentUser);

                            //is it OK?
                            if (load == formLoadResult.Success)
                            {
                                XmlDocument doc = m_storageManager.GetData("DIP" + raldaroId) as XmlDocument;
                                XmlNode caseID = doc.SelectSingleNode("form/data/field[@name='applicationNumber']");
                                string caseIDValue = caseID.InnerText;

                                using (XmlReadLock xrl = SearchIndex.Instance.Read())
                                {
                                    // Counts DIP documents in the search index that already carry
                                    // the generated form's application number.
                                    XmlNodeList duplicates = xrl.Data.SelectNodes(String.Format("/index/document[caseID='{0}' and type='DIP']", caseIDValue));
                                    // If any exist, the copied application number is blanked and
                                    // the data is stored again, so the new DIP does not share a
                                    // case number with an existing one.
                                    if (duplicates.Count >= 1)
                                    {
                                        caseID.InnerText = string.Empty;
                                        m_storageManager.Add("DIP" + raldaroId, doc.SelectSingleNode("//data"));
                                    }
                                    // With m_loaded false, DataChanged is no longer forwarded and
                                    // the tab-colouring and property-tab refreshes return early
                                    // while the form closes and reopens.
                                    m_loaded = false;
                                }

                                ((IShowForm)MdiParent).ReopenForm("DIP", raldaroId, this._formID);

                                //Original AIP / IOC is closed now.
                            }
                            else
                                BriterioMessageBox.Show("Sorry, there was a problem pre-populating the form.\nPlease check the number (which can be found in the Case Tracking grid) and try again",
                                                        "DorraBex Online",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns tabManager untyped, so callers must cast it to use it.
        /// </summary>
        public object GetTabManager()
        {
            return tabManager;
        }

        /// <summary>
        /// Forwards validation data changes to DataChanged subscribers only after load has
        /// finished, so the changes produced while the form is being populated are not reported.
        /// </summary>
        private void validationManager_DataChanged(XmlNode dataNode)
        {
            //load is complete and the bolt has been added giving us a data change
            //after the initial load.
            if (m_loaded && DataChanged != null)
            {
                DataChanged(dataNode);
            }
        }

        private void btnPreviousStep_Click(object sender, EventArgs e)
        {
            // The event is raised only when something has subscribed to it.
            if (PreviousButtonClicked != null)
                PreviousButtonClicked(sender, e);
        }

        private void RefreshRepaymentMethodFilter()
        {
            var repaymentMethodManager = (xmlFilteredListManager)mgrDictionary.getXmlManager("repayment_method");
            // The filter context is a flat list of name/value pairs; the illustration type is
            // passed as its integer value in text form.
            repaymentMethodManager.setFilterContext(new[] { "illustrationType", ((int)IllustrationType).ToString() });
            repaymentMethodManager.showData();
        }

        // Filter source of deposit list box on Onstage for Buy To Let and Residential
        private void FilterSourceOfDeposit()
        {
            var sourceOfDepositManager = mgrDictionary.getXmlManager("source_of_deposit") as xmlFilteredListManager;
            // Buy-to-let cases filter on "2" and every other illustration type on "1", taken from
            // _dataModel.
            sourceOfDepositManager.setFilterContext(new[] { "illustration_type",
                                                    _dataModel.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet ? "2" : "1" });
            sourceOfDepositManager.showData();
        }

        /// <summary>
        /// Rebuilds the loan-purpose list from three filter values: the loan type, the total
        /// secured loan, and the outstanding mortgage balance.
        /// </summary>
        private void FilterLoanPurposeListBox()
        {
            var loanPurposeManager = (xmlFilteredListManager)mgrDictionary.getXmlManager("loan_purpose");

            string type = string.Empty;
            if (aipMgr != null)
            {
                // The stored radio value is the starting point and is turned into an empty string
                // when xmlData treats it as null or empty.
                type = aipMgr.getNodeString("field[@name='grpbxLoanType.newLoanOrRemortgage1']/@value");
                if (xmlData.IsNullOrEmpty(type))
                    type = string.Empty;
            }

            // The live radio buttons override the stored value: new loan gives "1" and remortgage
            // gives "2". If neither is checked, the stored value is kept.
            if (tabIntIntroUserControl.newLoanOrRemortgage1.NewLoanChecked)
                type = "1";
            if (tabIntIntroUserControl.newLoanOrRemortgage1.RemortgageChecked)
                type = "2";

            // The current property's secured loan amount defaults to 0 and is written with the
            // invariant culture, so the filter never sees culture-specific digits or separators.
            int totalLoan = m_propMgr.getNodeInt(0, "field[@name='tbSecuredLoanAmount']");
            var formattableTotalLoan = totalLoan.ToString(CultureInfo.InvariantCulture);

            var mortgageRequired = tabMortgageUserControl.mortgageRequired;
            // An empty balance box is sent as "-1"; any other text is passed through as typed.
            var outstandingMortgageBalance = mortgageRequired.tbOutstandingMortgageBalanceControl.Text == string.Empty
                ? "-1"
                : mortgageRequired.tbOutstandingMortgageBalanceControl.Text;

            loanPurposeManager.setFilterContext(new[] { "type", type, "totalLoan", formattableTotalLoan, "outstandingMortgageBalance", outstandingMortgageBalance });
            loanPurposeManager.showData();
        }

        private void tbTotalLoanControl_TextChanged(object sender, EventArgs e)
        {
            // Refilters whenever the loan total text changes.
            FilterLoanPurposeListBox();
        }

        private void tbOutstandingMortgageBalance_Validated(object sender, EventArgs e)
        {
            // Refilters after the outstanding balance has been validated, rather than on every
            // keystroke.
            FilterLoanPurposeListBox();
        }
        #endregion Event handlers

        #region Generic Methods

        /// <summary>
        /// Colour the tab headers grey or green to indicate
        /// whether the tabs are complete or not.
        /// </summary>
        private void ApplyTabColouring()
        {
            // Colours every tab from the whole data node, passing -1 as the applicant index
            // together with every registered manager.
            tabManager.displayValidationResults(m_config, aipMgr.getNode("."), -1, mgrDictionary.GetManagerDictionary());
        }

        //Added for App2 repeat which doesn't refresh datanode
        private void ApplyTabColouring(string tabName)
        {
            //Prevent stack overflow
            if (m_loaded && tabName != null)
            {
                // Skip origination legacy tab handling for ViewModel-managed tabs
                if (LegacyTabHelpers.IsViewModelManagedTab(tabName))
                    return;

                string tabPathForCurrentApp = tabName;
                // The two applicant tabs share the second applicant's config entry; the applicant
                // number is chosen separately below.
                if (tabPathForCurrentApp == "tab1stApp")
                {
                    tabPathForCurrentApp = "tab2ndApp";
                }
                int currentApplicantIndex = -1;
                string pathToConfig = string.Format("//*[@name='{0}']", tabPathForCurrentApp);
                XmlNode configCurrentNode = m_config.SelectSingleNode(pathToConfig);

                if (configCurrentNode == null)
                {
                    // With no config entry for the tab, the path is logged and the tab's
                    // appearance is left unchanged.
                    Logging.Log.Info("Could find pathToConfig in ApplyTabColouring : " + pathToConfig);
                    return;
                }

                string pathToNode = "";

                // Ancestors come back in document order, outermost first, so the data_path values
                // join from the root downward into one XPath.
                XmlNodeList configCurrentNodes = configCurrentNode.SelectNodes("ancestor::*");
                foreach (XmlNode configNode in configCurrentNodes)
                {
                    string dataPath = "";

                    if ((configNode.Attributes["data_path"]) != null)
                    {
                        //Previously had child-nodes removed which resulted in previous address +
                        //employment details missing so it's safer to check the dataPath attribute - for confirmation
                        dataPath = configNode.Attributes["data_path"].Value;
                    }

                    if (dataPath != "")
                    {
                        // Each segment is prefixed with "/", so the finished path starts with a
                        // slash, for example "/applicant_list/applicant[2]/PrevAdd2_list".
                        pathToNode = string.Format("{0}/{1}", pathToNode, dataPath);
                    }

                    // At the applicant level a position is added: 1 or 2 for the applicant tabs,
                    // otherwise the current applicant's 1-based number. currentApplicantIndex
                    // stays -1 when no applicant ancestor exists.
                    if (dataPath == "applicant_list/applicant")
                    {
                        int appNumber;
                        if (tabName == "tab1stApp" || tabName == "tab2ndApp")
                        {
                            appNumber = (tabName == "tab1stApp" ? 1 : 2);
                        }
                        else
                        {
                            appNumber = CurrentApplicantIndex + 1;
                        }
                        currentApplicantIndex = CurrentApplicantIndex;
                        pathToNode = string.Format("{0}[{1}]", pathToNode, appNumber);
                    }


                }
                bool isValid = IsTabValid(pathToNode, configCurrentNode, currentApplicantIndex);
                SetTabAppearance(tabName, isValid);
            }
        }

        /// <summary>
        /// Sets a tab's completed flag. Tabs listed in m_mainTabs are found as TabLabel controls by
        /// name. Any other tab is set through tabControl, except ViewModel-managed tabs, which are
        /// left alone.
        /// </summary>
        private void SetTabAppearance(string tabName, bool complete)
        {
            if (m_mainTabs[tabName] != null)  //compatible with tabCntrlX framework
            {
                TabControlLib.TabLabel tabLabel = (TabControlLib.TabLabel) FormUtils.GetControl(this.Controls, tabName);
                tabLabel.TabCompleted = complete;
            }
            else
            {
                if (!LegacyTabHelpers.IsViewModelManagedTab(tabName))
                {
                    tabControl.AllTabPages[tabName].Completed = complete;
                }
            }
        }

        #endregion Generic Methods

        #region IIncentivesParent members

        public bool CheckIfSaveAllowed()
        {
            // Saving is allowed exactly when CheckConditions passes.
            return CheckConditions();
        }

        #endregion IIncentivesParent members

        #region Summary tab methods

        /// <summary>
        /// Update tab validation status and summary values when tab is clicked
        /// </summary>
        private void tabSummary_Clicked(object sender, EventArgs e)
        {
            // Besides refreshing the visible summary, takes the other summary tab out of
            // validation scope so that only the summary for this case type counts.
            if (tabManager != null)
                tabManager.TabClicked(tabSummary);


            if (IsBuyToLet)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabResidentialSummary"], false);
                RefreshBtlSummaryTab();
            }
            else
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabBtlSummary"], false);
                RefreshResidentialSummaryTab();
            }
        }

        private void yesNoExistingBtls_YesClicked()
        {
            // Brings the existing-BTL tab into validation scope when the user answers yes.
            SetExistingBtlTabScope(true);

            var mortgageTabManager = mgrDictionary.getXmlManager("existingBtl");
            XmlNode bankAccountNode = mortgageTabManager.getNode("field[@name='tbNRAccountNumber']");
            // A value xmlData treats as null or empty is reset to an empty string before the
            // change is raised, so validation sees a blank account number.
            if (xmlData.IsNullOrEmpty(bankAccountNode.InnerText))
                bankAccountNode.InnerText = "";

            validationManager.formDataChange(bankAccountNode);
        }

        private void yesNoExistingBtls_NoClicked()
        {
            // Answering no takes the existing-BTL tab out of validation scope again.
            SetExistingBtlTabScope(false);
        }
        #endregion Summary Tab

        /// <summary>
        /// Make the property tabs show/hide depending on m_propMgr.length
        /// (number of properties added)
        /// </summary>
        /// <remarks>
        /// Called from Page_Load and when property added/deleted.
        /// </remarks>
        private void RefreshPropertyTabs()
        {
            // Before load the property manager and tabs may not be ready, so nothing is shown.
            if (!m_loaded) return;

            // Starts at property 2, because property 1's tab is not placed here. Tabs are placed
            // in order so each can go just after its predecessor; with three properties, tab 2
            // goes after tab 1 and tab 3 after tab 2.
            for (int i = 2; i <= m_propMgr.length; i++)
            {
                // Even-numbered properties are shown as high-level tabs and odd ones are not.
                bool highLevel = (i % 2 == 0);

                TabControlLib.TabLabel tab = GetPropertyTab(i);


                // Show tab, inserting immediately after the tab for the previous property.
                TabControlLib.TabLabel previousTab = GetPropertyTab(i - 1);
                tabManager.ShowMainTab(tab, previousTab.Index + 1, highLevel);
            }
            RefreshPropertyControls();
        }

        /// <summary>
        /// Adds a property.
        /// </summary>
        /// <remarks>
        /// Called from btnAddProp_Click only.
        /// </remarks>
        private void AddProperty()
        {
            // Check we can add.
            if (m_propMgr.length >= maxProperties)
            {
                return;
            }

            // The ViewModel adds the mortgage item first, then the XML manager refreshes so its
            // length includes the new property.
            _formViewModel.Mortgages.AddItem.Execute(null);
            m_propMgr.RefreshAfterAddNew(true);
            int newLength = m_propMgr.length;
            UpdatePropertyCount();

            // Set name (display text and ID).
            m_propMgr.getNode(".").Attributes["display_text"].Value = "PROPERTY " + (newLength).ToString();
            m_propMgr.getNode(".").Attributes["id"].Value = (newLength).ToString();

            bool highLevel = (newLength % 2 == 0);

            // Show the tab - positioned one to the right of the previously added tab.
            int newTabIndex = GetPropertyTab(newLength - 1).Index + 1;
            tabManager.ShowMainTab(GetPropertyTab(newLength), newTabIndex, highLevel);
            tabManager.NewHighLevelTabSelected(newTabIndex);

            // A null node makes the incentive scope read the on-screen controls instead of XML.
            SetPropertyIncentiveScope(null);

        }

        /// <summary>
        /// Deletes a property.
        /// </summary>
        /// <remarks>
        /// Called from btnDeleteProp_Click.
        /// </remarks>
        private void DeleteProperty()
        {
            // Determine which property tab to focus after currently selected tab is deleted.
            int focusTabNumber = (m_propMgr.selectedIndex + 1) >= m_propMgr.length
                               ? (m_propMgr.selectedIndex)
                               : (m_propMgr.selectedIndex + 1);
            // The highest-numbered tab is hidden, because the tabs are fixed positions and the
            // data shifts down to fill the gap.
            TabControlLib.TabLabel tabLabelToHide = GetPropertyTab(m_propMgr.length);


            // Delete property.
            _formViewModel.Mortgages.DeleteItem.Execute(null);
            // The manager receives the zero-based index to select after the delete.
            m_propMgr.RefreshAfterDelete((focusTabNumber) - 1);

            // Change the index value so that they are sequential starting from 1.
            XmlNodeList propertyNodes = aipMgr.getNode(".").SelectNodes("Property_list/Property");
            // Renumbers the remaining nodes; deleting property 2 of 3 turns the old property 3
            // into "PROPERTY 2" with id "2".
            for (int i = 0; i < propertyNodes.Count; i++)
            {
                XmlNode node = propertyNodes[i];
                node.Attributes["display_text"].Value = "PROPERTY " + (i + 1).ToString();
                node.Attributes["id"].Value = (i + 1).ToString();
            }
            UpdatePropertyCount();

            // Hide tab and focus.
            tabManager.HideMainTab(tabLabelToHide);
            TabControlLib.TabLabel tabLabelToFocus = GetPropertyTab(focusTabNumber);
            tabLabelToFocus.TabIsCurrent = false;
            tabManager.NewHighLevelTabSelected(tabLabelToFocus.Index);
        }

        /// <summary>
        /// Updates property count held in aip_data.
        /// </summary>
        private void UpdatePropertyCount()
        {
            // Keeps the PropertyCount field equal to the manager's current number of properties.
            aipMgr.getNode("field[@name='PropertyCount']").InnerText = m_propMgr.length.ToString();
        }

        private void RefreshPropertyControls()
        {
            // Property 1's tab text is reset on every refresh.
            GetPropertyTab(1).TabText = "property 1";

            m_PreviousPropertyCount = m_propMgr.length;

            // Delete is offered only while more than one property exists, so the last property
            // cannot be removed; add is offered only below maxProperties.
            tabMortgageUserControl.btnDeleteProp.Enabled = m_propMgr.length > 1;
            tabMortgageUserControl.btnAddProp.Enabled = m_propMgr.length < maxProperties;

            RefreshTabToolTips();
        }


        /// <summary>
        /// Runs when the selected property changes. Refreshes headings and incentive scope and
        /// rechecks the loan type. For buy-to-let it moves to the mortgage sub-tab and revalidates
        /// the property node.
        /// </summary>
        private void PropertyChanged(XmlNode data)
        {
            RefreshTabToolTips();
            SetPropertyIncentiveScope(data);
            NewLoanOrRemortgageChanged(null);

            if (IsBuyToLet)
            {
                // Only when a property main tab is active and the mortgage sub-tab is not already
                // selected.
                if (GetActiveMainTab().Name.StartsWith("tabProperty")
                    && !tabControl.AllTabPages["tabMortgage"].Selected)
                {
                    tabControl.AllTabPages["tabMortgage"].Selected = true;
                }

                validationManager.formDataChange(m_propMgr.getNode("."));
            }

            // Clears the shown flag so the incentives popup can appear again for the newly
            // selected property.
            m_haveShownIncentivesPopup = false;
        }

        /// <summary>
        /// Sets which incentive questions are visible and validated for the current property. For
        /// residential cases the whole incentives tab is simply taken out of scope.
        /// </summary>
        private void SetPropertyIncentiveScope(XmlNode propertyNode)
        {
            //Check this is not called before the form is fully loaded as it can NRE.
            if (!m_loaded)
            {
                return;
            }
            else if (!IsBuyToLet)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabIncentives"], false);
                return;
            }

            bool isNewLoan;
            bool isYes;


            // Without a node the answers are read from the on-screen controls; with a node they
            // are read from its XML values.
            if (propertyNode == null)
            {
                isNewLoan = tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.NewLoanChecked;
                isYes = tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts.YesChecked;
            }
            else
            {
                isNewLoan = (propertyNode.SelectSingleNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText == "1");
                // The discount answer counts only for a new loan, so a remortgage with a stored
                // "1" still gives false.
                isYes = ((isNewLoan)
                                && (propertyNode.SelectSingleNode("field[@name='yesNoPropertyCustomerReceiveDiscounts']/@value").InnerText == "1"));
            }

            tabIncentivesUserControl.lblPropertyCustomerReceiveDiscounts.Visible = isNewLoan;
            validationManager.ObsoleteSetFieldScope(tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts, isNewLoan);

            tabIncentivesUserControl.lblIncentivesAmount.Visible = isYes;
            validationManager.ObsoleteSetFieldScope(tabIncentivesUserControl.tbIncentivesAmount, isYes);

            tabIncentivesUserControl.lblPropertyDiscountDetails.Visible = isYes;
            validationManager.ObsoleteSetFieldScope(tabIncentivesUserControl.tbPropertyDiscountDetails, isYes);

            // The incentives tab is visible only for a new loan while a property main tab is
            // active.
            tabControl.AllTabPages["tabIncentives"].Visible = (isNewLoan && GetActiveMainTab().Name.StartsWith("tabProperty"));
            if (!tabControl.AllTabPages["tabIncentives"].Visible)
            {
                // When the incentives tab is hidden, focus moves to property 1, the residential
                // summary is hidden and the existing-mortgage tab is selected.
                tabProperty1.Focus();
                tabResidentialSummary.Hide();
                tabExistingMortgage.Select();
            }
        }

        private void ApplicantChanged(XmlNode data)
        {
            // Caches the move-in date currently shown in the current-address control.
            app2CurrentDateMovedIn = currentAddress.dfDateMovedIn.GetDate();
        }

        /// <summary>
        /// Builds the selected property's address for its tab tooltip and for the headings on the
        /// property sub-tabs. Only buy-to-let cases have per-property tabs.
        /// </summary>
        private void RefreshTabToolTips()
        {
            //No properties to refresh if OwnerOccupier loan type.
            if (!IsBuyToLet)
            {
                return;
            }

            // Mortgage required tool tips.
            XmlNode propNode = m_propMgr.getNode(".");
            string houseName = propNode.SelectSingleNode("field[@name='tbHouseNameProp']").InnerText;
            string floor = propNode.SelectSingleNode("field[@name='tbFlatFloorNumberProp']").InnerText;
            string houseNumber = propNode.SelectSingleNode("field[@name='tbHouseNumberProp']").InnerText;
            string street = propNode.SelectSingleNode("field[@name='tbStreetProp']").InnerText;

            // Empty parts are skipped and the trailing separator is trimmed, so a house number
            // "12" and a street "Main Road" give "12, Main Road".
            string text = string.Format("{0}{1}{2}{3}",
                                        xmlData.IsNullOrEmpty(houseName) ? "" : houseName + ", ",
                                        xmlData.IsNullOrEmpty(floor) ? "" : floor + ", ",
                                        xmlData.IsNullOrEmpty(houseNumber) ? "" : houseNumber + ", ",
                                        xmlData.IsNullOrEmpty(street) ? "" : street);
            text = text.TrimEnd(',', ' ');

            int currentPropNumber = m_propMgr.selectedIndex + 1;
            // The tooltip shows one address part per line.
            GetPropertyTab(currentPropNumber).ToolTip = text.Replace(", ", "\n\r");

            // The " - " separator is added only for a non-empty address, so a blank property gives
            // "PROPERTY 2 – MORTGAGE REQUIRED".
            if (text.Length > 0) text += " - ";
            string headingText = string.Format("PROPERTY {0} – {1}",
                                               currentPropNumber,
                                               text);

            tabMortgageUserControl.lblHeadingMortgage.Text = headingText + "MORTGAGE REQUIRED";
            tabSourceOfDepositUserControl.lblHeadingDeposit.Text = headingText + "SOURCE OF DEPOSIT";
            tabPropertyUserControl.lblHeadingPropertyDescription.Text = headingText + "PROPERTY DETAILS";
            tabIncentivesUserControl.lblHeadingIncentives.Text = headingText + "BUILDING INCENTIVES";
            tabLettingUserControl.lblHeadingLetting.Text = headingText + "LETTING DETAILS";
            propertyTenureCharges.Title = headingText + "PROPERTY TENURE CHARGES";
        }

        private void RefreshResidentialSummaryTab()
        {
            // Clear the existing display.
            ClearAddress("lblSummaryCorrAddr");
            // Both address label groups are cleared first, because PopulateAddress below fills
            // only as many labels as the address has lines.
            ClearAddress("lblSummaryPropAddr");

            bool isNewLoanApplication = mDIPModelWrapper.IsNewLoanApplication();
            tabResidentialSummaryUserControl.lblSummaryPropAddrTitle.Visible = false;

            if (isNewLoanApplication)
            {
                // For a new loan the value is a purchase price. The shorter caption is matched by
                // a narrower title label and by moving the value label left.
                tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Text = "Purchase Price: £";
                tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Size = new System.Drawing.Size(94, tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Size.Height);
                tabResidentialSummaryUserControl.lblSummaryPurPrice.Location = new System.Drawing.Point(128, tabResidentialSummaryUserControl.lblSummaryPurPrice.Location.Y);

                // The property address is shown only when property 1 has details.
                if (mDIPModelWrapper.HasPropertyDetails(1))
                {
                    tabResidentialSummaryUserControl.lblSummaryPropAddrTitle.Visible = true;
                    PopulateAddress("lblSummaryPropAddr", mDIPModelWrapper.GetPropertyAddress(1));
                }
            }
            else
            {
                tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Text = "Estimated Property value: £";
                tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Size = new System.Drawing.Size(143, tabResidentialSummaryUserControl.lblSummaryPurPriceTitle.Size.Height);
                tabResidentialSummaryUserControl.lblSummaryPurPrice.Location = new System.Drawing.Point(168, tabResidentialSummaryUserControl.lblSummaryPurPrice.Location.Y);

                ArrayList address1 = mDIPModelWrapper.GetApplicantCurrentAddress(1);
                ArrayList propertyAddress = mDIPModelWrapper.GetPropertyAddress(1);

                // For a remortgage, the property address is shown only when it differs from
                // applicant 1's current address, which always appears below as the correspondence
                // address.
                if (!AreAddressesTheSame(propertyAddress, address1))
                {
                    tabResidentialSummaryUserControl.lblSummaryPropAddrTitle.Visible = true;
                    PopulateAddress("lblSummaryPropAddr", mDIPModelWrapper.GetPropertyAddress(1));
                }
            }

            PopulateAddress("lblSummaryCorrAddr", mDIPModelWrapper.GetApplicantCurrentAddress(1));
            // Ampersands are doubled because a WinForms label otherwise treats "&" as a mnemonic
            // marker and hides it.
            tabResidentialSummaryUserControl.lblSummaryAppDetails.Text = mDIPModelWrapper.GetApplicantFullNames(true, false).Replace("&", "&&");
            tabResidentialSummaryUserControl.lblSummaryClub.Text = mDIPModelWrapper.GetClubName();
            tabResidentialSummaryUserControl.lblSummaryTerm.Text = mDIPModelWrapper.GetTermOfLoan(1);
        }


        /// <summary>
        /// Compares two addresses line by line using their string forms, with case-sensitive
        /// comparison. A null list or a different number of lines gives false; two empty lists give
        /// true.
        /// </summary>
        private bool AreAddressesTheSame(ArrayList arrayList1, ArrayList arrayList2)
        {
            if (arrayList1 != null && arrayList2 != null && arrayList1.Count == arrayList2.Count)
            {
                for (int i = 0; i < arrayList1.Count; i++)
                {
                    if (arrayList1[i].ToString() != arrayList2[i].ToString())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private void RefreshBtlSummaryTab()
        {
            // Fills the buy-to-let summary: the club, applicant 1's address, the names of
            // applicants in scope, a grid with one row per property, and the totals.
            tabBtlSummaryUserControl.lblSummaryBtlClub.Text = mDIPModelWrapper.GetClubName();

            ClearAddress("lblSumBtlAddr");
            PopulateAddress("lblSumBtlAddr", mDIPModelWrapper.GetApplicantCurrentAddress(1));

            tabBtlSummaryUserControl.tbApplicantSummary.Text = string.Empty;

            XmlNode applicantListNode = aipMgr.getNode("applicant_list");
            XmlNodeList applicants = applicantListNode.SelectNodes("applicant");
            for (int i = 0; i < applicants.Count; i++)
            {
                if (XmlUtils.ObsoleteGetInScope(applicants[i]))
                {
                    // The title is stored as a code and turned into its display text by matching
                    // ixvelor_id in the reference title list; an empty code is left blank.
                    string title = CleanText(applicants[i].SelectSingleNode("field[@name='cmbTitle2']/@value").InnerText);
                    if (title.Length > 0)
                        title = ReferenceDataManager.ReferenceData
                               .SelectSingleNode("lists/title/value[@ixvelor_id='" + title + "']").InnerText;

                    string fname = CleanText(applicants[i].SelectSingleNode("field[@name='tbForename12']").InnerText);
                    string surname = CleanText(applicants[i].SelectSingleNode("field[@name='tbSurname2']").InnerText);


                    string text = string.Format("{0} {1} {2}",
                                                title,
                                                fname,
                                                surname);

                    // Remove duplicate spaces
                    text = text.Trim().Replace("  ", " ") + Environment.NewLine;

                    tabBtlSummaryUserControl.tbApplicantSummary.Text += text;
                }
            }
            // The final trim removes the newline after the last applicant.
            tabBtlSummaryUserControl.tbApplicantSummary.Text = tabBtlSummaryUserControl.tbApplicantSummary.Text.Trim();

            DataSet ds = new DataSet("BTLSummary");
            DataTable dt = ds.Tables.Add("Property");
            dt.Columns.Add("No");
            dt.Columns.Add("House");
            dt.Columns.Add("Street");
            dt.Columns.Add("Town");
            dt.Columns.Add("Postcode");
            dt.Columns.Add("Purchase Price");
            dt.Columns.Add("Loan Amount");
            dt.Columns.Add("LTV");
            dt.Columns.Add("Loan Term");
            dt.Columns.Add("Type of Loan");

            XmlNode propertyListNode = aipMgr.getNode("Property_list");
            XmlNodeList properties = propertyListNode.SelectNodes("Property");
            decimal totalPurchaseValue = 0;
            decimal totalLoanAmount = 0;
            decimal combinedLTV = 0;

            for (int i = 0; i < properties.Count; i++)
            {
                string houseName = properties[i].SelectSingleNode("field[@name='tbHouseNameProp']").InnerText;
                string floorNumber = properties[i].SelectSingleNode("field[@name='tbFlatFloorNumberProp']").InnerText;
                string houseNumber = properties[i].SelectSingleNode("field[@name='tbHouseNumberProp']").InnerText;
                string street = properties[i].SelectSingleNode("field[@name='tbStreetProp']").InnerText;
                string town = properties[i].SelectSingleNode("field[@name='tbTownProp']").InnerText;
                string postcode = properties[i].SelectSingleNode("field[@name='postcodeProp']").InnerText;
                string house = string.Format("{0}{1}{2}",
                                        xmlData.IsNullOrEmpty(houseName) ? "" : houseName + ", ",
                                        xmlData.IsNullOrEmpty(floorNumber) ? "" : floorNumber + ", ",
                                        xmlData.IsNullOrEmpty(houseNumber) ? "" : houseNumber + ", ");


                int purchasePrice = Utils.ConvertToInt(properties[i].SelectSingleNode("field[@name='tbPurchasePrice']").InnerText, 0);
                int loanAmount = Utils.ConvertToInt(properties[i].SelectSingleNode("field[@name='tbSecuredLoanAmount']").InnerText, 0);
                // LTV is kept as a fraction, and is 0 when no price is entered; a loan of 150000
                // on a price of 200000 gives 0.75.
                decimal ltv = (purchasePrice == 0 ? 0 : decimal.Divide(loanAmount, purchasePrice));
                string loanTerm = properties[i].SelectSingleNode("field[@name='tbTermOfLoan']").InnerText;

                string typeOfLoanCode = properties[i].SelectSingleNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText;
                string typeOfLoan = string.Empty;
                // Code "1" is a new loan and "2" a remortgage; any other code leaves the column
                // blank.
                switch (typeOfLoanCode)
                {
                    case "1":
                        typeOfLoan = "New Loan";
                        break;
                    case "2":
                        typeOfLoan = "Remortgage";
                        break;
                }

                DataRow row = dt.NewRow();
                row["No"] = i + 1;
                row["House"] = house.TrimEnd(',', ' ');
                row["Street"] = xmlData.IsNullOrEmpty(street) ? "" : street;
                row["Town"] = xmlData.IsNullOrEmpty(town) ? "" : town;
                row["Postcode"] = xmlData.IsNullOrEmpty(postcode) ? "" : postcode;
                // Prices are shown in the current culture's currency format, and the P0 format
                // shows the fraction 0.75 as a whole percentage of 75.
                row["Purchase Price"] = purchasePrice.ToString("C");
                row["Loan Amount"] = loanAmount.ToString("C");
                row["LTV"] = ltv.ToString("P0");
                row["Loan Term"] = xmlData.IsNullOrEmpty(loanTerm) ? "" : loanTerm;
                row["Type of Loan"] = typeOfLoan;

                totalPurchaseValue = totalPurchaseValue + purchasePrice;
                totalLoanAmount = totalLoanAmount + loanAmount;
                dt.Rows.Add(row);
            }


            tabBtlSummaryUserControl.dataGrid1.DataSource = dt;
            // The totals are shown as plain numbers without currency formatting.
            tabBtlSummaryUserControl.tbTotalPurchase.Text = totalPurchaseValue.ToString();
            tabBtlSummaryUserControl.tbTotalLoanAmount.Text = totalLoanAmount.ToString();

            if (totalPurchaseValue > 0)
            {
                // Unlike the per-row fraction, the combined LTV is scaled to a percentage and
                // shown to two decimals; with the figures above, 75 becomes "75.00". It stays 0
                // when no purchase prices were entered.
                combinedLTV = (totalLoanAmount / totalPurchaseValue) * 100;
            }

            tabBtlSummaryUserControl.tbCombinedLTV.Text = combinedLTV.ToString("N2");
        }


        /// <summary>
        /// Helper function. Populate address fields
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="address"></param>
        private void PopulateAddress(string fieldName, ArrayList address)
        {
            // Address line i goes to the control named fieldName followed by i + 1. A null address
            // leaves the controls as they are, which is cleared when callers run ClearAddress
            // first.
            if (address != null)
            {
                for (int i = 0; i < address.Count; i++)
                {
                    ((Control)_ctlDictionary[fieldName + (i + 1).ToString()]).Text = address[i].ToString().Trim();
                }
            }
        }


        /// <summary>
        /// Helper function. Clear address fields
        /// </summary>
        /// <param name="fieldName"></param>
        private void ClearAddress(string fieldName)
        {
            // Blanks the controls numbered from 1 upward and stops at the first number with no
            // control, so the numbering must have no gaps.
            int i = 1;
            Control control;
            while ((control = (Control)_ctlDictionary[fieldName + i.ToString()]) != null)
            {
                control.Text = string.Empty;
                i++;
            }
        }

        #region Helper Methods
        private string CleanText(String val)
        {
            // Turns values that xmlData treats as null or empty into a real empty string, so the
            // callers' length checks and string building work on plain text.
            if (xmlData.IsNullOrEmpty(val))
            {
                return string.Empty;
            }

            return val;
        }
        #endregion Helper Methods
    }
}
