/*
 * Handles the porting, guarantor, incentive, required-documents and fee-payment parts of the
 * application form. Porting changes move through CheckPortingWarning and ProcessPortingChange into
 * setPortExistingMortgageInfo or unsetPortExistingMortgageInfo, which lock or unlock product
 * selection and switch the pseudo KFI. Button handlers write flags into the form's XML field store
 * (fafMgr) and then call validationManager.formDataChange so validation sees the new value. Fee
 * handlers change dataModel.FeesCalculated and then call RefreshFeesToPay, which recomputes the
 * amount due and decides which fee controls are visible and enabled. Most methods read the
 * applicant list through fafMgr XPath queries or through dataModel, so both must already be
 * loaded.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

using DorraBex.Offline.UserData;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Registration;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Documents;
using DorraBex.Framework;
using DorraBex.Offline.XmlManager.Extensions;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.PaymentCollector;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.XmlManager.Products;
using DorraBex.Products;
using DorraBex.DataModel;
using DorraBex.Utilities.StringUtils;
using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;

namespace DorraBex.Offline.Forms.FAF
{
    /// <summary>
    /// Summary description for FAF_form.
    /// </summary>
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        #region Contructor and non-event functions

        #region PORTING STUFF

        private void CheckPortingWarning()
        {
            // Uses the applicant selected in the applicant XML manager, or the first applicant
            // when there is none.
            var mortgage = _frameworkModel.Applicants[CurrentApplicantIndex].CurrentResidenceMortgage;
            // Each value is passed on only when the model marks that property as relevant;
            // otherwise null is sent, so values left over from a hidden question never trigger a
            // warning.
            portingWarnings.Lender = mortgage.IsRelevant(StringFrom.Expr(() => mortgage.Lender)) ? (int?)mortgage.Lender : null;
            portingWarnings.IsPorting = mortgage.IsRelevant(StringFrom.Expr(() => mortgage.PortExisting)) ? mortgage.PortExisting : null;

            portingWarnings.ShowPortingWarning();
        }

        private void ProcessPortingChange()
        {
            var applicantResidence = _frameworkModel.Applicants[CurrentApplicantIndex].CurrentResidenceMortgage;

            // Porting counts as selected only when the PortExisting question is relevant and
            // answered true; an unanswered (null) or out-of-scope answer counts as not porting.
            bool portingSelected = applicantResidence.IsRelevant(StringFrom.Expr(() => applicantResidence.PortExisting)) && applicantResidence.PortExisting == true;

            //bShowPseudoKFI is set when we don't want to load models etc.
            //in this case we don't want to show popup with disclaimer and we not have ported mortgage in a chain
            if (portingSelected && !bShowPseudoKFI)
                    new PortingPopup(1).Show();

            // This checks the framework model's overall porting state, not the applicant's answer
            // above. When it is false, the arrangement fee method goes back to NoChoiceMade so the
            // adviser must choose it again, and the fees are recalculated.
            if (_frameworkModel.IsPorting == false)
            {
                dataModel.Properties[0].MortgageDetails.Fees.ArrangementFeeMethod = FeePaymentMethod.NoChoiceMade;
                RefreshFees();
            }
        }

        /// <summary>
        /// Index of the applicant currently selected in the applicant XML manager. It falls back to
        /// 0 when either the manager dictionary or its "applicant" manager is missing, so callers
        /// can always index the first applicant.
        /// </summary>
        private int CurrentApplicantIndex
        {
            get
            {
                var applicantXmlManager = mgrDictionary != null ? mgrDictionary.getXmlManager("applicant") : null;

                if (mgrDictionary != null && applicantXmlManager != null)
                {
                    return applicantXmlManager.selectedIndex;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Porting

        /// <summary>
        /// Puts the form into porting mode. Product selection is locked and cleared, because the
        /// existing product is carried over instead of choosing a new one.
        /// </summary>
        private void setPortExistingMortgageInfo()
        {
            tabProductSelectionUserControl.cboProduct.Enabled = false;
            tabProductSelectionUserControl.cboProductType.Enabled = false;
            tabProductSelectionUserControl.cboProductGroup.Enabled = false;
            // An index of -1 clears the group selection, so no product group stays highlighted
            // while the combos are disabled.
            tabProductSelectionUserControl.cboProductGroup.SelectedIndex = -1;

            m_CurrentSelectedProduct = null;
            tabProductSelectionUserControl.txtProductDescription.Text = "DorraBex will arrange for your current product to be ported to the new mortgage account";

            // Added as a temporary standby to resolve issue with data binding message above affordability section is scoped incorrectly
            if (m_loaded && !bShowPseudoKFI)
            {
                // Each monthly payment figure is cleared in both the text box and its XML field
                // node, so the saved form data does not keep payments worked out for a product
                // that is no longer selected.
                tabAffordabilityUserControl.tbMonthlyMortgagePayment.Text = "";
                fafMgr.getNode("field[@name='tbMonthlyMortgagePayment']").InnerText = "";

                tabAffordabilityUserControl.tbMonthlyMortgagePaymentAtSVR.Text = "";
                fafMgr.getNode("field[@name='tbMonthlyMortgagePaymentAtSVR']").InnerText = "";

                tabAffordabilityUserControl.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Text = "";
                fafMgr.getNode("field[@name='tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR']").InnerText = "";
            }

            // We should use Pseudo KFI (if there no KFI loaded)
            SetPseudoKFI(true);
            // Fees are refreshed after switching to the pseudo KFI, so they are worked out against
            // the porting state and not the previous product.
            RefreshFees();
            // The porting tab text is replaced only when the system parameter and its RTF
            // conversion are both non-empty; otherwise the control keeps whatever RTF it already
            // had.
            if (_frameworkModel.IsPorting == true)
            {
                // Set product message to the text displayed in BID on product select tab.
                string portingTabMessage = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.BANK_CO_PORTING_TAB_RTF);
                if (!string.IsNullOrEmpty(portingTabMessage))
                {
                    // Send value to application forms.
                    string convertedMessage = DorraBex.Framework.MarkupConverter.HtmlToRtfConverter.ConvertHtmlToBriterioRtf(portingTabMessage);
                    if (!string.IsNullOrEmpty(convertedMessage))
                    {
                        tabPortingFeesUserControl.rtfPortingTab.Rtf = convertedMessage;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the KFI fee boxes with the fees that apply to a ported mortgage. The application
        /// and arrangement fees are also written into their XML nodes so they are saved with the
        /// form.
        /// </summary>
        private void SetPortingFees()
        {
            // If Valuation, Application and Arrangement Fee for Porting Existing Mortgage are defined - add them to the list.
            string valuationFee = FeesModel.GetValuationFees(tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text, tabValuationUserControl.cmbPropertyValuation.SelectedValue as string, this.m_user.RALDAROUserID, tabIntIntroUserControl.cboNetwork.SelectedValue as string);
            // A numeric valuation fee is parsed and written back through decimal.ToString, which
            // normalises its text; a result that matches neither branch leaves the existing text
            // box value untouched.
            if (StringIs.Numeric(valuationFee))
                tabKFIFeesUserControl.txtValuationFee.Text = decimal.Parse(valuationFee).ToString();
            else if (valuationFee == "0" || valuationFee == "N/A")
                tabKFIFeesUserControl.txtValuationFee.Text = "0";

            // The fee text comes from a system parameter and is copied to the XML node exactly as
            // shown, so the box and the saved data always hold the same string.
            tabKFIFeesUserControl.txtApplicationFee.Text = ReferenceDataManager.ObsoleteGetSystemParameter("FAF_PORTING_APPLICATION_FEE");
            _nodeApplicationFee.InnerText = tabKFIFeesUserControl.txtApplicationFee.Text;

            tabKFIFeesUserControl.txtArrangementFee.Text = ReferenceDataManager.ObsoleteGetSystemParameter("RESI_FAF_PORTING_PRODUCT_FEE");
            _nodeArrangementFee.InnerText = tabKFIFeesUserControl.txtArrangementFee.Text;
        }

        /// <summary>
        /// Reverses setPortExistingMortgageInfo. The pseudo KFI is switched off only when
        /// kfiRefUsed holds something other than the literal "{null}".
        /// </summary>
        private void unsetPortExistingMortgageInfo()
        {
            if (!fafMgr.getNode("field[@name='kfiRefUsed']").InnerText.Equals("{null}"))
            {
                this.SetPseudoKFI(false);
            }

            tabProductSelectionUserControl.cboProduct.Enabled = true;
            tabProductSelectionUserControl.cboProductGroup.Enabled = true;
            tabProductSelectionUserControl.cboProductType.Enabled = true;
            //we don't want the product combos to generate events as part of this operation
            _disableProductComboEvents = true;
            try
            {
                m_ProductFilter.ProductChanged(tabProductSelectionUserControl.cboProductGroup, tabProductSelectionUserControl.cboProductType, tabProductSelectionUserControl.cboProduct);
            }
            finally
            {
                _disableProductComboEvents = false;
            }
            tabProductSelectionUserControl.txtProductDescription.Text = string.Empty;
        }

        /// <summary>
        /// Clears every KFI-derived field in the form XML, together with the KFI reference shown on
        /// the intro tab, so that no stale KFI figures remain linked to the application.
        /// </summary>
        private void disassociateKfiForPorting()
        {
            (tabIntIntroUserControl.kfiRef).ControlText = "";

            XmlNode securedLoanAmount = fafMgr.getNode("field[@name='kfiSecuredLoanAmount']");
            XmlNode kfiUnsecuredLoanAmount = fafMgr.getNode("field[@name='kfiUnsecuredLoanAmount']");
            XmlNode kfiSecuredTerm = fafMgr.getNode("field[@name='kfiSecuredTerm']");
            XmlNode kfiUnsecuredTerm = fafMgr.getNode("field[@name='kfiUnsecuredTerm']");
            XmlNode kfiPurchasePrice = fafMgr.getNode("field[@name='kfiPurchasePrice']");
            // Several of these queries select the value attribute and not the field element, so
            // clearing them empties the attribute while the element itself stays.
            XmlNode kfiLocationOfProperty = fafMgr.getNode("field[@name='kfiLocationOfProperty']/@value");
            XmlNode kfiMortgageProduct = fafMgr.getNode("field[@name='kfiMortgageProduct']/@value");
            XmlNode kfiTypeOfValuation = fafMgr.getNode("field[@name='kfiTypeOfValuation']/@value");
            XmlNode kfiYnDirectValuation = fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value");
            XmlNode kfiDirectValuationType = fafMgr.getNode("field[@name='kfiDirectValuationType']");
            XmlNode kfiSourceKfiId = fafMgr.getNode("field[@name='sourceKFIID']");
            XmlNode kfiSubmissionDate = fafMgr.getNode("field[@name='kfiSubmissionDate']");

            XmlNode kfiRefUsedNode = fafMgr.getNode("field[@name='kfiRefUsed']");
            XmlNode kfiRefNode = fafMgr.getNode("field[@name='kfiRef']");

            // Every node is cleared without a null check, so each queried field or attribute has
            // to exist in the form XML before this runs.
            securedLoanAmount.InnerText = null;
            kfiUnsecuredLoanAmount.InnerText = null;
            kfiSecuredTerm.InnerText = null;
            kfiUnsecuredTerm.InnerText = null;
            kfiPurchasePrice.InnerText = null;
            kfiMortgageProduct.InnerText = null;
            kfiLocationOfProperty.InnerText = null;
            kfiYnDirectValuation.InnerText = null;
            kfiDirectValuationType.InnerText = null;
            kfiTypeOfValuation.InnerText = null;
            kfiSourceKfiId.InnerText = null;
            kfiSubmissionDate.InnerText = null;
            kfiRefUsedNode.InnerText = null;
            kfiRefNode.InnerText = null;
        }

        #endregion Porting

        #region Guarantor Population

        /// <summary>
        /// Builds the guarantor information document for the first in-scope applicant marked as a
        /// guarantor and previews it, then records that the form was read.
        /// </summary>
        private void btnGuarantorForm_Click(object sender, EventArgs e)
        {
            try
            {
                int guarantorNumber = getGuarantorCount();

                Document doc = GuarantorInformationForm.GenerateForm(this.getGuarantorName(guarantorNumber), this.getGuarantorAddress(guarantorNumber));
                doc.Preview();

                // The read flag is set only after the preview succeeds. If generation throws, the
                // catch below reports the error and the flag stays unset.
                XmlNode guarantorNode = fafMgr.getNode("field[@name='tbReadGuarantorForm']");
                guarantorNode.InnerText = "1";
                tabGuarantorUserControl.tbReadGuarantorForm.Text = "1";
                validationManager.formDataChange(guarantorNode);
            }
            catch (Exception exceptionDetails)
            {
                BriterioMessageBox.Show("Failed to generate Guarantor Information Form PDF \n\n" + exceptionDetails.Message, "Guarantor Information Form Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Returns the 1-based position, among all applicant nodes, of the first in-scope applicant
        /// whose in-scope yesNoGuarantor has value "1", or 0 when no applicant qualifies. The
        /// result feeds the 1-based XPath index used by getGuarantorName and getGuarantorAddress.
        /// </summary>
        private int getGuarantorCount()
        {
            int guarantor = 1;

            // at this stage of the application - we're using 0 for no and 1 for yes
            // so we just need to lop through each applicant which is in scope and see if they have stated guarantor = 1
            // if they are the number of the applicant is the guarantor we want to use
            XmlNodeList applicantList = fafMgr.DomDataStore.SelectNodes("data/applicant_list/applicant");

            foreach (XmlNode node in applicantList)
            {
                if (validationManager.ObsoleteIsInScope(node))
                {
                    XmlNode ynGuarantor = node.SelectSingleNode("field[@name='yesNoGuarantor']");

                    if ( (validationManager.ObsoleteIsInScope(ynGuarantor)) && (ynGuarantor.Attributes["value"].Value.Equals("1")) )
                    {
                        return guarantor;
                    }
                }

                // The counter goes up for every node, in scope or not, so it keeps matching the
                // XPath position. For example, with applicants [out of scope, in scope with
                // guarantor "1"] the loop returns 2.
                guarantor++;
            }

            return 0;
        }

        /// <summary>
        /// Returns an eight-slot address in the order house name, flat/floor, house number, street,
        /// district, town, county, postcode. A slot stays null when its field is empty.
        /// </summary>
        private string[] getGuarantorAddress(int guarantorNumber)
        {
            XmlNode applicantNode = fafMgr.getNode(string.Format("applicant_list/applicant[{0}]", guarantorNumber));
            string[] guarantorAddress = new string[8];

            XmlNode address;
            string addressType = string.Empty;

            // The optional current address is used only when its nature-of-occupancy field has
            // in_scope "1"; otherwise the address_from_dip block is used. The chosen prefix forms
            // field names such as "addressCurrent.tbTown".
            if (applicantNode.SelectSingleNode("current_address_optional/field[@name='cmbNatureOfOccupancyOptional']/@in_scope").Value.Equals("1"))
            {
                address = applicantNode.SelectSingleNode("current_address_optional");
                addressType = "addressCurrentOptional";
            }
            else
            {
                address = applicantNode.SelectSingleNode("address_from_dip");
                addressType = "addressCurrent";
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbHouseName']", addressType)).InnerText))
            {
                guarantorAddress[0] = address.SelectSingleNode(string.Format("field[@name='{0}.tbHouseName']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbFlatFloorNumber']", addressType)).InnerText))
            {
                guarantorAddress[1] = address.SelectSingleNode(string.Format("field[@name='{0}.tbFlatFloorNumber']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbHouseNumber']", addressType)).InnerText))
            {
                guarantorAddress[2] = address.SelectSingleNode(string.Format("field[@name='{0}.tbHouseNumber']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbStreet']", addressType)).InnerText))
            {
                guarantorAddress[3] = address.SelectSingleNode(string.Format("field[@name='{0}.tbStreet']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbDistrict']", addressType)).InnerText))
            {
                guarantorAddress[4] = address.SelectSingleNode(string.Format("field[@name='{0}.tbDistrict']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbTown']", addressType)).InnerText))
            {
                guarantorAddress[5] = address.SelectSingleNode(string.Format("field[@name='{0}.tbTown']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.tbCounty']", addressType)).InnerText))
            {
                guarantorAddress[6] = address.SelectSingleNode(string.Format("field[@name='{0}.tbCounty']", addressType)).InnerText;
            }

            if (!xmlData.IsNullOrEmpty(address.SelectSingleNode(string.Format("field[@name='{0}.postcode1']", addressType)).InnerText))
            {
                guarantorAddress[7] = address.SelectSingleNode(string.Format("field[@name='{0}.postcode1']", addressType)).InnerText;
            }

            return guarantorAddress;
        }

        /// <summary>
        /// Builds the guarantor's display name from the App2-named fields of the applicant at the
        /// given 1-based position.
        /// </summary>
        private string getGuarantorName(int guarantorNumber)
        {
            XmlNode applicantNode = fafMgr.getNode(string.Format("applicant_list/applicant[{0}]", guarantorNumber));

            // Retrieve title
            string title = applicantNode.SelectSingleNode("field[@name='cmbTitleApp2']/@value").Value;
            string guarantorTitle = string.Empty;

            if (!xmlData.IsNullOrEmpty(title))
            {
                XmlNode node = referenceData.SelectSingleNode("lists/title/value[@ixvelor_id='" + title + "']");

                if (node != null)
                {
                    guarantorTitle = node.InnerText;
                }
            }

            string surname = string.Empty;
            string forename1 = string.Empty;
            string forename2 = string.Empty;
            string forename3 = string.Empty;

            if (!xmlData.IsNullOrEmpty(applicantNode.SelectSingleNode("field[@name='tbSurnameApp2']").InnerText))
            {
                surname = applicantNode.SelectSingleNode("field[@name='tbSurnameApp2']").InnerText;
            }

            if (!xmlData.IsNullOrEmpty(applicantNode.SelectSingleNode("field[@name='tbForenameApp2']").InnerText))
            {
                forename1 = applicantNode.SelectSingleNode("field[@name='tbForenameApp2']").InnerText;
            }

            if (!xmlData.IsNullOrEmpty(applicantNode.SelectSingleNode("field[@name='tbForename2App2']").InnerText))
            {
                forename2 = applicantNode.SelectSingleNode("field[@name='tbForename2App2']").InnerText;
            }

            if (!xmlData.IsNullOrEmpty(applicantNode.SelectSingleNode("field[@name='tbForename3App2']").InnerText))
            {
                forename3 = applicantNode.SelectSingleNode("field[@name='tbForename3App2']").InnerText;
            }

            // Empty parts still keep their separating spaces. For example, title "Mr", first
            // forename "John", no other forenames and surname "Smith" give "Mr John   Smith", with
            // three spaces before the surname.
            return string.Format("{0} {1} {2} {3} {4}", guarantorTitle, forename1, forename2, forename3, surname);
        }

        #endregion Guarantor Population

        #endregion RALDAROLink functions

        /// <summary>
        /// The changed value is ignored; the affordability tab recomputes monthly outgoings from
        /// the current data.
        /// </summary>
        private void OutgoingsChanged(string value)
        {
            UpdateMonthlyOutgoingsOnAffordabilityTab();
        }

        // Determine if there are relevant flags enabled/being displayed to the adviser for the cashback incentive and fee handling. If not, relevant fields on the UI remain not-in-scope.
        private bool ShouldAskAboutCashbackIncentives()
        {
            // Cashback questions are asked only when the product view for this form returns at
            // least one offer.
            var offers = DorraBex.Products.ProductManager.Instance.GetProductView(ProductViews.NrrfForm);

            return offers.Count > 0;
        }

        // Cashback incentive exclusivity requirements
        // These methods handle validation for the interaction between cash back selection and the associated fees
        // At the same time review the same handling for the free legals
        private void CashbackIncentiveChanged(XmlNode nodedata)
        {
            SetCashBackAndFreeLegalsExclusivity();
        }

        private void FreeLegalsIncentiveChanged(XmlNode nodedata)
        {
            // Exclusivity is applied first, so the in-scope check below sees the scope as the
            // shared rule left it.
            SetCashBackAndFreeLegalsExclusivity();

            XmlNode solicitorNode = fafMgr.getNode("field[@name='ynFreeLegalService']");
            if (this.validationManager.ObsoleteIsInScope(solicitorNode))
            {
                // The solicitor choice follows the free-legals answer only when that answer has a
                // value; a null answer leaves the current solicitor setting as it is.
                if (dataModel.Properties[0].MortgageDetails.Loan.RequiresFreeLegals.HasValue)
                {
                    this.SetNRSolicitor(dataModel.Properties[0].MortgageDetails.Loan.RequiresFreeLegals.Value);
                }
            }
        }

        /// <summary>
        /// Method abstracted from scattered code to protect direct valuation work.
        /// </summary>
        private void SetCashBackAndFreeLegalsExclusivity()
        {
            // Products are refreshed and the product tab recoloured before the shared rule runs,
            // so the offers it counts in ShouldAskAboutCashbackIncentives and the tab state
            // reflect the latest incentive answers.
            RefreshProducts();
            ApplyTabColouring("tabProductSelection");

            //Logic abstracted into SharedFormValidationRules
            SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(
                dataModel.Properties[0].MortgageDetails.Loan,
                ShouldAskAboutCashbackIncentives(),
                tabMortgageUserControl.mortgageRequired.ynCashbackIncentiveControl,
                tabMortgageUserControl.mortgageRequired.lblCashbackIncentiveControl,
                tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl,
                fafMgr,
                validationManager,
                _errorBinder);
        }

        private void btnViewRequiredDocs_Click(object sender, EventArgs e)
        {
            // The checklist opens only when an application number exists. The viewed flag is set
            // only when ShowDocumentChecklist returns true.
            string appNumber = fafModelWrapper.GetApplicationNumber();

            if (!string.IsNullOrEmpty(appNumber) && RequiredDocsUtility.ShowDocumentChecklist(appNumber, false))
            {
                this.SetViewedRequiredDocsFlag();
            }
        }

        /// <summary>
        /// Marks the required-documents checklist as viewed, in the XML value attribute and in the
        /// confirm tab text box, then notifies validation. It does nothing when the field node is
        /// missing.
        /// </summary>
        private void SetViewedRequiredDocsFlag()
        {
            XmlElement viewedDocsNode = (XmlElement)fafMgr.getNode("field[@name='tbViewedRequiredDocs']");
            if (viewedDocsNode != null)
            {
                viewedDocsNode.SetAttribute("value", "1");
                tabConfirmSaveUserControl.tbViewedRequiredDocs.Text = "1";
                validationManager.formDataChange(viewedDocsNode);
            }
        }

        private void btnDocumentUpload_LinkClicked(object sender, EventArgs e)
        {
            // The upload address is read from the data-model configuration resolved through the
            // service locator and passed to Process.Start.
            var config = DorraBex.Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<DorraBex.DataModel.IDataModelConfiguration>();

            System.Diagnostics.Process.Start(config.NewLoanDocumentUploadUrl);
        }

        #region FEES

        /// <summary>
        /// The override is applied only when the dialog returns OK and reports a valid code. The
        /// code is stored, fees collected are set to 0 and an audit entry is written. The refresh
        /// afterwards sees a non-empty override code and disables the cardholder group and both
        /// payment buttons.
        /// </summary>
        void btnFeesManualOverride_Click(object sender, System.EventArgs e)
        {
            using(ManualOverridePaymentForm manualOverride = new ManualOverridePaymentForm())
            {
                manualOverride.ApplicationNumber = dataModel.ApplicationNumber;

                if(manualOverride.ShowDialog() == DialogResult.OK && manualOverride.ValidCodeEntered)
                {
                    dataModel.FeesCalculated.OverrideCode = manualOverride.CodeEntered;
                    dataModel.FeesCalculated.FeesCollected = 0;
                    FeeManualOverrideAudit.WriteEntry(dataModel.ApplicationNumber, manualOverride.CodeEntered, IllustrationType);
                    RefreshFeesToPay();
                }
            }
        }

        void btnFeesPayNow_Click(object sender, System.EventArgs e)
        {
            IApplicantAddressInfo addressInfo;
            IPersonalDetails personalDetails;
            // Either out value may be null when no cardholder is selected, and the payment
            // collector receives them as they are.
            this.GetCardholderPersonalAndAddressInfo(out personalDetails, out addressInfo);

            // Collects FeesToPay, converted to decimal, through a modal payment dialog. The first
            // applicant's personal details are always passed as well, whichever cardholder was
            // chosen.
            bool paymentSuccess = WorldPayPaymentCollector.CollectPaymentModally(
                PaymentCategory.Fees,
                dataModel.ApplicationNumber,
                dataModel.RouteOrNetworkId,
                (decimal)dataModel.FeesCalculated.FeesToPay,
                dataModel.Properties[0],
                personalDetails,
                addressInfo,
                dataModel.Applicants[Applicant1Index].PersonalDetails);

            if(paymentSuccess)
            {
                // Only a successful payment updates the collected-fees box, and the refresh then
                // recomputes button states from the model.
                tabKFIFeesUserControl.txtFeesCollected.Text = dataModel.FeesCalculated.FeesToPay.ToString();
                RefreshFeesToPay();
            }
        }

        private void GetCardholderPersonalAndAddressInfo(out IPersonalDetails personalDetails, out IApplicantAddressInfo addressInfo)
        {
            // Default to null when no cardholder applicant is selected
            personalDetails = null;
            addressInfo = null;

            IFAFApplicant cardholder = this.GetApplicantForSelectedCardHolder();

            if(cardholder != null)
            {
                addressInfo = cardholder.CurrentAddress;
                personalDetails = cardholder.PersonalDetails;
            }
        }

        /// <summary>
        /// Returns the applicant matching the cardholder choice, or null when the group is
        /// disabled, "neither" is chosen, or the chosen applicant does not exist. Applicant 2
        /// requires at least two applicants.
        /// </summary>
        private IFAFApplicant GetApplicantForSelectedCardHolder()
        {
            IFAFApplicant selectedApplicant = null;

            if(tabKFIFeesUserControl.grpFeesCardholder.Enabled)
            {
                if(tabKFIFeesUserControl.grpFeesCardholder.Applicant1Checked)
                {
                    if(dataModel.Applicants.Count > 0)
                    {
                        selectedApplicant = dataModel.Applicants[Applicant1Index];
                    }
                }
                else if(tabKFIFeesUserControl.grpFeesCardholder.Applicant2Checked)
                {
                    if(dataModel.Applicants.Count > 1)
                    {
                        selectedApplicant = dataModel.Applicants[Applicant2Index];
                    }
                }
            }

            return selectedApplicant;
        }

        void CardholderChanged(object sender, EventArgs e)
        {
            RefreshFeesToPay();
        }

        /// <summary>
        /// Recomputes the amount due, shows the fee figures, and sets the scope, visibility and
        /// enabled state of the fee controls. It returns early while dataModel is null, for example
        /// before the model has loaded.
        /// </summary>
        private void RefreshFeesToPay()
        {
            if(dataModel == null)
            {
                return;
            }

            // Populate the fees values
            dataModel.FeesCalculated.FeesToPay = dataModel.FeesCalculated.CalculateFeesToPay();
            tabKFIFeesUserControl.txtFeesToPay.Text = Convert.ToString(dataModel.FeesCalculated.FeesToPay);
            tabKFIFeesUserControl.txtFeesCollected.Text = Convert.ToString(dataModel.FeesCalculated.FeesCollected);
            tabKFIFeesUserControl.txtFeesOverrideCode.Text = dataModel.FeesCalculated.OverrideCode;

            // Determine our scope, availability and validation
            bool feesToCollect = dataModel.FeesCalculated.FeesToPay > 0;
            bool cardholderSelected = tabKFIFeesUserControl.grpFeesCardholder.Applicant1Checked || tabKFIFeesUserControl.grpFeesCardholder.Applicant2Checked || tabKFIFeesUserControl.grpFeesCardholder.NeitherChecked;
            bool notOverwritten = xmlData.IsNullOrEmpty(dataModel.FeesCalculated.OverrideCode);
            // Amounts under 0.000001 count as unpaid, so a collected value that is zero or only
            // fractionally above it still allows payment.
            bool feesNotPaid = dataModel.FeesCalculated.FeesCollected < 0.000001;
            // Any fee method left at NoChoiceMade blocks collection. ProcessPortingChange resets
            // the arrangement fee method to NoChoiceMade when porting is off, which disables
            // payment until the fees are configured again.
            bool validFeeConfiguration = dataModel.Fees.ApplicationFeeMethod != FeePaymentMethod.NoChoiceMade
                                         && dataModel.Fees.ArrangementFeeMethod != FeePaymentMethod.NoChoiceMade
                                         && dataModel.Fees.ValuationFeeMethod != FeePaymentMethod.NoChoiceMade;

            // Set scope of the controls / field cluster
            setFieldScope(tabKFIFeesUserControl.lblFeesCardholder, tabKFIFeesUserControl.grpFeesCardholder, feesToCollect);
            // some controls don't support data binding so need to be made available manually
            tabKFIFeesUserControl.grpFeesCardholder.Enabled = feesNotPaid && notOverwritten;
            // The second cardholder option is offered only when the model holds more than one
            // applicant.
            tabKFIFeesUserControl.grpFeesCardholder.HaveApplicant2 = dataModel.Applicants.Count > 1;
            // Update availability / enabled state of buttons
            tabKFIFeesUserControl.btnFeesManualOverride.Visible = feesToCollect;
            tabKFIFeesUserControl.btnFeesPayNow.Visible = feesToCollect;
            // Payment and override both need a cardholder choice (either applicant or "neither"),
            // no payment yet, no override code and a valid fee configuration. For example, once an
            // override code is stored both buttons stay disabled even while fees remain due.
            bool feeCollectionPreconditionsMet = cardholderSelected && feesNotPaid && notOverwritten && validFeeConfiguration;
            tabKFIFeesUserControl.btnFeesManualOverride.Enabled = feeCollectionPreconditionsMet;
            tabKFIFeesUserControl.btnFeesPayNow.Enabled = feeCollectionPreconditionsMet;
        }

        #endregion FEES

        /// <summary>
        /// The current form XML from the field manager, or null when the manager has not been
        /// created yet.
        /// </summary>
        public XmlDocument FormData
        {
            get
            {
                if (fafMgr == null)
                {
                    return null;
                }

                return fafMgr.GetFormData();
            }
        }
        #endregion
    }
}
