using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Client.Utilities;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.FAF
{
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        #region "Private Methods"
        /// <summary>
        /// set default affordability if none set
        /// </summary>
        private void SetDefaultAffordabilitySvrIfNoneSet()
        {
            // Zero or less counts as not set and is replaced by the system token, which defaults
            // to 0 when absent.
            if (dataModel.Financials.Affordability.PercentIncreasedSvr <= 0)
            {
                // The cast to byte takes only the low eight bits, so the token must lie between 0
                // and 255.
                dataModel.Financials.Affordability.PercentIncreasedSvr = (byte)RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("DISPLAYED_AFFORDABILITY_SVR_INCREASE", 0);
            }
        }

        /// <summary>
        /// update svr displayed
        /// </summary>
        private void UpdateIncreasedSvrLabel()
        {
            tabAffordabilityUserControl.lblMonthlyPaymentIncreasedSvr.Text = String.Format("Monthly mortgage payment - with {0}% increase in SVR", dataModel.Financials.Affordability.PercentIncreasedSvr);
        }

        private void SetUpSubordinateUserControls()
        {
            // subordinate user controls
            tabConfirmSaveUserControl.tbConfirmSaveEmail1.ReadOnly = string.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text);
            tabConfirmSaveUserControl.tbConfirmSaveEmail2.ReadOnly = string.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text);
            tabConfirmSaveUserControl.tbConfirmSaveEmail3.ReadOnly = string.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text);

            string subordinateUserAdviceText = "If you need to add/remove associated users please select \"Actions\" and \"User Rights\" from the menu above";
            subordinateUserHelpToolTip.InitialDelay = 100;
            subordinateUserHelpToolTip.SetToolTip(tabConfirmSaveUserControl.tbConfirmSaveUserId1, subordinateUserAdviceText);
            subordinateUserHelpToolTip.SetToolTip(tabConfirmSaveUserControl.tbConfirmSaveUserId2, subordinateUserAdviceText);
            subordinateUserHelpToolTip.SetToolTip(tabConfirmSaveUserControl.tbConfirmSaveUserId3, subordinateUserAdviceText);
        }

        /// <summary>
        /// Used to detect when the form's initialisation has completed.
        /// </summary>
        private void FAFForm_InitialisationComplete(object sender, EventArgs e)
        {
            // Fees are refreshed here because they depend on the form being fully set up.
            initialisationComplete = true;
            RefreshFees();
        }

        private void setFieldScope(Label label, System.Windows.Forms.Control control, bool inScope)
        {
            label.Visible = inScope;
            // Hides the label and sets the control's scope together so they never disagree.
            validationManager.ObsoleteSetFieldScope(control, inScope);
        }
        /// <summary>
        /// since we cannot update the xml, we will default some of the scope
        /// this might screw up the rest of the tab validation
        /// </summary>
        private void FixXmlDefects()
        {
             string strJointApplicationAnswerXPath = "field[@name='grpbxJointApplication.yesNoJointApplication']/@value";
            string strOtherNameAppSwitchXPath = "applicant_list/applicant[{0}]/field[@name='yesNoPreviousOtherName2']/@value";

            bool isJointApp = this.fafMgr.getNodeBool(false, strJointApplicationAnswerXPath);
            // bad data because they didn't initialise the past address to 1
            XmlNode nodeOtherAddresses = this.fafMgr.getNode("applicant_list/applicant[1]/PrevAdd2_list");
            // Every previous address of applicant 1 has its address fields forced into scope,
            // whatever scope the stored data gave them.
            foreach (XmlNode nodePrevAddress in nodeOtherAddresses.SelectNodes("PrevAdd"))
            {
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbHouseNamePrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbFlatFloorNumberPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbHouseNumberPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbStreetPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbTownPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbDistrictPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbCountyPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='postcodePrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='dfDateMovedPrev2']"), true);
            }

            validationManager.setTabScope(tabControl.AllTabPages["tabBankDetails"], false);

            XmlNode nodeBuildingNonDesdentialUse = fafMgr.getNode("field[@name='yesNoPropertyOverAdjacentBusines']/@value");
            // An empty value or the "{null}" marker both count as unanswered; the No handler is
            // run so that the tabs and fields that depend on this question keep their scope
            // instead of being hidden.
            if (nodeBuildingNonDesdentialUse.InnerText == "" || nodeBuildingNonDesdentialUse.InnerText == "{null}")
            {
                yesNoPropertyOverAdjacentBusines_NoClicked();                                   // stops it hiding tabs etc
            }
            

            if (isJointApp)
            {
                // bad data because they didn't initialise the past address to 1
                XmlNode nodeApp2 = this.fafMgr.getNode("applicant_list/applicant[2]");

                // Applicant 2 may have no previous address list, so it is checked before getNode
                // is asked for it.
                if (nodeApp2.SelectSingleNode("PrevAdd2_list") != null)
                {
                    XmlNode nodePrevAddresses = fafMgr.getNode("applicant_list/applicant[2]/PrevAdd2_list");
                    foreach (XmlNode nodePrevAddress in nodePrevAddresses.SelectNodes("PrevAdd"))
                    {
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbHouseNamePrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbFlatFloorNumberPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbHouseNumberPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbStreetPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbTownPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbDistrictPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='tbCountyPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='postcodePrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(nodePrevAddress.SelectSingleNode("field[@name='dfDateMovedPrev2']"), true);
                    }
                }
            }
            else
            {
                // For a single application the whole second applicant node is taken out of scope,
                // so none of its fields count towards tab completion.
                validationManager.ObsoleteSetInScopeAttribute(this.fafMgr.getNode("applicant_list/applicant[2]"), false);
            }

            bool app1WasKnownOnOtherDetailsSwitch = false;
            bool app2WasKnownOnOtherDetailsSwitch = false;

            // The other-name fields of each applicant are in scope only when that applicant
            // answered yes to having been known by another name; a missing answer counts as no.
            app1WasKnownOnOtherDetailsSwitch = fafMgr.getNodeBool(false, strOtherNameAppSwitchXPath, 1);
            app2WasKnownOnOtherDetailsSwitch = fafMgr.getNodeBool(false, strOtherNameAppSwitchXPath, 2);

            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.cmbOtherTitleApp2']"), app1WasKnownOnOtherDetailsSwitch);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.tbOtherSurnameApp2']"), app1WasKnownOnOtherDetailsSwitch);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.tbOtherForenameApp2']"), app1WasKnownOnOtherDetailsSwitch);

            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.cmbOtherTitleApp2']"), app2WasKnownOnOtherDetailsSwitch);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.tbOtherSurnameApp2']"), app2WasKnownOnOtherDetailsSwitch);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.tbOtherForenameApp2']"), app2WasKnownOnOtherDetailsSwitch);

            #region payments
            // default payment type selection
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']"), bShowPseudoKFI);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']"), bShowPseudoKFI);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']"), bShowPseudoKFI);

            if (!bShowPseudoKFI)
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='cboNatureOfAdvice']"), true);
                // execution only may not be present if the mortgage is advised
                var natureOfAdvice = ((IFAFDataModelBase)dataModel).Properties[0].MortgageDetails.Advice.NatureOfAdvice;
                // Execution only is brought into scope only for nature of advice "3"; for other
                // values its scope is left as stored.
                if (natureOfAdvice == DorraBex.Forms.Controls.Summary.NatureOfAdvice.ExecutionOnly)
                {
                    validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='cboExecutionOnly']"), true);
                }

                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.txtValuationFee']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.txtApplicationFee']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.txtArrangementFee']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtPaymentProtection']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtBrokersFees']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtProcurationFee']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtBrokerFeeRefund']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtAnnualBuildings']"), true);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtAnnualContents']"), true);
            }
            
            #endregion payments

            // yesIsNo is false here, so the declined-application details are in scope only when
            // the answer reads yes.
            SetScopeYesNoFieldDependants("yesNoAppDeclined", String.Empty, false, new string[] { "tbAppDetails", "app1OrApp2CheckboxesWhoMadeApplications"});
            // Value 2 is the remortgage answer; only then are the loan start date and original
            // purchase price in scope.
            SetScopeListFieldDependants("grpbxLoanType.newLoanOrRemortgage", new int[] { 2 }, new string[] { "dfDateLoanStarted", "tbOriginalPurchasePrice" });
            // The converted or purpose-built question is in scope only for property types 2 and 4,
            // the same values that keep the flat details tab in scope.
            SetScopeListFieldDependants("cmbPropertyType", new int[] { 2, 4 }, new string[] { "convertedOrPurposeBuilt" });

            XmlNode nodeRemortgage = fafMgr.getNode("field[@name='grpbxLoanType.newLoanOrRemortgage']/@value");
            // Compared as text, so a missing or "{null}" answer leaves the deposit tab scope
            // unchanged.
            if (nodeRemortgage.InnerText == "2")
            {
                // remortgage selected so hide the purchase tab
                validationManager.setTabScope(tabControl.AllTabPages["tabSourceOfDeposit"], false);
            }

            XmlNode nodeSelfCertify = fafMgr.getNode("field[@name='yesNoSelfCertify']");
            if (nodeSelfCertify != null)
            {
                // The self-certify answer is always overwritten with "N" whenever it is present.
                nodeSelfCertify.InnerText = "N";
            }
            
            // potential dependants if joint applicant has been changed already so do this first
            if (tabIntIntroUserControl.yesNoJointApplication.YesChecked == true)
            {
                yesNoJointApplication_YesClicked();
            }
            else if (tabIntIntroUserControl.yesNoJointApplication.NoChecked == true)
            {
                yesNoJointApplication_NoClicked();                                   // stops it hiding tabs etc
            }

            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesToPay']"), true);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesCollected']"), true);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesOverrideCode']"), true);
           
            // These fields are taken out of scope rather than deleted, so their stored values stay
            // in the saved data.
            RemoveRedundantNode("yesNoDirectDebit");
            RemoveRedundantNode("cmbDDAccountHolder");
            RemoveRedundantNode("tbViewedDecision");
            RemoveRedundantNode("cmbFeePaymentMethod");
            RemoveRedundantNode("tbFeeCreditCardNum");
            RemoveRedundantNode("tbFeeIssueNum");
            RemoveRedundantNode("myStartDate");
            RemoveRedundantNode("myEndDate");
            RemoveRedundantNode("tbFeeCardHolderName");
            RemoveRedundantNode("ynFeeAuthoriseDebit");
        }

        private void RemoveRedundantNode(string fieldName)
        {
            XmlNode root = fafMgr.getNode(".");
            // The absolute path "/data/field" only finds fields that sit directly under the
            // document root element named data; anything else is left alone.
            XmlNode nodeToRemove = root.SelectSingleNode("/data/field[@name='" + fieldName + "']");
            if (nodeToRemove != null)
            {
                //remove the node, (well just disable it, we don't want to lose the data)
                validationManager.ObsoleteSetInScopeAttribute(nodeToRemove, false);
            }
        }

        private void SetScopeListFieldDependants(string groupBox, int[] acceptableValues, params string[] xmlFields)
        {
            string getXmlFieldValue = string.Format("field[@name='{0}']/@value", groupBox);
            // A missing or non-numeric value reads as -1, which is in no acceptable list, so the
            // dependants go out of scope.
            int radioButtonValue = fafMgr.getNodeInt(-1, getXmlFieldValue);
            // Example: value 4 with acceptable values {2, 4} gives in scope; value 1 gives out of
            // scope.
            bool returnValue = (Array.IndexOf(acceptableValues, radioButtonValue) != -1);

            SetScopeDependants(returnValue, String.Empty, xmlFields);
        }


        /// <summary>
        /// If a question has dependant fields, uses the specified method to determine
        /// whether it is scoped or not.
        /// </summary>

        private void SetScopeYesNoFieldDependants(string YesNoField, string xPathPrefix, bool yesIsNo, string[] xmlFields)
        {
            // Work out in scope or not                
            string getXmlFieldValue = string.Format("field[@name='{0}']/@value", YesNoField);
            // An unanswered question reads as false, so its dependants go out of scope unless
            // yesIsNo inverts the result.
            bool bResult = fafMgr.getNodeBool(false, getXmlFieldValue);
            if (yesIsNo)
            {
                bResult = !(bResult);
            }
            SetScopeDependants(bResult, xPathPrefix, xmlFields);
        }

        /// <summary>
        /// Set the scope regarding a true false value
        /// </summary>
        private void SetScopeDependants(bool bResult, string xPathPrefix, string[] xmlFields)
        {
            // Set scope of all fields
            string xPath;
            foreach (string xmlField in xmlFields)
            {
                // xPathPrefix lets the same field names be found under another node, such as one
                // applicant; an empty prefix means fields directly under the form data node.
                xPath = string.Format("{0}field[@name='{1}']", xPathPrefix, xmlField);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(xPath), bResult);
            }
        }

        /// <summary>
        /// Deals with tabs clicked in the tab strip at the top of the form
        /// </summary>
        private void tabManager_TabChanged(string tabName)
        {
            // Tab changes during loading are ignored, since the applicant data and scope are not
            // yet ready.
            if (m_loaded)
            {
                if ((tabName == "tab1stApp") || (tabName == "tab2ndApp"))
                {
                    // tab1stApp maps to index 0 and tab2ndApp to index 1, matching doAppClicked.
                    int index = (tabName == "tab1stApp") ? 0 : 1;
                    doAppClicked(index);
                    // update the scope based on the answers given
                    validationManager.onContextChange(mgrDictionary.getXmlManager("applicant").getNode("."));

                }
            }
        }

        /// <summary>
        /// Apply tab colouring to all tabs (only colours on completion)
        /// </summary>
        private void ApplyTabColouring()
        {
            // Context -1 means no single applicant, so every tab is validated and coloured.
            tabManager.displayValidationResults(m_config, fafMgr.getNode("."), -1, mgrDictionary.GetManagerDictionary());
        }

        /// <summary>
        /// Apply tab colouring to a specific tab
        /// </summary>
        private void ApplyTabColouring(string tabName)
        {
            ApplyTabColouring(tabName, 1);
        }

        /// <summary>
        /// Apply tab colouring to a specific tab, for a specific employment record
        /// </summary>

        private void ApplyTabColouring(string tabName, Int32 employmentRecord)
        {
            // Calls made before the form has loaded, or with no tab name, are ignored.
            if (!m_loaded || tabName == null)
            {
                // just ignore if they don't call from the form
                return;
            }

            // Tabs managed by their own view model colour themselves, so legacy colouring must not
            // overwrite them.
            if (LegacyTabHelpers.IsViewModelManagedTab(tabName))
            {
                // Willow 3 - VM's will manage their own tab validation
                return;
            }

            string tabNameForIdentification = string.Empty;
            // Both applicant tabs share one configuration entry, held under the first applicant
            // tab's name; the applicant is chosen later by index.
            if (tabName == "tab2ndApp")
            {
                // use the first app tab
                tabNameForIdentification = "tab1stApp";
            }
            else
            {
	            tabNameForIdentification = tabName;
            }

            Int32 context = -1;

            string pathToConfig = String.Format("//*[@name='{0}']", tabNameForIdentification);
            
            //get me the config for a tab
            XmlNode config = m_config.SelectSingleNode(pathToConfig);
            if(config==null)
            {
                Logging.Log.WarnFormat("Could find pathToConfig in ApplyTabColouring : {0}", 
                    pathToConfig);
                return;
            }
            string strDataPath = string.Empty;

            // get me the applicants, to determine the context
            XmlNodeList ancestors = config.SelectNodes("ancestor::*");
            foreach (XmlNode node in ancestors)
            {
                string path = "";
                if (node.Attributes["data_path"] != null)
                {
                    path = node.Attributes["data_path"].Value;
                }                

                if (path.Length > 0)
                {
                    strDataPath = string.Format("{0}/{1}", strDataPath, path);
                }
                // XPath indexes start at 1, so applicant tab 1 gives [1], tab 2 gives [2], and any
                // other tab uses the currently shown applicant, _whichApplicant + 1.
                if (path == "applicant_list/applicant")
                {
                    int index = 0;
                    if ((tabName == "tab1stApp" || tabName == "tab2ndApp"))
                    {
                        index = tabName == "tab1stApp" ? 1 : 2;                        
                    }
                    else
                        index = _whichApplicant + 1;

                    // The context stays the zero-based applicant index even when the tab name
                    // picks the applicant.
                    context = _whichApplicant;
                    strDataPath = string.Format("{0}[{1}]", strDataPath, index);
                }

            }


            // The employment record is passed through so tabs that repeat per employment validate
            // only the chosen record; the default is 1.
            bool complete = IsTabValid(strDataPath, config, context, employmentRecord);
            SetTabAppearance(tabName, complete);
        }

        /// <summary>
        /// ascertains that tab is completed correctly (and colours it)
        /// </summary>
        private bool IsTabValid(string xpathToData, XmlNode config, int context, int employmentRecord)
        {
            XmlNode nodeData = fafMgr.getNode(xpathToData);

            return tabManager.displayValidationResults(config, nodeData, context, -1, employmentRecord, new Hashtable());
        }

        /// <summary>
        /// sets the tab to green or not
        /// </summary>
        private void SetTabAppearance(string tabName, bool complete)
        {

            // Top strip tabs are TabLabel controls found by their control name; the others are
            // pages of the tab control, skipped when a view model manages them.
            if (mainTabs[tabName] != null)
            {
                //to allow users to map labels to control names we have given them the original control name to them 
                TabLabel tabLabel = (TabLabel)FormUtils.GetControl(Controls, tabName);

                tabLabel.TabCompleted = complete;
            }
            else if (LegacyTabHelpers.IsViewModelManagedTab(tabName) == false)
            {
                tabControl.AllTabPages[tabName].Completed = complete;
            }
        }


        /// <summary>
        /// For the Intermediary tab
        /// </summary>
        private void tabIntermediary_Clicked(object sender, System.EventArgs e)
        {
            if (tabManager != null)
            {
                tabManager.TabClicked(tabIntermediary);
            }
        }

        /// <summary>
        /// Handler for Applicant tab click
        /// </summary>
        private void tab1stApp_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked((TabLabel)sender);
        }

        /// <summary>
        /// Handler for Applicant tab click
        /// </summary>
        private void tab2ndApp_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked((TabLabel)sender);
        }

        /// <summary>
        /// Call if the applicant needs to change.
        /// </summary>
        /// <param name="index">application index 0 for first 1 for second</param>
        private void doAppClicked(int index)
        {
            switch (index)
            {
                // The copy button is hidden for the first applicant, as there is no other
                // applicant's address to copy from.
                case 0:
                    //set the current address copy button to hidden
                    currentAddressOptional.btnCopy.Visible = false;
                    break;
                case 1:
                    currentAddressOptional.btnCopy.Visible = true;
                    //apply the tab colouring if it hasn't happend as we are
                    //hiding the tabs
                    ApplyTabColouring("tabCurrentAddress");
                    break;
            }


            //Updated to use forename / surname rather than 1st middle surname as it was displaying NULL for a
            //person where 1st and middle line was not used even though both application surname and forname were filled in.
            string app1ForenameFieldXPath = "applicant_list/applicant[{0}]/field[@name = 'tbForenameApp2']";
            string app2SurnameFieldXPath = "applicant_list/applicant[{0}]/field[@name = 'tbSurnameApp2']";

            // XPath indexes are one-based, so the zero-based _whichApplicant is increased by 1.
            string firstname = fafMgr.getNodeString(app1ForenameFieldXPath, _whichApplicant + 1);
            string surname = fafMgr.getNodeString(app2SurnameFieldXPath, _whichApplicant + 1);

            SetApplicantHeaders(firstname, surname);

            // Calculate and display applicant age
            const string DateOfBirthFieldXPath = "applicant_list/applicant[{0}]/field[@name = 'dfDOBApp2']";
            DateTime DateOfBirth = fafMgr.getNodeDateTime(DateTime.MinValue, DateOfBirthFieldXPath, _whichApplicant + 1);
			
			
            // DateTime.MinValue is the default for a missing or unreadable date of birth; then
            // neither the shown age nor the stored age is changed.
            if (DateOfBirth != DateTime.MinValue)
            {
                string sAge = Utils.CalculateAge(DateOfBirth).ToString();

                // update the displayed age
                tabPersonalApp2UserControl.lblAgeTextApp2.Text = sAge;

                // update the underlying XML as well, for consistency...
				XmlNode nAge = fafMgr.getNode( String.Format("applicant_list/applicant[{0}]/field[@name='age']", _whichApplicant+1 ) );
                // The stored age is kept equal to the label so validation and saving see the same
                // value the user sees.
                nAge.InnerText = sAge;
            }

            // current, or previous address
            const string CurrentAddressFieldXPath = "applicant_list/applicant[{0}]/address_from_dip/field[@name = 'yesNoCurrentAddress']/@value";

            string answer = fafMgr.getNodeString(CurrentAddressFieldXPath, _whichApplicant + 1);
            // Answer "1" or an unanswered "{null}" means the stored address is current; the
            // optional tab and the moved-out date go out of scope, and any other answer treats it
            // as a previous address.
            if (answer == "1" || answer == "{null}") // current address
            {
                // The third argument is passed only where a tab is brought into or out of scope by
                // the applicant's own answer.
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], false, true);
                tabControl.AllTabPages["tabCurrentAddress"].Text = "current address";
                tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "current address";
                currentAddress.lblDateMovedOut.Visible = false;                                 // reset any current address settings
                validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, false);  // reset any current address settings
            }
            else // previous address
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabCurrentAddressOptional"], true, true);
                currentAddress.lblDateMovedOut.Visible = true;
                validationManager.ObsoleteSetFieldScope(currentAddress.dfDateMovedOut, true);
                // In the previous address case the copy button is shown only for the second
                // applicant, index 1.
                currentAddressOptional.btnCopy.Visible = _whichApplicant == 1 ? true : false;
                tabControl.AllTabPages["tabCurrentAddress"].Text = "prev add.";
                tabControl.AllTabPages["tabCurrentAddress"].ToolTipText = "previous address";

            }
            // FixXmlDefects runs on every applicant switch, after the current address tab scope is
            // set, so scope defaults for the stored answers are applied again to whichever
            // applicant is now shown.
            FixXmlDefects();
            // The personal details tab is selected last so the user lands on it after all scope
            // changes for the new applicant are done.
            tabControl.AllTabPages["tabPersonalApp2"].Selected = true;
        }

        /// <summary>
        /// Used to set the labels above the controls on the FAF form to say who they are and not just tab1 and tab2
        /// </summary>
        private void SetApplicantHeaders(object sender, EventArgs e)
        {
            // Used as a text changed handler, so the headings follow the name boxes as they are
            // typed.
            SetApplicantHeaders(tabPersonalApp2UserControl.tbForenameApp2.Text, tabPersonalApp2UserControl.tbSurnameApp2.Text);
        }

        /// <summary>
        /// Used to set the labels above the controls on the FAF form to say who they are and not just tab1 and tab2
        /// </summary>
        private void SetApplicantHeaders(string forename, string surname)
        {
            string dataString = "";
            // first set the personnel tab titles

            if (_whichApplicant == 0)
                dataString = "1ST APPLICANT";
            else
                dataString = "2ND APPLICANT";
            // if either name is empty then don't put the + between them
            if (forename == "" || forename == "{null}" || forename.Length < 2 ||
                surname == "" || surname == "{null}" || surname.Length < 2)
            {
                tabPersonalApp2UserControl.lblHeadingPersonal.Text = dataString + " - PERSONAL DETAILS";
                SetAddressHeaders(forename, surname);

            }
            else
            {
                tabPersonalApp2UserControl.lblHeadingPersonal.Text = forename + " " + surname + " - PERSONAL DETAILS";
                SetAddressHeaders(forename, surname);
            }

        }

        /// <summary>
        /// Used to set the labels above the address controls on the FAF form to say who they are and not just tab1 and tab2
        /// </summary>
        private void SetAddressHeaders(string forename, string surname)
        {

            // for the address tab set the headings, but if the current address radio button had the value 2 then set the headings the other way around
            const string yesNoCurrentAddressFieldXPath = "applicant_list/applicant[{0}]/address_from_dip/field[@name = 'yesNoCurrentAddress']/@value";

            string isPreviousAddress = fafMgr.getNodeString(yesNoCurrentAddressFieldXPath, _whichApplicant + 1);
            // Answer "2" means the first stored address is a previous one, so the two address
            // headings swap.
            if (isPreviousAddress == "2") // addresses are in the wrong order, so need to set current to previous
            {
                currentAddress.lblHeading.Text = forename + " " + surname + " - PREVIOUS ADDRESS";
                currentAddressOptional.lblHeading.Text = forename + " " + surname + " - CURRENT ADDRESS";
            }
            else
            { // addresses are in the correct order
                currentAddress.lblHeading.Text = forename + " " + surname + " - CURRENT ADDRESS";
                currentAddressOptional.lblHeading.Text = forename + " " + surname + " - PREVIOUS ADDRESS";
            }
        }

        /// <summary>
        /// Filter the loan purpose drop down box
        /// </summary>
        private void FilterLoanPurpose()
        {
            // Defaults to "1", the new loan filter, when neither option is chosen.
            string type = "1";
            if (tabIntIntroUserControl.newLoanOrRemortgage.NewLoanChecked)
            {
                type = "1";
            }
            else if (tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked)
            {
                type = "2";
            }

            // Get the loan purpose manager
            xmlManagerDictionary xmlManagerDictionary = xmlManagerDictionary.getXmlManagerDictionary();
            xmlFilteredListManager loanPurposeManager = (xmlFilteredListManager)xmlManagerDictionary.getXmlManager("loan_purpose");
            ((xmlDataManager)loanPurposeManager).setFilterContext(new string[] { "type", type, "totalLoan", tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text == String.Empty ? "0" : tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text, "outstandingMortgageBalance", this._frameworkModel.Mortgages[0].OutstandingMortgageBalance.GetValueOrDefault(-1).ToString() });
            loanPurposeManager.showData();
        }

        /// <summary>
        /// Handler for Financial Details tab click
        /// </summary>
        private void tabFinancialDetails_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabFinancialDetails);
            //#7010 - This is to calculate the monthly mortgage payment
            tbRetirementAgeApp1_TextChanged(tabAffordabilityUserControl.tbRetirementAgeApp1, EventArgs.Empty);
            tbRetirementAgeApp2_TextChanged(tabAffordabilityUserControl.tbRetirementAgeApp2, EventArgs.Empty);

            // For porting applications the stored monthly payment is passed to the validation
            // manager again so its dependants are re-evaluated.
            if (_frameworkModel.IsPorting == true)
            {
                XmlNode nodeIntroduction = fafMgr.getNode("field[@name='tbMonthlyMortgagePayment']");
                validationManager.formDataChange(nodeIntroduction);
            }
        }

        /// <summary>
        /// Handler for Mortgage Required tab click
        /// </summary>
        private void tabMortgageRequired_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabMortgageRequired);
            ShowSecuredAmountDisplayLabel();
            FilterLoanPurpose();

            // hide the previous mortgage declined tab if not answered yes
            if (tabMortgageUserControl.mortgageAdditional.yesNoAppDeclined.NoChecked
                || ((!tabMortgageUserControl.mortgageAdditional.yesNoAppDeclined.YesChecked) && (!tabMortgageUserControl.mortgageAdditional.yesNoAppDeclined.NoChecked)))
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabPreviousMortgageAppsDeclined"], false);
            }
            // hide the purchase tab if Remortgage is selected
            if (tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabSourceOfDeposit"], false);
            }

            // if not remortgage then hide the remortgage tab
            if (!tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabRemortgageDetails"], false);
            }

            // if not repayment/interest only on current mortgage then hide the repayment split tab
            if (tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.SelectedIndex > -1)
            {
                displayData displayData = tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.Items[tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.SelectedIndex] as displayData;
                if (displayData.ValueText != "3")
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabRepaymentSplit"], false);
                }
            }

            //Restore the correct index again
            XmlNode nPOL = fafMgr.getNode("field[@name='cmbPurposeOfLoan']");
            if (nPOL != null)
            {
                string POLValue = "";
                POLValue = XmlUtils.GetAttribute(nPOL, "value");

                tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedValue = POLValue;
            }

            

            //display validation results
            ApplyTabColouring("tabBankDetails");
            ApplyTabColouring("tabPreviousMortgageAppsDeclined");
            ApplyTabColouring("tabSourceOfDeposit");
            ApplyTabColouring("tabRemortgageDetails");
            ApplyTabColouring("tabRepaymentSplit");
            ApplyTabColouring("tabKFIOther");
        }

        /// <summary>
        /// Handler for Property Description tab click
        /// </summary>
        private void tabPropertyDescription_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabPropertyDescriptionMain);
            
            // if not flat then hide the flat details tab
            int propertyType = tabPropertyDescriptionUserControl.cmbPropertyType.SelectedIndex;
            // Types 2 and 4 keep the flat details tab in scope; with no type selected it is
            // hidden.
            displayData displayData = propertyType > -1 ? tabPropertyDescriptionUserControl.cmbPropertyType.Items[propertyType] as displayData : null;
            if (displayData == null || (displayData.ValueText != "2" && displayData.ValueText != "4")) 
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabFlatDetails"], false);
            }

            UpdateDirectValuationLogic();

            //display validation results
            ApplyTabColouring("tabFlatDetails");
            ApplyTabColouring("tabValuation");
        }

        /// <summary>
        /// Handler for Solicitor tab click
        /// </summary>
        private void tabSolicitor_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabSolicitorMain);
        }

        /// <summary>
        /// Handler for Payment tab click
        /// </summary>
        private void tabPayment_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabPayment);
            //make sure this is always visible (got scoped weirdly in the SIP)
            validationManager.setTabScope(tabControl.AllTabPages["tabKFIFees"], true, true);
            // if not a porting app then hide the porting fees tab
            if (_frameworkModel.IsPorting == true)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabPortingFees"], true, true);
                ApplyTabColouring("tabPortingFees");
            }
            else
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabPortingFees"], false);
            }

            if (!additionalBorrowingFee)
            {
                tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = false;
            }

            // A new loan never shows the additional borrowing fee label, whatever
            // additionalBorrowingFee says.
            if (tabIntIntroUserControl.newLoanOrRemortgage.NewLoanChecked == true)
            {
                tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = false;
            }

            // if not CLG(pseudo KFI) then hide the payment tab
            if (bShowPseudoKFI == true)
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabKFIPremiums"], true, true);
            }
            else
            {
                validationManager.setTabScope(tabControl.AllTabPages["tabKFIPremiums"], false);
            }

            // Fees to pay are recalculated each time the payment tab opens, after the fee tab
            // scope is set.
            RefreshFeesToPay();

            //display validation results
            ApplyTabColouring("tabKFIFees");
            ApplyTabColouring("tabKFIPremiums");

        }

        /// <summary>
        /// Handler for Direct Debit tab click
        /// </summary>
        private void tabDirectDebit_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabDirectDebit);
        }

        /// <summary>
        /// Handler for Confirmation tab click
        /// </summary>
        private void tabConfirmation_Clicked(object sender, System.EventArgs e)
        {
            tabManager.TabClicked(tabConfirmation);
            UpdateGuarantorTabScope();
        }

        private void UpdateGuarantorTabScope()
        {
            var guarantorCount = getGuarantorCount();
            // The guarantor tab is in scope only when at least one guarantor exists; zero hides
            // it.
            if (guarantorCount > 0)
            {
                //This one has to make guarantor visible.
                validationManager.setTabScope(tabControl.AllTabPages["tabGuarantor"], true, true);
            }
            else
            {
                // hide the guarantor tab
                validationManager.setTabScope(tabControl.AllTabPages["tabGuarantor"], false);
            }
        }

        /// <summary>
        /// Callback which is used to perform additional processing which is not possible with the configured 
        /// validation
        /// </summary>
        private void repaymentMethodChanged(XmlNode nodeData)
        {
            // If not loaded then return
            if (!m_loaded)
            {
                return;
            }

            // Repayment split scope only changes while the mortgage tab is shown; products and
            // colours are refreshed on every call.
            if (tabControl.SelectedTab != null && tabControl.SelectedTab.Name == "tabMortgage")
            {
                // These are additional display changes which supplement
                // the xml/configuration

                // Show/Hide the repayment split tab - indicates that this is a repayment split
                string attrib = XmlUtils.GetAttribute(nodeData, "ixvelor_id");
                // The ixvelor_id "3" matches the repayment split value tested on the mortgage tab.
                if (attrib == "3")
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabRepaymentSplit"], true, true);
                    ShowSecuredAmountDisplayLabel();
                }
                else
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabRepaymentSplit"], false);
                }
            }

            RefreshProducts();

            //Update cosmetics colours
            ApplyTabColouring("tabRepaymentSplit");
            ApplyTabColouring("tabProductSelection");
            Label lblPurposeOfLoanWarning = tabMortgageUserControl.mortgageRequired.lblPurposeOfLoanWarningControl;
            // The warning shows only for a joint application whose repayment method is capital and
            // interest or part and part; an unset method hides it.
            if (((IFAFDataModelBase)dataModel).Properties[0].MortgageDetails.RepaymentMethod.HasValue && (((IFAFDataModelBase)dataModel).Properties[0].MortgageDetails.RepaymentMethod.Value == DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.CapitalAndInterest || ((IFAFDataModelBase)dataModel).Properties[0].MortgageDetails.RepaymentMethod.Value == DorraBex.Offline.Forms.Shared.Model.RepaymentMethod.PartAndPart) && ((IFAFDataModelBase)dataModel).Applicants.IsJoint)
            {
                lblPurposeOfLoanWarning.Visible = true;
            }
            else
            {
                lblPurposeOfLoanWarning.Visible = false;
            }
        }
        #endregion
    }
}
