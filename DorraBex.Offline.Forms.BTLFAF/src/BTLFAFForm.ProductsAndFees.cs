using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Forms.Controls;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.ViewModels.Extensions;
using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.BTLFAF
{
    /// <summary>
    /// The handlers the other pieces of the form wire up: addresses, solicitor, products, fees and
    /// the associated illustration (KFI).
    /// </summary>
    public partial class BTLFAFForm
    {
        #region Applicant events

        private void yesNoPreviousOtherName2_YesClicked()
        {
            validationManager.ObsoleteSetFieldContainerScope(tabPersonalApp2UserControl.pnlOtherName2, true);
        }

        private void yesNoPreviousOtherName2_NoClicked()
        {
            validationManager.ObsoleteSetFieldContainerScope(tabPersonalApp2UserControl.pnlOtherName2, false);
        }

        /// <summary>
        /// Copies the first applicant's current address (the main residence when it is current,
        /// otherwise the optional one) to the second applicant's optional address.
        /// </summary>
        private void btnCopy2_Click(object sender, EventArgs e)
        {
            if (_btlFafViewModel.LegacyMainTabs.Applicants[Applicant1Index].Residence.IsCurrentAddress.GetValueOrDefault())
                ViewModelExtensions.CopyTo(
                    _btlFafViewModel.LegacyMainTabs.Applicants[Applicant1Index].Residence,
                    _btlFafViewModel.LegacyMainTabs.Applicants[Applicant2Index].ResidenceOptional);
            else
                ViewModelExtensions.CopyTo(
                    _btlFafViewModel.LegacyMainTabs.Applicants[Applicant1Index].ResidenceOptional,
                    _btlFafViewModel.LegacyMainTabs.Applicants[Applicant2Index].ResidenceOptional);

            fafManager.refresh();
        }

        #endregion

        #region Address validation

        private void btnValidateCurrentAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(currentAddressOptional.addressOptional);
        }

        private void btnValidateLandlordAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                tabLandlordUserControl.tbHouseNameLandlord,
                tabLandlordUserControl.tbFlatFloorNumberLandlord,
                tabLandlordUserControl.tbHouseNumberLandlord,
                tabLandlordUserControl.tbStreetLandlord,
                tabLandlordUserControl.tbDistrictLandlord,
                tabLandlordUserControl.tbTownLandlord,
                tabLandlordUserControl.tbCountyLandlord,
                tabLandlordUserControl.postcodeLandlord);
        }

        private void btnValidatePropertyAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                tabPropertyUserControl.tbHouseName,
                tabPropertyUserControl.tbFlatFloorNumber,
                tabPropertyUserControl.tbHouseNumber,
                tabPropertyUserControl.tbStreet,
                tabPropertyUserControl.tbDistrict,
                tabPropertyUserControl.tbTown,
                tabPropertyUserControl.tbCounty,
                tabPropertyUserControl.postcodeProperty);
        }

        private void btnValidatePropertyDescAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                tabValuationUserControl.tbHouseNameAgent,
                null,
                tabValuationUserControl.tbHouseNumberAgent,
                tabValuationUserControl.tbStreetAgent,
                tabValuationUserControl.tbDistrictAgent,
                tabValuationUserControl.tbTownAgent,
                tabValuationUserControl.tbCountyAgent,
                tabValuationUserControl.postcodeAgent);
        }

        private void btnValidateSolicitorAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(
                tabSolicitorUserControl.tbSolicitorHouseName,
                null,
                tabSolicitorUserControl.tbSolicitorHouseNumber,
                tabSolicitorUserControl.tbSolicitorStreet,
                tabSolicitorUserControl.tbSolicitorDistrict,
                tabSolicitorUserControl.tbSolicitorTown,
                tabSolicitorUserControl.tbSolicitorCounty,
                tabSolicitorUserControl.tbSolicitorPostcode);
        }

        /// <summary>
        /// The valuation types offered depend on the country the property is in.
        /// </summary>
        private void cmbPropertyIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValuationTypeFilter();
        }

        #endregion

        #region Solicitor

        /// <summary>
        /// A solicitor found by the search supplies the panel's data, so the panel is taken out
        /// of validation and its address can't be validated again.
        /// </summary>
        private void yesNoUseNRSolicitor_YesClicked()
        {
            validationManager.ObsoleteSetFieldContainerScope(tabSolicitorUserControl.pnlSolicitor, false);
            tabSolicitorUserControl.btnValidateSolicitorAddress.Visible = false;
            tabSolicitorUserControl.label119.Visible = false;
        }

        /// <summary>
        /// The user enters the solicitor, so the panel is validated and its address can be checked.
        /// </summary>
        private void yesNoUseNRSolicitor_NoClicked()
        {
            validationManager.ObsoleteSetFieldContainerScope(tabSolicitorUserControl.pnlSolicitor, true, true);
            tabSolicitorUserControl.btnValidateSolicitorAddress.Visible = true;
            tabSolicitorUserControl.label119.Visible = true;
        }

        #endregion

        #region Deposits and data changes

        /// <summary>
        /// Each deposit added on screen adds one deposit to the selected mortgage of the framework
        /// model, so the two lists keep the same length and order.
        /// </summary>
        private void oneOfXItemsDeposit_AddNewItem(int currentItem)
        {
            SyncFrameworkModelDepositAdd();
        }

        /// <summary>
        /// Passed on only once the form has loaded and while it has focus, so changes made in
        /// code do not raise DataChanged.
        /// </summary>
        private void validationManager_DataChanged(XmlNode dataNode)
        {
            if (ContainsFocus && m_loaded)
            {
                if (DataChanged != null)
                {
                    DataChanged(dataNode);
                }
            }
        }

        #endregion

        #region Products

        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleProductSelectorChange(m_ProductFilter.ProductChanged);
        }

        private void cboProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleProductSelectorChange(m_ProductFilter.TypeChanged);
        }

        private void cboProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleProductSelectorChange(m_ProductFilter.GroupChanged);
        }

        /// <summary>
        /// The filter repopulates the combos, which raises their change events again; the flag
        /// stops that re-entry and is reset even if the filter throws.
        /// </summary>
        private void HandleProductSelectorChange(Action<ComboBox, ComboBox, ComboBox> productChangeObserver)
        {
            if (!m_loaded || m_productFetchDataInProgress || m_propMgr.selectedIndex < 0)
            {
                return;
            }

            try
            {
                m_productFetchDataInProgress = true;
                productChangeObserver(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct);
                CheckProductIsSelected();
            }
            finally
            {
                m_productFetchDataInProgress = false;
            }
        }

        /// <summary>
        /// Stores the product chosen for the selected property (or clears it when none is chosen),
        /// then matches its interest rate and works out the fees again.
        /// </summary>
        private void CheckProductIsSelected()
        {
            ListItem selectedItem = tabProductSelectionUserControl.cboProduct.SelectedItem as ListItem;
            string schemeCode = selectedItem == null ? string.Empty : selectedItem.Value;

            IProperty property = dataModel.Properties[m_propMgr.selectedIndex];
            ModelUtils.UpdateProductFromSchemeCode(property, schemeCode);

            tabProductSelectionUserControl.txtSchemeCode.Text = property.MortgageDetails.Product.SchemeCode;
            tabProductSelectionUserControl.txtProductDescription.Text = property.MortgageDetails.Product.Description;

            UpdateProductInterestRate();
            RefreshFees();
            validationManager.formDataChange(m_propMgr.getNode("field[@name='groupScheme.cboProduct']"));
        }

        /// <summary>
        /// Filters the products for the selected property and reselects its product when it is
        /// still offered.
        /// </summary>
        private void RefreshProducts()
        {
            if (!m_loaded || m_propMgr.selectedIndex < 0)
            {
                return;
            }

            string schemeCode = dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Product.SchemeCode;
            XmlNode productsNode = mgrDictionary.getXmlManager("btlfafForm").getNode("/");
            string intermediaryId = Shared.Utilities.GetValueFromListControl(tabIntIntroUserControl.cboIntermediary);

            try
            {
                m_productFetchDataInProgress = true;
                m_ProductFilter.CurrentProperty = m_propMgr.selectedIndex + 1;
                m_ProductFilter.ApplyProductFilter(productsNode, intermediaryId, (string)tabIntIntroUserControl.cboNetwork.SelectedValue);
                m_ProductFilter.ProductChanged(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct, schemeCode);
                CheckProductIsSelected();
            }
            finally
            {
                m_productFetchDataInProgress = false;
            }
        }

        /// <summary>
        /// The product rules read the route, the loan, the repayment method, the interest rate,
        /// free legals and cashback, so a change to any of them filters the products again.
        /// </summary>
        private void ApplyFilterRules()
        {
            RefreshProducts();
        }

        private void purchasePriceChanged(string price)
        {
            if (!xmlData.isNull(price))
            {
                ApplyFilterRules();
            }
        }

        private void SecuredLoanChanged(string securedLoan)
        {
            ShowSecuredAmountDisplayLabel();
            ApplyFilterRules();
        }

        private void securedTermChanged(string securedTerm)
        {
            if (!xmlData.isNull(securedTerm))
            {
                ApplyFilterRules();
            }
        }

        /// <summary>
        /// Shows the secured loan on the repayment split tab with a pound sign and two decimal
        /// places; empty or non-numeric text shows "£0.00".
        /// </summary>
        private void ShowSecuredAmountDisplayLabel()
        {
            string securedLoan = tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text;
            float total = securedLoan != string.Empty && StringUtils.StringIs.Numeric(securedLoan) ? float.Parse(securedLoan) : 0;
            tabRepaymentSplitUserControl.lblDisplayTotalSecuredLoanAmount.Text = "£" + total.ToString("0.00");
        }

        #endregion

        #region Fees

        /// <summary>
        /// Works out the selected property's fees from its product: the application fee, the
        /// arrangement fee (with the percentage product fee and, on a remortgage raising more than
        /// the threshold, the additional borrowing fee) and the valuation fee from the route's fee
        /// scale, which a fee-free product waives on a new loan. A fee that is due is added to the
        /// loan; the arrangement fee may also be paid separately, and an earlier choice between the
        /// two is kept. With no property selected only the total to pay is worked out again.
        /// </summary>
        private void RefreshFees()
        {
            if (!m_loaded || !initialisationComplete)
            {
                return;
            }

            if (m_propMgr.selectedIndex >= 0)
            {
                UpdatePropertyNodes();

                IProperty property = dataModel.Properties[m_propMgr.selectedIndex];
                FeePaymentMethod currentArrangementMethod = property.MortgageDetails.Fees.ArrangementFeeMethod;

                Product product = null;
                string schemeCode = property.MortgageDetails.Product.SchemeCode;
                if (!string.IsNullOrEmpty(schemeCode))
                {
                    try
                    {
                        product = ProductManager.Instance.GetProduct(schemeCode);
                    }
                    catch (ProductNotFoundException)
                    {
                    }
                }

                bool isRemortgage = property.MortgageDetails.TypeOfMortgage == Shared.Model.MortgageType.Remortgage;
                decimal applicationFee = 0;
                double arrangementFee = 0;
                decimal valuerFee = 0;
                decimal valuationFee = 0;
                additionalBorrowingFee = false;

                if (product != null)
                {
                    double loanAmount = Utils.ConvertToDouble(tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text, 0);
                    double outstandingBalance = Utils.ConvertToDouble(tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl.Text, 0);
                    double threshold = ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("BTL_ADDITIONAL_BORROWING_THRESHOLD");
                    double additionalFee = ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("BTL_ADDITIONAL_PRODUCT_FEE");

                    applicationFee = product.Fees.Application;
                    arrangementFee = FeesModel.ProcessArrangementFees(product.Fees, isRemortgage, (int)IllustrationType, loanAmount, outstandingBalance, threshold, additionalFee);
                    additionalBorrowingFee = arrangementFee > FeesModel.ProcessArrangementFees(product.Fees, false, (int)IllustrationType, loanAmount, outstandingBalance, threshold, additionalFee);
                    tabKFIFeesUserControl.lblAdditionalBorrowingFee.Text = string.Format(AdditionalBorrowingText, additionalFee);

                    decimal.TryParse(FeesModel.GetValuationFees(
                        tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text,
                        _nodeValuationType.InnerText,
                        m_user.RALDAROUserID,
                        tabIntIntroUserControl.cboNetwork.SelectedValue as string), out valuerFee);
                    valuationFee = !isRemortgage && product.IsFeeFree ? 0 : valuerFee;
                }
                tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = additionalBorrowingFee;

                tabKFIFeesUserControl.txtApplicationFee.Text = Product.Format(applicationFee);
                tabKFIFeesUserControl.txtArrangementFee.Text = arrangementFee.ToString();
                tabKFIFeesUserControl.txtValuationFee.Text = valuationFee.ToString();
                _nodeApplicationFee.InnerText = tabKFIFeesUserControl.txtApplicationFee.Text;
                _nodeArrangementFee.InnerText = tabKFIFeesUserControl.txtArrangementFee.Text;
                _nodeValuationFee.InnerText = tabKFIFeesUserControl.txtValuationFee.Text;
                _nodeValuerFee.InnerText = valuerFee.ToString();

                IFees propertyFees = property.MortgageDetails.Fees;
                propertyFees.ApplicationFeeMethod = SetFeePaymentMethod(tabKFIFeesUserControl.paymentMethod_application, applicationFee != 0, PaymentMethods.None, FeePaymentMethod.AddToLoan);
                propertyFees.ValuationFeeMethod = SetFeePaymentMethod(tabKFIFeesUserControl.paymentMethod_valuation, valuationFee != 0, PaymentMethods.None, FeePaymentMethod.AddToLoan);
                propertyFees.ArrangementFeeMethod = SetFeePaymentMethod(tabKFIFeesUserControl.paymentMethod_arrange, arrangementFee != 0, PaymentMethods.AddToLoan | PaymentMethods.PaySeparately,
                    currentArrangementMethod == FeePaymentMethod.PaySeparately ? FeePaymentMethod.PaySeparately
                        : currentArrangementMethod == FeePaymentMethod.AddToLoan ? FeePaymentMethod.AddToLoan : FeePaymentMethod.NoChoiceMade);
            }

            RefreshFeesToPay();

            validationManager.validateForm(fafManager.getDataNode("."));
            ApplyTabColouring("tabKFIFees");
        }

        /// <summary>
        /// A fee that is not due is not applicable and its buttons are locked. A fee that is due
        /// offers the given options and takes the given method (none selected for NoChoiceMade).
        /// </summary>
        private static FeePaymentMethod SetFeePaymentMethod(PaymentMethod paymentMethod, bool feeDue, PaymentMethods availableOptions, FeePaymentMethod method)
        {
            paymentMethod.Clear();
            paymentMethod.AvailableOptions = feeDue ? availableOptions : PaymentMethods.None;

            if (!feeDue)
            {
                paymentMethod.SelectedOption = PaymentMethods.NotApplicable;
                return FeePaymentMethod.NotApplicable;
            }

            if (method == FeePaymentMethod.AddToLoan)
            {
                paymentMethod.SelectedOption = PaymentMethods.AddToLoan;
            }
            else if (method == FeePaymentMethod.PaySeparately)
            {
                paymentMethod.SelectedOption = PaymentMethods.PaySeparately;
            }
            return method;
        }

        #endregion

        #region Associated illustration (KFI)

        /// <summary>
        /// Copies the details of the illustration named by the KFI reference into the hidden KFI
        /// fields. With no reference, or one that finds no saved illustration, the form works
        /// without one (pseudo KFI), and the not-found label shows for a reference of the
        /// digits-hyphen-digits shape.
        /// </summary>
        private void kfiRef_KFISelected(object sender, EventArgs e)
        {
            string referenceNumber = ((ITextControl)tabIntIntroUserControl.kfiRef).ControlText;

            if (referenceNumber.Length == 0 || referenceNumber == "-")
            {
                _nodeKFISubmittedDate.InnerText = xmlData.NullValue;
                SetPseudoKFI(true);
                return;
            }

            string kfiFormId = CaseManager.GetFormIdFromRefNum(referenceNumber, "KFI");
            if (kfiFormId.Length == 0)
            {
                _nodeKFISubmittedDate.InnerText = xmlData.NullValue;
                SetPseudoKFI(true);
                tabIntIntroUserControl.lblKFINotFound.Visible = new Regex(@"(\d+)-(\d+)").IsMatch(referenceNumber);
                return;
            }

            tabIntIntroUserControl.lblKFINotFound.Visible = false;

            XmlDocument kfiData;
            try
            {
                kfiData = (XmlDocument)new StorageManager().GetData("KFI" + kfiFormId);
            }
            catch
            {
                _nodeKFISubmittedDate.InnerText = xmlData.NullValue;
                SetPseudoKFI(true);
                return;
            }

            XmlNode formNode = kfiData.SelectSingleNode("/form/" + XmlUtils.GetAttribute(kfiData, "data_path"));

            _nodeKFISubmittedDate.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='submissionDate']");
            _nodeKFISecuredLoanAmount.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanAmount']");
            _nodeKFISecuredTerm.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanTerm']");
            _nodeKFIUnsecuredLoanAmount.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtUnsecuredLoan']");
            _nodeKFIUnsecuredTerm.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtUnsecuredLoanTerm']");
            _nodeKFIPurchasePrice.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtPurchasePrice']");
            _nodeKFIMortgageProduct.InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='groupScheme.cboProduct']");
            _nodeKFILocationOfProperty.InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='cboCountryOfProperty']");

            SetPseudoKFI(xmlData.isNull(_nodeKFISubmittedDate.InnerText) || _nodeKFISubmittedDate.InnerText.Length == 0);

            XmlNode kfiRefNode = fafMgr.getNode("field[@name='kfiRef']");
            kfiRefNode.InnerText = referenceNumber;
            validationManager.formDataChange(kfiRefNode);
        }

        /// <summary>
        /// Pseudo mode is kept in the hidden pseudoKFI node as well, so saved data keeps it.
        /// </summary>
        private void SetPseudoKFI(bool pseudoKFI)
        {
            bShowPseudoKFI = pseudoKFI;
            _nodePseudoKFI.InnerText = pseudoKFI.ToString();
        }

        #endregion

        #region Tabs and closing

        /// <summary>
        /// Shows the step buttons that suit the selected tab, and refreshes the summary and the
        /// fees when their tabs are opened.
        /// </summary>
        private void tabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.Tab == null)
                return;

            btnPreviousStep.Visible = e.Tab.Name != "tabIntIntro" && !LegacyTabHelpers.IsViewModelManagedTab(tabControl.SelectedTab.Name) || LegacyTabHelpers.IsViewModelManagedWinformsTab(tabControl.SelectedTab.Name);
            btnNextStep.Visible = !LegacyTabHelpers.IsViewModelManagedTab(tabControl.SelectedTab.Name) || LegacyTabHelpers.IsViewModelManagedWinformsTab(tabControl.SelectedTab.Name);

            switch (e.Tab.Name)
            {
                case "tabSummary":
                    RefreshBtlSummaryTab();
                    break;
                case "tabKFIFees":
                    RefreshFees();
                    break;
                case "tabConfirmSave":
                    btnNextStep.Visible = false;
                    break;
            }

            btnNextStep.BringToFront();
            btnPreviousStep.BringToFront();
        }

        /// <summary>
        /// Commits the edit in progress, then releases the WPF hosts and the XML managers, which
        /// are not disposed with the form.
        /// </summary>
        private void BTLFAFForm_Closed(object sender, EventArgs e)
        {
            btnNextStep.Focus();

            if (Controls != null)
                DorraBex.Client.Utilities.FormUtils.DisposeAllElementHosts(Controls);

            if (mgrDictionary != null)
                mgrDictionary.clearDictionary();
        }

        #endregion
    }
}
