/*
 * Handles the mortgage, product, intermediary and route, valuation, solicitor, declaration and
 * summary parts of the FAF form. It keeps three copies of state in step: the controls on the tab
 * user controls, the XML field nodes reached through fafMgr, and the framework model in
 * _frameworkModel. Most handlers read a control, write the matching field node or attribute, then
 * call validationManager.formDataChange or ObsoleteSetFieldScope so validation follows the change.
 * Many handlers return early until m_loaded is set. Route and product handlers also stand back
 * while m_RouteFilter.IsBinding, inProductChange or _disableProductComboEvents is set, so
 * refilling a combo in code does not re-enter them. An intermediary change rebinds the routes, and
 * a route change reapplies the product filter, valuation logic and nature-of-advice filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.DataModel.ValidationRules;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Model;
using DorraBex.Offline.Documents;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using xmlData = DorraBex.Shared.Utilities.xmlData;
using ListItem = DorraBex.Offline.Forms.Shared.ListItem;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.FAF
{
    /// <summary>
    /// Form that allows the users to complete an FAF.
    /// </summary>
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Check whether applicant's age plus loan term exceeds provided 'retirement age'
        /// </summary>
        /// <param name="retirementAgeTextBox">the 'retirement age' field for the applicant</param>
        /// <param name="applicantIndex">The index of the applicant being checked.</param>
        /// <param name="retirementPlanAppTextBox">'Retirement plan' field for the applicant - set to 'inScope' based on the result of the check</param>
        /// <param name="retiredPlansAppLabel">The associated label showing more information.</param>
        private void CheckRetirementAge(TextBox retirementAgeTextBox, string applicantIndex,
            TextBox retirementPlanAppTextBox, Label retiredPlansAppLabel)
        {
            // isInScope starts false, so if the retirement age or the date of birth fails to
            // parse, the retirement plan field stays out of scope and the label stays hidden.
            var isInScope = false;
            int retirementAge;
            if (Utils.ConvertToInt(retirementAgeTextBox.Text, 0, out retirementAge))
            {
                DateTime dob;
                // applicantIndex is put straight into an XPath predicate, so it is a 1-based
                // position in applicant_list. The same string also forms the Default field name
                // below.
                var strdob = fafMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='dfDOBApp2']", applicantIndex)).InnerText;
                if (Utils.ConvertToDate(strdob, out dob))
                {
                    var age = Utils.CalculateAge(dob);
                    // The secured term is added to the age in whole years. For example, age 45
                    // plus a 25-year term gives 70 at the end of the term.
                    var repaymentTerm = fafMgr.getNodeInt(0, "field[@name='tbSecuredTerm']");
                    var ageAtRepayment = age + repaymentTerm;
                    // The check is in scope when the age at the end of the term passes the stated
                    // retirement age (70 > 67), or when it falls within the two policy limits
                    // inclusive. The second case applies even if it does not pass the stated
                    // retirement age.
                    if ((ageAtRepayment > retirementAge)
                    || ((ageAtRepayment >= Constants.Policy.MaxAgeForEmployedIncome) && (ageAtRepayment <= Constants.Policy.MaxAgeAtTermForAdditionalBorrowing)))
                    {
                        isInScope = true;
                    }
                }
            }
            // The retirement plan box and the applicant's Default field node get opposite scope,
            // so only one of the two is validated at a time.
            validationManager.ObsoleteSetFieldScope(retirementPlanAppTextBox, isInScope);
            // The text is set on every call, and only its visibility follows the result.
            retiredPlansAppLabel.Text = "Please note: Applicant is lending into retirement please refer to our lending criteria for further information. If the applicant is planning to retire in less than 10 years (or is less than 10 years away from the age of 67) we will assess affordability for this case on the lower of the current salary or retirement income. Please confirm how the applicant intends to pay past retirement.";
            retiredPlansAppLabel.Visible = isInScope;
            validationManager.ObsoleteSetInScopeAttribute(fafMgr.getNode(string.Format("field[@name='tbRetirementPlanApp{0}Default']", applicantIndex)), !isInScope);
        }

        /// <summary>
        /// The add and pre-delete handlers mirror the deposit list into the first mortgage's
        /// Deposits collection, so the items must stay in the same order in both places.
        /// </summary>
        private void oneOfXItemsDeposit_AddNewItem(int currentItem)
        {
            SyncFrameworkModelDepositAdd();
        }

        private void OneOfXItemsDeposit_PreDeleteItem(int currentItem)
        {
            // This runs before the UI item is removed, so currentItem still points at the deposit
            // that is about to go.
            SyncFrameworkModelDepositDelete(currentItem);
        }

        /// <summary>
        /// Manually create a matching item in the framework model
        /// </summary>
        private void SyncFrameworkModelDepositAdd()
        {
            // Only Mortgages[0] is touched, so the framework model must already hold at least one
            // mortgage.
            var mortgage = _frameworkModel.Mortgages[0];
            mortgage.Deposits.Add();
        }

        /// <summary>
        /// Manually remove the matching item from the framework model
        /// </summary>
        private void SyncFrameworkModelDepositDelete(int itemIndex)
        {
            var mortgage = _frameworkModel.Mortgages[0];
            // The deposit is found by the same position as the UI item. For example, deleting the
            // second deposit row removes Deposits[1].
            var deposit = mortgage.Deposits[itemIndex];
            mortgage.Deposits.Remove(deposit);
        }

        private void SetNRSolicitor(bool useNRSolicitor)
        {
            // If the field node is absent, neither the XML nor the controls are changed.
            XmlNode nrSol = fafMgr.getNode("field[@name='yesNoUseNRSolicitor']");

            if (nrSol != null)
            {
                //Setting the visible field values manually is required as they do not change the data properly.
                //Setting their respective values on the forms framework node.
                string nrYN = useNRSolicitor == true ? "1" : "2";
                // The XML value is "1" for yes and "2" for no. It is written directly because
                // setting the controls alone does not update the data.
                nrSol.Attributes.GetNamedItem("value").Value = nrYN;
                tabSolicitorUserControl.yesNoUseNRSolicitor.YesChecked = useNRSolicitor;
                tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked = !useNRSolicitor;
                // When the NR solicitor is forced on, the yes/no control is locked. Passing false
                // unlocks it again.
                tabSolicitorUserControl.yesNoUseNRSolicitor.Enabled = !useNRSolicitor;
                // The tab colouring is applied again because the field changed outside the usual
                // validation path.
                ApplyTabColouring("tabSolicitor");
            }
        }

        private void yesNoDeclaration_CheckedChanged(object sender, EventArgs e)
        {
            // The declaration answer is validated as soon as its checked state changes, rather
            // than waiting for focus to leave.
            FormUtils.InvokeValidated(tabDeclarationUserControl.yesNoDeclaration);
        }

        private void cboIntermediary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is ignored during load and while the route filter rebinds the combos, because
            // binding raises SelectedIndexChanged itself.
            if (!m_loaded || m_RouteFilter.IsBinding)
            {
                return;
            }

            // The old id is read before SetIntermediaryNode overwrites the attribute, so the
            // comparison below sees a real change.
            var oldIntermediaryid = fafMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
            var intermediaryid = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);
            SetIntermediaryNode(intermediaryid);

            // The network combo is rebound with the routes available to the newly selected
            // intermediary.
            m_RouteFilter.GetRoutes(tabIntIntroUserControl.cboNetwork, FormType, IllustrationType, intermediaryid);

            // Only a different intermediary clears the saved route and the nature-of-advice
            // filter, so selecting the same one again keeps the route.
            if (oldIntermediaryid != intermediaryid)
            {
                this.SetRouteNode(string.Empty);
                this.FilterNatureOfAdvice(string.Empty);
            }

            // An empty id becomes null, and any other id is parsed with uint.Parse. For example,
            // "1234" becomes 1234, while non-numeric text throws.
            _frameworkModel.Metadata.Intermediary = !string.IsNullOrEmpty(intermediaryid) ? (uint?)uint.Parse(intermediaryid) : null;
        }

        private void cboNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
            {
                return;
            }
            // The wait cursor covers the product filtering and fee refresh below, and it is set
            // back to Default at the end of the method.
            this.Cursor = Cursors.WaitCursor;

            var intermediaryid = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);
            var routeid = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboNetwork);

            // The intermediary node is updated before the IsBinding check, so it also follows
            // selections made while the combos are being rebound.
            if ((_nodeIntermediary != null) && (!string.IsNullOrEmpty(intermediaryid)))
            {
                _nodeIntermediary.InnerText = intermediaryid;
            }

            if (m_RouteFilter.IsBinding)
            {
                return;
            }

            // The route is written to the field node before fees and products are recomputed,
            // which lets those steps read the new route from the form data.
            SetRouteNode(routeid);

            if (bShowPseudoKFI)
            {
                RefreshFees();
            }

            var manMgr = mgrDictionary.getXmlManager("fafForm");
            var root = manMgr.getNode("/");
            // Products are filtered against the whole fafForm document for this intermediary and
            // route pair.
            m_ProductFilter.ApplyProductFilter(root, intermediaryid, routeid);

            // The product combos are re-synced and the product nodes rewritten only once the form
            // has been created.
            if (this.Created)
            {
                m_ProductFilter.ProductChanged(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct);
                this.CheckProductIsSelected();
            }

            // The direct valuation state depends on the intermediary and network, so it is
            // recomputed after a route change.
            UpdateDirectValuationLogic();

            FilterNatureOfAdvice(routeid);

            // The route goes into the framework model the same way as the intermediary: empty
            // becomes null, otherwise uint.Parse.
            _frameworkModel.Metadata.Route = !string.IsNullOrEmpty(routeid) ? (uint?)uint.Parse(routeid) : null;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Leaving one repayment split box fills the other box with the rest of the secured loan
        /// amount, and then the edited field is re-validated.
        /// </summary>
        private void tbInterestOnly_Leave(object sender, EventArgs e)
        {
            PartAndPartCalculation(tabRepaymentSplitUserControl.tbCapitalAndInterest, tabRepaymentSplitUserControl.tbInterestOnly,
                                   "tbCapitalAndInterest", "tbInterestOnly");

            validationManager.formDataChange(fafMgr.getNode("field[@name='tbInterestOnly']"));
        }

        private void tbCapitalAndInterest_Leave(object sender, EventArgs e)
        {
            PartAndPartCalculation(tabRepaymentSplitUserControl.tbInterestOnly, tabRepaymentSplitUserControl.tbCapitalAndInterest,
                                   "tbInterestOnly", "tbCapitalAndInterest");

            validationManager.formDataChange(fafMgr.getNode("field[@name='tbCapitalAndInterest']"));
        }

        /// <summary>
        /// This writes max(loan amount − from, 0) into update, as a whole number. For example, a
        /// loan of 200000 with 50000 interest-only gives 150000 repayment, and an input of 250000
        /// gives 0. An empty from box changes nothing.
        /// </summary>
        private void PartAndPartCalculation(TextBox update, TextBox from, string sUpdate, string sFrom)
        {
            if (xmlData.IsNullOrEmpty(from.Text))
            {
                return;
            }

            var requiredAmount = tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.TextboxValueAsFloat();
            var fromAmount = from.TextboxValueAsFloat();

            var remainingAmount = requiredAmount - fromAmount;
            if (remainingAmount < 0)
            {
                remainingAmount = 0;
            }

            // The "0" format drops decimals by rounding, so 1234.6 is shown as "1235".
            update.Text = remainingAmount.ToString("0");

            // getNode is kept as object and checked with is XmlNode, so a missing field node skips
            // the XML write and leaves only the text box updated.
            object fieldNode = fafMgr.getNode(string.Format("field[@name='{0}']", sUpdate));
            if (fieldNode is XmlNode)
            {
                (fieldNode as XmlNode).InnerText = remainingAmount.ToString("0");
            }

            // The source field node gets the text exactly as typed, not the reformatted figure.
            fieldNode = fafMgr.getNode(string.Format("field[@name='{0}']", sFrom));
            if (fieldNode is XmlNode)
            {
                (fieldNode as XmlNode).InnerText = from.Text;
            }
        }

        #region Implementation of IDisplayCloseMessage
        /// <summary>
        /// This can only ever move to Logout; assigning any other state throws ArgumentException
        /// and leaves the stored state unchanged.
        /// </summary>
        public CloseMessageState DisplayCloseMessageState
        {
            get { return m_displayCloseMessage; }
            set
            {
                if (value != CloseMessageState.Logout)
                {
                    throw new ArgumentException("DisplayCloseMessage can only be updated to CloseMessageState.Logout", "DisplayCloseMessage");
                }
                m_displayCloseMessage = value;
            }
        }
        #endregion

        /// <summary>
        /// This always returns true, so the save is never blocked by this check.
        /// </summary>
        public bool CheckIfSaveAllowed()
        {
            return true;
        }

        private void MortgageTabFinancialFields_Validated(object sender, EventArgs e)
        {
            RefreshFees();
        }

        /// <summary>
        /// Set/override the direct valuation arranged selection
        /// </summary>
        private void ynDirectValuationArranged_YesClick()
        {
            // The Yes and No handlers do the same work, because RefreshDirectValuationState reads
            // the current YesChecked value itself. Fees are refreshed after the state is updated.
            UpdateDirectValuationLogic();
            RefreshFees();
        }

        /// <summary>
        /// Set/override the direct valuation arranged selection
        /// </summary>
        private void ynDirectValuationArranged_NoClick()
        {
            UpdateDirectValuationLogic();
            RefreshFees();
        }

        #region Event Handling Methods

        private void btnDeclaration_Click(object sender, EventArgs e)
        {
            try
            {
                // The PDF is built from the current form node. If it throws, control jumps to the
                // catch before tbReadDeclaration is set, so the declaration only counts as read
                // after a successful generation.
                FormPdfGenerator.CreateFinalDeclarationFromTemplate(fafMgr.getNode("."));

                // Update the value in the form once the declaration was generated
                var tbRead = fafMgr.getNode("field[@name='tbReadDeclaration']");
                tbRead.InnerText = "1";
                tabDeclarationUserControl.tbReadDeclaration.Text = "1";
                validationManager.formDataChange(tbRead);
            }
            catch (Exception ex)
            {
                // On failure, the error is logged and shown with the exception message, and the
                // read flag keeps its previous value.
                var msg = "Failed to generate Declaration PDF " + "\n\n" + ex.Message;

                Logging.Log.Error(msg, ex);
                BriterioMessageBox.Show(msg, "Declaration Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Passing true makes the property address fields read-only, hides the validate button and
        /// its label, and removes them from the tab order. Passing false reverses all three.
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
            tabPropertyUserControl.label117.Visible = !disable;

            tabPropertyUserControl.tbHouseName.TabStop = !disable;
            tabPropertyUserControl.tbFlatFloorNumber.TabStop = !disable;
            tabPropertyUserControl.tbHouseNumber.TabStop = !disable;
            tabPropertyUserControl.tbStreet.TabStop = !disable;
            tabPropertyUserControl.tbDistrict.TabStop = !disable;
            tabPropertyUserControl.tbTown.TabStop = !disable;
            tabPropertyUserControl.tbCounty.TabStop = !disable;
            tabPropertyUserControl.postcodeProperty.TabStop = !disable;
            tabPropertyUserControl.btnValidatePropertyAddress.TabStop = !disable;
        }

        private void RefreshRepaymentMethodFilter()
        {
            // The filter context is a flat list of name and value pairs. Here illustrationType is
            // the numeric value of the IllustrationType enum, written as text.
            xmlFilteredListManager repayMan = (xmlFilteredListManager)mgrDictionary.getXmlManager("repayment_method");
            repayMan.setFilterContext(new[] { "illustrationType", ((int)IllustrationType).ToString() });
            repayMan.showData();
        }

        private void ValuationTypeFilter()
        {
            if (!m_loaded)
            {
                return;
            }

            xmlFilteredListManager vm = mgrDictionary.getXmlManager("valuation") as xmlFilteredListManager;
            // The country used for filtering is the ValueText of the item currently selected in
            // cmbPropertyIn.
            displayData pi = (displayData)tabPropertyUserControl.cmbPropertyIn.Items[tabPropertyUserControl.cmbPropertyIn.SelectedIndex];
            var strCountry = pi.ValueText;

            // is_custom_build is "Y" only when IsCustomBuild is relevant on the model and true. A
            // null value counts as "N".
            vm.setFilterContext(new[] {
                "country", strCountry,
                "is_custom_build", _frameworkModel.IsRelevant(StringUtils.StringFrom.Expr(() => _frameworkModel.IsCustomBuild)) && _frameworkModel.IsCustomBuild.GetValueOrDefault() ? "Y" : "N"
            });

            vm.showData();

            // When no valuation is chosen (index 0 or -1), the item whose value is "5" is selected
            // and also written into the field node's value attribute.
            if (tabValuationUserControl.cmbPropertyValuation.SelectedIndex <= 0)
            {
                for (int i = 0; i < tabValuationUserControl.cmbPropertyValuation.Items.Count; i++)
                {
                    displayData di = (tabValuationUserControl.cmbPropertyValuation.Items[i] as displayData);
                    if (di.ValueText == "5")
                    {
                        tabValuationUserControl.cmbPropertyValuation.SelectedIndex = i;
                        fafMgr.getNode("field[@name='cmbPropertyValuation']/@value").InnerText = "5"; // FSA
                    }
                }
            }
        }

        private void FilterSourceOfDeposit()
        {
            // The illustration type here is the fixed "1", unlike RefreshRepaymentMethodFilter,
            // which uses the form's IllustrationType.
            xmlFilteredListManager sdm = mgrDictionary.getXmlManager("source_of_deposit") as xmlFilteredListManager;
            sdm.setFilterContext(new[] { "illustration_type", "1" });
            sdm.showData();
        }

        private void cmbPurposeOfLoan_SelectedIndexChanged(object sender, EventArgs e)
        {
            var poloValue = string.Empty;
            // Index 0 is treated as no selection, so poloValue stays empty.
            if (tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex > 0)
            {
                displayData di = (displayData)tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.Items[tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex];
                poloValue = di.ValueText;
            }

            // Only the value "3" shows the RTB discount panel and puts its text box in scope. Any
            // other value, including no selection, hides it and takes it out of scope.
            if (poloValue == "3")
            {
                tabMortgageUserControl.mortgageAdditional.pnlRTBDiscount.Visible = true;
                validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageAdditional.txtRTBDiscount, true);
            }
            else
            {
                tabMortgageUserControl.mortgageAdditional.pnlRTBDiscount.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.mortgageAdditional.txtRTBDiscount, false);
            }
        }

        /// <summary>
        /// Both the combined income and the payment-at-SVR handlers recompute the amount available
        /// for the mortgage.
        /// </summary>
        private void tbTotalMonthlyIncomeCombined_TextChanged(object sender, EventArgs e)
        {
            UpdateAmountAvailableForMortgage();
        }

        private void tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR_Validated(object sender, EventArgs e)
        {
            UpdateAmountAvailableForMortgage();
        }

        /// <summary>
        /// Update the 'Direct valuation' arrangement panel
        /// </summary>
        private void UpdateDirectValuationLogic()
        {
            if (!m_loaded)
            {
                return;
            }

            int valuationTypeIndex = tabValuationUserControl.cmbPropertyValuation.SelectedIndex;
            // With no selection, the first item in the valuation list is used.
            if (valuationTypeIndex == -1)
            {
                valuationTypeIndex = 0;
            }

            // get valuationTypeValue
            displayData dataRecord = tabValuationUserControl.cmbPropertyValuation.Items[valuationTypeIndex] as displayData;
            int valuationTypeValue = Utils.ConvertToInt(dataRecord.ValueText);
            var amountRequired = tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text;
            // The state is derived from the display text of the intermediary and network combos
            // (not their ids), the valuation type value, the raw loan amount text, the pseudo-KFI
            // flag and the current Yes answer.
            FafModelWrapper.DirectValuationState state = fafModelWrapper.RefreshDirectValuationState(tabIntIntroUserControl.cboIntermediary.Text, tabIntIntroUserControl.cboNetwork.Text, valuationTypeValue, amountRequired, bShowPseudoKFI, tabValuationUserControl.ynDirectValuationArranged.YesChecked);

            // The results control which questions show, whether the direct-valuation question is
            // in scope, and the two captions.
            ShowValuerQuestions(state.AskContactDetails);
            tabValuationUserControl.lblDirectValuationArranged.Visible = state.AskDirectValuationQuestion;
            validationManager.ObsoleteSetFieldScope(tabValuationUserControl.ynDirectValuationArranged, state.AskDirectValuationQuestion);
            tabValuationUserControl.lblValuationDetailsNote.Text = state.ContactHeaderCaption;
            tabValuationUserControl.lblValuationDesc.Text = state.ValuationDetailsCaption;
        }

        /// <summary>
        /// Hidden valuer fields are also taken out of validation scope, so contact and agent
        /// address details are only required while they are visible.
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

        /// <summary>
        /// Before load this does nothing. Afterwards, errorID must match an error entry's
        /// ixvelor_id in referenceData, because the value node is read without a null check.
        /// </summary>
        private void LendingPolicyPrompt(string errorID)
        {
            if (!m_loaded)
            {
                return;
            }

            string retrieveErrorLibraryValue = string.Format("//error[@ixvelor_id='{0}']/value", errorID);
            // The error text comes from the reference data by its ixvelor_id.
            string sErrValue = referenceData.SelectSingleNode(retrieveErrorLibraryValue).InnerText;

            BriterioMessageBox.Show(sErrValue, "BRITERIO Lending Policy Warning");
        }

        /// <summary>
        /// The address labels are cleared first so that a shorter address does not leave old lines
        /// from a previous refresh.
        /// </summary>
        private void RefreshSummaryTab()
        {
            ClearAddress("lblSummaryCorrAddr");
            ClearAddress("lblSummaryPropAddr");

            var hasUnsecured = false;

            var isNewLoanApplication = fafModelWrapper.IsNewLoanApplication();
            var purchasePrice = fafModelWrapper.GetPurchasePrice();
            var securedLoan = fafModelWrapper.GetSecuredLoan();
            var unsecuredLoan = fafModelWrapper.GetUnsecuredLoan();

            string repaymentMethodValue = fafModelWrapper.GetRepaymentMethod();

            // New loan applications show "Purchase Price"; all others show "Estimated Property
            // value".
            tabSummaryUserControl.lblSummaryPurPriceTitle.Text = isNewLoanApplication ? "Purchase Price: £" : "Estimated Property value: £";

            tabSummaryUserControl.lblSummaryRepaymentInfo.Text = string.Empty;
            // A split is shown only for "Part & Part" when both figures are positive. For example,
            // 150000 and 50000 display as "£150,000 Repayment, £50,000 Interest Only".
            if (repaymentMethodValue == "Part & Part")
            {
                var capitalAndInterestFigure = fafModelWrapper.GetCapitalAndInterestFigure();

                var interestOnlyFigure = fafModelWrapper.GetInterestOnlyFigure();

                if (capitalAndInterestFigure > 0 && interestOnlyFigure > 0)
                {
                    tabSummaryUserControl.lblSummaryRepaymentInfo.Text = string.Format("{0:£0,0} Repayment, {1:£0,0} Interest Only", capitalAndInterestFigure, interestOnlyFigure);
                }
            }

            // The repayment info label is shown only when the text above was produced.
            tabSummaryUserControl.lblSummaryRepaymentInfo.Visible = !string.IsNullOrEmpty(tabSummaryUserControl.lblSummaryRepaymentInfo.Text);

            tabSummaryUserControl.pnlSummaryUnsecuredLoan.Visible = hasUnsecured;
            tabSummaryUserControl.lblSummaryUnsecTermTitle.Visible = hasUnsecured;
            tabSummaryUserControl.lblSummaryUnsecTerm.Visible = hasUnsecured;

            PopulateAddress("lblSummaryCorrAddr", fafModelWrapper.GetApplicantCurrentAddress(1));
            PopulateAddress("lblSummaryPropAddr", fafModelWrapper.GetPropertyAddress());

            // "&" is doubled because a WinForms label would otherwise read a single & as a
            // mnemonic prefix and hide it.
            tabSummaryUserControl.lblSummaryAppDetails.Text = fafModelWrapper.GetApplicantFullNames(true, false).Replace("&", "&&");
            tabSummaryUserControl.lblSummaryAppNum.Text = fafModelWrapper.GetApplicationNumber();
            tabSummaryUserControl.lblSummaryLoanType.Text = fafModelWrapper.GetLoanType();
            tabSummaryUserControl.lblSummaryClub.Text = fafModelWrapper.GetClubName();
            tabSummaryUserControl.lblSummaryValReq.Text = fafModelWrapper.GetValuationRequired();
            tabSummaryUserControl.lblSummarySecTerm.Text = fafModelWrapper.GetSecuredTerm();
            tabSummaryUserControl.lblSummaryUnsecTerm.Text = fafModelWrapper.GetUnsecuredTerm();
            tabSummaryUserControl.lblSummaryProd.Text = fafModelWrapper.GetProductName();
            tabSummaryUserControl.lblSummaryProd.Visible = !string.IsNullOrEmpty(tabSummaryUserControl.lblSummaryProd.Text);
            // A zero unsecured loan shows as blank, and other amounts are grouped, so 25000 shows
            // as "25,000".
            tabSummaryUserControl.lblSummaryUnsecLoan.Text = unsecuredLoan == 0 ? string.Empty : string.Format("{0:0,0}", unsecuredLoan);
            tabSummaryUserControl.lblSummaryHelpCosts.Text = fafModelWrapper.GetHelpWithCosts();
            tabSummaryUserControl.lblSummaryRepay.Text = repaymentMethodValue.Replace("&", "&&");
        }

        /// <summary>
        /// Item i of the address goes into the control named fieldName plus (i + 1), for example
        /// lblSummaryCorrAddr1. Controls that are not found are skipped, and a null address leaves
        /// the cleared labels empty.
        /// </summary>
        private void PopulateAddress(string fieldName, ArrayList address)
        {
            if (address != null)
            {
                for (int i = 0; i < address.Count; i++)
                {
                    Control control = GetControl(fieldName + (i + 1));
                    if (control != null)
                    {
                        control.Text = address[i].ToString().Trim();
                    }
                }
            }
        }

        /// <summary>
        /// This clears fieldName1, fieldName2 and so on, stopping at the first suffix for which
        /// GetControl returns null.
        /// </summary>
        private void ClearAddress(string fieldName)
        {
            int i = 1;
            Control control = GetControl(fieldName + i);
            while (control != null)
            {
                control.Text = string.Empty;
                i++;
                control = GetControl(fieldName + i);
            }
        }

        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _disableProductComboEvents switches off all three product combo handlers, for the
            // group, type and product combos alike.
            if (_disableProductComboEvents)
            {
                return;
            }
            handleProductSelectorChange(m_ProductFilter.ProductChanged);
        }

        private void cboProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_disableProductComboEvents)
            {
                return;
            }
            this.handleProductSelectorChange(m_ProductFilter.TypeChanged);
        }

        private void cboProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_disableProductComboEvents)
            {
                return;
            }
            this.handleProductSelectorChange(m_ProductFilter.GroupChanged);
        }

        /// <summary>
        /// The observer refills the dependent combos, which raises their SelectedIndexChanged
        /// events again. inProductChange makes those nested calls do nothing, and the finally block
        /// clears the flag even if the observer throws.
        /// </summary>
        private void handleProductSelectorChange(ProductSelectorChanged productChangeObserver)
        {
            if (!m_loaded)
            {
                return;
            }

            if (!inProductChange)
            {
                try
                {
                    inProductChange = true;
                    productChangeObserver(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct);
                    this.CheckProductIsSelected();
                }
                finally
                {
                    inProductChange = false;
                }
            }
        }

        private void CheckProductIsSelected()
        {
            string schemecode = null;

            // The scheme code comes from the selected ListItem. A null or empty code takes the
            // clearing branch.
            ListItem selectedItem = tabProductSelectionUserControl.cboProduct.SelectedItem as ListItem;
            if (selectedItem != null)
            {
                schemecode = selectedItem.Value;
            }

            if (!xmlData.IsNullOrEmpty(schemecode))
            {
                // The looked-up product is used without a null check, so the scheme code must be
                // known to ProductManager.
                Product product = ProductManager.Instance.GetProduct(schemecode);
                this.m_CurrentSelectedProduct = product;

                _nodeProductGroup.InnerText = product.GroupName;
                _nodeProductType.InnerText = product.TypeName;
                // The group and type combo nodes store the combos' display text, while the product
                // node stores the scheme code.
                _nodeProductGroupCbo.Attributes["value"].Value = tabProductSelectionUserControl.cboProductGroup.Text;       // FSA
                _nodeProductTypeCbo.Attributes["value"].Value = tabProductSelectionUserControl.cboProductType.Text;         // FSA
                _nodeSchemeCode.InnerText = product.SchemeCode;
                _nodeProductName.InnerText = product.Name;
                _nodeProduct.Attributes["value"].Value = product.SchemeCode;
                _nodeProductDescription.InnerText = product.Name;

                string hwcAmount = Product.Format(product.HWCAmount);
                // An empty amount or "0" counts as no help-with-costs amount and is stored as
                // "{null}", the same marker the clearing branch uses.
                if ((hwcAmount != string.Empty) && (hwcAmount != 0.ToString()))
                {
                    _nodeProductHWCAmount.InnerText = hwcAmount;
                }
                else
                {
                    _nodeProductHWCAmount.InnerText = "{null}";
                }
                tabProductSelectionUserControl.txtSchemeCode.Text = product.SchemeCode;
                tabProductSelectionUserControl.txtProductDescription.Text = product.Description;
            }
            else
            {
                this.m_CurrentSelectedProduct = null;
                _nodeProductGroup.InnerText = string.Empty;
                _nodeProductType.InnerText = string.Empty;
                _nodeProductGroupCbo.Attributes["value"].Value = string.Empty;
                _nodeProductTypeCbo.Attributes["value"].Value = string.Empty;
                _nodeSchemeCode.InnerText = string.Empty;
                _nodeProductName.InnerText = string.Empty;
                _nodeProduct.Attributes["value"].Value = string.Empty;
                _nodeProductDescription.InnerText = string.Empty;
                _nodeProductHWCAmount.InnerText = "{null}";

                tabProductSelectionUserControl.txtSchemeCode.Text = string.Empty;
                tabProductSelectionUserControl.txtProductDescription.Text = string.Empty;
            }

            // Both branches end by refreshing fees and re-validating the product node.
            RefreshFees();
            validationManager.formDataChange(_nodeProduct);
        }

        private void RefreshProducts()
        {
            if (!m_loaded)
            {
                return;
            }

            string schemecode = string.Empty;

            // The saved scheme code is read before filtering, so ProductChanged can try to
            // reselect the previous product once the lists are refilled.
            if (_nodeProduct != null)
            {
                schemecode = _nodeProduct.Attributes["value"].Value;
            }

            XmlNode productsNode = mgrDictionary.getXmlManager("fafForm").getNode("/");

            string intermediaryId = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);

            m_ProductFilter.ApplyProductFilter(productsNode, intermediaryId, (string)tabIntIntroUserControl.cboNetwork.SelectedValue);
            m_ProductFilter.ProductChanged(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct, schemecode);

            this.CheckProductIsSelected();
        }

        /// <summary>
        /// The saved intermediary and route values are read before rebinding, because binding
        /// changes the combo selections. After each bind, the old value is selected again and the
        /// resulting id is read back.
        /// </summary>
        private void FilterRoutes()
        {
            var savedIntermediaryId = fafMgr.getNode("field[@name='cboIntermediary']/@value").InnerText;
            var savedRouteId = fafMgr.getNode("field[@name='cboNetwork']/@value").InnerText;

            m_RouteFilter.GetIntermediaries(tabIntIntroUserControl.cboIntermediary, this.FormType, this.IllustrationType);

            // set old value after binding / filtering
            Shared.Utilities.SetSelectedValueOnComboBox(tabIntIntroUserControl.cboIntermediary, savedIntermediaryId);

            // Get new intermediary id since it changed after binding
            var intermediaryid = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);

            m_RouteFilter.GetRoutes(tabIntIntroUserControl.cboNetwork, this.FormType, this.IllustrationType, intermediaryid);

            // set old value after binding / filtering
            Shared.Utilities.SetSelectedValueOnComboBox(tabIntIntroUserControl.cboNetwork, savedRouteId);

            // Get new route id since it changed after binding
            var routeid = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboNetwork);

            // Only when an intermediary had been saved is the route node kept, if the saved route
            // survived the filtering, or cleared if it did not.
            if (!xmlData.IsNullOrEmpty(savedIntermediaryId))
            {
                if (savedRouteId == routeid)
                {
                    SetRouteNode(routeid);
                }
                else
                {
                    SetRouteNode(string.Empty);
                }

                // if routes and intermediaries are there tell the user
                if (tabIntIntroUserControl.cboIntermediary.Items.Count == 1 && tabIntIntroUserControl.cboNetwork.Items.Count == 1)
                {
                    ReferenceDataManager rMan = ReferenceDataManager.GetReferenceDataManager();
                    var noRouteMsgNode = rMan.GetData(@"fsa_permissions/warning_messages/message[@ixvelor_id='FSA_NO_ROUTES_EXIST']");
                    var noRouteMsg = "Warning message not found. Please contact DorraBex.";

                    if (noRouteMsgNode != null)
                    {
                        noRouteMsg = noRouteMsgNode.InnerText;
                    }
                    BriterioMessageBox.Show(noRouteMsg, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The nature-of-advice filter always follows the route now selected, even when no
            // intermediary was saved.
            this.FilterNatureOfAdvice(routeid);
        }

        private void FilterNatureOfAdvice(string routeId)
        {
            this.natureOfAdvice.FilterNatureOfAdvice(routeId);
        }

        /// <summary>
        /// The field node must exist. Its value attribute is overwritten and then passed to
        /// validation.
        /// </summary>
        private void SetIntermediaryNode(string intermediaryId)
        {
            XmlNode intermediaryNode = fafMgr.getNode("field[@name='cboIntermediary']");

            intermediaryNode.Attributes.GetNamedItem("value").InnerText = intermediaryId;

            validationManager.formDataChange(intermediaryNode);
        }

        /// <summary>
        /// This works like SetIntermediaryNode for the cboNetwork field. An empty routeId clears
        /// the saved route.
        /// </summary>
        private void SetRouteNode(string routeId)
        {
            XmlNode routeNode = fafMgr.getNode("field[@name='cboNetwork']");

            routeNode.Attributes.GetNamedItem("value").InnerText = routeId;

            validationManager.formDataChange(routeNode);
        }

    }
}
