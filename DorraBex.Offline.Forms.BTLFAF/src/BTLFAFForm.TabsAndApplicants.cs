using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline;

using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Validation;

namespace DorraBex.Offline.Forms.BTLFAF
{
    //  main BTLFAF form - implements INROForm
    public partial class BTLFAFForm : System.Windows.Forms.Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        // apply colouring to tabs/subtabs to signify completion
        private void ApplyTabColouring(string tabName)
        {
            // we do not want to run through this logic unless the form has loaded
            if (!m_loaded)
            {
                // While the form is loading, the XML and the controls may not be populated yet, so
                // colouring would reflect a half-built state.
                return;
            }

            // Return if no tab name is supplied.
            if (string.IsNullOrEmpty(tabName))
            {
                return;
            }

            // stop trying to colour MVC tabs in legacy code
            if (DorraBex.Forms.Controls.LegacyTabHelpers.IsViewModelManagedTab(tabName))
            {
                // These tabs are not part of the legacy tab control, so there is no config node or
                // tab page to colour.
                return;
            }

            // use parent tabs for some sub tabs (former pages - not yet converted)
            // removed tabNatureOfOccupancy/Optional mappings (MVC now, parents don't exist).
            // removed tabLandlord/tabLandlordApp2 → tab1stApp AND tabLandlord → tabCurrentAddress* mappings.
            string tabNameProcessed = tabName;
            // Colouring for the second applicant tab is driven by the first applicant tab's config
            // node. The applicant position is still taken from the original tabName further down.
            if (tabName == "tab2ndApp")
            {
                tabNameProcessed = "tab1stApp";
            }
            else if (tabName.StartsWith("tabProperty") &&
                     tabName != "tabProperty" &&          // tabProperty2+ directly in tabControl, not nested
                     tabName != "tabPropertyDescription" &&
                     tabName != "tabSummary")
            {
                // Property sub tabs other than those excluded here share the "tabProperty1" config
                // node. The property position is still worked out from the original tabName.
                tabNameProcessed = "tabProperty1";
            }

            int applicantPos = -1;
            int propertyPos = -1;

            // tabNameProcessed is placed inside single quotes in the XPath, so a name containing a
            // quote would break the expression. Tab names are expected to be plain identifiers.
            string searchPathToConfig = string.Format("//*[@name='{0}']", tabNameProcessed);
            XmlNode pathToConfig = m_config.SelectSingleNode(searchPathToConfig);

            // A tab with no config node gets no colouring at all, and its completed state is left
            // as it was.
            if (pathToConfig == null)
            {
                DorraBex.Utilities.Logging.Logging.Log.Warn("Could find pathToConfig in ApplyTabColouring : " + searchPathToConfig);
                return;
            }

            // build an xpath expression based on config hierarchy
            string xpathToData = string.Empty;
            // The ancestor axis returns nodes in document order, from the root downwards, so the
            // segments are joined outermost first.
            XmlNodeList dataPath = pathToConfig.SelectNodes("ancestor::*");
            foreach (XmlNode xmlNode in dataPath)
            {
                string data_path = "";
                if (xmlNode.Attributes["data_path"] != null)
                {
                    data_path = xmlNode.Attributes["data_path"].Value;
                }

                if (data_path.Length > 0)
                {
                    // Each ancestor that has a data_path adds one segment, so the result starts
                    // with "/". For example, ancestors with "applicant_list/applicant" then
                    // "address_from_dip" give "/applicant_list/applicant[1]/address_from_dip" once
                    // the position is inserted.
                    xpathToData = string.Format("{0}/{1}", xpathToData, data_path);
                }

                if (data_path == "applicant_list/applicant")
                {
                    int applicantIndex = 0;

                    // as this method may be entered by other child tabs, we need 
                    // to check first for any of the main tabs that contain the applicant key
                    if (tabName == "tab1stApp" || tabName == "tab2ndApp")
                    {
                        // Applicant positions in the XPath are one-based: the first applicant tab
                        // maps to "[1]" and the second to "[2]", whatever CurrentApplicantIndex
                        // holds.
                        applicantIndex = (tabName == "tab1stApp" ? 1 : 2);
                    }
                    else
                    {
                        // else default to sub tabs of these applicant key tabs
                        applicantIndex = CurrentApplicantIndex + 1;
                    }

                    // applicantPos stays zero-based, unlike the XPath position, because IsTabValid
                    // passes it on as the validation context.
                    applicantPos = CurrentApplicantIndex;

                    xpathToData = string.Format("{0}[{1}]",
                        xpathToData,
                        applicantIndex
                        );
                }
                else if (data_path == "Property_list/Property")
                {
                    // Properties moved from tabs to subtabs
                    if (System.Text.RegularExpressions.Regex.IsMatch(tabName, "^tabProperty[0-9]+$"))
                    {
                        // A numbered tab name supplies its own one-based position, so
                        // "tabProperty3" appends "[3]" to the data path, giving for example
                        // ".../Property_list/Property[3]".
                        xpathToData += "[" + tabName.Replace("tabProperty", string.Empty) + "]";
                    }
                    else
                    {
                        // as this method may be entered by other child tabs, we need 
                        // to check first for any of the main tabs that contain the property key

                        int matchedPropertyIndex = m_propMgr.selectedIndex + 1;

                        // selectedIndex is -1 when no property record is selected, so the
                        // one-based position would be 0, which matches no XPath node; it is raised
                        // to 1 so the first property is used.
                        if (matchedPropertyIndex == 0)
                        {
                            // for backwards compatibility with same property being in tab2
                            // rather than subtabproperty2
                            matchedPropertyIndex++;
                        }

                        xpathToData += "[" + matchedPropertyIndex.ToString() + "]";
                    }

                    propertyPos = m_propMgr.selectedIndex; // represents followon properties (2+) here
                }
            }

            // The validation result decides the completed marker only. Validation messages are
            // shown through tabManager as a side effect.
            bool bTabValid = IsTabValid(xpathToData, pathToConfig, applicantPos, propertyPos);
            SetTabAppearance(tabName, bTabValid);
        }

