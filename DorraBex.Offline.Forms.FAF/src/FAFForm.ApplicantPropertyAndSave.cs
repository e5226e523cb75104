namespace DorraBex.Offline.Forms.FAF
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Xml;

	using DorraBex.DataModel;
	using DorraBex.Forms.Controls;
	using DorraBex.Framework;
	using DorraBex.Framework.Extensions;
	using DorraBex.Framework.Model;
	using DorraBex.Offline.Forms.Shared;
	using DorraBex.Offline.Forms.Shared.FAF;
	using DorraBex.Offline.Forms.Shared.Model;
	using DorraBex.Offline.Forms.Shared.Popup;
	using DorraBex.Offline.Registration;
	using DorraBex.Offline.Storage;
	using DorraBex.Offline.UserData;
	using DorraBex.Offline.XmlManager;
	using DorraBex.Offline.XmlManager.Extensions;
	using DorraBex.Products;
	using DorraBex.Shared.Utilities;
	using DorraBex.Utilities;
	using DorraBex.Utilities.Logging;
	using DorraBex.ViewModels;
	using DorraBex.ViewModels.Extensions;
	using StringUtils = DorraBex.Utilities.StringUtils;

	/// <summary>
	/// Summary description for FullAppForm.
	/// </summary>
	public partial class FAFForm : System.Windows.Forms.Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// gets triggered when Yes button is clicked on yesNoJointApplication
        /// control
        /// </summary>
        private void yesNoJointApplication_YesClicked()
        {
            tab1stApp.TabText = "1st applicant";
            tabManager.ShowMainTab(this.tab2ndApp, this.tab1stApp.Index + 1, true);
            TabManager.setMainTabOptionScope(this.tab2ndApp, true);
            if (this.tabMortgageUserControl.mortgageAdditional.yesNoAppDeclined.YesChecked)
            {
                this.tabPreviousMortgageAppsDeclinedUserControl.lblWhoMadeApplications.Visible = true;
                validationManager.ObsoleteSetFieldScopeAllContexts(this.tabPreviousMortgageAppsDeclinedUserControl.app1OrApp2CheckboxesWhoMadeApplications, true);
            }

            validationManager.ObsoleteSetInScopeAttribute(this.m_nodeApplicant2, true);
            this.tabAffordabilityUserControl.lblRetiredAgeEstApp2.Visible = true;
            validationManager.ObsoleteSetFieldScope(this.tabAffordabilityUserControl.tbRetirementAgeApp2, true);
            // The handler is run by hand so that the retirement plan field for the second
            // applicant gets its scope from any age already entered.
            this.tbRetirementAgeApp2_TextChanged(this.tabAffordabilityUserControl.tbRetirementAgeApp2, EventArgs.Empty);
            this.ApplyTabColouring();
        }

        /// <summary>
        /// gets triggered when No button is clicked on yesNoJointApplication
        /// control
        /// </summary>
        private void yesNoJointApplication_NoClicked()
        {
            tabManager.HideMainTab(this.tab2ndApp);
            tab1stApp.TabText = "applicant details";
            TabManager.setMainTabOptionScope(this.tab2ndApp, false);
            this.tabPreviousMortgageAppsDeclinedUserControl.lblWhoMadeApplications.Visible = false;
            validationManager.ObsoleteSetFieldScopeAllContexts(this.tabPreviousMortgageAppsDeclinedUserControl.app1OrApp2CheckboxesWhoMadeApplications, false);
            this.tabAffordabilityUserControl.lblRetiredAgeEstApp2.Visible = false;
            this.tabAffordabilityUserControl.lblRetiredPlansApp2.Visible = false;
            validationManager.ObsoleteSetFieldScope(this.tabAffordabilityUserControl.tbRetirementAgeApp2, false);
            validationManager.ObsoleteSetFieldScope(this.tabAffordabilityUserControl.tbRetirementPlanApp2, false);
            // Changing the second applicant's in-scope attribute turns off validation for the data
            // they have already entered, without deleting it.
            validationManager.ObsoleteSetInScopeAttribute(this.m_nodeApplicant2, false);
        }

        /// <summary>
        /// Updates XSL tabs and validation manager if applicant selects NO
        /// for current address question yesNoCurrentAddress
        /// </summary>
        private void yesNoCurrentAddress_NoClicked()
        {
            // change title for current/previous address tabs
            currentAddress.lblHeading.Text = currentAddress.lblHeading.Text.Substring(0, currentAddress.lblHeading.Text.LastIndexOf('-') + 1) + " PREVIOUS ADDRESS";
            currentAddressOptional.lblHeading.Text = currentAddressOptional.lblHeading.Text.Substring(0, currentAddressOptional.lblHeading.Text.LastIndexOf('-') + 1) + " CURRENT ADDRESS";
            tabControl.AllTabPages["tabCurrentAddress"].Text = "prev. add.";
            tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "previous address";

            // swap label text in current address
            currentAddress.lblDateMovedIntoAddress.Text = "Date moved into previous address";
            currentAddress.lblDateMovedOut.Visible = true;
            validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, true);

            // The previous-address tab is brought into scope only when the current address tab is
            // the selected one, so a change made from elsewhere leaves tab scope alone.
            if ((this.tabControl.SelectedTab != null) && (this.tabControl.SelectedTab.Name == "tabCurrentAddress"))
            {
                validationManager.setTabScope(this.tabControl.AllTabPages["tabCurrentAddressOptional"], true, true);
                // XPath positions are 1-based, so the 0-based _whichApplicant has 1 added to
                // address the applicant element.
                XmlNode previousAddrNode = fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/current_address_optional", _whichApplicant + 1));
                validationManager.ObsoleteSetInScopeAttribute(previousAddrNode, true);
            }

            // only show Copy button for App2
            this.currentAddressOptional.btnCopy.Visible = _whichApplicant == 1;

            this.UpdatePortingInformation();
            ApplyTabColouring("tabCurrentAddressOptional");
        }

        /// <summary>
        /// Updates XSL tabs and validation manager if applicant selects YES
        /// for current address question yesNoCurrentAddress
        /// </summary>
        private void yesNoCurrentAddress_YesClicked()
        {
            // Change titles now for "1st applicant - current/previous address"
            currentAddress.lblHeading.Text = currentAddress.lblHeading.Text.Substring(0, currentAddress.lblHeading.Text.LastIndexOf('-') + 1) + " CURRENT ADDRESS";
            currentAddressOptional.lblHeading.Text = currentAddressOptional.lblHeading.Text.Substring(0, currentAddressOptional.lblHeading.Text.LastIndexOf('-') + 1) + " PREVIOUS ADDRESS";
            tabControl.AllTabPages["tabCurrentAddress"].Text = "current address";
            tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "current address";

            // swap label text in current address
            currentAddress.lblDateMovedIntoAddress.Text = "Date moved into current address";
            currentAddress.lblDateMovedOut.Visible = false;
            validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, false);

            if ((this.tabControl.SelectedTab != null) && (this.tabControl.SelectedTab.Name == "tabCurrentAddress"))
            {
                validationManager.setTabScope(this.tabControl.AllTabPages["tabCurrentAddressOptional"], false);
            }

            this.ApplyTabColouring("tabCurrentAddressOptional");
        }

        private void UpdatePortingInformation()
        {
            // Before loading finishes, the porting information is left as it is.
            if (!this.m_loaded) return;

            if (_frameworkModel.IsPorting == true)
                this.setPortExistingMortgageInfo();
            else this.unsetPortExistingMortgageInfo();
        }

        /// <summary>Turns on the FreeLegals tab if this is a new remortgage</summary>
        private void newLoanOrRemortgage_RemortgageSelected()
        {
            tabMortgageUserControl.mortgageRequired.pnlFreeLegalsServiceControl.Visible = true;
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl, true);
            this.RefreshProducts();
            this.EnablePropertyAddress(true);
            
            var isRemortgage = tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked;
            this.tabMortgageUserControl.mortgageRequired.lblFreeLegalServiceControl.Text =
                SharedFormValidationRules.GetFreeLegalWording(isRemortgage, false);
        }

        /// <summary>Turns off the FreeLegals tab if this is a new loan</summary>
        private void newLoanOrRemortgage_NewLoanSelected()
        {
            tabMortgageUserControl.mortgageRequired.pnlFreeLegalsServiceControl.Visible = false;
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl, false);

            if (this.bShowPseudoKFI == true)
                this.tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = false;

            // Products are refreshed only after the form is loaded, which avoids work during
            // setup.
            if (this.m_loaded == true)
                this.RefreshProducts();

            EnablePropertyAddress(false);

            var isRemortgage = tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked;
            this.tabMortgageUserControl.mortgageRequired.lblFreeLegalServiceControl.Text =
                SharedFormValidationRules.GetFreeLegalWording(isRemortgage, false);
        }

        /// <summary>
        /// Refreshes the visibility of the outstanding balance value,
        /// based on the type of loan.
        /// </summary>
        private void UpdateOutstandingBalanceScope()
        {
            // Only a remortgage needs an outstanding balance, so the field is shown and
            // validated only for that mortgage type.
            var visible =
                dataModel.Properties[0].MortgageDetails.TypeOfMortgage ==
                    MortgageType.Remortgage;

            tabMortgageUserControl.mortgageRequired.pnlOutstandingMortgageBalanceControl.Visible = visible;
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl, visible);
        }

        /// <summary>
        /// make sure validation checks & control
        /// handle scope for previous mortgage apps field
        /// </summary>
        private void mortgageAdditional_AppDeclinedYesClicked(object sender, EventArgs e)
        {
            if ((this.tabControl.SelectedTab != null) && (this.tabControl.SelectedTab.Name == "tabMortgage"))
            {
                validationManager.setTabScope(this.tabControl.AllTabPages["tabPreviousMortgageAppsDeclined"], true, true);
                if (this.tabIntIntroUserControl.yesNoJointApplication.NoChecked)
                {
                    this.tabPreviousMortgageAppsDeclinedUserControl.lblWhoMadeApplications.Visible = false;
                    validationManager.ObsoleteSetFieldScope(this.tabPreviousMortgageAppsDeclinedUserControl.app1OrApp2CheckboxesWhoMadeApplications, false);
                    // On a sole application the "who made applications" field is set to "1", so
                    // the hidden field still holds a value.
                    fafMgr.getNode("field[@name='app1OrApp2CheckboxesWhoMadeApplications']").InnerText = "1";
                }

                this.ApplyTabColouring("tabPreviousMortgageAppsDeclined");
            }
        }

        /// <summary>
        /// make sure validation checks & control handle scope for previous
        /// mortgage apps field
        /// </summary>
        private void mortgageAdditional_AppDeclinedNoClicked(object sender, EventArgs e)
        {
            validationManager.setTabScope(this.tabControl.AllTabPages["tabPreviousMortgageAppsDeclined"], false);
        }

        /// <summary>
        /// make sure validation checks & control handle scope dependent on property garage
        /// </summary>
        private void cmbPropertyParking_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selIndex = ((System.Windows.Forms.ComboBox)sender).SelectedIndex;
            // When the selection is cleared (SelectedIndex is -1) or an item is not displayData,
            // theSelect is null and the garage location field is hidden.
            displayData theSelect = selIndex < 0 ? null : ((System.Windows.Forms.ComboBox)sender).Items[selIndex] as displayData;
            // Only the parking option values "1", "5" and "9" show the garage location field and
            // bring it into validation.
            if ((theSelect != null) && ((theSelect.ValueText == "1") || (theSelect.ValueText == "5") || (theSelect.ValueText == "9")))
            {
                this.tabPropertyDescriptionUserControl.lblPropertyGarageLocation.Visible = true;
                validationManager.ObsoleteSetFieldScope(this.tabPropertyDescriptionUserControl.cmbPropertyGarageLocation, true);
            }
            else
            {
                this.tabPropertyDescriptionUserControl.lblPropertyGarageLocation.Visible = false;
                validationManager.ObsoleteSetFieldScope(this.tabPropertyDescriptionUserControl.cmbPropertyGarageLocation, false);
            }
        }

        /// <summary>
        /// make sure validation checks & control handle scope for tab content
        /// </summary>
        private void cmbPropertyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.tabControl.SelectedTab != null) && (this.tabControl.SelectedTab.Name == "tabPropertyDescription"))
            {
                int selIndex = ((System.Windows.Forms.ComboBox)sender).SelectedIndex;
                displayData theSelect = selIndex < 0 ? null : ((System.Windows.Forms.ComboBox)sender).Items[selIndex] as displayData;
                // Only property type values "2" and "4" bring the flat details tab into
                // validation; with no type selected it is taken out.
                if ((theSelect != null) && ((theSelect.ValueText == "2") || (theSelect.ValueText == "4")))
                    validationManager.setTabScope(this.tabControl.AllTabPages["tabFlatDetails"], true, true);
                else
                    validationManager.setTabScope(this.tabControl.AllTabPages["tabFlatDetails"], false);
            }

            this.ApplyTabColouring("tabFlatDetails");
        }

        /// <summary>
        /// make sure validation checks & control handle scope for details text box
        /// </summary>
        private void yesNoPropertyOverAdjacentBusines_YesClicked()
        {
            this.tabPropertyDescriptionUserControl.lblPropertyOverAdjacentBusinesDetails.Visible = true;
            validationManager.ObsoleteSetFieldScope(this.tabPropertyDescriptionUserControl.tbPropertyOverAdjacentBusinesDetails, true);
        }

        /// <summary>
        /// make sure validation checks & control handle scope for details text box
        /// </summary>
        private void yesNoPropertyOverAdjacentBusines_NoClicked()
        {
            this.tabPropertyDescriptionUserControl.lblPropertyOverAdjacentBusinesDetails.Visible = false;
            validationManager.ObsoleteSetFieldScope(this.tabPropertyDescriptionUserControl.tbPropertyOverAdjacentBusinesDetails, false);
        }
		
        /// <summary>
        /// Handles the SelectValueChanged event of the combobox cmbPropertyValuation,
        /// on the Property Valuation tab.
        /// </summary>
        private void cmbPropertyValuation_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDirectValuationLogic();
            this.RefreshFees();

            if (this.m_loaded)
            {
                // raise the combo box's validated handling so the new selection is validated
                this.tabValuationUserControl.cmbPropertyValuation.GetType().GetMethod("OnValidated",
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).
                    Invoke(this.tabValuationUserControl.cmbPropertyValuation, new object[] { System.EventArgs.Empty });
            }
        }

        /// <summary>
        /// updates flat details tab
        /// </summary>
        private void showPaymentTab()
        {
            tabManager.ShowMainTab(this.tabPayment, this.tabSolicitorMain.Index + 1);
            TabManager.setMainTabOptionScope(this.tabPayment, true);
            this.bPaymentTabVisible = true;
        }

		/// <summary>
		/// Handles the select option for the yesNoUseNRSolicitor
		/// control
		/// </summary>
        private void yesNoUseNRSolicitor_YesClicked()
        {
            // A solicitor chosen from the search supplies the panel's data, so the panel is taken
            // out of validation.
            validationManager.ObsoleteSetFieldContainerScope(this.tabSolicitorUserControl.pnlSolicitor, false);

            // Hide the address validation button along with the controls to which it applies
            //  - they should not be validated since they can only contain data if the NR solicitor search
            // is used, in which case we already have valid data - we should not allow the user to re-work it.
            this.tabSolicitorUserControl.btnValidateSolicitorAddress.Visible = false;
            this.tabSolicitorUserControl.label119.Visible = false;
        }

		/// <summary>
		/// Handles the select option for the yesNoUseNRSolicitor
		/// control
		/// </summary>
		private void yesNoUseNRSolicitor_NoClicked()
		{
            //user wishes to edit the solicitor address, ensure validation accordingly
		    validationManager.ObsoleteSetFieldContainerScope(this.tabSolicitorUserControl.pnlSolicitor, true, true);

            // Show the address validation button if the user has data in any of the solicitor address fields
            this.tabSolicitorUserControl.btnValidateSolicitorAddress.Visible = true;
            this.tabSolicitorUserControl.label119.Visible = true;
		}
		
        /// <summary>
        /// Updates validation fields when tenure selected
        /// as Leasehold
        /// </summary>
        private void cmbTenure_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sSelected = this.tabPropertyUserControl.cmbTenure.Text;

            // This compares against the displayed text, not a value code, so changing the tenure
            // wording breaks the check.
            if (sSelected == "Leasehold")
            {
                this.tabPropertyUserControl.lblRemainingTerm.Visible = true;
				validationManager.ObsoleteSetFieldScope(this.tabPropertyUserControl.tbRemainingTerm, true);
				// The data change is reported so that rules depending on tenure run again straight
				// away.
				validationManager.formDataChange(fafMgr.getNode("field[@name='cmbTenure']/@value"));
			}
            else
            {
                this.tabPropertyUserControl.lblRemainingTerm.Visible = false;
                validationManager.ObsoleteSetFieldScope(this.tabPropertyUserControl.tbRemainingTerm, false);
            }
        }

        /// <summary>
        /// This updates the grid/validation manager for
        /// previous mortagage lender business
        /// </summary>
        private void yesNoPreviousOtherName2_YesClicked()
        {
	    	validationManager.ObsoleteSetFieldContainerScope(this.tabPersonalApp2UserControl.pnlOtherName2, true);
        }

        /// <summary>
        /// This updates the grid/validation manager for
        /// previous mortagage lender business
        /// </summary>
        private void yesNoPreviousOtherName2_NoClicked()
        {
            validationManager.ObsoleteSetFieldContainerScope(this.tabPersonalApp2UserControl.pnlOtherName2, false);
        }

        /// <summary>
        /// updates visibility of property valuation and property tenure selections
        /// </summary>
        private void cmbPropertyIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PropertyLocationRefresh();
        }

        /// <summary>
        /// updates visibility of property valuation and property tenure selections
        /// </summary>
        private void PropertyLocationRefresh()
        {
            if (!this.m_loaded)
                return;

            // This relies on an item being selected. Index -1 throws, and it is only reached once
            // the form is loaded.
            var value = (tabPropertyUserControl.cmbPropertyIn.Items
                [tabPropertyUserControl.cmbPropertyIn.SelectedIndex] as displayData)
                .ValueText;

            if (this.tabControl.SelectedTab != null && this.tabControl.SelectedTab.Name == "tabProperty")
            {
                // the filter manager drives the property tenure selection when the property is outside the UK, so the dropdown data is shown accordingly
                xmlFilteredListManager mgr = (this.mgrDictionary.getXmlManager("tenure") as xmlFilteredListManager);

                // The location value "2" is treated as inside the UK. For any other location, a
                // valuation of "4" and a tenure of "3" are reset to the first entry, and the
                // stored tenure value is cleared.
                if (value != "2") // country is outside the uk
                {
                    if ((string)this.tabValuationUserControl.cmbPropertyValuation.SelectedValue == "4")
                    {
                        tabValuationUserControl.cmbPropertyValuation.SelectedIndex = 0;
                    }

                    if ((string)this.tabPropertyUserControl.cmbTenure.SelectedValue == "3")
                    {
                        tabPropertyUserControl.cmbTenure.SelectedIndex = 0;
                        fafMgr.getNode("field[@name='cmbTenure']/@value").InnerText = "";
                    }
                }

                // The tenure list is then filtered by country, so it shows only the choices for
                // that location.
                mgr.setFilterContext(new string[] { "country", value });
                mgr.showData();
            }

            this.ValuationTypeFilter();

            if ((this.tabControl.SelectedTab != null) && (this.tabControl.SelectedTab.Name == "tabProperty"))
            {
                ApplyTabColouring("tabValuation");
            }

            // Fees are reset only when the location moves into or out of "2". A change between two
            // other locations keeps the fees.
            if (value != this.dataModel.Properties[0].Location)
            {
                if (value == "2" || this.dataModel.Properties[0].Location == "2")
                {
                    this.ResetFees();
                }
            }

            this.RefreshFees();
            this.UpdateDirectValuationLogic();
        }

        /// <summary>
        /// Show total amount secured display label
        /// </summary>
        private void ShowSecuredAmountDisplayLabel()
        {
            float dActualTotal;
            if ((this.tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text != string.Empty) &&
                StringUtils.StringIs.Numeric(tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text))
                dActualTotal = float.Parse(this.tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text);
            else dActualTotal = 0;

            // Formats with two decimal places and a pound sign, so an input of 150000 shows as
            // "£150000.00"; empty or non-numeric text shows "£0.00".
            this.tabRepaymentSplitUserControl.lblDisplayTotalSecuredLoanAmount.Text = "£" + dActualTotal.ToString("0.00");//total display to 2 decimal pl
        }

        /// <summary>
        /// Copy applicant one residential address to applicant two prev address.
        /// </summary>
        private void btnCopy2_Click(object sender, EventArgs e)
        {
            // The second applicant's previous address comes from the first applicant's address
            // marked as current. That is the main residence when IsCurrentAddress is true, and the
            // optional one otherwise, including when it is null.
            if(_fafViewModel.LegacyMainTabs.Applicants[Applicant1Index].Residence.IsCurrentAddress.GetValueOrDefault())
                ViewModelExtensions.CopyTo(
                    _fafViewModel.LegacyMainTabs.Applicants[Applicant1Index].Residence,
                    _fafViewModel.LegacyMainTabs.Applicants[Applicant2Index].ResidenceOptional);
            else
                ViewModelExtensions.CopyTo(
                    _fafViewModel.LegacyMainTabs.Applicants[Applicant1Index].ResidenceOptional,
                    _fafViewModel.LegacyMainTabs.Applicants[Applicant2Index].ResidenceOptional);

            // The manager is refreshed so the copied view-model values reach the controls and the
            // XML.
            this.fafManager.refresh();
        }

        /// <summary>
        /// Copies the already entered date moved out value into the previous
        /// address tab when a full four-digit year has been entered, otherwise
        /// clears the previous address date moved in.
        /// </summary>
        private void dfDateMovedOut_Validated(object sender, EventArgs e)
        {
            var applicantManager = this.mgrDictionary.getXmlManager("applicant");

            // The XPath index is 1-based, so the manager's 0-based selectedIndex has 1 added.
            var prevDateInNode =
                this.fafMgr.getNode(string.Format(
                                        "applicant_list/applicant[{0}]/current_address_optional/field[@name='dfDateMovedInOptional']",
                                        applicantManager.selectedIndex + 1));

            var date = this.currentAddress.dfDateMovedOut.GetDate();
            // The date is copied only when the date is set and a four-digit year has been typed,
            // so a partly typed year such as "20" clears the previous-address date in.
            if (date != DateTime.MinValue && this.currentAddress.dfDateMovedOut.tbYear.Text.Length == 4)
            {
                this.currentAddressOptional.dfDateMovedInOptional.SetDate(date);
                this._frameworkModel.Applicants[CurrentApplicantIndex].ResidenceOptional.DateMovedIn = date;
                // The stored node uses the day/month/year format, for example 05/03/2019.
                prevDateInNode.InnerText = date.ToString("dd/MM/yyyy");
            }
            else
            {
                this.currentAddressOptional.dfDateMovedInOptional.SetDate(string.Empty);
                prevDateInNode.InnerText = string.Empty;
            }
        }

        public XmlNode getNode(string xPath)
        {
            return fafMgr.getNode(xPath);
        }

        public DorraBex.Offline.TabControl.BriterioTabControl getTabControl()
        {
            return this.tabControl;
        }

        public Hashtable GetControlDictionary()
        {
            // The dictionary is built once and cached. Controls added later are not included.
            if (_ctlDictionary == null)
                _ctlDictionary = this.BuildControlDictionary();

            return _ctlDictionary;
        }

        private Hashtable BuildControlDictionary()
        {
            Hashtable ctlDictionary = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so a nested control whose name matches one
            // of these tab names makes the build fail.
            ctlDictionary.Add("tabIntermediary", this.tabIntermediary);
            ctlDictionary.Add("tab1stApp", this.tab1stApp);
            ctlDictionary.Add("tab2ndApp", this.tab2ndApp);
            ctlDictionary.Add("tabFinancialDetails", this.tabFinancialDetails);
            ctlDictionary.Add("tabMortgageRequired", this.tabMortgageRequired);
            ctlDictionary.Add("tabPropertyDescriptionMain", this.tabPropertyDescriptionMain);
            ctlDictionary.Add("tabSolicitorMain", this.tabSolicitorMain);
            ctlDictionary.Add("tabPayment", this.tabPayment);
            ctlDictionary.Add("tabDirectDebit", this.tabDirectDebit);
            ctlDictionary.Add("tabConfirmation", this.tabConfirmation);

            foreach (DorraBex.Offline.TabControl.BriterioTabPageControl pg in tabControl.AllTabPages)
                Client.Utilities.FormUtils.AddControlsToDictionary(ctlDictionary, pg.Controls, "");

            return ctlDictionary;
        }// BuildControlDictionary();

        public ModelBase Model { get { return this._frameworkModel; } }
        public DorraBex.Framework.RuleEngine.RuleEngine RuleEngine { get { return this._ruleEngine; } }
        public ContextualInfo ContextualInfo { get { return this._contextualInfo; } }
        
        /// <summary>
        /// Tidies up on form closing.  We aren't calling Dispose automatically, so this
        /// isn't disposed when control is unloaded, and for array controls, binding events
        /// don't get detached in a Dispose method inside the control - need to do it here.
        /// </summary>
        private void FAFForm_Closed(object sender, System.EventArgs e)
        {
            // Focus moves first so the control being edited commits its value through validation
            // before teardown.
            this.btnNextStep.Focus();

            if (this.Controls != null)
                Client.Utilities.FormUtils.DisposeAllElementHosts(this.Controls);

            // Clear the mgrDictionary, it wasn't being cleared and was stopping memory from being freed
            if (this.mgrDictionary != null)
                this.mgrDictionary.clearDictionary();
        }

        /// <summary>
        /// Handle a tab being selected in TabControl
        /// </summary>
        private void tabControl_SelectedTabChanged(object sender, DorraBex.Offline.TabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab == null)
                return;

            // Show previous button (on compatible forms)
            this.btnPreviousStep.Visible = e.Tab.Name != "tabIntIntro" && !LegacyTabHelpers.IsViewModelManagedTab(this.tabControl.SelectedTab.Name) || LegacyTabHelpers.IsViewModelManagedWinformsTab(this.tabControl.SelectedTab.Name);

            // Show next button (on compatible forms)
            this.btnNextStep.Visible = !LegacyTabHelpers.IsViewModelManagedTab(this.tabControl.SelectedTab.Name) || LegacyTabHelpers.IsViewModelManagedWinformsTab(this.tabControl.SelectedTab.Name);
 
            switch (e.Tab.Name)
            {
                case "tabSummary":
                    RefreshSummaryTab();
                    break;
                case "tabKFIFees":
                    // Arrangement fees are processed only when a product is selected. Fees are
                    // refreshed either way.
                    var fees = m_CurrentSelectedProduct?.Fees;
                    if (fees != null)
                        ProcessArrangementFees(fees);
                    RefreshFees();
                    break;
                case "tabConfirmSave":
                    // Hide the next button
                    btnNextStep.Visible = false;
                    break;
            }

            // Both buttons are brought to the front after the visibility changes, so tab content
            // does not cover them.
            this.btnNextStep.BringToFront();
            this.btnPreviousStep.BringToFront();
        }
		
        #region Mortgage Details Tab

        /// <summary>
        /// Update totals on the affordability tab with results of sum of all outgoings
        /// </summary>
        private void UpdateMonthlyOutgoingsOnAffordabilityTab()
        {
            // The total is written to both the display box and the XML node, so the saved data and
            // the screen agree.
            var totalOutgoings = this.CalculateTotalMonthlyOutgoings().ToString();
            // Set the text in the display field first, later on we should sort the way that
            // disabled fields gets their values set.
            this.tabAffordabilityUserControl.tbTotalMonthlyOutgoings.Text = totalOutgoings;
            this.fafMgr.getNode("field[@name='tbTotalMonthlyOutgoings']").InnerText = totalOutgoings;
        }

        private int CalculateTotalMonthlyOutgoings()
        {
            // The total is the outgoings total plus the monthly repayments of loans not being
            // repaid before the loan starts. Example: outgoings 900 plus loans of 150 (kept) and
            // 200 (repaid before start) gives 1050. When HasLoans is false or null, the loans add
            // nothing.
            return ((IFinancialDetails)this.dataModel.Financials).Outgoings.Total +
                   (_frameworkModel.FinancialHistory.CreditCommitments.HasLoans.GetValueOrDefault() ?
                       _frameworkModel.FinancialHistory.CreditCommitments.Loans.Where(l => !l.WillRepayPriorToLoanStart.GetValueOrDefault()).Sum(l => l.MonthlyRepayment.GetValueOrDefault()) :
                       0);
        }

        /// <summary>
        /// Updates the total monthly expenditure field to indicate the new total monthly cost
        /// for the outgoings section.
        /// </summary>
        /// <param name="data"></param>
        private void ProcessOutgoingsOrLoanChange(XmlNode data)
        {
            UpdateMonthlyOutgoingsOnAffordabilityTab();
        }
        #endregion Mortgage Details Tab

        #region Confirm and Submit Tab

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save(true);

            // The FormClosing event is raised after every save, whether or not it succeeded.
            if (this.FormClosing != null)
                this.FormClosing(this, EventArgs.Empty);
        }

        public void Save()
        {
            this.Save(true);
        }

        public void Save(bool notifyUser)
        {
            // Focus moves first so any pending edit is validated and written before the save reads
            // the data.
            this.btnNextStep.Focus();

            // The material-change check and the XML corrections run before the write, so the saved
            // data includes them.
            this.CheckForMaterialChange();

            this.FixXmlDefects();

            bool success = false;
            try
            {
                Logging.Log.InfoFormat("Save Full App {0}", this.m_formID);

                // Write to local database
                if (fafManager.saveForm(ref m_formID, _frameworkModel.AnyItemHasErrors()))
                {
                    // Success is set only when saveForm returns true. An exception or a false
                    // result leaves it false, and the user gets the failure message.
                    success = true;
                    var regService = RegistrationManager.RegistrationService;
                    // The cached email addresses are updated only after a successful save. A
                    // subordinate address is stored only when that user ID is given.
                    regService.UpdateCachedCurrentUserEmailAddress(this.tabConfirmSaveUserControl.tbConfirmSaveEmail.Text);

                    if (!String.IsNullOrEmpty(this.tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text))
                        regService.UpdateCachedSubordinateEmailAddress(this.tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text, this.tabConfirmSaveUserControl.tbConfirmSaveEmail1.Text);
                    if (!String.IsNullOrEmpty(this.tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text))
                        regService.UpdateCachedSubordinateEmailAddress(this.tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text, this.tabConfirmSaveUserControl.tbConfirmSaveEmail2.Text);
                    if (!String.IsNullOrEmpty(this.tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text))
                        regService.UpdateCachedSubordinateEmailAddress(this.tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text, this.tabConfirmSaveUserControl.tbConfirmSaveEmail3.Text);

                    Logging.Log.InfoFormat("FAF Form saved successfully ({0})", m_formID);

                    // Raise the FormSaved event
                    if (this.FormSaved != null)
                        this.FormSaved(this, System.EventArgs.Empty);

                    // Don't notify user in auto-save
                    if (notifyUser)
                        BriterioMessageBox.Show("FAF form successfully saved", "DorraBex Offline Information");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the trace and not thrown again. The caller learns of
                // the failure only through the message shown to the user.
                System.Diagnostics.Trace.Write(String.Format
                    ("Problem saving Full App {0}\r\n{1}", m_formID, ex), "Error");
            }

            if (!success && notifyUser)
                BriterioMessageBox.Show("There was a problem saving the form");
        }

        #endregion Confirm and Submit Tab

		#region Checked amounts

		/// <summary>
		/// Handles the changed events for SecuredLoanAmount.
		/// Resets the 'unsecured_total_value_exceeds_ratio' calc node to
		/// within ratio and updates whether the loan exceeds the house price.
		/// </summary>
		/// <param name="strSecuredLoan"></param>
		private void securedLoanChanged(string strSecuredLoan)
		{
			// Both nodes are used inside this block, but only the ratio node is null-checked, so
			// the house price node must be set whenever the ratio node is.
			if (_nodeUnsecuredTotalValueExceedsRatio != null)
			{
				// Value = 0 means within ration
				string strValue = "0";

				// Value will be 1 if loan exceeds ratio
				string strLoanExceedHousePrice = this.loanExceedsHousePrice();

				// Only update if changed
				// Important that these fields are checked, because the update on refresh from FAFData Manager.
				if (strValue != _nodeUnsecuredTotalValueExceedsRatio.InnerText
					|| strLoanExceedHousePrice != _nodeLoanExceedsHousePrice.InnerText)
				{
					_nodeUnsecuredTotalValueExceedsRatio.InnerText = strValue;
					_nodeLoanExceedsHousePrice.InnerText = strLoanExceedHousePrice;
				}
			}

            this.ShowSecuredAmountDisplayLabel();
            
            this.RefreshProducts();
		}


		/// <summary>
		/// Handles the changed events for SecuredTerm.
		/// </summary>
		/// <param name="securedTerm"></param>
		private void securedTermChanged(string securedTerm)
		{
			// Products are refreshed only when the term has a value, so clearing the field leaves
			// the current product list.
			if (!xmlData.isNull(securedTerm))
			{
                this.RefreshProducts();
			}
		}

		/// <summary>
		/// Handles the changed event for PurchasePrice.
		/// </summary>
		private void purchasePriceChanged(string strPrice)
		{
			if (_nodeLoanExceedsHousePrice != null)
			{
				// Value = 0 means within ration
				// Value will be 1 if loan exceeds ratio
				string strLoanExceedHousePrice = this.loanExceedsHousePrice();

				if (strLoanExceedHousePrice != _nodeLoanExceedsHousePrice.InnerText)
				{
					_nodeLoanExceedsHousePrice.InnerText = strLoanExceedHousePrice;
				}

			}

            // The house price flag is always recalculated, but products are refreshed only when a
            // price is entered.
            if (!xmlData.isNull(strPrice))
			{
                this.RefreshProducts();
			}
		}

		/// <summary>
		/// Set true if loan exceed house price
		/// </summary>
		/// <returns></returns>
		private string loanExceedsHousePrice()
		{
			// Text that does not parse counts as 0, so an empty purchase price with any positive
			// secured amount reports "1".
			int iSecuredAmount = StringUtils.StringAs.Int(this.tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text, 0);
			int iPrice = StringUtils.StringAs.Int(this.tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text, 0);

            // The flag is the string "1" when the secured amount is strictly greater than the
            // price, and "0" otherwise, including when they are equal.
            return iSecuredAmount > iPrice ? "1" : "0";
		}
		#endregion Checked amounts
		
		#region Address Checker

        private void btnValidateCurrentAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(this.currentAddressOptional.addressOptional);
        }

        private void btnValidateBankAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                this.tabBankDetailsUserControl.tbBankHouseName, 
                null,
                this.tabBankDetailsUserControl.tbBankHouseNumber,
                this.tabBankDetailsUserControl.tbBankStreet, 
                this.tabBankDetailsUserControl.tbBankDistrict, 
                this.tabBankDetailsUserControl.tbBankTown, 
                this.tabBankDetailsUserControl.tbBankCounty, 
                this.tabBankDetailsUserControl.postcodeBank);
        }

        /// <summary>
        /// Handler for the 'Validate Button' on the property tab.
        /// Calls the QuickAddress.Pro DLL wrapper to get the formatted address for
        /// the user and sets the fields on the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnValidatePropertyAddress_Click(object sender, System.EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                this.tabPropertyUserControl.tbHouseName, 
                this.tabPropertyUserControl.tbFlatFloorNumber,
                this.tabPropertyUserControl.tbHouseNumber,
                this.tabPropertyUserControl.tbStreet, 
                this.tabPropertyUserControl.tbDistrict, 
                this.tabPropertyUserControl.tbTown, 
                this.tabPropertyUserControl.tbCounty, 
                this.tabPropertyUserControl.postcodeProperty);
        }
		#endregion
    }
}
