/*
 * Event handlers for the mortgage, property, solicitor, valuation and letting tabs of this form.
 * They keep three stores in step: the XML field nodes held by the XML managers, the framework and
 * data model objects, and the WinForms controls on the tab user controls. A change to an XML node
 * is usually followed by validationManager.formDataChange so that node is validated again. Many
 * handlers return early until m_loaded is set, so they react only after the form has loaded. Scope
 * helpers pair a label's visibility with ObsoleteSetFieldScope or setTabScope, and per-property
 * handlers work on the record at m_propMgr.selectedIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Extensions;
using DorraBex.Offline.Documents;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.Extensions;
using DorraBex.ViewModels;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using Application = System.Windows.Forms.Application;
using DorraBex.Products;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Registration;

namespace DorraBex.Offline.Forms.BTLFAF
{
	public partial class BTLFAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
	{
		#region Methods
		
		#region Properties

		#region PreDeleteItem Event Handlers

		/// <summary>
		/// Raised before the deposit list control removes an item, so the framework model drops the
		/// deposit at the same index while both lists still line up.
		/// </summary>
		private void OneOfXItemsDeposit_PreDeleteItem(int currentItem)
		{
			SyncFrameworkModelDepositDelete(currentItem);
		}
		/// <summary>
		/// Appends a new, empty deposit to the mortgage of the selected property, keeping the
		/// framework model's deposit count equal to the count shown on screen.
		/// </summary>
		private void SyncFrameworkModelDepositAdd()
		{
            Mortgage mortgage = GetSelectedFrameworkModelMortgage();
            mortgage.Deposits.Add();
		}

        /// <summary>
        /// Looks the deposit up by its on-screen index and removes that object, so the index must
        /// be read before the control itself removes the item.
        /// </summary>
        private void SyncFrameworkModelDepositDelete(int itemIndex)
        {
            Mortgage mortgage = GetSelectedFrameworkModelMortgage();
            Deposit deposit = mortgage.Deposits[itemIndex];
            mortgage.Deposits.Remove(deposit);
        }

        /// <summary>
        /// Returns the framework mortgage at the selected property index, or null when no property
        /// is selected (selectedIndex below zero).
        /// </summary>
        private Mortgage GetSelectedFrameworkModelMortgage()
        {
            Mortgage mortgage = null;
            if (m_propMgr.selectedIndex >= 0)
            {
                mortgage = _frameworkModel.Mortgages[m_propMgr.selectedIndex];
            }
            return mortgage;
        }
        #endregion

		#region Event Source Events

        /// <summary>
        /// Filter rules are re-applied only once the form has loaded; the solicitor choice is then
        /// locked or restored from its current value.
        /// </summary>
        private void ynFreeLegalService_YesClicked()
        {
            if (m_loaded)
                ApplyFilterRules();
            SetFreeLegalService(true, tabSolicitorUserControl.yesNoUseNRSolicitor.YesChecked);
        }

        private void ynFreeLegalService_NoClicked()
        {
            if (m_loaded)
                ApplyFilterRules();
            SetFreeLegalService(false, tabSolicitorUserControl.yesNoUseNRSolicitor.YesChecked);
        }

        /// <summary>
        /// With free legal service, the use-solicitor question is forced to Yes and disabled.
        /// Without it, the question is re-enabled and set to useNrSolicitor. Both callers pass the
        /// control's own current YesChecked, so switching to No keeps the user's earlier answer.
        /// The solicitor tab colour is then refreshed to match.
        /// </summary>
        private void SetFreeLegalService(bool isFreeLegalService, bool useNrSolicitor)
        {
            if (isFreeLegalService)
            {
                tabSolicitorUserControl.yesNoUseNRSolicitor.YesChecked = true;
                tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked = false;
                tabSolicitorUserControl.yesNoUseNRSolicitor.Enabled = false;
            }
            else
            {
                tabSolicitorUserControl.yesNoUseNRSolicitor.YesChecked = useNrSolicitor;
                tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked = !useNrSolicitor;
                tabSolicitorUserControl.yesNoUseNRSolicitor.Enabled = true;
            }

            ApplyTabColouring("tabSolicitor");
        }

		/// <summary>
		/// Only the two applicant tabs move validation to the applicant XML context; all other tab
		/// changes, and any before load, leave the validation context as it is.
		/// </summary>
		private void tabManager_TabChanged(string tabName)
		{
			if (m_loaded)
			{
                if (tabName == "tab1stApp" ||
                    tabName == "tab2ndApp")
                {
                    validationManager.onContextChange(mgrDictionary.getXmlManager("applicant").getNode("."));
                }
			}
		}
		
		private void yesNoDeclaration_CheckedChanged(object sender, EventArgs e)
		{
			// Runs the declaration control's validation as soon as its checked state changes,
			// rather than waiting for focus to leave it.
			FormUtils.InvokeValidated(tabDeclarationUserControl.yesNoDeclaration);
		}
		
		private void txtSchemeCode_TextChanged(object sender, EventArgs e)
		{
			Shared.KeyHandler.HandleTextChanged(string.Empty, true, true, sender, e);
		}

		#region Intermediary events

		#region cboIntermediary_SelectedIndexChanged

		/// <summary>
		/// The previous intermediary is read from the XML node before that node is overwritten, so
		/// the comparison below sees the old and new values.
		/// </summary>
		private void cboIntermediary_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_loaded)
				return;

			var oldSelectedIntermediary = fafMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
			var selectedIntermediary = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);

			// The network list is rebuilt for the chosen intermediary every time, even when the
			// selection has not changed.
			m_RouteFilter.GetRoutes(tabIntIntroUserControl.cboNetwork, FormType, IllustrationType, selectedIntermediary);

			// A different intermediary invalidates the stored route, so the route node is cleared
			// and nature of advice is filtered with an empty route id.
			if (oldSelectedIntermediary != selectedIntermediary)
			{
				SetRouteNode(string.Empty);
				FilterNatureOfAdvice(string.Empty);				
			}
			
			_nodeIntermediary.InnerText = selectedIntermediary; 
			// An empty selection stores null; any other value must parse as an unsigned integer,
			// or uint.Parse throws.
			_frameworkModel.Metadata.Intermediary = string.IsNullOrEmpty(selectedIntermediary) ? (uint?)null : uint.Parse(selectedIntermediary);
		}

		#endregion

		#region cboNetwork_SelectedIndexChanged

		private void cboNetwork_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_loaded)
				return;

			// Index 0 is skipped, so selecting the first entry changes no route data; only later
			// entries update the nodes and model.
			if (tabIntIntroUserControl.cboNetwork.SelectedIndex > 0)
			{
				Cursor = Cursors.WaitCursor;
				string intermediary = (string) tabIntIntroUserControl.cboIntermediary.SelectedValue;
				string route = (string) tabIntIntroUserControl.cboNetwork.SelectedValue;

				if (_nodeIntermediary != null)
					_nodeIntermediary.InnerText = intermediary;
				_nodeRoute.InnerText = route;

			    // Fees are refreshed only when the pseudo KFI is shown; the direct valuation rules
			    // and filter rules are always re-run for the new route.
			    if (bShowPseudoKFI)
			    {
			        RefreshFees();
			    }

                UpdateDirectValuationLogic();

                ApplyFilterRules();
                FilterNatureOfAdvice(route);
                _frameworkModel.Metadata.Route = string.IsNullOrEmpty(route) ? (uint?)null : uint.Parse(route);

			}
	
			// The cursor is reset and the form repainted on both paths, including when the first
			// entry was selected and no work was done.
			Cursor = Cursors.Default;
			Refresh();
		}

        private void FilterNatureOfAdvice(string routeId)
        {
            // Delegates to the nature-of-advice control; an empty routeId is passed when the route
            // has been cleared.
            natureOfAdvice.FilterNatureOfAdvice(routeId);
        }

		#endregion

		#endregion

        #region MortgageRequired events
        
        #region tbInterestOnly_Leave
        
        /// <summary>
        /// Leaving the interest-only box recalculates the capital-and-interest box as the rest of
        /// the secured loan.
        /// </summary>
        private void tbInterestOnly_Leave(object sender, EventArgs e)
        {
            PartAndPartCalculation(tabRepaymentSplitUserControl.tbCapitalAndInterest, tabRepaymentSplitUserControl.tbInterestOnly, "tbCapitalAndInterest", "tbInterestOnly");
        }
        
        #endregion

        #region tbCapitalAndInterest_Leave

        /// <summary>
        /// The mirror case: leaving the capital-and-interest box recalculates the interest-only
        /// box.
        /// </summary>
        private void tbCapitalAndInterest_Leave(object sender, EventArgs e)
        {
            PartAndPartCalculation(tabRepaymentSplitUserControl.tbInterestOnly, tabRepaymentSplitUserControl.tbCapitalAndInterest, "tbInterestOnly", "tbCapitalAndInterest");
        }

        /// <summary>
        /// Splits the secured loan amount across the two repayment boxes: update receives the loan
        /// minus the amount in from. For example, a loan of 100000 with 30000 in from writes 70000
        /// to update. If from exceeds the loan, say 120000, from is cut back to 100000 and update
        /// becomes 0. Values are written with the "0" format, so fractions are rounded to whole
        /// numbers.
        /// </summary>
        private void PartAndPartCalculation(TextBox update, TextBox from, string sUpdate, string sFrom)
        {
            // leave processing if "from" is empty
            if (from.Text.IsNullOrEmpty())
                return;

            //This field is calculated from another field so field validation will not work because it will occur both as a result of this calculation and the user entering data

            float dSecuredLoanAmount = FormUtils.TextboxValueAsFloat(tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl);
            float dFromMonies = FormUtils.TextboxValueAsFloat(from);
            float dToMonies = dSecuredLoanAmount - dFromMonies;

            if (dToMonies < 0)
            {
                from.Text = dSecuredLoanAmount.ToString("0");
                dToMonies = 0;
            }

            update.Text = dToMonies.ToString("0");
        }
        #endregion
        #endregion

        #endregion

		#region Other events

		#region CheckIfSaveAllowed
		/// <summary>
		/// Always permits saving; this handler itself places no conditions on it.
		/// </summary>
		public bool CheckIfSaveAllowed()
		{
			return true;
		}

		#endregion 
        
        #region tbSecuredLoanAmount_Validated2
		
		/// <summary>
		/// Fees depend on the secured loan amount, so they are recalculated once a new amount has
		/// passed validation.
		/// </summary>
		private void tbSecuredLoanAmount_Validated2(object sender, EventArgs e)
		{
            RefreshFees();
        }
        
        #endregion

        #region mortgageRequired events
        
        #region ynDirectValuationArranged_YesClick
        
        /// <summary>
        /// Both answers to the direct valuation question re-run the same logic, which reads the
        /// control's current state itself.
        /// </summary>
        void ynDirectValuationArranged_YesClick()
        {
            UpdateDirectValuationLogic();            
        }

        #endregion

        #region ynDirectValuationArranged_NoClick

        void ynDirectValuationArranged_NoClick()
        {
            UpdateDirectValuationLogic();
        }

        #endregion

        #region btnDeclaration_Click

        /// <summary>
        /// Builds the final declaration PDF from the whole form's XML node, then marks the
        /// declaration as read in the XML and on screen.
        /// </summary>
        private void btnDeclaration_Click(object sender, EventArgs e)
        {
            try
            {
                XmlNode selectedProperty = fafMgr.getNode(".");
                FormPdfGenerator.CreateFinalDeclarationFromTemplate(selectedProperty);

                //Something has changed on the form here that required parsing of the form for some of the variable fields change but if memory serves they are not being recorded here.
                //If we do not read the declaration back then the validation setting wont be correct and it would mean potential for creation of the wrong version of the pdf if the user then changes
                //some of the xml data that was not recorded into the declaration.
                XmlNode readDeclarationNode = fafMgr.getNode("field[@name='tbReadDeclaration']");
                // The read flag is set only after the PDF was created; if generation throws, the
                // catch block runs and the flag keeps its previous value.
                readDeclarationNode.InnerText = "1";
                tabDeclarationUserControl.tbReadDeclaration.Text = "1";
                // Validation is told about the changed node so the declaration's required-read
                // rule is re-checked.
                validationManager.formDataChange(readDeclarationNode);
            }
            catch (Exception exc)
            {
                BriterioMessageBox.Show("Failed to generate PDF \n\n" + exc.Message, "Document Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
     
		#endregion
        
        #region tabDontKnowBtl users control events

        #region ynDirectValuationArranged_CheckedChanged
                
        /// <summary>
        /// The parameter means disable: true makes every address box read-only and hides the
        /// address search button and label; false reverses this. Remortgage passes true and new
        /// loan passes false.
        /// </summary>
        private void EnablePropertyAddress(bool disable)
        {
            tabPropertyUserControl.tbHouseName.ReadOnly = disable;
            tabPropertyUserControl.tbFlatFloorNumber.ReadOnly = disable;
            tabPropertyUserControl.tbHouseNumber.ReadOnly = disable;
            tabPropertyUserControl.tbStreet.ReadOnly = disable;
            tabPropertyUserControl.tbDistrict.ReadOnly = disable;
            tabPropertyUserControl.tbTown.ReadOnly = disable;
            tabPropertyUserControl.tbCounty.ReadOnly = disable;
            tabPropertyUserControl.postcodeProperty.ReadOnly = disable;
            tabPropertyUserControl.btnValidatePropertyAddress.Visible = !disable;
            tabPropertyUserControl.lblPropertyAddressSearch.Visible = !disable;
            
            
        }
        #endregion
                  
        #region lstPropertyIn_SelectedIndexChanged

        /// <summary>
        /// Filters the valuation type list by the country chosen in the property-in list.
        /// m_valuationListFiltering is true only while the filtered list is being rebuilt.
        /// </summary>
        private void ValuationTypeFilter()
        {
            if (!m_loaded)
                return;

            m_valuationListFiltering = true;
            xmlFilteredListManager filteredMgrValuation = mgrDictionary.getXmlManager("valuation") as xmlFilteredListManager;
            // Reads the selected entry directly, so this assumes a country is selected;
            // SelectedIndex of -1 would fail the item lookup.
            string country = ((displayData)tabPropertyUserControl.cmbPropertyIn.Items[tabPropertyUserControl.cmbPropertyIn.SelectedIndex]).ValueText;
            filteredMgrValuation.setFilterContext(new string[] { "country", country });
            filteredMgrValuation.showData();
            
            m_valuationListFiltering = false;

            // ensure something in the valuation lists is always selected
            // don't want to mark the field as changed here, just ensure value is correct
            if (tabValuationUserControl.cmbPropertyValuation.SelectedIndex <= 0)
            {                
                // Scans every item and selects the one whose value is "5", writing the same value
                // straight to the XML node without formDataChange. The loop does not stop at a
                // match, so the last matching item wins.
                for (int i = 0; i < tabValuationUserControl.cmbPropertyValuation.Items.Count; i++)
                {
                    displayData data = tabValuationUserControl.cmbPropertyValuation.Items[i] as displayData;
                    if (data.ValueText == "5") // new
                    {
                        tabValuationUserControl.cmbPropertyValuation.SelectedIndex = i;                        
                        m_propMgr.getNode("field[@name='cmbPropertyValuation']/@value").InnerText = "5";
                    }
                }
            }            
        }

        #endregion
        
        #region Source of deposit item
        
        /// <summary>
        /// Applies a fixed filter context of illustration_type "2" to the source-of-deposit list
        /// and redisplays it.
        /// </summary>
        private void FilterSourceOfDeposit()
        {
            xmlFilteredListManager manager = mgrDictionary.getXmlManager("source_of_deposit") as xmlFilteredListManager;
            manager.setFilterContext(new string[] { "illustration_type", "2" });
            manager.showData();
        }
        #endregion	

        #region Additional solicitor fees

        /// <summary>
        /// Property tabs are keyed "tabProperty" plus a 1-based record number, so property index 0
        /// maps to "tabProperty1".
        /// </summary>
        private TabLabel GetPropertyTab(int recordNumber)
        {
            return (TabLabel)m_mainTabLabels["tabProperty" + recordNumber];
        }

        #endregion	
		
		#endregion

        #region tabExistingBtl user control
        /// <summary>
        /// Answering No takes the existing buy-to-let fields out of validation scope.
        /// </summary>
        private void yesNoExistingBtls_NoClicked()
        {
            SetExistingBtlTabScope(false);
        }

        /// <summary>
        /// Answering Yes brings the fields into scope, normalises an empty account number node to
        /// the empty string and re-validates it so its required-field state is refreshed.
        /// </summary>
        private void yesNoExistingBtls_YesClicked()
        {
            SetExistingBtlTabScope(true);

            xmlDataManager AddedElements = mgrDictionary.getXmlManager("existingBtl");
            XmlNode previousSelection = AddedElements.getNode("field[@name='tbNRAccountNumber']");
            if (previousSelection.InnerText.IsNullOrEmpty())
            {
                previousSelection.InnerText = string.Empty;
            }
            validationManager.formDataChange(previousSelection);
        }

        /// <summary>
        /// inScope is combined with the control's YesChecked, so a caller passing true still gets
        /// false while the question reads No. The whose-loan label and field are in scope only for
        /// joint applications.
        /// </summary>
        private void SetExistingBtlTabScope(bool inScope)
        {
            if (!m_loaded)
                return;

            inScope = inScope && tabExistingBtlUserControl.yesNoExistingBtls.YesChecked;

            validationManager.setContextSelectorOptionScope(tabExistingBtlUserControl.oneOfXItemsExistingbtl, inScope);
            
            tabExistingBtlUserControl.lblWhoseExistingBtl.Visible = inScope && m_isJointApplication;
            tabExistingBtlUserControl.lblNRAccountNumber.Visible = inScope;
            tabExistingBtlUserControl.lblExistingBtlAppNumber.Visible = inScope;
            tabExistingBtlUserControl.lblRepayExistingBtl.Visible = inScope;

            validationManager.ObsoleteSetFieldScopeAllContexts(tabExistingBtlUserControl.app1OrApp2WhoseExistingBtl, inScope && m_isJointApplication);
            validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.yesNoExistingBtlRepaid, inScope);
            validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.tbNRAccountNumber, inScope);
            validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.tbNRApplicationNumber, inScope);
        }

        #endregion

        #region tabDeclinedMortgage user control
        private void yesNoAppDeclined_YesClicked()
        {
            SetExistingMortgageDeclinedScope();
        }

        private void yesNoAppDeclined_NoClicked()
        {
            SetExistingMortgageDeclinedScope();
        }

        /// <summary>
        /// Reads the declined-applications answer from the control, so both Yes and No handlers
        /// share one path. The who-made-applications field is in scope only for joint applications
        /// with Yes; the details box is in scope whenever the answer is Yes.
        /// </summary>
        private void SetExistingMortgageDeclinedScope()
        {
            bool yes = tabDeclinedMortgageUserControl.yesNoAppDeclined.YesChecked;

            tabDeclinedMortgageUserControl.lblWhoMadeApplications.Visible = yes && m_isJointApplication;
            validationManager.ObsoleteSetFieldScope((tabDeclinedMortgageUserControl.app1OrApp2CheckboxesWhoMadeApplications), (yes && m_isJointApplication));

            tabDeclinedMortgageUserControl.lblDeclinedMortgageDetails.Visible = yes;
            validationManager.ObsoleteSetFieldScope(tabDeclinedMortgageUserControl.tbAppDetails, yes);

            if (!yes && !m_isJointApplication)
            {
                // for single applicant cases, set WhoMadeDeclinedApplications to applicant1 when 'Any prior applications?' is set to 'No',
                // otherwise the application can't be submitted
                tabDeclinedMortgageUserControl.app1OrApp2CheckboxesWhoMadeApplications.Applicant1Checked = true;
                // The XML node is written as well as the checkbox, so the stored data matches the
                // screen even when no change event fires.
                _nodeWhoMadeDeclinedApplications.InnerText = "1";
            }
        }
        #endregion

        #region PropertyValuation
        /// <summary>
        /// Gathers the valuation type, intermediary, network, loan amount, pseudo KFI flag, direct
        /// valuation answer and property index, and lets the model wrapper decide which valuation
        /// questions and captions apply.
        /// </summary>
        private void UpdateDirectValuationLogic()
        {
            if (!m_loaded)
                return;

            int valuationTypeSelectedIndex = tabValuationUserControl.cmbPropertyValuation.SelectedIndex;
            // A valuation list with nothing selected is read as its first entry, so data is taken
            // from item 0 instead of index -1.
            if(valuationTypeSelectedIndex == -1) //NULL REFERENCE FIX
                valuationTypeSelectedIndex = 0;
            displayData data = tabValuationUserControl.cmbPropertyValuation.Items[valuationTypeSelectedIndex] as displayData;
            int currentValuation = Utils.ConvertToInt(data.ValueText);
            var securedLoanAmount = tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text;
            var directValuationState = m_btlFafModelWrapper.RefreshDirectValuationState(
                tabIntIntroUserControl.cboIntermediary.Text,
                tabIntIntroUserControl.cboNetwork.Text,
                currentValuation,
                securedLoanAmount,
                bShowPseudoKFI, 
                tabValuationUserControl.ynDirectValuationArranged.YesChecked,
                m_propMgr.selectedIndex);

            // The returned state drives four things: whether valuer contact fields are shown,
            // whether the direct valuation question is asked and validated, and the two caption
            // texts.
            ShowValuerQuestions(directValuationState.AskContactDetails);

            tabValuationUserControl.lblDirectValuationArranged.Visible = directValuationState.AskDirectValuationQuestion;
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.ynDirectValuationArranged, directValuationState.AskDirectValuationQuestion);
            tabValuationUserControl.lblValuationDetailsNote.Text = directValuationState.ContactHeaderCaption;
            tabValuationUserControl.lblValuationDesc.Text = directValuationState.ValuationDetailsCaption;
        }

        /// <summary>
        /// Shows or hides every valuer contact label together with the address lookup button and
        /// brings the matching fields into or out of validation scope, so hidden fields cannot
        /// block submission.
        /// </summary>
        private void ShowValuerQuestions(bool showValuerQuestions)
        {
            tabValuationUserControl.lblValuationDetailsNote.Visible = showValuerQuestions;
            tabValuationUserControl.lblValuationContactName.Visible = showValuerQuestions;
            tabValuationUserControl.lblValuationTelNo.Visible = showValuerQuestions;
            tabValuationUserControl.label33.Visible = showValuerQuestions;
            tabValuationUserControl.label32.Visible = showValuerQuestions;
            tabValuationUserControl.label31.Visible = showValuerQuestions;
            tabValuationUserControl.label30.Visible = showValuerQuestions;
            tabValuationUserControl.label29.Visible = showValuerQuestions;
            tabValuationUserControl.label28.Visible = showValuerQuestions;
            tabValuationUserControl.label27.Visible = showValuerQuestions;
            tabValuationUserControl.lblInternetOn.Visible = showValuerQuestions;

            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbValuationContactName, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tnValuationTelNo, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbHouseNameAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbHouseNumberAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbStreetAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbDistrictAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbTownAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.tbCountyAgent, showValuerQuestions);
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.postcodeAgent, showValuerQuestions);
            tabValuationUserControl.btnValidatePropertyDescAddress.Visible = showValuerQuestions;
        }
        #endregion

        #region misc events

        #region mainTabScrollBar_ValueChanged

        /// <summary>
        /// Scrolls the main tab strip left by one increment per scroll step. For example, a value
        /// of 3 with an increment of 50 moves the panel to x = -150; a value of 0 puts it back at x
        /// = 0.
        /// </summary>
        private void mainTabScrollBar_ValueChanged(object sender, EventArgs e)
        {
            int x = mainTabScrollBar.Value > 0 ? 0 - (mainTabScrollBar.Value * tabManager.TabPanelScrollIncrement) : 0;
            pnlMainTabs.Location = new Point(x, pnlMainTabs.Location.Y);
        }

        #endregion
        #endregion		
        #region newLoanOrRemortgageBtl
        
        /// <summary>
        /// A new loan hides the valuation contact and free legal service prompts, drops the free
        /// legal field and the remortgage details tab from validation, and unlocks the property
        /// address.
        /// </summary>
        private void newLoanOrRemortgageBtl_NewLoanSelected()
        {
            tabMortgageUserControl.lblValuationContact.Visible = false;
            tabMortgageUserControl.lblFreeLegalServiceBtl.Visible = false;  // its visible only for remortgage
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.ynFreeLegalServiceBtl, false);
            validationManager.setTabScope(tabControl.AllTabPages["tabRemortgageDetails"], false);
            EnablePropertyAddress(false);

            bool isRemortgageCase = tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.RemortgageChecked;
            // The wording is taken from the control's actual remortgage state, not assumed from
            // the event name.
            tabMortgageUserControl.lblFreeLegalServiceBtl.Text = SharedFormValidationRules.GetFreeLegalWording(isRemortgageCase, true);
        }

        /// <summary>
        /// Sets the outstanding balance field's scope separately for each property index: in scope
        /// only where that property's mortgage type is Remortgage.
        /// </summary>
        private void UpdateOutstandingBalanceScope()
        {
            for (int i = 0; i < dataModel.Properties.Count; i++)
            {
                bool isVisible = dataModel.Properties[i].MortgageDetails.TypeOfMortgage == MortgageType.Remortgage;
                validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl, isVisible, i);
            }
        }

        /// <summary>
        /// Remortgage shows the prompts, brings free legal service into scope, locks the property
        /// address and recalculates remortgage lending values.
        /// </summary>
        private void newLoanOrRemortgageBtl_RemortgageSelected()
        {
            
            tabMortgageUserControl.lblValuationContact.Visible = true;
            tabMortgageUserControl.lblFreeLegalServiceBtl.Visible = true;   // its visible only for remortgage
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.ynFreeLegalServiceBtl, true);
            // only show remortgage details tab if there is a property tab active
            if (GetActiveMainTab().Name.StartsWith("tabProperty"))
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabRemortgageDetails"], true);                
                ApplyTabColouring("tabRemortgageDetails");
            }
            EnablePropertyAddress(true);
            RemortgageLendingValuesChanged(this, new EventArgs());

            bool isRemortgageCase = tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.RemortgageChecked;
            tabMortgageUserControl.lblFreeLegalServiceBtl.Text = SharedFormValidationRules.GetFreeLegalWording(isRemortgageCase, true);
        }

        #endregion
        #region btnDeleteProp_Click

        /// <summary>
        /// Asks for confirmation, then deletes the selected property's mortgage and moves the
        /// selection to a neighbouring property.
        /// </summary>
        private void btnDeleteProp_Click(object sender, EventArgs e)
        {

            string verificationMessage =

                "If you remove this property from the application the case may have to be re-assessed by a Harbourline Lending Underwriter. " +

                "Do you wish to continue?";

            DialogResult result = BriterioMessageBox.Show(verificationMessage, "Harbourline Lending Portal", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                try
                {
                    // Computed before the delete changes the length. With 3 properties and index 2
                    // (the last) selected, newIndex stays 2; with index 0 selected, it becomes 1.
                    // After newIndex - 1 the refreshed selection is 1 and 0 respectively, the
                    // property just before or at the deleted one.
                    int newIndex = m_propMgr.selectedIndex + 1 >= m_propMgr.length ? m_propMgr.selectedIndex : m_propMgr.selectedIndex + 1;

                    // Tabs are numbered 1 to length, so the highest-numbered tab is hidden because
                    // one fewer property remains; the remaining tabs are refilled by
                    // RefreshPropertyControls.
                    TabLabel activeTab = GetPropertyTab(m_propMgr.length);

                    _formViewModel.Mortgages.DeleteItem.Execute(null);

                    m_propMgr.RefreshAfterDelete(newIndex - 1);
                    tabManager.HideMainTab(activeTab);

                    RefreshPropertyControls();

                    // Selects the tab for the refreshed selection, converting the 0-based index to
                    // the 1-based tab number.
                    TabLabel newTab = GetPropertyTab(m_propMgr.selectedIndex + 1);
                    tabManager.NewHighLevelTabSelected(newTab.Index);
                }
                catch (Exception ex)
                {
                    // Any failure during delete is logged and reported; the steps already
                    // completed are not undone.
                    Logging.Log.Error(ex.Message, ex);
                    BriterioMessageBox.Show("Could not delete property : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the first tab, in the dictionary's key order, that reports itself current, or
        /// null when none does.
        /// </summary>
        private TabLabel GetActiveMainTab()
        {
            foreach (string key in m_mainTabLabels.Keys)
            {
                var tabLabel = (TabLabel)m_mainTabLabels[key];
                if (tabLabel.TabIsCurrent)
                {
                    return tabLabel;
                }
            }
            return null;
        }
        #endregion
		#region mortgageDetails

		#region cmbProductInterestRate_SelectedIndexChanged
		
		private void cmbProductInterestRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// don't mark field as changed if updating it programmatically
			if (m_productFetchDataInProgress)
				return;			
			
			XmlNode node = m_propMgr.getNode("field[@name='cmbProductInterestRate']/@value");
			if (node == null)
			{
				return;
			}
			
			// A null selection with empty text is stored as an empty string; otherwise the
			// selected item's string is stored.
			node.InnerText = (tabLettingUserControl.cmbProductInterestRate.SelectedItem == null) && (tabLettingUserControl.cmbProductInterestRate.Text.Length == 0) ?
                                    string.Empty : tabLettingUserControl.cmbProductInterestRate.SelectedItem as string;
			validationManager.formDataChange(node);
            // A manually chosen rate no longer matches the chosen product, so the scheme code is
            // cleared and the filter rules are re-applied.
            dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Product.SchemeCode = string.Empty;
			ApplyFilterRules();
		}

		/// <summary>
		/// Selects the interest rate of the product behind the current scheme code and writes that
		/// rate to the XML node. Nothing happens when the list is empty or no scheme code is set.
		/// </summary>
		private void UpdateProductInterestRate()
		{
			// no point updating Product Interest Rate if there is nothing in list
			if (tabLettingUserControl.cmbProductInterestRate.Items.Count == 0)
				return;

            string selectedSchemeCode = dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Product.SchemeCode;
            if(string.IsNullOrEmpty(selectedSchemeCode))
            {
                return;
            }

            string interestRate = ProductManager.Instance.GetProduct(selectedSchemeCode).InitialInterestRate.Rate.ToString();

            int index = tabLettingUserControl.cmbProductInterestRate.Items.IndexOf(interestRate);
			// IndexOf returns -1 when the rate is not listed, so both -1 and 0 select the first
			// item; the XML node still receives the product's own rate text.
			tabLettingUserControl.cmbProductInterestRate.SelectedIndex = (index <= 0) ? 0 : index;

			XmlNode node = m_propMgr.getNode("field[@name='cmbProductInterestRate']/@value");
			node.InnerText = interestRate;
			validationManager.formDataChange(node);
		}
		#endregion

		#region tbMonthlyRentalIncome_Leave
		
		/// <summary>
		/// Compares the entered monthly rent with the minimum from CalculateMinMonthlyRentalIncome
		/// and shows the shortfall. It runs only when the loan amount, rent and a non-empty rate
		/// are all present.
		/// </summary>
		private void CheckMinMonthlyRentalIncome(object sender, EventArgs e)
		{
			//shouldn't now need to watch field values because the error is displayed when the submit button is pressed.  Shouldn't need to change this section as its also intented to just display the helptext.
			if (tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text.Length > 0 &&
				tabLettingUserControl.tbMonthlyRentalIncome.ControlText.Length > 0 &&
				tabLettingUserControl.cmbProductInterestRate.SelectedItem != null &&
                (tabLettingUserControl.cmbProductInterestRate.SelectedItem as string).Length > 0)
			{
				double minMonthlyRentalIncome = CalculateMinMonthlyRentalIncome(Utils.ConvertToDouble(tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text, 0.0),
																				Utils.ConvertToDouble(tabLettingUserControl.cmbProductInterestRate.SelectedItem as string, 0.0));

				
				// Blank or invalid numbers are read as 0.0 by the conversion helper.
				double rentalIncome = Utils.ConvertToDouble(tabLettingUserControl.tbMonthlyRentalIncome.ControlText, 0.0);
				
				//Round the figures to 2dp before comparing to get rid of silly precision rounding errors
				minMonthlyRentalIncome = System.Math.Round(minMonthlyRentalIncome, 2);
				
				if (rentalIncome < minMonthlyRentalIncome)
				{
					// Example: a minimum of 625.00 and rent of 600 give a shortfall of 25.00,
					// shown as £25.00. Only the minimum is rounded before the comparison, not the
					// rent.
					double shortFall = System.Math.Round(minMonthlyRentalIncome - rentalIncome, 2);					
					string message =
						string.Format("There is a shortfall of £{0:N2} between the indicated rental monthly income and the monthly repayments on the loan requested. " +
                                      "Shortfalls may be referred to a Harbourline Lending underwriter. Alternatively, please lower the loan amount.", shortFall);

                    BriterioMessageBox.Show(message, "Harbourline Lending Portal", MessageBoxButtons.OK);
				}
			}
		}
		#endregion

		#region CalculateMinMonthlyRentalIncome
		
		/// <summary>
		/// Monthly interest on the loan, scaled by a system parameter read as a percentage. For
		/// example, a loan of 120000 at 5 percent gives 120000 × 0.05 / 12 = 500; with a parameter
		/// of 125 the result is 500 × 1.25 = 625.
		/// </summary>
		private double CalculateMinMonthlyRentalIncome(double securedLoanAmount, double productInterestRate)
		{
			double interestValue = productInterestRate / 100.0;
			double minRentalIncome = (securedLoanAmount * interestValue) / 12.0;

			double percentageOfMonthlyMortgage = Convert.ToDouble(ReferenceDataManager.ObsoleteGetSystemParameter("BTL_PERCENTAGE_OF_MONTHLY_MORTGAGE_PAYMENT")) / 100.0;

			return minRentalIncome * percentageOfMonthlyMortgage;
		}
		#endregion
		#endregion		

		#region Copy solicitor

		private void btnCopySolicitor_Click(object sender, EventArgs e)
		{
			// Copies from the property before the selected one; on the first property this gives
			// index -1, which CopySolicitor rejects.
			CopySolicitor(m_propMgr.selectedIndex - 1);
		}
	
		private void btnCopyFirstSolicitor_Click(object sender, EventArgs e)
		{
			CopySolicitor(0);
		}

		/// <summary>
		/// Copies each non-empty solicitor field from another property's XML record into the
		/// selected property's record and controls. Empty source values are skipped, so the
		/// destination keeps its own value for them.
		/// </summary>
		private void CopySolicitor(int sourceIndex)
		{
			// XPath positions start at 1, so the 0-based index is shifted; any index below 0 gives
			// a number below 1 and is logged and ignored.
			int recordNumber = sourceIndex+1;

			if (recordNumber < 1)
			{
				Logging.Log.WarnFormat("Can not copy Solicitor from index '{0}'", sourceIndex);
				return;
			}
		    
            // Both copy buttons are disabled while the copy runs and re-enabled at the end.
            tabSolicitorUserControl.btnCopySolicitor.Enabled = false;
            tabSolicitorUserControl.btnCopyFirstSolicitor.Enabled = false;
			
			XmlNode source = fafMgr.getNode(string.Format("Property_list/Property[{0}]", recordNumber));
			XmlNode destination = m_propMgr.getNode(".");
			
			Control[] controls = new Control[]
									{ 
                                        tabSolicitorUserControl.tbSolicitorFirmName,
                                        tabSolicitorUserControl.tbSolicitorActingSolicitor,
                                        tabSolicitorUserControl.tbSolicitorHouseName,
                                        tabSolicitorUserControl.tbSolicitorHouseNumber,
                                        tabSolicitorUserControl.tbSolicitorStreet,
                                        tabSolicitorUserControl.tbSolicitorDistrict,
                                        tabSolicitorUserControl.tbSolicitorTown,
                                        tabSolicitorUserControl.tbSolicitorCounty,
                                        tabSolicitorUserControl.tbSolicitorPostcode,
                                        tabSolicitorUserControl.tbSolicitorTelephone
			                        };

			foreach (Control control in controls)
			{
				// Field nodes are named "pnlSolicitor." plus the control's name, so each control's
				// Name must match its stored field name.
				string sourceValue = source.SelectSingleNode(string.Format("field[@name='pnlSolicitor.{0}']", control.Name)).InnerText;
				if (!sourceValue.IsNullOrEmpty())
				{
					XmlNode node = destination.SelectSingleNode(string.Format("field[@name='pnlSolicitor.{0}']", control.Name));
					node.InnerText = sourceValue;

					// Plain text boxes take Text; other controls implementing ITextControl take
					// ControlText. Controls that are neither get only the XML value.
					if (control is TextBox)
					{
						control.Text = sourceValue;
					}
					else if (control is ITextControl)
					{
						((ITextControl)control).ControlText = sourceValue;
					}
                    validationManager.formDataChange(node);
				}
			}

			tabSolicitorUserControl.btnCopySolicitor.Enabled = true;
			tabSolicitorUserControl.btnCopyFirstSolicitor.Enabled = true;
		}

		#endregion
		
		#endregion
		#region IDisplayCloseMessage Members

		/// <summary>
		/// Can be read freely but only ever set to Logout; any other value throws ArgumentException
		/// and the stored state is left unchanged.
		/// </summary>
		public CloseMessageState DisplayCloseMessageState
		{
			get { return m_displayCloseMessage; }
			set
			{
				if (value != CloseMessageState.Logout)
					throw new ArgumentException("DisplayCloseMessage can only be updated to CloseMessageState.Logout", "DisplayCloseMessage");
				m_displayCloseMessage = value;
			}
		}

		#endregion		
        #endregion
        #endregion

    }
}
