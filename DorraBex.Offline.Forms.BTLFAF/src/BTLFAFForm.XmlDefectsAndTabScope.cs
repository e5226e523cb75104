/*
 * Keeps the form's XML data, field scope and property tabs in line with the answers already stored
 * in it. FixXmlDefects reads yes/no, occupancy and property values through fafMgr and writes
 * in-scope flags through validationManager for both applicants and every property. It then
 * recolours the tabs, applies the declined-mortgage scope, records property and existing-BTL
 * counts, and marks a fixed set of fee fields out of scope. Other methods rebuild the property tab
 * strip, tooltips and section headings from m_propMgr's length and selected index, and refill the
 * intermediary and network combo boxes through a RouteFilter, keeping the saved route only if it
 * is still offered. Event handlers react to initialisation finishing, to the application context
 * changing, and to a Yes on the relative-occupancy question, which is reverted.
 */
#region

using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.BTLFAF;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Forms.Controls;
using DorraBex.Forms.Controls.Forms.BtlFaf;
using System.Xml;
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using static DorraBex.Offline.Forms.Shared.Utilities;

#endregion

namespace DorraBex.Offline.Forms.BTLFAF
{
    public partial class BTLFAFForm : Form, DorraBex.Offline.Forms.Shared.INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Index of the selected applicant, taken from the "applicant" XML manager. It returns 0
        /// (default int) when mgrDictionary is null or holds no such manager, so callers cannot
        /// tell a missing manager apart from a real index of 0.
        /// </summary>
        private int CurrentApplicantIndex
        {
            get
            {
                if (mgrDictionary != null && mgrDictionary.getXmlManager("applicant") != null)
                    return mgrDictionary.getXmlManager("applicant").selectedIndex;
                return default(int);
            }
        }

        /// <summary>
        /// Sets the related in scope field according to the value on the label.
        /// This one is to be used when dealing with more complex sets for fields
        /// For instance, labels that are not next to the field they relate to.
        /// </summary>
        /// <param name="label"></param>
        /// <param name="control"></param>
        /// <param name="inScope"></param>
        private void setFieldScope(Label label, Control control, bool inScope)
        {
            // Only the label's visibility changes here. The control itself, which may sit anywhere
            // on the form, is passed with the same flag to
            // validationManager.ObsoleteSetFieldScope.
            label.Visible = inScope;
            validationManager.ObsoleteSetFieldScope(control, inScope);
        }

        /// <summary>
        /// This is called when the application (as defined in the mainform application dropdown) has been
        /// changed. 
        /// </summary>
        /// <param name="nodeData"></param>
        private void appManager_contextChanged(XmlNode nodeData)
        {
            // Context changes that arrive before the form has finished loading are ignored, so
            // doAppClicked only runs once m_loaded is true.
            if (m_loaded)
                doAppClicked();
        }

        /// <summary>
        /// Runs when initialisation finishes. It records that fact, sets m_propMgr.selectedIndex to
        /// -1 so no property is selected, and only then refreshes the fees.
        /// </summary>
        private void BTLFAFForm_InitialisationComplete(object sender, EventArgs e)
        {
            initialisationComplete = true;
            m_propMgr.selectedIndex = -1;
            RefreshFees();
        }