        private bool IsTabValid(string xpathToData, XmlNode config, int context, int propertyContext)
        {
            // get validation results for all components on selected tab
            XmlNode nodeData = fafMgr.getNode(xpathToData);
            // A fresh, empty Hashtable is passed on every call, so nothing gathered in it carries
            // over between tabs.
            return tabManager.displayValidationResults(config, nodeData, context, propertyContext, 1, new Hashtable());
        }

        private void SetTabAppearance(string tabName, bool complete)
        {
            // work out the applicable main tab
            if (m_mainTabs[tabName] != null)
            {
                ((TabLabel)m_mainTabLabels[tabName]).TabCompleted = complete;
            }
            else
            {
                // MVC tabs no longer exist in legacy tab control.
                if (!DorraBex.Forms.Controls.LegacyTabHelpers.IsViewModelManagedTab(tabName))
                {
                    tabControl.AllTabPages[tabName].Completed = complete;
                }
            }
        }

        // tab event handlers
        private void tabIntermediary_Clicked(object sender, System.EventArgs e)
        {
            // Summary MVC tab had no listener to MoveToMainTab and so body
            // wasn't collapsing or scroller arrows updating on first click.  Also, when deepclone
            // is done across sessions for the summary hover state, this should alleviate some of
            // the visible mismatch between the summary and the tabs below it.
            if (tabManager != null)
            {
                tabManager.MoveToMainTab(tabIntermediary);
            }
        }

        private void tabApp_Clicked(object sender, System.EventArgs e)
        {
            tabManager.MoveToMainTab((TabLabel)sender);
        }

