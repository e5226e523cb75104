/*
 * Connects the AIP form's intro, property, mortgage and incentives controls to the XML form data
 * held by aipMgr, m_propMgr and aipManager, and to the _frameworkModel and _dataModel objects.
 * Handlers read or write a field node and then pass that node to validationManager.formDataChange,
 * or change a control's validation scope through ObsoleteSetFieldScope. Most event handlers return
 * at once until m_loaded is set, so loading the form does not write data back or show pop-ups.
 * Route filtering, tenure filtering, porting warnings and KFI product prefill each read current
 * selections and push the result into the XML or the model.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Services;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.XmlManager;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.AIP
{
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Utilities.Logging;

    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        #region Protected Data and accessors

        /// <summary>
        /// Returns null while aipMgr has not been created; otherwise hands back whatever
        /// aipMgr.GetFormData produces.
        /// </summary>
        public System.Xml.XmlDocument FormData
        {
            get
            {
                if (aipMgr == null) return null;
                return aipMgr.GetFormData();
            }
        }

        #endregion

        #region tabIntIntroUserControl events

        /// <summary>
        /// Update the number of applicants when answering user clicks yes/no question - Does the application include others?
        /// </summary>
        private void UpdateApplicantCount(bool isJoint)
        {
            // Switches tabs by calling the tab label's click handler directly with null sender and
            // event arguments, so that handler runs without a real click.
            if (isJoint)
            {
                tabIntIntroUserControl.yesNoJoint.YesChecked = true;
                tab2ndApp.lblTab_Click(null, null);
            }
            else
            {
                tabIntIntroUserControl.yesNoJoint.NoChecked = true;
                // On a "no" answer the tab chosen depends on the model's IsJoint flag rather than
                // the answer just given: if the model is still joint, the second applicant tab is
                // still chosen.
                if (_dataModel.Applicants.IsJoint)
                    tab2ndApp.lblTab_Click(null, null);
                else
                    tab1stApp.lblTab_Click(null, null);
            }
        }

        /// <summary>
        /// Method to filter intermediaries and routes when intermediary drop down changes.
        /// </summary>
        private void FilterRoutes()
        {
            // We need to 'snapshot' the selected intermediry and route at the point of opening the AiP form
            // The reason for this is that when the intermediary combo is solely filled by the filter for the form and it's
            // valid routes the rebind causes a change to the selection.

            string selectedIntermediary = this.aipMgr.getNode("field[@name='cmbIntermediary']/@value").InnerText;
            // Both saved values are read from the XML before the combos are rebound, because
            // rebinding changes the combo selections and would otherwise lose what was stored.
            string selectedRoute = this.aipMgr.getNode("field[@name='cmbRoute']/@value").InnerText;

            // Repopulates the intermediary combo with only the entries allowed for this form type
            // and illustration type.
            this.m_RouteFilter.GetIntermediaries(tabIntIntroUserControl.cmbIntermediary, this.FormType,
                this.IllustrationType);

            // Restores the saved intermediary; if it is no longer in the filtered list, the combo
            // keeps whatever selection the rebind left.
            Utilities.SetSelectedValueOnComboBox(tabIntIntroUserControl.cmbIntermediary, selectedIntermediary);

            // Reads back the intermediary the combo actually holds, which can differ from the
            // snapshot, so routes are filtered against the real selection.
            string intermediaryId = Utilities.GetValueFromListControl(tabIntIntroUserControl.cmbIntermediary);

            this.m_RouteFilter.GetRoutes(tabIntIntroUserControl.cmbRoute, this.FormType, this.IllustrationType,
                intermediaryId);

            // Same restore step for the route, against the route list for the chosen intermediary.
            Utilities.SetSelectedValueOnComboBox(tabIntIntroUserControl.cmbRoute, selectedRoute);

            string routeId = Utilities.GetValueFromListControl(tabIntIntroUserControl.cmbRoute);

            // All route node updates and the warning are skipped when no intermediary was saved.
            if (!xmlData.IsNullOrEmpty(selectedIntermediary))
            {
                // Keeps the stored route only when the combo ended on the saved route; otherwise
                // the node is cleared. Example: saved route "12" missing from the new list leaves
                // a different combo value, so the route node becomes empty.
                SetRouteNode((selectedRoute == routeId) ? routeId : String.Empty);

                // When the intermediary and route combos each end with exactly one item, the
                // FSA_NO_ROUTES_EXIST warning is shown.
                if (tabIntIntroUserControl.cmbIntermediary.Items.Count == 1 &&
                    tabIntIntroUserControl.cmbRoute.Items.Count == 1)
                {
                    ReferenceDataManager refMan = ReferenceDataManager.GetReferenceDataManager();

                    XmlNode node =
                        refMan.GetData("fsa_permissions/warning_messages/message[@ixvelor_id='FSA_NO_ROUTES_EXIST']");
                    // Fallback text used when reference data has no message with that id.
                    string warning = "Warning message not found. Please contact DorraBex.";
                    if (node != null)
                        warning = node.InnerText;

                    BriterioMessageBox.Show(warning, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Writes the id into the field's value attribute and tells validation; getNode's result is
        /// used unchecked, so the field node must exist in the form data.
        /// </summary>
        private void SetIntermediaryNode(string intermediaryId)
        {
            System.Xml.XmlNode intermediary = aipMgr.getNode("field[@name='cmbIntermediary']");
            intermediary.Attributes.GetNamedItem("value").InnerText = intermediaryId;
            this.validationManager.formDataChange(intermediary);
        }

        /// <summary>
        /// Same pattern as SetIntermediaryNode for the route field; an empty id clears the stored
        /// route.
        /// </summary>
        private void SetRouteNode(string routeId)
        {
            System.Xml.XmlNode route = this.aipMgr.getNode("field[@name='cmbRoute']");
            route.Attributes.GetNamedItem("value").InnerText = routeId;
            this.validationManager.formDataChange(route);
        }

        private void cmbRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes raised while the form is still loading.
            if (!m_loaded)
                return;

            string intermediaryId =
                Utilities.GetValueFromListControl(tabIntIntroUserControl.cmbIntermediary);
            string routeId = Utilities.GetValueFromListControl(tabIntIntroUserControl.cmbRoute);

            // The intermediary node is only overwritten with a non-empty id, whereas the route
            // node below is always written, even when empty.
            if (_nodeIntermediary != null && !string.IsNullOrEmpty(intermediaryId))
            {
                _nodeIntermediary.InnerText = intermediaryId;
            }

            SetRouteNode(routeId);

            // Mirrors the route into the framework metadata as an unsigned number; an empty id
            // gives null, and uint.Parse throws on any id that is not a non-negative integer.
            _frameworkModel.Metadata.Route = !string.IsNullOrEmpty(routeId) ? uint.Parse(routeId) : (uint?)null;

        }

        #endregion

        #region tabMortgageUserControl events

        #region Property validation related methods and event handlers

        private void yesNoPropertyCustomerReceiveDiscounts_Clicked()
        {
            // The "yes" answer drives both the incentives amount and the discount details: each
            // label's visibility and each field's validation scope follow the same flag.
            bool receivesDiscounts = tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts.YesChecked;
            tabIncentivesUserControl.lblIncentivesAmount.Visible = receivesDiscounts;
            this.validationManager.ObsoleteSetFieldScope(tabIncentivesUserControl.tbIncentivesAmount,
                receivesDiscounts);

            tabIncentivesUserControl.lblPropertyDiscountDetails.Visible = receivesDiscounts;
            this.validationManager.ObsoleteSetFieldScope(
                tabIncentivesUserControl.tbPropertyDiscountDetails, receivesDiscounts);
        }

        #endregion

        #region Porting related methods

        private void ProcessPortingChange()
        {
            // Uses the current-residence mortgage of the applicant selected by
            // CurrentApplicantIndex.
            ResidenceMortgage mtg = this._frameworkModel.Applicants[this.CurrentApplicantIndex]
                .CurrentResidenceMortgage;
            
            int? _lender;
            // Each answer is passed on only when IsRelevant reports it applies; otherwise the
            // warning receives null rather than a stale value.
            _lender = mtg.IsRelevant(StringFrom.Expr(() => mtg.Lender)) ? (int?)mtg.Lender : null;
            this.portingWarnings.Lender = _lender;
            bool? _portExisting;
            _portExisting = mtg.IsRelevant(StringFrom.Expr(() => mtg.PortExisting)) ? mtg.PortExisting : null;
            this.portingWarnings.IsPorting = _portExisting;

            // Both Lender and IsPorting are assigned before the warning is evaluated.
            this.portingWarnings.ShowPortingWarning();
        }

        #endregion

        #endregion

        #region Property tab related methods and event handlers

        private void btnAddProp_Click(object sender, EventArgs e)
        {
            // Focus moves to the next-step button before the add button is disabled;
            // RefreshPropertyControls then runs after the property has been added.
            this.btnNextStep.Focus();

            tabMortgageUserControl.btnAddProp.Enabled = false;

            AddProperty();

            RefreshPropertyControls();
        }

        private void btnDeleteProp_Click(object sender, EventArgs e)
        {
            // Same sequence as adding: move focus, disable the delete button, delete, then refresh
            // the property controls.
            this.btnNextStep.Focus();

            tabMortgageUserControl.btnDeleteProp.Enabled = false;

            DeleteProperty();

            RefreshPropertyControls();
        }

        private void cbSharedOwnership_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
                return;

            XmlNode sharedOwnership = m_propMgr.getNode("field[@name='cbSharedOwnership']");
            // The tick is stored as "1" or "0" in the field element's own text, not in a value
            // attribute as the combo fields use.
            sharedOwnership.InnerText = tabPropertyUserControl.cbSharedOwnership.Checked ? "1" : "0";
            this.validationManager.formDataChange(sharedOwnership);
        }

        #endregion

        private TabLabel GetActiveMainTab()
        {
            // Returns the first main tab label whose TabIsCurrent is set, or null when none is
            // current.
            foreach (string key in m_mainTabLabels.Keys)
            {
                TabLabel tabLabel = (TabLabel)m_mainTabLabels[key];
                if (tabLabel.TabIsCurrent)
                    return tabLabel;
            }

            return null;
        }

        private int GetNumberOfApplicants(bool onlyInScope)
        {
            XmlNode applicantList = this.aipMgr.getNode("applicant_list");
            XmlNodeList applicants = applicantList.SelectNodes("applicant");
            // Counts every applicant element; with onlyInScope the total is recounted using only
            // in-scope applicants, e.g. two applicants with one out of scope gives 1.
            int numOfApplicants = applicants.Count;
            if (numOfApplicants > 0 && onlyInScope)
            {
                // Count number of applicants in scope.
                numOfApplicants = 0;
                for (int i = 0; i < applicants.Count; i++)
                {
                    if (XmlUtils.ObsoleteGetInScope(applicants.Item(i)))
                    {
                        numOfApplicants++;
                    }
                }
            }

            // Counts of zero or above four are only logged; the value is still returned unchanged.
            if (numOfApplicants <= 0 || numOfApplicants > 4)
            {
                Logging.Log.Info("ERROR: DIP numOfApplicants = " + numOfApplicants);
            }

            return numOfApplicants;
        }

        private void CheckBuildersIncentive(object sender, EventArgs e)
        {
            // The builders-incentive pop-up appears at most once per form, because the flag set
            // below stops later calls here.
            if (!m_loaded || m_haveShownIncentivesPopup)
                return;

            // Checked only while the incentives tab is selected and the form is buy-to-let.
            if (tabControl.SelectedTab != null &&
                tabControl.SelectedTab.Name == "tabIncentives" &&
                this.IsBuyToLet)
            {
                if (tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts.YesChecked)
                {
                    // Text that cannot be converted becomes 0, which fails the greater-than-zero
                    // tests below, so no pop-up is shown.
                    double discountVal = Utils.ConvertToDouble(this.tabIncentivesUserControl.tbIncentivesAmount.Text, 0);

                    double purchasePrice =
                    Utils.ConvertToDouble(this.tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text, 0);

                    if (this.validationManager.ObsoleteIsInScope(this.m_propMgr.getNode("field[@name='tbIncentivesAmount']")))
                    {
                        // Triggers at a discount of 5% or more of the purchase price: 10000 on
                        // 200000 gives exactly 0.05 and shows the message, 9999 does not.
                        if (discountVal > 0 && purchasePrice > 0 && (discountVal / purchasePrice >= 0.05))
                        {
                            m_haveShownIncentivesPopup = true;
                            BriterioMessageBox.Show(
                            "BTL mortgages may require underwriting for purchases where a builders discount / incentive of 5% or more has been arranged.",
                            "DorraBex Online",
                            MessageBoxButtons.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets mortgage details on ResidenceMortgage form from Master Data Prefill Profile - Product(Legacy)
        /// </summary>
        private void SetProductTypeAndInterestRateBasedOnKfi()
        {
            //don't prefill if interest rate already set 

            if (_frameworkModel.Mortgages[0].ProductInterestRate.HasValue)
                return;

            // Prefill only touches the first mortgage, and only when its interest rate is still
            // empty.
            Product dipProduct = this.GetKfiProduct();

            //Unable to find KFI product
            if (dipProduct == null)
                return;

            // The product's type maps onto the mortgage's type of product; any other value clears
            // it.
            ProductType productType = ProductInterestRateProvider.GetProductType(dipProduct);

            if (productType == ProductType.FiveYearFixedOrLonger)
            {
                _frameworkModel.Mortgages[0].TypeOfProduct = TypeOfProduct.FiveYearFixedOrLonger;
            }
            else if (productType == ProductType.LessThanFiveYearFixedOrTracker)
            {
                _frameworkModel.Mortgages[0].TypeOfProduct = TypeOfProduct.LessThanFiveYearFixedTrackerOrOther;
            }
            else
            {
                _frameworkModel.Mortgages[0].TypeOfProduct = null;
            }

            // The type of product is set before this point even if the product has no initial
            // rate.
            ProductInterestRate initRate = dipProduct.InitialInterestRate;

            if (initRate == null)
                return;
            
            // The rate is applied only when its string form matches a key offered by the first
            // property's rate list, so a rate missing from that list leaves the field empty.
            if (this._dipViewModel.LegacyMainTabs.Properties[0].MortgageDetail.ProductInterestRateItemSource.Any(
                i => i.Key == initRate.Rate.ToString()))
            {
                _frameworkModel.Mortgages[0].ProductInterestRate = initRate.Rate;
            }
        }

        private Product GetKfiProduct()
        {
            // Only a product code exactly four characters long is looked up.
            var prod = aipMgr.getNode("field[@name='kfiMortgageProduct']/@value");

            if (prod != null && prod.InnerText.Length == 4)
            {
                try
                {
                    // A ProductException is swallowed and null is returned, which makes the
                    // prefill step skip.
                    return ProductManager.Instance.GetProduct(prod.InnerText);
                }
                catch (ProductException)
                {
                    //we can't find KFI Product right now
                }
            }

            return null;
        }

        private void cmbPurposeOfLoan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
                return;

            // An unset selection is forced to the first item before the selected entry is read.
            if (this.tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex == -1)
            {
                this.tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex = 0;
            }

            displayData selected = this.tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.Items[
                this.tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex] as displayData;

            // Added the IsBuyToLet check to see if there should be a discount for BTM
            if (selected.ValueText == "3" && !IsBuyToLet)
            {
                // Purpose value "3" on a non-buy-to-let form brings the RTB discount label and
                // field into view and validation scope; any other case removes both.
                this.tabMortgageUserControl.lblRTBDiscount.Visible = true;
                this.validationManager.ObsoleteSetFieldScope(this.tabMortgageUserControl.txtRTBDiscount,
                    true);
            }
            else
            {
                this.tabMortgageUserControl.lblRTBDiscount.Visible = false;
                this.validationManager.ObsoleteSetFieldScope(this.tabMortgageUserControl.txtRTBDiscount,
                    false);
            }
        }

        private void SetFieldScope(int applicantIndex, Label label, Control control, bool inScope)
        {
            // The label is only shown or hidden for the applicant now on screen, or for every
            // applicant when the index is -1.
            if (applicantIndex == this.CurrentApplicantIndex || applicantIndex == -1)
            {
                label.Visible = inScope;
            }

            if (applicantIndex > -1)
            {
                this.validationManager.ObsoleteSetFieldScope(control, inScope, applicantIndex);
            }
            else
            {
                // An index of -1 sets validation scope for applicants 0 and 1, e.g.
                // SetFieldScope(-1, lbl, ctl, true) updates both and shows the label.
                this.validationManager.ObsoleteSetFieldScope(control, inScope, 0);
                this.validationManager.ObsoleteSetFieldScope(control, inScope, 1);
            }
        }

        #region Tenure Controls

        private void cmbPropertyIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckTenure();
        }

        private void CheckTenure()
        {
            // Calculate the List of Tenure Options shown to the user.
            // If UK then show all tenure types,
            // Otherwise show only UK Leasehold tenure options.
            if (!IsBuyToLet || tabControl.SelectedTab == null)
                return;

            // Tenure filtering runs only while the property or mortgage tab is selected.
            if (tabControl.SelectedTab.Name == "tabProperty" ||
                tabControl.SelectedTab.Name == "tabMortgage")
            {
                displayData item = tabPropertyUserControl.cmbPropertyIn.Items[
                    tabPropertyUserControl.cmbPropertyIn.SelectedIndex] as displayData;
                // Uses the value text of the selected location entry as the tenure filter value.
                string cmbPropertyInSelectedValue = item.ValueText;
                FilterPropertyTenure(cmbPropertyInSelectedValue);
            }
        }

        /// <summary>
        /// Filters the list of tenure based on the "Where is the property located" value.
        /// </summary>
        /// <param name="filterValue"></param>
        private void FilterPropertyTenure(string filterValue)
        {
            xmlFilteredListManager tenureManager =
                mgrDictionary.getXmlManager("tenure") as xmlFilteredListManager;

            // check if tenure has been changed
            if (filterValue != "2" && m_propMgr.getNode("field[@name='cmbTenure']/@value").InnerText == "3")
            {
                // When the location is not "2" and tenure "3" is stored, the combo goes back to
                // its first item and the stored tenure is blanked before the list is refiltered.
                tabPropertyUserControl.cmbTenure.SelectedIndex = 0;
                m_propMgr.getNode("field[@name='cmbTenure']/@value").InnerText = "";
            }

            // Filters the tenure list by country using the location value, then showData rebinds
            // the combo.
            tenureManager.setFilterContext(new[] { "country", filterValue });

            tenureManager.showData();
        }

        #endregion

        /// <summary>
        /// Counts the existing BTL entries that are in scope and stores the total on the form.
        /// </summary>
        private void UpdateExistingBtlCount()
        {
            // Counts account-number fields of existing BTL entries whose in_scope is missing or
            // '1'; e.g. three entries with one marked '0' store "2".
            aipMgr.getNode("field[@name='ExistingBtlCount']").InnerText = aipManager.getDataNode(".")
                .SelectNodes("ExistingBtl_list/ExistingBtl/field[@name = 'tbNRAccountNumber' and (not(@in_scope) or @in_scope='1')]")
                .Count.ToString();
        }

        private void YesNoApplicantEver_YesClicked()
        {
            if (!this.m_loaded)
            {
                return;
            }

            // The dialog result arrives in the callback; the form closes only when the user
            // chooses not to continue.
            ServiceLocator.Instance.Resolve<IModalDialogService>().ShowContainedDialog(
                new ViewModels.Dialogs.ContinueOrCancelApplicationViewModel(
                    "If you answered yes to this question we will be unable to continue with this DIP."),
                viewModel =>
                {
                    if (!viewModel.Continue)
                    {
                        // The user has decided not to continue with the application, so close this form
                        this.Close();
                    }
                });
        }

        /// <summary>
        /// If the user has selected a BTL then they cannot
        /// also have a relative occupy the property.
        /// </summary>
        private void YesNoRelativeOccupyOnChanging(object sender, YesNoEventArgs handledEventArgs)
        {
            // Only a "yes" selection is intercepted; other changes pass through untouched.
            if (!tabPropertyUserControl.yesNoRelativeOccupy.YesChecked)
            {
                return;
            }

            // The policy message is skipped while m_propMgr has a job in progress, but the answer
            // is still reset and the change still blocked below.
            if (!m_propMgr.JobInProgress)
            {
                BriterioMessageBox.Show(
                    "BTL mortgages are not available when the property is to be occupied by the applicant or a related person. If appropriate please complete a Residential mortgage application.",
                    "BRITERIO Lending Policy Warning",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            //Don't allow user to select an 'invalid'option
            ((IProperty)this._dataModel.Properties[this.CurrentPropertyIndex]).RelativeToOccupy = false;
            // Marking the change handled blocks the yes selection on the control, while the model
            // keeps RelativeToOccupy false and validation is told the field changed.
            handledEventArgs.Handled = true;
            validationManager.formDataChange(this.aipMgr.getNode("field[@name='yesNoRelativeOccupy']"));
        }
    }
}