        /// <summary>
        /// Refills the intermediary and network combo boxes for the current form and illustration
        /// type. It tries to restore the saved selections, writes the network back to the data only
        /// if the list still offers it, and finally filters the nature-of-advice choices by the
        /// route actually selected.
        /// </summary>
        private void FilterRoutes()
        {
            if (m_RouteFilter == null)
                m_RouteFilter = new RouteFilter();

            // Both saved ids are read before GetIntermediaries and GetRoutes repopulate the
            // combos, because those are the values to restore into the new lists.
            string intermediaryId = fafMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
            string networkId = fafMgr.getNode("field[@name='cboNetwork']/@value").InnerText;
            m_RouteFilter.GetIntermediaries(this.tabIntIntroUserControl.cboIntermediary, this.FormType, this.IllustrationType);
            SetSelectedValueOnComboBox(this.tabIntIntroUserControl.cboIntermediary, intermediaryId);
            // The routes are filtered by the intermediary the combo actually shows after the
            // restore, which is not necessarily the saved id.
            string intermediaryIdSelected = GetValueFromListControl(this.tabIntIntroUserControl.cboIntermediary);
            m_RouteFilter.GetRoutes(this.tabIntIntroUserControl.cboNetwork, this.FormType, this.IllustrationType, intermediaryIdSelected);
            SetSelectedValueOnComboBox(this.tabIntIntroUserControl.cboNetwork, networkId);
            string routeSelected = GetValueFromListControl(this.tabIntIntroUserControl.cboNetwork);

            // When no intermediary is saved, the route node is left as it is and no warning is
            // shown. FilterNatureOfAdvice still runs below.
            if (!xmlData.IsNullOrEmpty(intermediaryId))
            {
                // The saved network is kept only when the combo accepted it. For example, if the
                // saved network is "N1" but the refilled list no longer contains it, routeSelected
                // differs from "N1" and the route node is cleared to an empty string.
                if (networkId == routeSelected)
                    SetRouteNode(routeSelected);
                else
                    SetRouteNode(string.Empty);

                if (this.tabIntIntroUserControl.cboIntermediary.Items.Count == 1 && this.tabIntIntroUserControl.cboNetwork.Items.Count == 1)
                {
                    // The FSA doesnt allow any routes.
                    ReferenceDataManager referenceDataManager = ReferenceDataManager.GetReferenceDataManager();
                    XmlNode warningMessageNode = referenceDataManager.GetData(
                        "fsa_permissions/warning_messages/message[@ixvelor_id='FSA_NO_ROUTES_EXIST']");
                    // Fallback text, used when the reference data has no message with this id.
                    string warningMessageString = "Warning message not found. Please contact DorraBex.";
                    if (warningMessageNode != null)
                        warningMessageString = warningMessageNode.InnerText;
					// The warning only informs the user; the route node has already been written
					// above.
					BriterioMessageBox.Show(warningMessageString, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Runs on every call, whether or not an intermediary was saved, using the route the
            // network combo ends up showing.
            FilterNatureOfAdvice(routeSelected);
        }

        /// <summary>
        /// Writes routeId into the value attribute of the cboNetwork field and passes that field
        /// node to validationManager.formDataChange, so later validation sees the new value. It
        /// does nothing when fafMgr is null. The field node must exist, otherwise the attribute
        /// lookup throws and the exception reaches the caller.
        /// </summary>
        private void SetRouteNode(string routeId)
        {
            if (fafMgr == null) { return; }
            try
            {
                XmlNode routerNode = fafMgr.getNode("field[@name='cboNetwork']");
                routerNode.Attributes.GetNamedItem("value").InnerText = routeId;
                validationManager.formDataChange(routerNode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rejects a Yes answer on the relative-occupancy question. While m_propMgr.JobInProgress
        /// is true no message is shown, but the reversal still happens in every case.
        /// </summary>
        private void YesNoRelativeOccupyOnChanging(object sender, YesNoEventArgs handledEventArgs)
        {
            if (this.tabPropertyDescriptionUserControl.yesNoRelativeOccupy.YesChecked)
            {
                if (m_propMgr.JobInProgress == false)
                    BriterioMessageBox.Show("BTL mortgages are not available when the property is to be occupied by the " +
                                 "applicant or a related person. If appropriate please complete a Residential mortgage application.",
                                 "BRITERIO Lending Policy Warning",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);

                //revert change
                dataModel.Properties[currentProperty].RelativeToOccupy = false;
                // The model value is reset first and the event is reported as handled. Then
                // formDataChange is raised on the field node, so validation runs on the reverted
                // value and not on the Yes that was clicked.
                handledEventArgs.Handled = true;
                validationManager.formDataChange(fafMgr.getNode("field[@name='yesNoRelativeOccupy']"));
            }
        }

        /// <summary>
        /// Lays out property tabs 2 to m_propMgr.length, sizes the tab scroll bar and the tab
        /// panel, and then refreshes the per-property controls. It does nothing until the form has
        /// loaded.
        /// </summary>
        private void RefreshPropertyTabs()
        {
            if (!m_loaded) return;

            // The loop starts at 2 because tab 1 is always present. Each tab i is placed right
            // after tab i-1, and even-numbered tabs are shown as half tabs beneath it. For example,
            // with 5 properties, tabs 2 and 4 are half tabs and tabs 3 and 5 are full tabs.
            for (int i = 2; i <= m_propMgr.length; i++)
            {
                bool show = (i % 2) == 0;
                // Tab i is placed at the index of tab i-1 plus one. The tabs must therefore be
                // handled in ascending order, so that each predecessor already has its final
                // index.
                TabLabel tabPrev = GetPropertyTab(i);
                TabLabel tabLeft = GetPropertyTab(i - 1);
                tabManager.ShowMainTab(tabPrev, tabLeft.Index + 1, show);
            }

            // Integer division sets the scroll range. With 5 properties the maximum is 5/2-1 = 1;
            // with 6 it is 2. With 4 or fewer properties the bar is hidden and its maximum is 0.
            if (m_propMgr.length > 4)
            {
                mainTabScrollBar.Maximum = (m_propMgr.length / 2) - 1;
                mainTabScrollBar.Enabled = true;
                mainTabScrollBar.Visible = true;
            }
            else
            {
                mainTabScrollBar.Maximum = 0;
                mainTabScrollBar.Enabled = false;
                mainTabScrollBar.Visible = false;
            }

            int iPropertyPage = m_propMgr.length / 2;
            // The panel width is taken from the tab manager after every tab has been shown or
            // hidden, so this line must follow the loop.
            this.pnlMainTabs.Width = this.tabManager.GetTotalTabMenuWidth();
            RefreshPropertyControls();
        }

        /// <summary>
        /// The first tab's text is always reset to "property 1". The delete button is visible only
        /// when more than one property exists, so the last remaining property cannot be deleted
        /// through it.
        /// </summary>
        private void RefreshPropertyControls()
        {
            GetPropertyTab(1).TabText = "property 1";
            this.tabMortgageUserControl.btnDeleteProp.Visible = (m_propMgr.length > 1);

            RefreshTabToolTips();
        }

        /// <summary>
        /// Gives each property tab an address tooltip and prefixes the section headings with the
        /// number and address of the selected property. Tab i+1 is paired with the i-th Property
        /// node, so the number of tabs has to match the number of Property nodes in Property_list.
        /// </summary>
        private void RefreshTabToolTips()
        {
            XmlNodeList nodes = fafMgr.getNode("Property_list").SelectNodes("Property");
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each ", " separator in the heading becomes a line break, so every address part
                // of the tooltip sits on its own line.
                GetPropertyTab(i + 1).ToolTip = GetPropertyHeading(nodes[i]).Replace(", ", "\n\r");
            }

            // Example: selectedIndex 0 with heading "Rose Cottage, High Street" gives "PROPERTY 1
            // - Rose Cottage, High Street - MORTGAGE REQUIRED". With an empty heading the extra "
            // - " is skipped, giving "PROPERTY 1 - MORTGAGE REQUIRED".
            int propertyNum = m_propMgr.selectedIndex + 1; //so that the propertyNum is 1 based instead of 0 based
            string propertyHeading = GetPropertyHeading(m_propMgr.getNode("."));
            if (propertyHeading.Length > 0)
                propertyHeading += " - ";
            string titlePrefix = "PROPERTY " + propertyNum.ToString() + " - " + propertyHeading;
            this.tabMortgageUserControl.lblHeadingMortgage.Text = titlePrefix + "MORTGAGE REQUIRED";
            this.tabProductSelectionUserControl.lblMortgageProductSelection.Text = titlePrefix + "PRODUCT SELECTION";
            tabSourceOfDepositUserControl.lblHeadingDeposit.Text = titlePrefix + "SOURCE OF DEPOSIT";
            this.tabPropertyUserControl.lblHeadingPropertyDetails.Text = titlePrefix + "PROPERTY TO BE MORTGAGED";
            this.tabPropertyDescriptionUserControl.lblHeadingPropertyDescription.Text = titlePrefix + "PROPERTY DESCRIPTION";
            this.natureOfAdvice.Title = titlePrefix + "NATURE OF ADVICE";
            this.tabRemortgageDetailsUserControl.lblHeadingRemortgageDetails.Text = titlePrefix + "REMORTGAGE DETAILS";
            this.tabSourceOfDepositUserControl.lblHeadingDeposit.Text = titlePrefix + "SOURCE OF DEPOSIT";
            this.tabRepaymentSplitUserControl.lblHeadingRepaymentSplit.Text = titlePrefix + "REPAYMENT SPLIT";
            this.tabFlatDetailsUserControl.lblHeadingFlatDetails.Text = titlePrefix + "FLAT / MAISONETTE DETAILS";
            this.tabValuationUserControl.lblHeadingValuation.Text = titlePrefix + "VALUATION OF PROPERTY";
            this.tabSolicitorUserControl.lblSolicitorDetails.Text = titlePrefix + "SOLICITOR DETAILS";
            this.tabKFIFeesUserControl.lblFeesHeading.Text = titlePrefix + "MORTGAGE FEES";
            this.tabLettingUserControl.lblHeadingLetting.Text = titlePrefix + "LETTING DETAILS";
            this.propertyTenureCharges.Title = titlePrefix + "PROPERTY TENURE CHARGES";

        }

        /// <summary>
        /// Joins house name, floor, house number and street with ", ", skipping empty parts. All
        /// four field nodes must exist under propertyNode; a missing one makes InnerText throw.
        /// </summary>
        private string GetPropertyHeading(XmlNode propertyNode)
        {
            string houseName = propertyNode.SelectSingleNode("field[@name='tbHouseName']").InnerText;
            string floorName = propertyNode.SelectSingleNode("field[@name='tbFlatFloorNumber']").InnerText;
            string houseNumber = propertyNode.SelectSingleNode("field[@name='tbHouseNumber']").InnerText;
            string street = propertyNode.SelectSingleNode("field[@name='tbStreet']").InnerText;
            string heading = String.Format("{0}{1}{2}{3}",
                                                          xmlData.IsNullOrEmpty(houseName) ? "" : houseName + ", ",
                                                          xmlData.IsNullOrEmpty(floorName) ? "" : floorName + ", ",
                                                          xmlData.IsNullOrEmpty(houseNumber) ? "" : houseNumber + ", ",
                                                          xmlData.IsNullOrEmpty(street) ? "" : street);
            // Removes the separator left after the last non-empty part. For example, floor "2" and
            // number "14" with no street give "2, 14, ", which becomes "2, 14". Any trailing
            // commas or spaces inside the street text are removed too.
            heading = heading.TrimEnd(new char[] { ',', ' ' });
            return heading;
        }

        /// <summary>
        /// Fix a series of issues that lie within the xml file.
        /// </summary>
        private void FixXmlDefects()
        {
            string sBtlCoApplicationPath = "field[@name='grpbxJointApplication.yesNoJointApplication']/@value";
            // The {0} placeholders are filled with the applicant number 1 or 2, which becomes the
            // 1-based XPath position in applicant_list.
            string sYesNoCurrentAddressPath = "applicant_list/applicant[{0}]/address_from_dip/field[@name='yesNoCurrentAddress']/@value";
            string sApplNatureOfOccupancyPath = "applicant_list/applicant[{0}]/address_from_dip/field[@name='cmbNatureOfOccupancy']/@value";
            string sOptNatureOfOccupancyPath = "applicant_list/applicant[{0}]/current_address_optional/field[@name='cmbNatureOfOccupancyOptional']/@value";
            string sPreviousOtherNamePath = "applicant_list/applicant[{0}]/field[@name='yesNoPreviousOtherName2']/@value";
            // Defaults apply when a value is absent. A missing joint answer counts as a single
            // application. A missing current-address answer counts as Yes, which keeps the
            // optional current address out of scope.
            bool bJointApplication = fafMgr.getNodeBool(false, sBtlCoApplicationPath);
            bool bYesNoCurrentAddressApp1 = fafMgr.getNodeBool(true, sYesNoCurrentAddressPath, 1);
            bool bYesNoCurrentAddressApp2 = fafMgr.getNodeBool(true, sYesNoCurrentAddressPath, 2);
            // The optional current address block and its fields are in scope only when the
            // applicant did not confirm the DIP address as current. The same flag governs
            // dfDateMovedOut below.
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.postcode1']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbCounty']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbTown']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbDistrict']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbStreet']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbHouseNumber']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbFlatFloorNumber']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='addressCurrentOptional.tbHouseName']"), !bYesNoCurrentAddressApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/current_address_optional/field[@name='cmbNatureOfOccupancyOptional']"), !bYesNoCurrentAddressApp1);

            // Every PrevAdd entry of applicant 1's second previous-address list is put in scope,
            // whatever the answers. This list node is not checked for null, so applicant 1 must
            // have a PrevAdd2_list node.
            XmlNode prvAdd2ListApp1 = fafMgr.getNode("applicant_list/applicant[1]/PrevAdd2_list");
            foreach (XmlNode transf_Prev_Add2 in prvAdd2ListApp1.SelectNodes("PrevAdd"))
            {
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbHouseNamePrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbFlatFloorNumberPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbHouseNumberPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbStreetPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbTownPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbDistrictPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbCountyPrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='postcodePrev2']"), true);
                validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='dfDateMovedPrev2']"), true);
            }

            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/address_from_dip/field[@name='dfDateMovedOut']"), !bYesNoCurrentAddressApp1);

            // In a joint application, applicant 2's addresses get the same treatment, driven by
            // applicant 2's own current-address answer.
            if (bJointApplication)
            {
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.postcode1']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbCounty']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbTown']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbDistrict']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbStreet']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbHouseNumber']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbFlatFloorNumber']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='addressCurrentOptional.tbHouseName']"), !bYesNoCurrentAddressApp2);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional/field[@name='dfDateMovedInOptional']"), !bYesNoCurrentAddressApp2);

                XmlNode app2Node = fafMgr.getNode("applicant_list/applicant[2]");
                // Applicant 2's second previous-address list is optional; it is processed only
                // when present.
                if (app2Node.SelectSingleNode("PrevAdd2_list") != null)
                {
                    XmlNode prvAdd2ListApp2 = fafMgr.getNode("applicant_list/applicant[2]/PrevAdd2_list");
                    foreach (XmlNode transf_Prev_Add2 in prvAdd2ListApp2.SelectNodes("PrevAdd"))
                    {
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbHouseNamePrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbFlatFloorNumberPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbHouseNumberPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbStreetPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbTownPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbDistrictPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='tbCountyPrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='postcodePrev2']"), true);
                        validationManager.ObsoleteSetInScopeAttribute(transf_Prev_Add2.SelectSingleNode("field[@name='dfDateMovedPrev2']"), true);
                    }
                }

                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/address_from_dip/field[@name='dfDateMovedOut']"), !bYesNoCurrentAddressApp2);
            }
            else
            {
                // In a single application the whole applicant 2 node, its optional address and its
                // date moved out are marked out of scope.
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]"), false);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/current_address_optional"), false);
                validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/address_from_dip/field[@name='dfDateMovedOut']"), false);
            }

            // The nature of occupancy comes from the DIP address while the applicant still lives
            // there, otherwise from the optional current address. Both applicants are processed
            // even when the application is not joint; the joint flag is passed on so the callee
            // can decide the tenancy checkbox scope.
            string sNatureOfOccupancyApp1 = bYesNoCurrentAddressApp1 ? fafMgr.getNodeString(sApplNatureOfOccupancyPath, 1) : fafMgr.getNodeString(sOptNatureOfOccupancyPath, 1);
            SetNatureOfOccupancyTabScope(sNatureOfOccupancyApp1, 1, bJointApplication);

            string sNatureOfOccupancyApp2 = bYesNoCurrentAddressApp2 ? fafMgr.getNodeString(sApplNatureOfOccupancyPath, 2) : fafMgr.getNodeString(sOptNatureOfOccupancyPath, 2);
            SetNatureOfOccupancyTabScope(sNatureOfOccupancyApp2, 2, bJointApplication);

            // Alternate-name fields default to out of scope when the previous-other-name answer is
            // missing.
            bool bDoAlternateSurnameExistApp1 = fafMgr.getNodeBool(false, sPreviousOtherNamePath, 1);
            bool bDoAlternateSurnameExistApp2 = fafMgr.getNodeBool(false, sPreviousOtherNamePath, 2);

            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.cmbOtherTitleApp2']"), bDoAlternateSurnameExistApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.tbOtherSurnameApp2']"), bDoAlternateSurnameExistApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[1]/field[@name='pnlOtherName2.tbOtherForenameApp2']"), bDoAlternateSurnameExistApp1);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.cmbOtherTitleApp2']"), bDoAlternateSurnameExistApp2);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.tbOtherSurnameApp2']"), bDoAlternateSurnameExistApp2);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("applicant_list/applicant[2]/field[@name='pnlOtherName2.tbOtherForenameApp2']"), bDoAlternateSurnameExistApp2);

            // Per-property scope. Each Property node needs an integer id attribute, since
            // Int32.Parse throws otherwise, and it needs the newLoanOrRemortgageBtl,
            // cmbPropertyType and yesNoPropertyOverAdjacentBusines value nodes.
            foreach (XmlNode xmlProperty in fafMgr.getNode("Property_list").SelectNodes("Property"))
            {
                string sNewLoanOrRemortgageBtl = xmlProperty.SelectSingleNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText;
                // A value of "2" sets isRemortgage. That flag brings the free legal service, loan
                // start date and original purchase price fields into scope.
                bool isRemortgage = sNewLoanOrRemortgageBtl == "2";
                int iPropertyId = Int32.Parse(xmlProperty.Attributes["id"].Value);

                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='ynFreeLegalService']"), isRemortgage);
                // The payment-method fields follow bShowPseudoKFI here. The block at the end of
                // this method can overwrite them.
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_arrange']"), this.bShowPseudoKFI);
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_application']"), this.bShowPseudoKFI);
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_valuation']"), this.bShowPseudoKFI);
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='dfDateLoanStarted']"), isRemortgage);
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='tbOriginalPurchasePrice']"), isRemortgage);

                string sPropertyType = xmlProperty.SelectSingleNode("field[@name='cmbPropertyType']/@value").InnerText;
                bool isPropertyTypeProject = sPropertyType == "2";
                validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='convertedOrPurposeBuilt']"), isPropertyTypeProject);

                // Only the property with id 1 controls the source-of-deposit tab. This method can
                // only turn that tab out of scope; it never turns it back on.
                if (isRemortgage && iPropertyId == 1)
                {
                    validationManager.setTabScope(tabControl.AllTabPages["tabSourceOfDeposit"], false);
                }

                XmlNode node = xmlProperty.SelectSingleNode("field[@name='yesNoPropertyOverAdjacentBusines']/@value");
                // The adjacent-business details field is in scope only when the answer is "1".
                bool bAdjacentBusiness = node.InnerText == "1";
                XmlNode tbPropertyOverAdjacentBusinesDetailsNode = xmlProperty.SelectSingleNode("field[@name='tbPropertyOverAdjacentBusinesDetails']");
                validationManager.ObsoleteSetInScopeAttribute(tbPropertyOverAdjacentBusinesDetailsNode, bAdjacentBusiness);

                // ynAppointSolicitor is optional in the data. When it exists it is always set out
                // of scope.
                XmlNode ynAppointSolicitorNode = xmlProperty.SelectSingleNode("field[@name='ynAppointSolicitor']");
                if (ynAppointSolicitorNode != null)
                {
                    validationManager.ObsoleteSetInScopeAttribute(ynAppointSolicitorNode, false);
                }
            }

            // When bShowPseudoKFI is false, every property's advice, fee and payment fields are
            // forced into scope. This runs after the loop above, so for the three paymentMethod
            // fields these true values replace the false written there.
            if (!bShowPseudoKFI)
            {
                foreach (XmlNode xmlProperty in fafMgr.getNode("Property_list").SelectNodes("Property"))
                {
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='cboNatureOfAdvice']"), true);
                    // cboExecutionOnly is brought into scope only when the advice value equals
                    // NatureOfAdvice.ExecutionOnly. It is never set out of scope here.
                    if (xmlProperty.SelectSingleNode("field[@name='cboNatureOfAdvice']/@value").Value == DorraBex.Forms.Controls.Summary.NatureOfAdvice.ExecutionOnly)
                    {
                        validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='cboExecutionOnly']"), true);
                    }
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.txtValuationFee']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.txtApplicationFee']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.txtArrangementFee']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_arrange']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_application']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='grpPaymentMethod.paymentMethod_valuation']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtPaymentProtection']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtBrokersFees']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtProcurationFee']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtBrokerFeeRefund']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtAnnualBuildings']"), true);
                    validationManager.ObsoleteSetInScopeAttribute(xmlProperty.SelectSingleNode("field[@name='txtAnnualContents']"), true);
                }
            }

            // Called only after all scope flags above have been written, with the whole data node.
            ApplyTabColouring();

            //Disable other tabs if property/mortgage declined
            //(required to be done separately as the control may be hidden by this stage)
            SetExistingMortgageDeclinedScope();

            // Uses the property currently selected in m_propMgr, not the Property_list loop. Both
            // the label and the mortgage tab's free-legal-service control follow whether that
            // property is a remortgage.
            bool isRemortgageOnCurrentProperty = m_propMgr.getNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText == "2";
            tabMortgageUserControl.lblFreeLegalServiceBtl.Visible = isRemortgageOnCurrentProperty;
            validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.ynFreeLegalServiceBtl, isRemortgageOnCurrentProperty);

            // Writes the count fields into the data. ExistingBtlCount counts entries whose
            // tbNRAccountNumber has no in_scope attribute or in_scope='1'. For example, three
            // entries with one marked in_scope='0' give "2".
            fafMgr.getNode("field[@name='PropertyCount']").InnerText = m_propMgr.length.ToString();
            fafMgr.getNode("field[@name='ExistingBtlCount']").InnerText = fafManager.getDataNode(".").SelectNodes("ExistingBtl_list/ExistingBtl/field[@name = 'tbNRAccountNumber' and (not(@in_scope) or @in_scope='1')]").Count.ToString();

            // The fee total fields are always put in scope.
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesToPay']"), true);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesCollected']"), true);
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode("field[@name='txtFeesOverrideCode']"), true);

            // output nodes removal
            RemoveRedundantNode("cmbFeePaymentMethod");
            // Each name must match a field directly under the root data element; names that are
            // not found are skipped.
            RemoveRedundantNode("tbFeeCreditCardNum");
            RemoveRedundantNode("tbFeeIssueNum");

            // fee card
            RemoveRedundantNode("myStartDate");
            RemoveRedundantNode("myEndDate");
            RemoveRedundantNode("tbFeeCardHolderName");
            RemoveRedundantNode("ynFeeAuthoriseDebit");
        }

        /// <summary>Removes the specified node (simple field only!)</summary>
        /// <param name="fieldName">Name of the field.</param>
        private void RemoveRedundantNode(string fieldName)
        {
            XmlNode dataNode = fafMgr.getNode(".");
            // The leading "/" makes the XPath start from the document root rather than from
            // dataNode. Only field elements directly under a root element named data can match.
            XmlNode node = dataNode.SelectSingleNode(String.Format("/data/field[@name='{0}']", fieldName));
            if(node == null)
            {
                return;
            }

            validationManager.ObsoleteSetInScopeAttribute(node, false);
        }
        /// <summary>
        /// Sets the natures of occupancy tab scope.
        /// </summary>
        /// <param name="natureOfOccupancy">The nature of occupancy.</param>
        /// <param name="applicant">The applicant.</param>
        /// <param name="jointApplication">if set to <c>true</c> [joint application].</param>
        private void SetNatureOfOccupancyTabScope(string natureOfOccupancy, int applicant, bool jointApplication)
        {
            var isRenting = natureOfOccupancy == "1";
            var isMortgaged = natureOfOccupancy == "2";
            var isOtherPermission = natureOfOccupancy == "3";
            var isLandlordRequired = isMortgaged || isOtherPermission;

            if (isLandlordRequired && jointApplication && applicant == 2)
            {
                string app1AddressNOA = string.Empty;
                // Applicant 1's occupancy is taken from the DIP address when that applicant's
                // yesNoCurrentAddress value is "1", otherwise from the optional current address.
                if (fafMgr.getNodeString("applicant_list/applicant[1]/address_from_dip/field[@name='yesNoCurrentAddress']/@value") == "1")
                {
                    app1AddressNOA =
                        fafMgr.getNodeString("applicant_list/applicant[1]/address_from_dip/field[@name = 'cmbNatureOfOccupancy']/@value");
                }
                else
                {
                    app1AddressNOA =
                        fafMgr.getNodeString("applicant_list/applicant[1]/current_address_optional/field[@name='cmbNatureOfOccupancyOptional']/@value");
                }

                // Example: applicant 2 has "3", applicant 1 has "2" and applicant 1's tenancy
                // value is "3". isLandlordRequired becomes false, so every landlord field of
                // applicant 2 below, and its tenancy checkbox, are set out of scope.
                if (app1AddressNOA == "2" || app1AddressNOA == "3")
                {
                    var tenancyType = fafMgr.getNodeString("applicant_list/applicant[1]/field[@name = 'app1OrApp2CheckboxesTenancy']");
                    if (tenancyType == "3")
                    {
                        isLandlordRequired = false;
                    }
                }
            }

            // The tenancy checkbox needs both a landlord and a joint application. The landlord
            // name and address fields follow isLandlordRequired alone.
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='app1OrApp2CheckboxesTenancy']", applicant)), isLandlordRequired & jointApplication);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbLandlordName']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbHouseNameLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbFlatFloorNumberLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbHouseNumberLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbStreetLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbDistrictLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbTownLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbCountyLandlord']", applicant)), isLandlordRequired);
            this.validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='postcodeLandlord']", applicant)), isLandlordRequired);
        }

        /// <summary>
        /// Applies the tab colouring.
        /// </summary>
        private void ApplyTabColouring()
        {
            tabManager.displayValidationResults(m_config, fafMgr.getNode("."), -1, mgrDictionary.GetManagerDictionary());
        }
    }
}