        private void doAppClicked()
        {
            // Only the second applicant (index 1) can copy an address, so the button is hidden for
            // the first applicant.
            currentAddressOptional.btnCopy.Visible = CurrentApplicantIndex == 1;

            // The field names end in "App2" for both applicants. They are addressed per applicant
            // by the one-based position CurrentApplicantIndex + 1.
            string forename = fafMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'tbForenameApp2']", CurrentApplicantIndex + 1);
            string surname = fafMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'tbSurnameApp2']", CurrentApplicantIndex + 1);

            SetApplicantHeaders(forename, surname);

            DateTime dateOfBirth = fafMgr.getNodeDateTime(DateTime.MinValue, "applicant_list/applicant[{0}]/field[@name = 'dfDOBApp2']", CurrentApplicantIndex + 1);
            // DateTime.MinValue is the default returned when no date of birth is stored. In that
            // case the age label and the age node are left unchanged.
            if (dateOfBirth != DateTime.MinValue)
            {
                string age = DorraBex.Shared.Utilities.Utils.CalculateAge(dateOfBirth).ToString();
                tabPersonalApp2UserControl.lblAgeTextApp2.Text = age;

                System.Xml.XmlNode ageNode = fafMgr.getNode(
                    string.Format("applicant_list/applicant[{0}]/field[@name='age']", (CurrentApplicantIndex + 1)));
                // The age is written back into the XML so that the stored data agrees with the
                // label. This assumes the age field node exists for this applicant.
                ageNode.InnerText = age;
            }

            //setup the correct tabs to be displayed
            string yesNoCurrentAddress = fafMgr.getNodeString("applicant_list/applicant[{0}]/address_from_dip/field[@name = 'yesNoCurrentAddress']/@value", CurrentApplicantIndex + 1);
            string natureOfOccupancy = fafMgr.getNodeString("applicant_list/applicant[{0}]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value", CurrentApplicantIndex + 1);
            string natureOfOccupancyOptional = fafMgr.getNodeString("applicant_list/applicant[{0}]/current_address_optional/field[@name = 'cmbNatureOfOccupancyOptional']/@value", CurrentApplicantIndex + 1);

            // Added null + empty check for address yes/no radio toggle.
            if (yesNoCurrentAddress == "1" || yesNoCurrentAddress == "{null}" || yesNoCurrentAddress == string.Empty)
            {
                // set optional tabs to be out of scope
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], false, true);

                // rename tab to 'current address'
                tabControl.AllTabPages["tabCurrentAddress"].Text = "current address";
                tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "current address";

                // remove the date moved out
                currentAddress.lblDateMovedOut.Visible = false;
                // Hiding the label alone would leave the date still required. Taking the field out
                // of scope stops it from being validated.
                validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, false);

                // use the nature of occupancy for the current address and display/hide the necessary tabs
                ShowHideMortgageLandlordTabs(natureOfOccupancy);
            }
            else
            {
                // give the optional tabs scope
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], true, true);

                // make the date moved out mandatory again
                currentAddress.lblDateMovedOut.Visible = true;
                validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, true);

                currentAddressOptional.btnCopy.Visible = CurrentApplicantIndex == 1;

                // ensure the correct tab names are set
                tabControl.AllTabPages["tabCurrentAddress"].Text = "prev add.";
                tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "previous address";

                // use the nature of occupancy (optional) for the previous address and display/hide the necessary tabs
                ShowHideMortgageLandlordTabs(natureOfOccupancyOptional);
            }

            // call method to deal with unbound applicant-specific XML fields (replaces removal of CcjRequired/SufficientDetails etc)
            FixXmlDefects();
        }

        private void SetApplicantHeaders(object sender, System.EventArgs e)
        {
            // This is the event handler form, re-run as the name boxes change. The overload below
            // takes the values straight from the text boxes instead of from the XML.
            SetApplicantHeaders(tabPersonalApp2UserControl.tbForenameApp2.Text, tabPersonalApp2UserControl.tbSurnameApp2.Text);
        }

        private void SetApplicantHeaders(string forename, string surname)
        {
            string titleText = "";

            // set applicant titles
            if (CurrentApplicantIndex == 0)
            {
                titleText = "1ST APPLICANT";
            }
            else
            {
                titleText = "2ND APPLICANT";
            }

            // When either name is missing, the headings fall back to the applicant number, so a
            // half-entered name is never shown.
            if (DorraBex.Shared.Utilities.xmlData.IsNullOrEmpty(forename) || DorraBex.Shared.Utilities.xmlData.IsNullOrEmpty(surname))
            {
                //Check for null or empty in case the user deletes fields that have
                //already been popualted.
                tabPersonalApp2UserControl.lblHeadingPersonal.Text = titleText + " - PERSONAL DETAILS";
                SetAddressHeaders(titleText);
                tabLandlordUserControl.lblHeadingLandlord.Text = titleText + " - LANDLORD DETAILS";
            }
            else
            {
                tabPersonalApp2UserControl.lblHeadingPersonal.Text = forename + " " + surname + " - PERSONAL DETAILS";
                SetAddressHeaders(forename + " " + surname);
                tabLandlordUserControl.lblHeadingLandlord.Text = forename + " " + surname + " - LANDLORD DETAILS";
            }
        }

        private void SetAddressHeaders(string displayText)
        {
            string isCurrentAddress = fafMgr.getNodeString("applicant_list/applicant[{0}]/address_from_dip/field[@name = 'yesNoCurrentAddress']/@value", CurrentApplicantIndex + 1);

            // "isCurrentAddress" = 1 ... the address is the current address
            // "isCurrentAddress" = 2 ... the address is the previous address
            if (isCurrentAddress == "2")
            {
                // headings should state if this address is the current or most recent previous address
                currentAddress.lblHeading.Text = displayText + " - PREVIOUS ADDRESS";
                currentAddressOptional.lblHeading.Text = displayText + " - CURRENT ADDRESS";
            }
            else
            {
                // headings should state if this address is the current or most recent previous address
                currentAddress.lblHeading.Text = displayText + " - CURRENT ADDRESS";
                currentAddressOptional.lblHeading.Text = displayText + " - PREVIOUS ADDRESS";

            }
        }

        private void tabFinancialDetails_Clicked(object sender, System.EventArgs e)
        {
            this.tabManager.MoveToMainTab(this.tabFinancialDetails);
            // Existing buy-to-let scope is re-applied on every visit, because the yes/no answer
            // may have changed since the last visit.
            this.SetExistingBtlTabScope(this.tabExistingBtlUserControl.yesNoExistingBtls.YesChecked);
        }

        private void tabProperty_Clicked(object sender, System.EventArgs e)
        {
            m_propertyChanging = true;

            string currentMainTab = tabManager.ActiveHighLevelTab;
            // Arriving from a non-property main tab resets the selection, so the next property
            // selection starts from the first record. An empty active tab leaves the selection as
            // it is.
            if (!string.IsNullOrEmpty(currentMainTab) && !currentMainTab.StartsWith("tabProperty"))
            {
                // we want tab1st being clicked to send selection back to first record so it will not stay selected
                m_propMgr.selectedIndex = -1;
            }

            /* force (remote) focusable control to focus instead of the clicked tab button */
            if (ActiveControl != null)
            {
                // consolidated Invoke calls into new InvokeLostFocus + InvokeValidated methods
                DorraBex.Client.Utilities.FormUtils.InvokeLostFocus(ActiveControl);
                DorraBex.Client.Utilities.FormUtils.InvokeValidated(ActiveControl);

                // Focus is moved to a control that can take it, so the clicked tab button does not
                // hold focus.
                btnNextStep.Focus();
            }

            // perform the selected index operations 
            this.tabManager.MoveToMainTab((TabLabel)sender);

            this.validationManager.setTabScope(this.tabControl.AllTabPages["tabKFIFees"], true, true);

            // update any affected control states
            this.ApplyTabColouring(this.tabManager.ActiveHighLevelTab);

            // determine which tab has been selected 
            int propertyPos = ((TabLabel)sender).selectedIndex;

            ((DorraBex.ViewModels.Shared.OneOfManyViewModel<DorraBex.DataModel.Mortgage, DorraBex.ViewModels.MortgageViewModel>)_formViewModel.Mortgages).SelectItem.Execute(propertyPos);
        }

        private void tabPayment_Clicked(object sender, System.EventArgs e)
        {
            this.tabManager.MoveToMainTab(this.tabPayment);

            this.validationManager.setTabScope(tabControl.AllTabPages["tabKFIPremiums"], true, true);

            // The label is only ever hidden here. Showing it again is left to other code.
            if (!additionalBorrowingFee)
            {
                tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = false;
            }

            // The tab whose scope was just set is re-coloured straight away, so its marker matches
            // the new scope.
            ApplyTabColouring("tabKFIPremiums");

            // recalculate Fees balance to pay when arriving here
            RefreshFeesToPay();
        }

        private void tabDirectDebit_Clicked(object sender, System.EventArgs e)
        {
            tabManager.MoveToMainTab(tabDirectDebit);

        }

        private void tabConfirmation_Clicked(object sender, System.EventArgs e)
        {
            tabManager.MoveToMainTab(tabConfirmation);

            RefreshBtlSummaryTab(); // refresh Summary contents here rather than on send to UW for final versions
        }

        private void propertyChanged(XmlNode nodeData)
        {
            // Selecting the mortgage sub tab first makes any property main tab open on its
            // mortgage details.
            if (GetActiveMainTab().Name.StartsWith("tabProperty") && !tabControl.AllTabPages["tabMortgage"].Selected)
            {
                tabControl.AllTabPages["tabMortgage"].Selected = true;
            }

            // In this scenario the XML and UI are probably not populated, and we may get unwanted consistency checks etc
            if (!m_loaded)
            {
                // The flag must be cleared even on this early return. Otherwise later handlers
                // such as cmbPropertyValuation_SelectedIndexChanged would go on treating the
                // property as changing.
                m_propertyChanging = false;
                return;
            }

            // get property purpose flag
            bool bIsBtl = m_propMgr.getNodeBool("field[@name='{0}']/@value", "newLoanOrRemortgageBtl");
            Console.WriteLine("propertyChanged : {0}", m_propMgr.selectedIndex);

            //Show and enable / disable relevant tabs
            RefreshTabToolTips();

            // Visible Delete Button
            tabMortgageUserControl.btnDeleteProp.Visible = (m_propMgr.selectedIndex > 0);

            // tab visibilty on mortgage required
            #region repayment method

            if (tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.SelectedIndex > -1)
            {
                // This reads the stored node rather than the combo box. It assumes the node exists
                // once a selection has been made.
                string repaymentMethodValue = m_propMgr.getNode("field[@name='cmbRepaymentMethod']/@value").InnerText; ;

                if (repaymentMethodValue != "3")
                {
                    this.validationManager.setTabScope(tabControl.AllTabPages["tabRepaymentSplit"], false);
                }
            }

            #endregion

            // hide tabs depending on reason
            if (!bIsBtl)
            {
                // unsecured tabs to hide
                this.validationManager.setTabScope(tabControl.AllTabPages["tabSourceOfDeposit"], false);
            }

            // set the scoping depending on the loan type of the selected property
            SetLoanTypeScope(bIsBtl);

            var propertyType = m_propMgr.getNode("field[@name='cmbPropertyType']/@value").InnerText;
            // Flat details apply only to property types "2" and "4". The same rule is used in
            // cmbPropertyType_SelectedIndexChanged, so the two must be changed together.
            bool showFlatDetails = propertyType == "2" || propertyType == "4";
            this.validationManager.setTabScope(tabControl.AllTabPages["tabFlatDetails"], showFlatDetails, true);

            // Show the Loan Amount as Property Value X Advance%Applied for property selected
            ShowSecuredAmountDisplayLabel();
            RefreshProducts();

            // set property changing flag to false
            m_propertyChanging = false;

            // call the fees tab to refresh and also cashback tab
            this.RefreshFees();
            this.RefreshCashbackIncentive();
            this.RefreshFreeLegalsIncentive();

            // show only if the Type Of Mortgage is Remortgage
            var DataModel = (dataModel as Shared.FAF.IFAFDataModelBase);
            // This indexes Properties directly with selectedIndex. It therefore depends on a
            // property being selected, since an index of -1 would throw.
            var showOutstandingMortgageBalanceControl = DataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.TypeOfMortgage == Shared.Model.MortgageType.Remortgage;
            tabMortgageUserControl.mortgageRequired.pnlOutstandingMortgageBalanceControl.Visible = showOutstandingMortgageBalanceControl;
            tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl.Visible= showOutstandingMortgageBalanceControl;
        }

        private void SetLoanTypeScope(bool isNewLoan)
        {
            if (isNewLoan)
            {

                tabMortgageUserControl.lblFreeLegalServiceBtl.Visible = false;
                // Free legal service is only offered on the other branch, so here the field is
                // taken out of scope as well as hidden.
                this.validationManager.ObsoleteSetFieldScope(this.tabMortgageUserControl.ynFreeLegalServiceBtl, false);
                // enable the use of usenrsolicitor if a new loan
                tabSolicitorUserControl.yesNoUseNRSolicitor.Enabled = true;

                // setup scoping
                // making over propertys out of scope for existing mortgage
                this.validationManager.setTabScope(tabControl.AllTabPages["tabRemortgageDetails"], false, true);
            }
            else
            {
                bool isFreeLegalService = m_propMgr.getNodeBool("field[@name='{0}']/@value", "ynFreeLegalService");
                bool useNrSolicitor = m_propMgr.getNodeBool("field[@name='{0}']/@value", "yesNoUseNRSolicitor");

                // These values are read from the stored XML, so the controls are restored to the
                // data of the selected property.
                SetFreeLegalService(isFreeLegalService, useNrSolicitor);

                // setup scoping
                // making over propertys out of scope for existing mortgage
                this.validationManager.setTabScope(tabControl.AllTabPages["tabRemortgageDetails"], true, true);
                // This must follow the tab scope call, because it refines scope inside a tab that
                // has just been put back in scope.
                SetPropertyRemortgageTabScope();
            }
        }

        private void UpdatePropertyNodes()
        {
            #region refresh global shortcut variables
            // These two nodes belong to the application as a whole. The remaining ones are taken
            // from the selected property.
            _nodeIntermediary = fafMgr.getNode("field[@name='cboIntermediary']/@value");
            _nodeRoute = fafMgr.getNode("field[@name='cboNetwork']/@value");

            _nodeApplicationMethod = m_propMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']", m_propMgr.selectedIndex);
            _nodeArrangeMethod = m_propMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']", m_propMgr.selectedIndex);
            _nodeValuationMethod = m_propMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']", m_propMgr.selectedIndex);
            _nodeApplicationFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtApplicationFee']", m_propMgr.selectedIndex);
            _nodeArrangementFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtArrangementFee']", m_propMgr.selectedIndex);
            _nodeValuationFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtValuationFee']", m_propMgr.selectedIndex);
            _nodeValuationCommissionFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtValuationCommission']", m_propMgr.selectedIndex);
            _nodeValuerFee = m_propMgr.getNode("field[@name='ValuerFee']", m_propMgr.selectedIndex);
            _nodeValuationType = m_propMgr.getNode("field[@name='cmbPropertyValuation']/@value", m_propMgr.selectedIndex);

            // currentProperty records which property the cached nodes above belong to. It has to
            // be refreshed whenever selectedIndex changes.
            currentProperty = m_propMgr.selectedIndex;
            #endregion refresh global shortcut variables
        }

        private void yesNoJointApplication_YesClicked()
        {
            m_isJointApplication = true;

            tab1stApp.TabText = "1st applicant";
            // The second applicant tab is placed directly after the first one.
            tabManager.ShowMainTab(tab2ndApp, tab1stApp.Index + 1, true);
            DorraBex.Forms.Controls.TabManager.setMainTabOptionScope(tab2ndApp, true);

            // radio is conditional on first applicant's nature of occupancy being 2 (rent) or 3 (at second address)
            // type hazard prevention in GetXmlValue constant comparisons
            tabLandlordUserControl.lblTenancy.Visible = true;

            string natureOfOccupancyApp1 = fafMgr.getNodeString("applicant_list/applicant[1]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value"); // bypasses XML literal type hazard.
            // The tenancy field for each applicant is in scope only when that applicant's own
            // first address has occupancy "2" or "3".
            if (natureOfOccupancyApp1 == "2" || natureOfOccupancyApp1 == "3")
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='app1OrApp2CheckboxesTenancy']"), true);
            }
            else
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='app1OrApp2CheckboxesTenancy']"), false);
            }

            // Also for second applicant, if applicable.
            string natureOfOccupancyApp2 = fafMgr.getNodeString("applicant_list/applicant[2]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value"); // as above.
            if (natureOfOccupancyApp2 == "2" || natureOfOccupancyApp2 == "3")
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='app1OrApp2CheckboxesTenancy']"), true);
            }
            else
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='app1OrApp2CheckboxesTenancy']"), false);
            }

            // show the declined mortgage headers
            tabDeclinedMortgageUserControl.lblWhoMadeApplications.Visible = tabDeclinedMortgageUserControl.yesNoAppDeclined.YesChecked;
            validationManager.ObsoleteSetFieldScope(tabDeclinedMortgageUserControl.app1OrApp2CheckboxesWhoMadeApplications, tabDeclinedMortgageUserControl.yesNoAppDeclined.YesChecked);

            // The whole second applicant node is put back in scope, so its data is validated
            // again.
            validationManager.ObsoleteSetInScopeAttribute(m_nodeApplicant2, true);

            ApplyTabColouring();
        }

        private void yesNoJointApplication_NoClicked()
        {
            m_isJointApplication = false;

            // The second applicant's XML is kept. Only its scope is removed, so answering yes
            // again restores what was entered.
            tabManager.HideMainTab(tab2ndApp);

            // ensure second applicant is de-scoped even if details still exist in XML
            tab1stApp.TabText = "applicant details";
            DorraBex.Forms.Controls.TabManager.setMainTabOptionScope(tab2ndApp, false);

            tabLandlordUserControl.lblTenancy.Visible = false;
            validationManager.ObsoleteSetFieldScopeAllContexts(tabLandlordUserControl.app1OrApp2CheckboxesTenancy, false);
            tabDeclinedMortgageUserControl.lblWhoMadeApplications.Visible = false;
            validationManager.ObsoleteSetFieldScopeAllContexts(tabDeclinedMortgageUserControl.app1OrApp2CheckboxesWhoMadeApplications, false);

            validationManager.ObsoleteSetInScopeAttribute(m_nodeApplicant2, false);
        }

        //Mortgage Schema 1.20
        private void yesNoCurrentAddress_NoClicked()
        {
            // amend headings on the now previous address 
            currentAddress.lblHeading.Text = currentAddress.lblHeading.Text.Substring(0, currentAddress.lblHeading.Text.LastIndexOf('-') + 1) + " PREVIOUS ADDRESS";
            currentAddressOptional.lblHeading.Text = currentAddressOptional.lblHeading.Text.Substring(0, currentAddressOptional.lblHeading.Text.LastIndexOf('-') + 1) + " CURRENT ADDRESS";

            // ensure the correct tab names are set
            tabControl.AllTabPages["tabCurrentAddress"].Text = "prev. add.";
            tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "previous address";

            // change the 'date moved into current address' text
            currentAddress.lblDateMovedIntoAddress.Text = "Date moved into previous address";

            // add back the 'date moved out' label
            currentAddress.lblDateMovedOut.Visible = true;
            this.validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, true);

            // display the optional tab
            if (tabControl.SelectedTab != null && tabControl.SelectedTab.Name == "tabCurrentAddress")
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], true, true);

                XmlNode nodeCurrentAddressOptional = fafMgr.getNode(
                    string.Format("applicant_list/applicant[{0}]/current_address_optional", (CurrentApplicantIndex + 1)));
                validationManager.ObsoleteSetInScopeAttribute(nodeCurrentAddressOptional, true);
            }

            // always display the copy button on the optional address for applicant 2
            currentAddressOptional.btnCopy.Visible = CurrentApplicantIndex == 1;

            string natureOfOccupancyOptional = fafMgr.getNodeString("applicant_list/applicant[{0}]/current_address_optional/field[@name = 'cmbNatureOfOccupancyOptional']/@value", CurrentApplicantIndex + 1);
            DisplayApplicantTabs(natureOfOccupancyOptional, "2");

            // Both tabs' markers depend on this answer, so both are recoloured.
            ApplyTabColouring("tabCurrentAddressOptional");
            ApplyTabColouring("tabLandlord");
        }

        //Mortgage Schema 1.20
        private void yesNoCurrentAddress_YesClicked()
        {
            // amend headings on the current address 
            currentAddress.lblHeading.Text = currentAddress.lblHeading.Text.Substring(0, currentAddress.lblHeading.Text.LastIndexOf('-') + 1) + " CURRENT ADDRESS";
            currentAddressOptional.lblHeading.Text = currentAddressOptional.lblHeading.Text.Substring(0, currentAddressOptional.lblHeading.Text.LastIndexOf('-') + 1) + " PREVIOUS ADDRESS";

            // ensure the correct tab names are set
            tabControl.AllTabPages["tabCurrentAddress"].Text = "current address";
            tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "current address";

            // change the 'date moved out' text
            currentAddress.lblDateMovedIntoAddress.Text = "Date moved into current address";

            // remove the date moved out
            currentAddress.lblDateMovedOut.Visible = false;
            this.validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, false);

            // This mirrors the branch in yesNoCurrentAddress_NoClicked: the optional tab is only
            // taken out of scope while the address tab is showing.
            if (tabControl.SelectedTab != null && tabControl.SelectedTab.Name == "tabCurrentAddress")
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], false);
                string natureOfOccupancy = fafMgr.getNodeString("applicant_list/applicant[{0}]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value", CurrentApplicantIndex + 1);
                DisplayApplicantTabs(natureOfOccupancy, "1");
            }

            ApplyTabColouring("tabCurrentAddressOptional");
            ApplyTabColouring("tabLandlord");
        }

        // addresses - nature of occupancy changed
        private void cmbNatureOfOccupancy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((tabControl.SelectedTab != null) &&
                (tabControl.SelectedTab.Name == "tabCurrentAddress"))
            {
                //Data for nature of occupancy in Credit History File is saved against the optional node
                DisplayApplicantTabs(sender);

                ApplyTabColouring("tabLandlord");
            }
        }

        private void cmbNatureOfOccupancyOptional_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((tabControl.SelectedTab != null) &&
                (tabControl.SelectedTab.Name == "tabCurrentAddressOptional"))
            {
                //Data for nature of occupancy in Credit History File is saved against the optional node
                DisplayApplicantTabs(sender);

                ApplyTabColouring("tabLandlord");
            }
        }

        private void DisplayApplicantTabs(object sender)
        {
            // This assumes an item is selected. A SelectedIndex of -1 would make the Items lookup
            // throw.
            int currentSelectedIndex = ((ComboBox)sender).SelectedIndex;
            displayData currentComboValue = ((ComboBox)sender).Items[currentSelectedIndex] as displayData;

            // Mortgage Schema v 1.21
            ShowHideMortgageLandlordTabs(currentComboValue.ValueText);
        }

        // parameter "isCurrentAddress" is not used
        private void DisplayApplicantTabs(string natureOfOccupancy, string isCurrentAddress)
        {
            ShowHideMortgageLandlordTabs(natureOfOccupancy);
        }

        private void ShowHideMortgageLandlordTabs(string natureOfOccupancy)
        {
            string addr = string.Empty;
            if (fafMgr == null)
            {
                // During shutdown this may be null.  No biggie.
                return;
            }
            // addr always comes from the first applicant, whichever applicant is current. It is
            // the address that the second applicant's tenancy logic compares against.
            if (fafMgr.getNodeString("applicant_list/applicant[1]/address_from_dip/field[@name='yesNoCurrentAddress']/@value") == "2") // type hazard fix
            {
                // previous address is being used
                addr = fafMgr.getNodeString("applicant_list/applicant[1]/current_address_optional/field[@name='cmbNatureOfOccupancyOptional']/@value");
            }
            else
            {
                // current address being used
                addr = fafMgr.getNodeString("applicant_list/applicant[1]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value");
            }

            // radio is conditional on first applicant's nature of occupancy being 2 (rent) or 3 (at second address)
            if (natureOfOccupancy == "2" || natureOfOccupancy == "3")
            {
                // Scoping depends on different criteria for each applicant
                string yesNoRenterIsAppOne = fafMgr.getNodeString("applicant_list/applicant[1]/field[@name = 'app1OrApp2CheckboxesTenancy']");
                bool showLandlord = false;

                if (CurrentApplicantIndex == 0)
                {
                    showLandlord = true;
                }
                else if (CurrentApplicantIndex == 1)
                {
                    // Special case for second applicant
                    if (addr != "2" && addr != "3")
                    {
                        showLandlord = true;
                    }
                    else if (yesNoRenterIsAppOne == "1" || yesNoRenterIsAppOne == string.Empty || yesNoRenterIsAppOne == "{null}")
                    {
                        // NB - treat {null} as empty here, since the radios are now optional (XHTML crash bug)
                        showLandlord = true;
                    }
                    else
                    {
                        // force if valid semantic details given
                        _nodeApp2WhoseTenancy.InnerText = "3"; // "appOne"

                        // don't allow second applicant to select tenancy
                        showLandlord = false;
                    }
                }

                // make sure contextual updates are done when landlord is shown
                if (showLandlord && (tab1stApp.TabIsCurrent || tab2ndApp.TabIsCurrent))
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabLandlord"], true, true);

                    if (this.tabIntIntroUserControl.yesNoJointApplication.YesChecked)
                    {
                        if (CurrentApplicantIndex == 0)
                        {   // application 1
                            tabLandlordUserControl.lblTenancy.Visible = true;
                            validationManager.ObsoleteSetFieldScope(tabLandlordUserControl.app1OrApp2CheckboxesTenancy, true);

                            // set so that applicant one tenancy is locked
                            tabLandlordUserControl.app1OrApp2CheckboxesTenancy.Applicant1Checked = true;
                            tabLandlordUserControl.app1OrApp2CheckboxesTenancy.ToggleFieldEnabling(1, false);
                        }
                        else if (CurrentApplicantIndex == 1)
                        {   // applicant 2
                            // force "appTwo"
                            // this is a genuine choice, not a subpart of a helper text/label.
                            _nodeApp2WhoseTenancy.InnerText = "2";

                            // do not display tenancy questions for applicant 2
                            tabLandlordUserControl.lblTenancy.Visible = false;
                            validationManager.ObsoleteSetFieldScope(tabLandlordUserControl.app1OrApp2CheckboxesTenancy, false);

                            // allow selections to be made
                            tabLandlordUserControl.app1OrApp2CheckboxesTenancy.ToggleFieldEnabling(1, true);
                        }
                    }
                    else
                    {
                        tabLandlordUserControl.lblTenancy.Visible = false;
                        validationManager.ObsoleteSetFieldScope(tabLandlordUserControl.app1OrApp2CheckboxesTenancy, false);

                        tabLandlordUserControl.app1OrApp2CheckboxesTenancy.Applicant1Checked = true;
                        tabLandlordUserControl.app1OrApp2CheckboxesTenancy.ToggleFieldEnabling(1, true);
                    }
                }
                else
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabLandlord"], false);
                }
            }
            else if (natureOfOccupancy == "1")
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabLandlord"], false);
            }
            else
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabLandlord"], false);
            }

        }

        private void cmbPropertyParking_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index changes raised while the form is loading are ignored. Scope is set elsewhere
            // once loading finishes.
            if (!m_loaded) { return; }

            int selectedIndex = ((ComboBox)sender).SelectedIndex;
            displayData currentToggle = selectedIndex < 0 ? null : ((ComboBox)sender).Items[selectedIndex] as displayData;
            // Any of the three values shows the garage location. All three must stay in the list
            // so that stored answers keep working. With no selection it is hidden.
            if (currentToggle != null && (
                currentToggle.ValueText == "1" ||  // type hazard fix: value was b4 1 or 5, patch mnow adds 9 to preserve behaviour
                currentToggle.ValueText == "5" ||  // previous behaviour, so not fixing until aware of true values.
                currentToggle.ValueText == "9"))
            {
                tabPropertyDescriptionUserControl.lblPropertyGarageLocation.Visible = true;
                validationManager.ObsoleteSetFieldScope(tabPropertyDescriptionUserControl.cmbPropertyGarageLocation, true);
            }
            else
            {
                tabPropertyDescriptionUserControl.lblPropertyGarageLocation.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabPropertyDescriptionUserControl.cmbPropertyGarageLocation, false);
            }
        }

        private void cmbPropertyType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl.SelectedTab != null &&
                tabControl.SelectedTab.Name.StartsWith("tabProperty"))
            {
                // The value is read from the description tab's combo box, not from the sender. The
                // colouring below runs even when no property tab is selected.
                int selectedIndex = tabPropertyDescriptionUserControl.cmbPropertyType.SelectedIndex;
                displayData propertyTypeValue = selectedIndex < 0 ? null : tabPropertyDescriptionUserControl.cmbPropertyType.Items[selectedIndex] as displayData;
                if (propertyTypeValue != null && (propertyTypeValue.ValueText == "2" ||
                    propertyTypeValue.ValueText == "4"))
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabFlatDetails"], true, true);
                }
                else
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabFlatDetails"], false);
                }
            }

            ApplyTabColouring("tabFlatDetails");
        }

        private void yesNoPropertyOverAdjacentBusines_YesClicked()
        {
            tabPropertyDescriptionUserControl.lblPropertyOverAdjacentBusinesDetails.Visible = true;
            validationManager.ObsoleteSetFieldScope(tabPropertyDescriptionUserControl.tbPropertyOverAdjacentBusinesDetails, true);
        }

        private void yesNoPropertyOverAdjacentBusines_NoClicked()
        {
            tabPropertyDescriptionUserControl.lblPropertyOverAdjacentBusinesDetails.Visible = false;
            validationManager.ObsoleteSetFieldScope(tabPropertyDescriptionUserControl.tbPropertyOverAdjacentBusinesDetails, false);
        }

        private void cmbPropertyValuation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The valuation logic runs before the fees, so RefreshFees sees the updated valuation
            // state.
            UpdateDirectValuationLogic();

            RefreshFees();

            // needs to be run after refreshValuerFeePanel -> reSelectValuationTypeSoon, when 
            // sender != desired control and validation handler self-firing isn't suppressed by m_valuationListFiltering:
            if (this.bShowPseudoKFI)
            {
                this.UpdatePropertyNodes(); // also refreshes nodes after refreshReferenceData overwrote valuation method radio
            }

            // The handler is not fired while a property is being switched or while the list is
            // being filtered, because those changes are not made by the user.
            if (m_loaded && !m_propertyChanging && !m_valuationListFiltering)
            {
                // fire the validation handler for setting the val fee as the user would (otherwise we weren`t seeing it update on teh first run)
                tabValuationUserControl.cmbPropertyValuation.GetType().GetMethod(
                    "OnValidated",
                    BindingFlags.Instance | BindingFlags.NonPublic
                    ).Invoke(
                        tabValuationUserControl.cmbPropertyValuation,
                        new object[] { EventArgs.Empty }
                    );
                // ValuerFee treatment is handled by the first case of UpdateDirectValuationLogic
            }

        } //end of cmbPropertyValuation_SelectedIndexChanged event handler
    }
}
