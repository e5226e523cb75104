/*
 * Drives the address, property and navigation parts of the decision-in-principle form, and its
 * save and closing steps. Date and property-type handlers move tabs and fields in and out of the
 * validation manager's scope. The date-moved handler stores the second applicant's current move-in
 * date in app2CurrentDateMovedIn, and SetAddNewPreviousAddress later reads that field, so the date
 * handler must have run first. Tab events refresh XML managers, copy address data and set button
 * visibility. Address verification buttons guard the form's XML against their own text writes with
 * flags. Deposit selector events keep the framework model's deposit list in step.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Services;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels;
using DorraBex.ViewModels.Dialogs;
using DorraBex.Views;

#endregion

namespace DorraBex.Offline.Forms.AIP
{
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Decides whether the second applicant's previous-address selector may offer one more item
        /// than it already holds, by setting innerCeiling to length + 1 or to length. The limits
        /// come from system parameters, with separate buy-to-let and residential values.
        /// </summary>
        private void SetAddNewPreviousAddress()
        {
            // The item count must stay below this parameter minus one before a new item can be
            // allowed.
            int maxPreviousAddresses;
            if (IsBuyToLet)
            {
                maxPreviousAddresses = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(
                    "BTL_MAX_ADDRESSES");
            }
            else
            {
                maxPreviousAddresses = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(
                    "RESI_MAX_ADDRESSES");
            }

            //Check if current address is less than x years
            if (tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length < (maxPreviousAddresses - 1) &&
                tabPreviousAddressesApp2UserControl.dfDateMovedPrev2.IsComplete())
            {
                // The stored previous date is kept in a field alongside app2CurrentDateMovedIn,
                // which dfDateMoved2_DateChanged sets; a stale or unset current date changes the
                // outcome here.
                app2PreviousDateMovedIn = tabPreviousAddressesApp2UserControl.dfDateMovedPrev2.GetDate();

                int occupancyPeriodInYears;
                if (IsBuyToLet)
                {
                    occupancyPeriodInYears =
                        ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_OCCUPANCY_PERIOD");
                }
                else
                {
                    occupancyPeriodInYears =
                        ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_OCCUPANCY_PERIOD");
                }

                // The cutoff is today minus the occupancy period. With a period of 3, a current
                // move-in 1 year ago and a previous move-in 2 years ago both fall after the cutoff
                // and are in the right order, so the history is still short and another address is
                // needed.
                var numberOfYearsPriorToToday = DateTime.Today.AddYears(occupancyPeriodInYears * (-1));
                if (app2CurrentDateMovedIn > numberOfYearsPriorToToday && app2PreviousDateMovedIn >
                    numberOfYearsPriorToToday && app2PreviousDateMovedIn < app2CurrentDateMovedIn)
                {
                    // A new slot opens only when the last existing item is selected, e.g. length 2
                    // with selectedIndex 1; editing an earlier item leaves the ceiling at the
                    // count.
                    if (tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length ==
                        tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.selectedIndex + 1)
                    {
                        tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.innerCeiling =
                            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length + 1;
                        return;
                    }
                }
            }
            // Every path that does not return above ends here, so the selector can never grow past
            // the items it already has.
            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.innerCeiling =
                tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.length;
        }

        /// <summary>
        /// Property type values "2" and "4" are the only ones that show the storeys label and bring
        /// the storeys field into validation. Any other type, or none, takes the field out of scope.
        /// </summary>
        private void cmbPropertyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, and the null item then takes the
            // out-of-scope branch.
            int index = tabPropertyUserControl.cmbPropertyType.SelectedIndex;
            displayData di = index < 0 ? null : (displayData) tabPropertyUserControl.cmbPropertyType.Items[index];
            if (di != null && (di.ValueText == "2" || di.ValueText == "4"))
            {
                tabPropertyUserControl.lblNumStoreys.Visible = true;
                validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbNumStoreys, true);
            }
            else
            {
                tabPropertyUserControl.lblNumStoreys.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbNumStoreys, false);
            }
        }

        /// <summary>
        /// The order matters: the tab and its fields are brought into scope first, then
        /// formDataChange on the property manager's root node reruns validation, and only then is
        /// the tab recoloured to match the new result.
        /// </summary>
        private void SetPropertyTabInScope()
        {
            validationManager.setTabScope(tabControl.AllTabPages["tabProperty"], true);
            SetPropertyFieldsScope(true);
            validationManager.formDataChange(m_propMgr.getNode("."));
            ApplyTabColouring("tabProperty");
        }

        /// <summary>
        /// Unlike the in-scope path, the individual property fields are not cleared here; only the
        /// tab is taken out of scope before validation reruns and the tab is recoloured.
        /// </summary>
        private void SetPropertyTabOutOfScope()
        {
            validationManager.setTabScope(tabControl.AllTabPages["tabProperty"], false, true);
            validationManager.formDataChange(m_propMgr.getNode("."));
            ApplyTabColouring("tabProperty");
        }

        /// <summary>
        /// Switches every property address and description field in or out of validation together.
        /// </summary>
        private void SetPropertyFieldsScope(bool inScope)
        {
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.cmbPropertyType, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.cmbPropertyDescription, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.cbOverAdjacent, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.cmbTenure, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbNumBedrooms, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.cmbStructure, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbHouseNameProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbFlatFloorNumberProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbHouseNumberProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbStreetProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbDistrictProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbTownProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbCountyProp, inScope);
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.postcodeProp, inScope);
            // The relative-occupancy question is shown and validated only for buy-to-let, and only
            // while the tab is in scope.
            tabPropertyUserControl.lblRelativeOccupy.Visible = inScope && IsBuyToLet;
            validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.yesNoRelativeOccupy, inScope && IsBuyToLet);

            // Storeys and remaining term are only ever forced out here; bringing them back in is
            // left to their own handlers, such as the property type handler for storeys.
            if (!inScope)
            {
                validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbNumStoreys, false);
                validationManager.ObsoleteSetFieldScope(tabPropertyUserControl.tbRemainingTerm, false);
            }
        }

        /// <summary>
        /// Exposes the form's main XML data through aipMgr for callers that hold the form through
        /// its interfaces.
        /// </summary>
        public XmlNode getNode(string xPath)
        {
            return aipMgr.getNode(xPath);
        }

        public BriterioTabControl getTabControl()
        {
            return tabControl;
        }

        /// <summary>
        /// Built on the first call and cached in _ctlDictionary, so later calls return the same
        /// table and controls added to tab pages afterwards are not in it.
        /// </summary>
        public Hashtable GetControlDictionary()
        {
            if (_ctlDictionary == null)
            {
                _ctlDictionary = BuildControlDictionary();
            }
            return _ctlDictionary;
        }

        private Hashtable BuildControlDictionary()
        {
            // Starts from a shallow clone of the main tab labels so the additions below do not
            // change m_mainTabLabels itself.
            var dictionary = m_mainTabLabels.Clone() as Hashtable;

            foreach (var tbcPage in tabControl.AllTabPages)
            {
                dictionary.AddControlsToDictionary(tbcPage.Controls);
            }

            return dictionary;
        }

        #region ControlDictionary Refactor

        /// <summary>
        /// These read-only properties expose the framework model, rule engine and contextual info
        /// held by the form to outside callers.
        /// </summary>
        public ModelBase Model
        {
            get { return _frameworkModel; }
        }

        public RuleEngine RuleEngine
        {
            get { return _ruleEngine; }
        }

        public ContextualInfo ContextualInfo
        {
            get { return _contextualInfo; }
        }

        #endregion

        /// <summary>
        /// Focus is moved to the Next button first, taking it off any control being edited, before
        /// the hosted elements are disposed and the manager dictionary is cleared.
        /// </summary>
        private void AIPForm_Closed(object sender, EventArgs e)
        {
            btnNextStep.Focus();
            //Dispose of any host elements/controls
            FormUtils.DisposeAllElementHosts(Controls);

            if (mgrDictionary != null)
            {
                mgrDictionary.clearDictionary();
            }
        }

        private void AIPForm_Shown(object sender, EventArgs e)
        {
            // A stored value of "1" means the terms were already accepted, so the dialog is
            // skipped on later openings.
            XmlNode agreeXmlNode = aipMgr.getNode("field[@name='yesNoAgree']/@value");
            if (agreeXmlNode != null && agreeXmlNode.InnerText == "1")
            {
                return;
            }

            // The form is repainted before the modal terms dialog opens over it.
            Refresh();
            ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog(new DipTermsOfAgreementViewModel(),
                (DipTermsOfAgreementViewModel viewModel) =>
                {
                    // On agreement the flag is written into the form XML, but only when the node
                    // exists; without it nothing records the agreement and the dialog appears
                    // again the next time the form is shown.
                    if (viewModel.HasAgreed)
                    {
                        if (agreeXmlNode != null)
                        {
                            agreeXmlNode.InnerText = "1";
                        }
                        return;
                    }
                    // Declining sets the close message state to logout before closing, so the
                    // close path can tell this case apart from a normal close.
                    DisplayCloseMessageState = CloseMessageState.Logout;
                    Close();
                });
        }

        private void tab1stApp_Clicked(object sender, EventArgs e)
        {
            // Clicks before the form finishes loading are ignored, as in the second applicant tab
            // handler below.
            if (m_loaded)
            {
                tabManager.TabClicked((TabLabel) sender);
            }
        }

        private void tab2ndApp_Clicked(object sender, EventArgs e)
        {
            if (m_loaded)
            {
                tabManager.TabClicked((TabLabel) sender);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saves with user messages, then raises the form's FormClosing event member, when it
            // has subscribers, with empty arguments.
            Save();

            if (FormClosing != null)
            {
                FormClosing(this, EventArgs.Empty);
            }
        }

        public void Save()
        {
            Save(true);
        }

        public void Save(bool notifyUser)
        {
            // Once the mortgage tab is complete, purchase price, secured loan amount and loan term
            // are brought into validation scope so the save reflects their errors.
            if (tabControl.AllTabPages["tabMortgage"].Completed)
            {
                validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl,
                    true);
                validationManager.ObsoleteSetFieldScope(
                    tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl, true);
                validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.tbTermOfLoanControl,
                    true);
            }

            // Focus moves to the Next button before saving, so the control being edited loses
            // focus first.
            btnNextStep.Focus();

            FixXmlDefects();

            // _formID is passed by reference so saveForm can assign it; the second argument tells
            // it whether any framework model item has errors.
            if (aipManager.saveForm(ref _formID,
                _frameworkModel.AnyItemHasErrors()))
            {
                // FormSaved is raised on every successful save; notifyUser only controls the
                // message boxes, not the event.
                if (FormSaved != null)
                {
                    FormSaved(this, EventArgs.Empty);
                }
                if (notifyUser)
                {
                    BriterioMessageBox.Show("DIP Form successfully saved", "DorraBex Online Information");
                }
            }
            else
            {
                if (notifyUser)
                {
                    BriterioMessageBox.Show("There was a problem saving the form");
                }
            }
        }

        /// <summary>
        /// Passes a change of the framework model on to the legacy form. A failure there is logged
        /// and does not reach the model that raised the change.
        /// </summary>
        private void TryPropagateToLegacy(Action propagate)
        {
            try
            {
                propagate();
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error("A data model change could not be passed to the DIP form", ex);
            }
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Before loading completes the click is dropped; afterwards the original sender and
            // arguments go to NextButtonClicked subscribers.
            if (m_loaded)
            {
                if (NextButtonClicked != null)
                {
                    NextButtonClicked(sender, e);
                }
            }
        }

        private void dfDateMoved2_DateChanged()
        {
            // Acts only while one of the applicant tabs is current, so date changes raised from
            // other tabs leave scope alone.
            if (!(tab1stApp.TabIsCurrent || tab2ndApp.TabIsCurrent))
            {
                return;
            }

            //Check if the dates in the current address are greater that x years
            app2CurrentDateMovedIn = currentAddress.dfDateMovedIn.GetDate();

            // DateTime.MinValue stands for no usable date, and it takes the out-of-scope branch at
            // the end.
            if (app2CurrentDateMovedIn != DateTime.MinValue)
            {
                int occupancyPeriodInYears;
                if (IsBuyToLet)
                {
                    occupancyPeriodInYears = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_OCCUPANCY_PERIOD");
                }
                else
                {
                    occupancyPeriodInYears = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_OCCUPANCY_PERIOD");
                }
                // Same cutoff rule as SetAddNewPreviousAddress: with a period of 3, a move-in 1
                // year ago brings the previous address tab into scope, while one 5 years ago or a
                // future date takes it out.
                var numberOfYearsPriorToToday = DateTime.Today.AddYears(occupancyPeriodInYears * (-1));

                //If the current address is more recent than x years, a previous address is needed
                if (app2CurrentDateMovedIn <= DateTime.Today && app2CurrentDateMovedIn > numberOfYearsPriorToToday)
                {
                    // The tab, its item selector option and each address field are put in scope
                    // one by one.
                    validationManager.setTabScope(tabControl.AllTabPages["tabPreviousAddressesApp2"], true);

                    validationManager.setContextSelectorOptionScope(
                        tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.dfDateMovedPrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.postcodePrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbCountyPrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbTownPrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbDistrictPrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbStreetPrev2, true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2,
                        true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2,
                        true);
                    validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbHouseNamePrev2, true);
                    // The in-scope attribute is written on the applicant's PrevAdd2_list node; the
                    // XPath index is 1-based, hence CurrentApplicantIndex + 1.
                    validationManager.ObsoleteSetInScopeAttribute(
                        aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/PrevAdd2_list",
                            this.CurrentApplicantIndex + 1)), true);

                    // The first previous address's house name node is normalised to empty text
                    // when blank and passed to formDataChange, so validation reruns against the
                    // list that has just come into scope.
                    var houseName = aipMgr.getNode(String.Format(
                        "applicant_list/applicant[{0}]/PrevAdd2_list/PrevAdd[1]/field[@name='tbHouseNamePrev2']",
                        this.CurrentApplicantIndex + 1));
                    if (houseName != null)
                    {
                        if (houseName.InnerText.IsNullOrEmpty())
                        {
                            houseName.InnerText = "";
                        }
                        validationManager.formDataChange(houseName);
                    }
                }
                else
                {
                    // Out of scope, the tab, selector option and list attribute are turned off;
                    // the individual fields are not touched.
                    validationManager.setTabScope(tabControl.AllTabPages["tabPreviousAddressesApp2"], false, true);
                    validationManager.setContextSelectorOptionScope(
                        tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2, false);
                    validationManager.ObsoleteSetInScopeAttribute(
                        aipMgr.getNode(string.Format("applicant_list/applicant[{0}]/PrevAdd2_list",
                            this.CurrentApplicantIndex + 1)), false);
                }
            }
            else
            {
                // Same steps as the branch above, for a date that is not set.
                validationManager.setTabScope(tabControl.AllTabPages["tabPreviousAddressesApp2"], false, true);
                validationManager.setContextSelectorOptionScope(
                    tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2, false);
                validationManager.ObsoleteSetInScopeAttribute(
                    aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/PrevAdd2_list",
                        this.CurrentApplicantIndex + 1)), false);
            }
        }

        private void tabManager_TabChanged(string tabName)
        {
            // Tab changes raised while the form is still loading are ignored.
            if (!m_loaded)
            {
                return;
            }

            if (tabName == "tab1stApp" || tabName == "tab2ndApp")
            {
                // The first applicant tab maps to index 0 and the second to 1 before DoAppClicked
                // switches applicant.
                var i = tabName == "tab1stApp" ? 0 : 1; // convert applicant index from string to integer
                DoAppClicked(i);
            }

            // The first applicant tab is looked up under the second applicant tab's config name;
            // every other tab uses its own name.
            var tab = tabName.Equals("tab1stApp") ? "tab2ndApp" : tabName;
            // Matches the tab either as a tab or a maintab element in the config.
            XmlNode tabConfigNode = m_config.SelectSingleNode(String.Format("//tab[@name='{0}'] | //maintab[@name='{0}']", tab));

            if (tabConfigNode != null)
            {
                // Collects mgr_name from the tab's config node and every ancestor that has one, so
                // the tab's own manager and those of its enclosing tabs are all refreshed.
                var managers = tabConfigNode.SelectNodes("ancestor-or-self::*[@mgr_name]/@mgr_name");
                foreach (XmlNode mgr in managers)
                {
                    mgrDictionary.getXmlManager(mgr.Value).Refresh();
                }
            }
        }

        private void tabManager_TabChanging(string tabName)
        {
            if (!m_loaded)
            {
                return;
            }

            if (tabName == "tabCurrentAddressApp2")
            {
                // Only for a remortgage with a blank property address are the property fields
                // filled in from the first applicant's current address when moving to the second
                // applicant's current address tab.
                if (tabIntIntroUserControl.newLoanOrRemortgage1.RemortgageChecked && PropertyAddressIsBlank())
                {
                    // applicant[1] is always the first applicant, whichever applicant is current.
                    var curAddrNode2 = aipMgr.getNode("applicant_list/applicant[1]/current_address");

                    // Each call pairs a property field name with the current-address field name it
                    // is taken from and the property control that shows it.
                    UpdatePropertyAddressField(curAddrNode2, "tbHouseNameProp", "tbHouseName2",
                        tabPropertyUserControl.tbHouseNameProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbFlatFloorNumberProp", "tbFlatFloorNumber2",
                        tabPropertyUserControl.tbFlatFloorNumberProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbHouseNumberProp", "tbHouseNumber2",
                        tabPropertyUserControl.tbHouseNumberProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbStreetProp", "tbStreet2", tabPropertyUserControl.tbStreetProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbDistrictProp", "tbDistrict2",
                        tabPropertyUserControl.tbDistrictProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbTownProp", "tbTown2", tabPropertyUserControl.tbTownProp);
                    UpdatePropertyAddressField(curAddrNode2, "tbCountyProp", "tbCounty2", tabPropertyUserControl.tbCountyProp);
                    UpdatePropertyAddressField(curAddrNode2, "postcodeProp", "postcode2", tabPropertyUserControl.postcodeProp);

                    // Validation reruns from the first child of the current address node once all
                    // fields are copied.
                    validationManager.formDataChange(curAddrNode2.ChildNodes[0]);
                }
            }
        }

        private void tabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // TabStop is reset on every change and turned back on only for the source of deposit,
            // incentives and letting tabs below.
            tabControl.TabStop = false;

            if (!m_loaded)
            {
                return;
            }

            // Leaving the existing buy-to-let tab recolours it so its colour reflects what was
            // entered there.
            if (e.PreviousSelectedTab != null && e.PreviousSelectedTab.Name == "tabExistingBtl")
            {
                ApplyTabColouring(e.PreviousSelectedTab.Name);
            }

            if (e.Tab != null)
            {
                var currentTab = e.Tab.Name;
                // && binds tighter than ||, so Previous shows when the tab is neither the intro
                // nor view-model managed, or when it is a view-model managed WinForms tab.
                btnPreviousStep.Visible = e.Tab.Name != "tabIntIntro" && !LegacyTabHelpers.IsViewModelManagedTab(tabControl.SelectedTab.Name) ||
                                          LegacyTabHelpers.IsViewModelManagedWinformsTab(tabControl.SelectedTab.Name);

                // The summary tab depends on the product: buy-to-let and residential forms each
                // have their own.
                bool isSummaryTab = false;
                if (IsBuyToLet)
                {
                    isSummaryTab = currentTab == "tabBtlSummary";
                }
                else
                {
                    isSummaryTab = currentTab == "tabResidentialSummary";
                }

                // Next follows the same rule as Previous with the summary tab in place of the
                // intro, while Save shows only on the summary tab.
                btnNextStep.Visible = !isSummaryTab && !LegacyTabHelpers.IsViewModelManagedTab(tabControl.SelectedTab.Name) || LegacyTabHelpers.IsViewModelManagedWinformsTab(tabControl.SelectedTab.Name);
                btnSave.Visible = isSummaryTab;

                switch (currentTab)
                {
                    // Entering source of deposit reruns validation from the property manager's
                    // root node.
                    case "tabSourceOfDeposit":
                        validationManager.formDataChange(m_propMgr.getNode("."));
                        tabControl.TabStop = true;
                        break;
                    case "tabEmployment":
                    case "tabEmployment2":
                    case "tabEmployment3":
                    case "tabIncome":
                    case "tabIncome2":
                    case "tabIncome3":
                    case "tabSelfEmployment":
                    case "tabSelfEmployment2":
                    case "tabSelfEmployment3":
                    case "tabPreviousEmployment":
                    case "tabPreviousEmployment2":
                    case "tabPreviousEmployment3":
                    case "tabMortgage":
                    case "tabProperty":
                        // Each of these tabs rechecks tenure on entry.
                        CheckTenure();
                        break;
                    case "tabIncentives":
                    case "tabLetting":
                        tabControl.TabStop = true;
                        break;
                    case "tabPreviousAddressesApp2":
                        // Entering the previous address tab recomputes whether another address may
                        // be added, using the dates already stored.
                        SetAddNewPreviousAddress();
                        break;
                }
            }

            // Both navigation buttons are raised above the tab content on every change, even
            // before loading completes.
            btnNextStep.BringToFront();
            btnPreviousStep.BringToFront();
        }

        #region Utility & Context

        private void AIPForm_Activated(object sender, EventArgs e)
        {
            // Conditions are rechecked every time the form becomes active.
            CheckConditions();
        }

        #region ExistingBtl context & methods

        private void ExistingBtlContextChanged(XmlNode nodeData)
        {
            var existingBtlXmlManager = mgrDictionary.getXmlManager("existingBtl");
            // Item 0 is the default entry; only there is the existing buy-to-let question shown,
            // and any other item hides it.
            if (existingBtlXmlManager.selectedIndex == 0) // default item
            {
                tabExistingBtlUserControl.lblExistingBtls.Visible = true;
                tabExistingBtlUserControl.yesNoExistingBtls.Visible = true;
            }
            else
            {
                tabExistingBtlUserControl.lblExistingBtls.Visible = false;
                tabExistingBtlUserControl.yesNoExistingBtls.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Fills the interest-only amount as the remainder of the loan after the capital repayment
        /// part, both read from the data model for the current property. A 200000 loan with a
        /// 150000 capital part gives 50000 interest-only.
        /// </summary>
        private void CapAndIntAmountChanged(String amount)
        {
            var totalLoanAmount = _dataModel.Properties[CurrentPropertyIndex].AssociatedLoan.LoanAmount;
            var capitalAndRepaymentAmount = _dataModel.Properties[CurrentPropertyIndex].AssociatedLoan.CapitalRepaymentPart;
            // Nothing is written when the loan is zero or the capital part already covers the
            // whole loan, so the remainder is never zero or negative.
            if (totalLoanAmount > 0 && totalLoanAmount > capitalAndRepaymentAmount)
            {
                ((textBoxManager) mgrDictionary.getFieldManager("interest_only")).ValidateOnChange = true;
                // ValidateOnChange is on only around this write so that this programmatic change
                // is validated, and off again afterwards.
                tabMortgageUserControl.mortgageRequired.txtInterestOnlyControl.Text =
                    (totalLoanAmount - capitalAndRepaymentAmount).ToString();
                ((textBoxManager) mgrDictionary.getFieldManager("interest_only")).ValidateOnChange = false;
            }
        }

        /// <summary>
        /// Mirror of CapAndIntAmountChanged: a 200000 loan with a 50000 interest-only part sets
        /// capital and interest to 150000.
        /// </summary>
        private void IntOnlyAmountChanged(String amount)
        {
            var totalLoanAmount = _dataModel.Properties[CurrentPropertyIndex].AssociatedLoan.LoanAmount;
            var interestOnlyAmount = _dataModel.Properties[CurrentPropertyIndex].AssociatedLoan.InterestOnlyPart;
            // As above, no write happens when the loan is zero or the interest-only part covers
            // all of it.
            if (totalLoanAmount > 0 && totalLoanAmount > interestOnlyAmount)
            {
                ((textBoxManager) mgrDictionary.getFieldManager("capital_and_interest")).ValidateOnChange = true;
                tabMortgageUserControl.mortgageRequired.txtCapitalAndInterestControl.Text =
                    (totalLoanAmount - interestOnlyAmount).ToString();
                ((textBoxManager) mgrDictionary.getFieldManager("capital_and_interest")).ValidateOnChange = false;
            }
        }

        private void btnValidateAddress_Click(object sender, EventArgs e)
        {
            var currentAddressNode = aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/current_address",
                CurrentApplicantIndex + 1));

            // The flag stays set while the verifier writes the address fields, so
            // currentAddressField_TextChanged ignores those writes and keeps the node's qas_search
            // attribute.
            m_qasUpdatingCurrentAddress = true;
            QuickAddressWrapper.VerifyAddressSaveResult(
                currentAddressNode,
                currentAddress.address.tbHouseName,
                currentAddress.address.tbFlatFloorNumber,
                currentAddress.address.tbHouseNumber,
                currentAddress.address.tbStreet,
                currentAddress.address.tbDistrict,
                currentAddress.address.tbTown,
                currentAddress.address.tbCounty,
                currentAddress.address.postcode1
                );
            m_qasUpdatingCurrentAddress = false;

            // Each handler is removed before being added, so repeated clicks leave exactly one
            // subscription per field; the postcode control uses ControlTextChanged instead of
            // TextChanged.
            currentAddress.address.tbHouseName.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbFlatFloorNumber.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbHouseNumber.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbStreet.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbDistrict.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbTown.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.tbCounty.TextChanged -= currentAddressField_TextChanged;
            currentAddress.address.postcode1.ControlTextChanged -= currentAddressField_TextChanged;

            currentAddress.address.tbHouseName.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbFlatFloorNumber.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbHouseNumber.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbStreet.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbDistrict.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbTown.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.tbCounty.TextChanged += currentAddressField_TextChanged;
            currentAddress.address.postcode1.ControlTextChanged += currentAddressField_TextChanged;
        }

        private void currentAddressField_TextChanged(object sender, EventArgs e)
        {
            // Runs only for edits made outside verification; the target is the current applicant's
            // current_address node, found through the same 1-based XPath.
            if (!m_qasUpdatingCurrentAddress)
            {
                var currentAddressNode = aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/current_address",
                    CurrentApplicantIndex + 1));

                // QAS has been bypassed so remove content managers attribute for QAS search parameters!
                if (currentAddressNode.Attributes["qas_search"] != null)
                {
                    currentAddressNode.Attributes.Remove(currentAddressNode.Attributes["qas_search"]);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Works like btnValidateAddress_Click, but the XML target is the node currently
            // selected by the prev_address manager, and the previous address flag guards the
            // writes.
            xmlDataManager prevAddressMan = mgrDictionary.getXmlManager("prev_address");
            XmlNode prevAddressNode = prevAddressMan.getNode(".");

            m_qasUpdatingPreviousAddress = true;
            QuickAddressWrapper.VerifyAddressSaveResult(
                prevAddressNode,
                tabPreviousAddressesApp2UserControl.tbHouseNamePrev2,
                tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2,
                tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2,
                tabPreviousAddressesApp2UserControl.tbStreetPrev2,
                tabPreviousAddressesApp2UserControl.tbDistrictPrev2,
                tabPreviousAddressesApp2UserControl.tbTownPrev2,
                tabPreviousAddressesApp2UserControl.tbCountyPrev2,
                tabPreviousAddressesApp2UserControl.postcodePrev2
                );
            m_qasUpdatingPreviousAddress = false;

            // Remove-then-add keeps exactly one previousAddressField_TextChanged subscription per
            // field however often verification runs.
            tabPreviousAddressesApp2UserControl.tbHouseNamePrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbStreetPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbDistrictPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbTownPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbCountyPrev2.TextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.postcodePrev2.ControlTextChanged -= previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbHouseNamePrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbStreetPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbDistrictPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbTownPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.tbCountyPrev2.TextChanged += previousAddressField_TextChanged;
            tabPreviousAddressesApp2UserControl.postcodePrev2.ControlTextChanged += previousAddressField_TextChanged;
        }

        private void previousAddressField_TextChanged(object sender, EventArgs e)
        {
            // Edits made during verification are skipped; other edits drop qas_search from the
            // prev_address manager's selected node.
            if (!m_qasUpdatingPreviousAddress)
            {
                xmlDataManager prevAddressMan = mgrDictionary.getXmlManager("prev_address");
                XmlNode prevAddressNode = prevAddressMan.getNode(".");

                // QAS has been bypassed so remove content managers attribute for QAS search parameters!
                if (prevAddressNode.Attributes["qas_search"] != null)
                {
                    prevAddressNode.Attributes.Remove(prevAddressNode.Attributes["qas_search"]);
                }
            }
        }

        private void propertyAddressField_Validated(object sender, EventArgs e)
        {
            // Tooltips are refreshed only after loading completes.
            if (!m_loaded)
            {
                return;
            }

            RefreshTabToolTips();
        }

        #endregion

        private void btnValidatePropertyAddress_Click(object sender, EventArgs e)
        {
            // Unlike the two address buttons above, this uses VerifyAddress without a target node,
            // sets no flag and wires no change handlers.
            QuickAddressWrapper.VerifyAddress(
                tabPropertyUserControl.tbHouseNameProp,
                tabPropertyUserControl.tbFlatFloorNumberProp,
                tabPropertyUserControl.tbHouseNumberProp,
                tabPropertyUserControl.tbStreetProp,
                tabPropertyUserControl.tbDistrictProp,
                tabPropertyUserControl.tbTownProp,
                tabPropertyUserControl.tbCountyProp,
                tabPropertyUserControl.postcodeProp);
        }

        private void oneOfXItemsPrevAdd2_AddNewItem(int currentItem)
        {
            // The ceiling is set to the new item's number, and the whole form is then validated
            // from the data root so scope and errors take in the added address.
            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.innerCeiling = currentItem;
            validationManager.validateForm(aipManager.getDataNode("."));
        }

        private void oneOfXItemsDeposit_AddNewItem(int currentItem)
        {
            // Deposit items added in the selector are mirrored into the framework model so both
            // lists keep the same order.
            SyncFrameworkModelDepositAdd();
        }

        private void OneOfXItemsDeposit_PreDeleteItem(int currentItem)
        {
            // Runs before the item is removed, so currentItem still names the deposit to drop from
            // the framework model.
            SyncFrameworkModelDepositDelete(currentItem);
        }

        private void SyncFrameworkModelDepositAdd()
        {
            var currentMortgage = GetSelectedFrameworkModelMortgage();
         
            // Appends one deposit to the mortgage of the selected property.
            currentMortgage.Deposits.Add();
        }

        private void SyncFrameworkModelDepositDelete(int itemIndex)
        {
            var currentMortgage = GetSelectedFrameworkModelMortgage();
          
            // The selector's item index is used directly as the framework model's deposit index,
            // which holds only while both lists stay in the same order.
            Deposit deposit = currentMortgage.Deposits[itemIndex];
            currentMortgage.Deposits.Remove(deposit);
        }

        /// <summary>
        /// Returns the framework mortgage at the property manager's selected index, or null when no
        /// property is selected (index below zero).
        /// </summary>
        private Mortgage GetSelectedFrameworkModelMortgage()
        {
            Mortgage currentMortgage = null;
            if (m_propMgr.selectedIndex >= 0)
            {
                currentMortgage = _frameworkModel.Mortgages[m_propMgr.selectedIndex];
            }
            return currentMortgage;
        }
    }
}
