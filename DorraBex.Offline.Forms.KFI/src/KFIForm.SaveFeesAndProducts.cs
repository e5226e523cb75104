/*
 * Backs the KFI form's illustration tab, its save action, and the live recalculation of fees
 * whenever the country, valuation type, loan type, network or product changes. A chosen product
 * flows from the product combos through CheckProductIsSelected into m_CurrentSelectedProduct and
 * the form's XML nodes. RefreshFees then reads that product. It zeroes every fee through ResetFees
 * and rebuilds the fee boxes, the XML fee nodes and the payment-method controls. Most handlers do
 * nothing until m_loaded is true, and RefreshFees also waits for initialiseComplete, so a saved
 * form can load without its stored values being overwritten. Loan-type changes write the new value
 * to the loan-type node, then clear the product selection, which in turn recalculates fees.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DorraBex.Framework.Model;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Extensions;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Forms.KFI
{
    public partial class KFIForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Looks up the form id for the entered DIP reference and pre-populates a KFI from it,
        /// returning the load outcome through kfiTransformLoadResult. It returns false only when
        /// the reference is not found or a buy-to-let DIP is blocked, and re-enables the open
        /// button so the user can try again. Any other path returns true even if the load result is
        /// not Success, so callers must check kfiTransformLoadResult as well.
        /// </summary>
        private bool PrePopulateFromDip(ref Storage.formLoadResult kfiTransformLoadResult)
        {
            string dipReference = tabIllustration1UserControl.aipRef.ControlText;
            string dipformId;

            // The reference is looked up as a "DIP" first, and as a "BTLDIP" only when that lookup
            // gives nothing.
            string formId = CaseManager.GetFormIdFromRefNum(dipReference, "DIP");
            if (string.IsNullOrEmpty(formId))
            {
                formId = CaseManager.GetFormIdFromRefNum(dipReference, "BTLDIP");
            }

            // An empty form id or an empty reference is treated as "not found".
            if ((formId.Length == 0) || (dipReference.Length == 0))
            {
                Cursor.Current = Cursors.Default;
                BriterioMessageBox.Show(
                   "Sorry, the DIP reference number entered was not found." + "\n" + "Please check the number and try again.",
                   "DorraBex Online",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk
                );

                tabIllustration1UserControl.btnOpenForm.Enabled = true;
                return false;
            }
            else
            {
                Cursor.Current = Cursors.Default;

                // formId is non-empty here, so it is parsed as the integer key for the case
                // metadata.
                Storage.Case caseMetaData = _appMetaDataRepo.GetApplicationMetadata(int.Parse(formId));

                DataModel.Enums.IllustrationType dipIllustrationType = caseMetaData.FormIllustration.IllustrationType;
                // A buy-to-let DIP is refused while the system parameter that disables buy-to-let
                // is on.
                if (dipIllustrationType == DataModel.Enums.IllustrationType.BuyToLet &&
                    Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsBool(Storage.ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY))
                {
                    ShowBaseOnInvalidFormTypeError("Decision in Principle");
                    tabIllustration1UserControl.btnOpenForm.Enabled = true;
                    return false;
                }

                // Only Residential and BuyToLet produce an illustration. Any other type leaves
                // formIllustration null when it is passed to PrePop.
                Storage.FormIllustration.IFormIllustration formIllustration = null;
                if (dipIllustrationType == DataModel.Enums.IllustrationType.Residential)
                    formIllustration = new Storage.FormIllustration.Types.ResiKfi();
                else if (dipIllustrationType == DataModel.Enums.IllustrationType.BuyToLet)
                    formIllustration = new Storage.FormIllustration.Types.BtlKfi();

                // There are two pre-population routes. When a source form is found for this case
                // and user, PrePopUtils builds the result. Otherwise Storage.PrePopulation
                // generates the form from a formatted file reference.
                PrePopSourceForm prePopSourceForm = PrePopUtils.GetPrePopSourceForm(caseMetaData, m_user);

                if (prePopSourceForm != null)
                {
                    PrePopResult prePopResult = PrePopUtils.PrePop(prePopSourceForm, formIllustration);
                    kfiTransformLoadResult = prePopResult.FormLoadResult;
                    dipformId = prePopResult.FormId;
                }
                else
                {
                    // preformat the file reference number as expected elsewhere when processing the prepop
                    string dipFileRefNo = string.Format("{0}DIP{1}",
                                                        dipIllustrationType.Equals(DataModel.Enums.IllustrationType.BuyToLet) ? "BTL" : string.Empty,
                                                        formId);

                    // With formId 123, dipFileRefNo is "BTLDIP123" for buy-to-let and "DIP123"
                    // otherwise. GenerateForm is called with the KFI and DIP form types and
                    // returns the new form id through dipformId.
                    Storage.IStorageManager storageManager = new Storage.StorageManager();
                    kfiTransformLoadResult = Storage.PrePopulation.GenerateForm(storageManager,
                                                                                Storage.raldaroFormType.KFI,
                                                                                Storage.raldaroFormType.DIP,
                                                                                dipFileRefNo,
                                                                                out dipformId,
                                                                                m_user);
                }

                // m_formID is replaced only on a successful load. On any other result it keeps its
                // previous value.
                if (kfiTransformLoadResult == Storage.formLoadResult.Success)
                {
                    m_formID = dipformId;
                }
            }

            return true;
        }

        private void KFIForm_Load(object sender, EventArgs e)
        {
            ConfigureIllustrationRadioButtons();
        }

        /// <summary>
        /// Sets which illustration-type radios are visible and enabled, then spaces them across the
        /// group box. Enablement is the AND of visibility, the user's FSA form permissions and, for
        /// Administrator users, the agent's own flags. An agent can therefore only narrow what the
        /// permissions allow, never widen it.
        /// </summary>
        private void ConfigureIllustrationRadioButtons()
        {
            // Sets enable & visibility as needed and then spaces out
            // the radios with enough room to hold the longest list

            Control[] radios =
            {
                tabIllustration1UserControl.rbBuyToLet,
                tabIllustration1UserControl.rbTogether
            };

            tabIllustration1UserControl.rbBuyToLet.Visible = !Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_DISABLE_BTL_FUNCTIONALITY")
                                                              && SystemOptions.IsBtlDipEnabled;

            FsaFormPermissions permissions = m_user.GetFsaFormPermissions();
            tabIllustration1UserControl.rbTogether.Enabled = permissions.IsKfiResidentialAllowed;

            // An invisible buy-to-let radio is never enabled, whatever the permissions say.
            tabIllustration1UserControl.rbBuyToLet.Enabled = tabIllustration1UserControl.rbBuyToLet.Visible
                                                             && permissions.IsKfiBtlAllowed;

            Administrator agent = m_user as Administrator;
            if (agent != null)
            {
                tabIllustration1UserControl.rbTogether.Enabled = tabIllustration1UserControl.rbTogether.Enabled && agent.AllowKFIFunctionality;
                tabIllustration1UserControl.rbBuyToLet.Enabled = tabIllustration1UserControl.rbBuyToLet.Enabled && agent.AllowKFIFunctionality && agent.AllowBuyToLet;
            }

            // Only rbBuyToLet and rbTogether take part, and hidden ones are skipped by
            // SpaceOutRadios.
            SpaceOutRadios(20, tabIllustration1UserControl.grpIllustrationType.Width, radios);
        }

        /// <summary>
        /// Spreads the visible controls evenly across rightMost, changing only their X position.
        /// The leftover width is split into one equal gap per control, and the first control starts
        /// half a gap in, so the outer margins are equal. For example, with rightMost 300 and
        /// visible widths 80 and 100, spacing is (300-180)/2 = 60. The first control is placed at
        /// 30, the second at 30+80+60 = 170, and it ends at 270, leaving a 30 margin. With no
        /// visible controls it returns before dividing by zero.
        /// </summary>
        private void SpaceOutRadios(decimal leftMost, decimal rightMost, Control[] controls)
        {
            decimal totalWidth = 0;
            ArrayList visibleControls = new ArrayList();
            foreach (Control ctrl in controls)
            {
                if (ctrl.Visible)
                {
                    visibleControls.Add(ctrl);
                    totalWidth += ctrl.Width;
                }
            }

            if (visibleControls.Count == 0)
            {
                return;
            }

            decimal spacing = (rightMost - totalWidth) / visibleControls.Count;
            decimal current = spacing / 2;
            for (int i = 0; i < visibleControls.Count; i++)
            {
                Control ctrl = (visibleControls[i]) as Control;
                // current is a decimal so the fractional gaps add up without drift, and it is
                // rounded only when a control is placed.
                ctrl.Location = new Point((int)Math.Round(current), ctrl.Location.Y);
                current += ctrl.Width + spacing;
            }
        }

        /// <summary>
        /// Marks the document open and turns Next and Previous on only when an illustration type is
        /// chosen. It also locks the opening group. When a form id is already set, it selects the
        /// DIP or KFI radio according to whether a DIP reference is present, locks the illustration
        /// type, and shows one tab per applicant element in the XML.
        /// </summary>
        private void initialiseForm()
        {
            _docIsOpen = true;
            if (tabIllustration1UserControl.rbTogether.Checked || tabIllustration1UserControl.rbBuyToLet.Checked)
            {
                btnNextStep.Enabled = true;
                btnPreviousStep.Enabled = true;
            }

            else
            {
                btnNextStep.Enabled = false;
                btnPreviousStep.Enabled = false;
            }

            tabIllustration1UserControl.grpOpenKFI.Enabled = false;
            validationManager.ObsoleteSetFieldContainerScope(tabIllustration1UserControl.grpIllustrationType, true);

            if (m_formID != String.Empty)
            {
                if (tabIllustration1UserControl.aipRef.ControlText != String.Empty)
                {
                    tabIllustration1UserControl.rbAIP.Checked = true;
                }
                else
                {
                    tabIllustration1UserControl.rbKFI.Checked = true;
                }

                tabIllustration1UserControl.grpIllustrationType.Enabled = false;

                // path syntax
                System.Xml.XmlNode applicantListNode = kfiMgr.getNode("applicant_list");
                System.Xml.XPath.XPathNavigator nav = applicantListNode.CreateNavigator();
                // The XPath count() returns a number whose ToString is, for example, "2" for two
                // applicants, so int.Parse reads it back as a whole count.
                string query = "count(applicant)";
                string applicantCount = nav.Evaluate(query).ToString();
                _applicantCount = int.Parse(applicantCount);
                DisplayApplicantTabs(false);
            }
        }

        #region IFormSavable Members

        /// <summary>
        /// Saves the KFI form with the notification to the user
        /// </summary>
        public void Save()
        {
            // The parameterless save always shows the outcome message to the user.
            Save(true);
        }

        /// <summary>
        /// FormClosing is raised after the save even when the save reported failure.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
            if (FormClosing != null)
            {
                FormClosing(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Saves the KFI form and optionally notifies the user of the outcome
        /// </summary>
        public void Save(bool notifyUser)
        {
            // next two lines might look redundant, but they're necessary to
            // update the user data in questions using combo boxes.  (On blur,
            // we can check whether the user selection lands on the list,
            // updated properly, or not.)
            tabProductUserControl.cboProduct.Focus();
            btnNextStep.Focus();

            // XML fixes run before the save so that the corrected data is what gets written.
            FixXmlDefects();

            bool success = false;

            // A form named T2KFI is saved under the name KFI, and the new name stays on kfiManager
            // afterwards.
            if (kfiManager.FormName == "T2KFI")
                kfiManager.FormName = "KFI";

            // success becomes true only when saveForm returns true, and FormSaved and the success
            // message follow only then. m_formID is passed by ref, so the save can assign the
            // form's id. An exception is logged and swallowed rather than passed to the caller.
            try
            {
                Logging.Log.InfoFormat("Save KFI form {0}", m_formID);
                if (kfiManager.saveForm(ref m_formID, false))
                {
                    success = true;

                    if (FormSaved != null)
                    {
                        FormSaved(this, EventArgs.Empty);
                    }
                    if (notifyUser)
                    {
                        BriterioMessageBox.Show("Illustration successfully saved", "DorraBex Online Information");
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log.InfoFormat("Problem saving KFI form {0}{1}{2}", m_formID, Environment.NewLine, ex);
            }
            // The failure message covers both a false return and an exception, and is shown only
            // when notifyUser is set.
            if (!success && notifyUser)
            {
                BriterioMessageBox.Show("There was a problem saving the form");
            }
        }
        #endregion

        /// <summary>
        /// Ignored while the illustration is being changed or before the form has loaded. It
        /// re-filters the valuation types for the new country. If the valuation type combo ends up
        /// empty, it also blanks the stored valuation type attribute.
        /// </summary>
        private void cboCountryOfProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_changingIllustration || !m_loaded)
            {
                return;
            }

            filterValuationTypeDropdown();

            if (tabBorrowingNonHERM_1UserControl.cboValuationType.Text == "")
            {
                // reset the valuation type
                System.Xml.XmlNode valTypeNode = kfiMgr.getNode("field[@name='cboValuationType']/@value");
                System.Xml.XmlAttribute valTypeAttr = valTypeNode as System.Xml.XmlAttribute;
                valTypeAttr.InnerText = "";
            }

            // Are they changing from EU to Outside EU or visa versa? If so remove any fees
            string newCountryOfProperty = (string)tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.SelectedValue;

            // The new selection is compared with the first property's Location in _dataModel.
            // Moving from "1" to "3", or from "3" to "1", resets the fees, while "1" to "2" does
            // not. Because this reset happens before RefreshFees reads the arrangement fee's
            // payment method, crossing that boundary drops the adviser's earlier payment choice.
            // Other country changes keep it.
            if (newCountryOfProperty != _dataModel.Properties[0].Location)
            {
                if (newCountryOfProperty == "3" || _dataModel.Properties[0].Location == "3")
                {
                    ResetFees();
                }
            }

            RefreshFees();
        }

        /// <summary>
        /// A new valuation type hides the fee-free valuation label and recalculates the fees before
        /// the form has loaded.
        /// </summary>
        private void cboValuationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
            {
                return;
            }

            tabBorrowingNonHERM_1UserControl.lblFeeFreeValuation.Visible = false;
            RefreshFees();
        }

        /// <summary>
        /// Re-validating the valuation type field here matters because its allowed options are
        /// filtered by country.
        /// </summary>
        private void cboCountryOfProperty_Validated(object sender, EventArgs e)
        {
            //trigger valuation type validation
            validationManager.formDataChange(kfiMgr.getNode("field[@name='cboValuationType']"));
        }

        private void txtSchemeCode_TextChanged(object sender, EventArgs e)
        {
            // Passes the event to the shared key handler.
            Shared.KeyHandler.HandleTextChanged(String.Empty, true, true, sender, e);
        }

        /// <summary>
        /// Shows the outstanding balance and free legal service fields and brings them into
        /// validation scope. Once the form has loaded, it also updates the loan-type node and its
        /// dependants. Before load, only the field visibility and scope change, so the stored loan
        /// type and products survive loading a saved form. The valuation type filter and the
        /// free-legal wording are refreshed in every case.
        /// </summary>
        private void newLoanOrRemortgage_RemortgageSelected()
        {
            // set visibility of control(s) related to remortgage scenario
            tabBorrowingNonHERM_2UserControl.lblOutstandingBalance.Visible = true;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtOutstandingBalance, true);
            tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Visible = true;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.ynFreeLegalService, true);
            if (m_loaded)
            {
                SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(_dataModel.Loan,
                                                ShouldAskAboutCashbackIncentives(),
                                                tabBorrowingNonHERM_2UserControl.ynCashbackIncentive,
                                                tabBorrowingNonHERM_2UserControl.lblCashbackIncentive,
                                                tabBorrowingNonHERM_2UserControl.ynFreeLegalService,
                                                kfiMgr,
                                                validationManager,
                                                _errorBinder);

                // "2" is the stored remortgage value, against "1" for a new loan. The node is
                // written before the validation and conduit calls so both of them see the new
                // value.
                m_nodeNewLoanOrRemortgage.Attributes.GetNamedItem("value").Value = "2";
                // trigger data object validation formDataChange() method
                validationManager.formDataChange(m_nodeNewLoanOrRemortgage);
                LegacyDataChangeConduit.Instance.LegacyDataChanged("./field[@name='grpbxLoanType.newLoanOrRemortgage']/@value",
                m_nodeNewLoanOrRemortgage.Attributes.GetNamedItem("value").Value);
                // A change of loan type resets the product selection, and that reset also
                // recalculates fees.
                ClearProducts();
            }

            filterValuationTypeDropdown();
            bool remort = tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked;
            // The wording depends on both the loan type and whether buy-to-let is chosen.
            tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Text = SharedFormValidationRules.GetFreeLegalWording(remort, tabIllustration1UserControl.rbBuyToLet.Checked);
        }

        /// <summary>
        /// Mirrors the remortgage handler for a new loan. It hides the outstanding balance and free
        /// legal fields, removes them from validation scope and, once loaded, stores "1" and clears
        /// the products.
        /// </summary>
        private void newLoanOrRemortgage_NewLoanSelected()
        {
            // set visibility of control(s) related to new loan scenario
            tabBorrowingNonHERM_2UserControl.lblOutstandingBalance.Visible = false;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtOutstandingBalance, false);
            tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Visible = false;
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.ynFreeLegalService, false);
            if (m_loaded)
            {
                SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(_dataModel.Loan, ShouldAskAboutCashbackIncentives(),
                                                tabBorrowingNonHERM_2UserControl.ynCashbackIncentive,
                                                tabBorrowingNonHERM_2UserControl.lblCashbackIncentive,
                                                tabBorrowingNonHERM_2UserControl.ynFreeLegalService,
                                                kfiMgr,
                                                validationManager,
                                                _errorBinder);

                m_nodeNewLoanOrRemortgage.Attributes.GetNamedItem("value").Value = "1";
                // trigger data object validation formDataChange() method
                validationManager.formDataChange(m_nodeNewLoanOrRemortgage);
                LegacyDataChangeConduit.Instance.LegacyDataChanged("./field[@name='grpbxLoanType.newLoanOrRemortgage']/@value", m_nodeNewLoanOrRemortgage.Attributes.GetNamedItem("value").Value);
                ClearProducts();
            }
            filterValuationTypeDropdown();
            bool remort = tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked;
            tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Text = SharedFormValidationRules.GetFreeLegalWording(remort, tabIllustration1UserControl.rbBuyToLet.Checked);
        }

        /// <summary>
        /// Rebuilds the valuation type list from a flat array of name/value pairs. The pairs are
        /// the selected country's value, or "" when nothing is selected, isFeeFree fixed at "N",
        /// and is_custom_build. For example, country "1" with a relevant custom build gives
        /// {"country","1","isFeeFree","N","is_custom_build","Y"}. Nothing happens when
        /// m_propertyValuationMgr is null.
        /// </summary>
        private void filterValuationTypeDropdown()
        {
            const string ISFEEFREE = "N";
            int index = tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.SelectedIndex;
            displayData data = new displayData("", "");
            if (index > -1)
            {
                data = (displayData)tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.Items[index];
            }

            // is_custom_build is "Y" only when IsCustomBuild is relevant and true. A null
            // IsCustomBuild counts as false, giving "N".
            string[] filter = new[] { "country", data.ValueText, "isFeeFree", ISFEEFREE, "is_custom_build", _frameworkModel.IsRelevant(StringFrom.Expr(() => _frameworkModel.IsCustomBuild)) && (_frameworkModel.IsCustomBuild ?? false) ? "Y" : "N" };
            if (m_propertyValuationMgr != null)
            {
                ((xmlDataManager)m_propertyValuationMgr).setFilterContext(filter);
                m_propertyValuationMgr.showData();
            }
        }

        private void btnValidateHomeAddress_Click(object sender, EventArgs e)
        {
            // Verifies the home address text boxes and postcode through QuickAddressWrapper.
            QuickAddressWrapper.VerifyAddress(tabPersonalUserControl.tbHouseName, tabPersonalUserControl.tbFlatFloorNumber, tabPersonalUserControl.tbHouseNumber,
                tabPersonalUserControl.tbStreet, tabPersonalUserControl.tbDistrict, tabPersonalUserControl.tbTown, tabPersonalUserControl.tbCounty, tabPersonalUserControl.postcode1);			
        }

        /// <summary>
        /// Recomputes every fee from the current product, purchase price and valuation type, then
        /// rewrites the fee boxes, the XML fee nodes and the payment-method controls. It does
        /// nothing until both m_loaded and initialiseComplete are true. After the reset, a missing
        /// product, an empty country or a product with no fees returns early with all fees left at
        /// zero.
        /// </summary>
        private void RefreshFees()
        {
            if (!m_loaded || !initialiseComplete)
            {
                return;
            }

            // get items locally before we change them and lose them!

            FeePaymentMethod arrangementFeePaymentMethod = GetFeePaymentMethod(tabFeesUserControl.paymentMethod_arrange);

            // ResetFees zeroes the fee nodes and sets every payment method back to
            // NotApplicable, so the arrangement fee's payment method must be read before this
            // call. Otherwise the adviser's add-to-loan or pay-separately choice could not be
            // restored further down.
            ResetFees();

            Product currentProduct = m_CurrentSelectedProduct;

            string countryOfProperty = (string)tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.SelectedValue;

            if (currentProduct == null || countryOfProperty == string.Empty)
            {
                return;
            }

            ProductFees productFees = currentProduct.Fees;

            if(productFees == null)
            {
                return;
            }

            // The valuation commission is taken from the product even when no valuation fee is
            // worked out below.
            valuationCommissionFee = productFees.ValuationCommission;

            decimal valuerFee = 0;
            decimal valuationFee = 0;

            // Calculate the valuation fee
            string purchPrice = tabBorrowingNonHERM_1UserControl.txtPurchasePrice.Text;
            string valuationType = (string)tabBorrowingNonHERM_1UserControl.cboValuationType.SelectedValue;

            // The valuation fees are computed only when both a valuation type and a purchase price
            // are entered. Otherwise the valuer and valuation fees stay at 0.
            if (valuationType != string.Empty && purchPrice != string.Empty)
            {
                // Get value from the DB
                string valuationFormattedFee = FeesModel.GetValuationFees(purchPrice, valuationType, m_user.RALDAROUserID, tabIllustration1UserControl.cboNetwork.SelectedValue as string);
                // A figure that cannot be parsed leaves valuerFee at 0.
                decimal.TryParse(valuationFormattedFee, out valuerFee);

                // A remortgage gets a free valuation only when the second valuation type is
                // chosen, direct valuation is either not offered or answered No, and the system
                // parameter for the case type is on. The residential case reads
                // RALDARO_REMORTGAGE_FREE_VALUATIONS and buy-to-let reads
                // BTL_REMORTGAGE_FREE_VALUATIONS.
                bool remortgageFreeValuation = tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked
                                               && tabBorrowingNonHERM_1UserControl.cboValuationType.SelectedIndex == 1
                                               && (!ShouldShowDirectValuation() || !tabFeesUserControl.ynDirectValuation.YesChecked)
                                               && Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsBool(tabIllustration1UserControl.rbTogether.Checked ? "RALDARO_REMORTGAGE_FREE_VALUATIONS" : "BTL_REMORTGAGE_FREE_VALUATIONS");

                // The checks are taken in order: a free remortgage valuation, then a fee-free
                // product on a new loan, else the full valuer fee. For example, a new loan on a
                // fee-free product with a valuer fee of 300 charges 0, while _nodeValuerFee still
                // records 300.
                if (remortgageFreeValuation)
                {
                    valuationFee = 0;
                }
                else if (tabIllustration2UserControl.newLoanOrRemortgage.NewLoanChecked && m_CurrentSelectedProduct != null && m_CurrentSelectedProduct.IsFeeFree)
                {
                    valuationFee = 0;
                }
                else
                {
                    valuationFee = valuerFee;
                }
            }

            // The arrangement fee comes from the product's fees, the loan type and the
            // illustration type.
            double arrangementFee = kfimw.ProcessArrangementFees(productFees, tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked, IllustrationType);

            // Now refresh everything that's displayed
            tabFeesUserControl.txtValuationFee.Text = valuationFee.ToString();
            tabFeesUserControl.txtArrangementFee.Text = arrangementFee.ToString();
            tabFeesUserControl.txtApplicationFee.Text = Product.Format(productFees.Application);

            // store all the fees
            _nodeArrangementFee.InnerText = tabFeesUserControl.txtArrangementFee.Text;
            _nodeApplicationFee.InnerText = tabFeesUserControl.txtApplicationFee.Text;
            _nodeValuationFee.InnerText = valuationFee.ToString();
            _nodeValuerFee.InnerText = valuerFee.ToString();
            _nodeValuationCommission.InnerText = valuationCommissionFee.ToString();
            tabFeesUserControl.lblValuationFeeNote.Visible = false;

            // A non-zero fee pins the payment method to PaySeparately and offers no other
            // option. A zero fee keeps the NotApplicable setting from ResetFees.
            if (tabFeesUserControl.txtValuationFee.Text != "" && tabFeesUserControl.txtValuationFee.Text != "0")
            {
                tabFeesUserControl.paymentMethod_valuation.Clear();
                tabFeesUserControl.paymentMethod_valuation.AvailableOptions = PaymentMethods.None;
                tabFeesUserControl.paymentMethod_valuation.SelectedOption = PaymentMethods.PaySeparately;
            }

            // Same rule as the valuation fee: a non-zero application fee can only be paid
            // separately.
            if (tabFeesUserControl.txtApplicationFee.Text != "" && tabFeesUserControl.txtApplicationFee.Text != "0")
            {
                tabFeesUserControl.paymentMethod_application.Clear();
                tabFeesUserControl.paymentMethod_application.AvailableOptions = PaymentMethods.None;
                tabFeesUserControl.paymentMethod_application.SelectedOption = PaymentMethods.PaySeparately;
            }

            // The arrangement fee alone offers both add-to-loan and pay-separately, and the choice
            // read before ResetFees is restored. When that choice was NA, no option is assigned
            // after Clear.
            if (tabFeesUserControl.txtArrangementFee.Text != "" && tabFeesUserControl.txtArrangementFee.Text != "0")
            {
                tabFeesUserControl.paymentMethod_arrange.Clear();
                tabFeesUserControl.paymentMethod_arrange.AvailableOptions = PaymentMethods.AddToLoan | PaymentMethods.PaySeparately;
                if (arrangementFeePaymentMethod == FeePaymentMethod.PaySeperately)
                {
                    tabFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.PaySeparately;
                }
                else if (arrangementFeePaymentMethod == FeePaymentMethod.AddToLoan)
                {
                    tabFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.AddToLoan;
                }
            }
        }

        /// <summary>
        /// Sets all three payment controls to offer no options with NotApplicable selected. It
        /// zeroes the valuation, application and arrangement fees in both the XML nodes and the
        /// text boxes. The valuer fee and valuation commission nodes are not touched here.
        /// </summary>
        private void ResetFees()
        {
            // clear all payment checkboxes
            tabFeesUserControl.paymentMethod_valuation.AvailableOptions = PaymentMethods.None;
            tabFeesUserControl.paymentMethod_application.AvailableOptions = PaymentMethods.None;
            tabFeesUserControl.paymentMethod_arrange.AvailableOptions = PaymentMethods.None;

            tabFeesUserControl.paymentMethod_valuation.SelectedOption = PaymentMethods.NotApplicable;
            tabFeesUserControl.paymentMethod_application.SelectedOption = PaymentMethods.NotApplicable;
            tabFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.NotApplicable;

            // zero all fees
            _nodeValuationFee.InnerText = "0";
            _nodeApplicationFee.InnerText = "0";
            _nodeArrangementFee.InnerText = "0";

            tabFeesUserControl.txtValuationFee.Text = "0";
            tabFeesUserControl.txtApplicationFee.Text = "0";
            tabFeesUserControl.txtArrangementFee.Text = "0";
        }

        /// <summary>
        /// Maps a payment control to a FeePaymentMethod. NA wins when it is checked, and
        /// add-to-loan is tested before pay-separately. When nothing but an unchecked NA is set,
        /// the result is still NA.
        /// </summary>
        private FeePaymentMethod GetFeePaymentMethod(PaymentMethod paymentMethodControl)
        {
            if (!paymentMethodControl.NAChecked)
            {
                if (paymentMethodControl.AddToLoanChecked)
                {
                    return FeePaymentMethod.AddToLoan;
                }
                else if (paymentMethodControl.PaySeparatelyChecked)
                {
                    return FeePaymentMethod.PaySeperately;
                }
            }

            return FeePaymentMethod.NA;
        }

        /// <summary>
        /// The intermediary node is updated before the binding check, so it changes even while the
        /// route filter is binding. After that point, the route, the product filter, the product
        /// combos, the nature of advice and the fees are all refreshed for the new network.
        /// </summary>
        private void cboNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loaded)
            {
                return;
            }

            string intermediaryValue = Shared.Utilities.GetValueFromListControl(tabIllustration1UserControl.cboIntermediary);
            string networkValue = Shared.Utilities.GetValueFromListControl(tabIllustration1UserControl.cboNetwork);

            if (m_nodeIntermediary != null && !string.IsNullOrEmpty(intermediaryValue))
            {
                m_nodeIntermediary.InnerText = intermediaryValue;
            }

            if (m_RouteFilter.IsBinding)
            {
                return;
            }
            SetRouteNode(networkValue);
            System.Xml.XmlNode rootnode = kfiMgr.getNode("/");
            CreateProductFilter();
            // The filter is applied to the whole form XML from its root node.
            m_ProductFilter.ApplyProductFilter(rootnode, intermediaryValue, networkValue);
            m_ProductFilter.ProductChanged(tabProductUserControl.cboProductGroup, tabProductUserControl.cboProductType, tabProductUserControl.cboProduct);
            CheckProductIsSelected();
            natureOfAdvice.FilterNatureOfAdvice(networkValue);
            RefreshFees();

            // Store the route in the data object model
            if (_frameworkModel != null)
            {
                // The route is stored as a number, so "12" becomes 12, and an empty network clears
                // it to null.
                _frameworkModel.Metadata.Route = string.IsNullOrEmpty(networkValue) ? (uint?)null : uint.Parse(networkValue);
            }

            // The network node is re-validated last, after every dependent value has been
            // refreshed.
            validationManager.formDataChange(m_nodeNetwork);
        }

        /// <summary>
        /// CreateProductFilter runs before the guard, so the filter exists even when the change is
        /// ignored during load or while a fetch is in progress.
        /// </summary>
        private void cboProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateProductFilter();
            if (!m_loaded || m_ProductFilter.FetchInProgress)
            {
                return;
            }
            m_ProductFilter.GroupChanged(tabProductUserControl.cboProductGroup, tabProductUserControl.cboProductType, tabProductUserControl.cboProduct);
            CheckProductIsSelected();
        }

        /// <summary>
        /// Also ignored when no product is selected. After a product is chosen, the direct
        /// valuation question is shown and validated only when ShouldShowDirectValuation allows it.
        /// </summary>
        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateProductFilter();
            if (!m_loaded || tabProductUserControl.cboProduct.SelectedIndex == -1 || m_ProductFilter.FetchInProgress)
            {
                return;
            }
            m_ProductFilter.ProductChanged(tabProductUserControl.cboProductGroup, tabProductUserControl.cboProductType, tabProductUserControl.cboProduct);

            CheckProductIsSelected();

            bool show = ShouldShowDirectValuation();
            tabFeesUserControl.lblDirectValuation.Visible = show;
            validationManager.ObsoleteSetFieldScope(tabFeesUserControl.ynDirectValuation, show);
        }

        private void cboProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateProductFilter();
            if (!m_loaded || m_ProductFilter.FetchInProgress)
            {
                return;
            }
            m_ProductFilter.TypeChanged(tabProductUserControl.cboProductGroup, tabProductUserControl.cboProductType, tabProductUserControl.cboProduct);
            CheckProductIsSelected();
        }

        /// <summary>
        /// Takes the scheme code from the selected ListItem. When the code is non-empty, it loads
        /// that product and copies its group, type, scheme code and name into the XML nodes and the
        /// text boxes. Otherwise it clears all of them.
        /// </summary>
        private void CheckProductIsSelected()
        {
            string schemeCode = null;
            ListItem item = tabProductUserControl.cboProduct.SelectedItem as ListItem;
            if (item != null)
            {
                schemeCode = item.Value;
            }
            if (!string.IsNullOrEmpty(schemeCode))
            {
                // m_CurrentSelectedProduct is set before RefreshFees runs below, because
                // RefreshFees reads the product's fees from this field.
                m_CurrentSelectedProduct = ProductManager.Instance.GetProduct(schemeCode);
                m_nodeProductGroup.InnerText = m_CurrentSelectedProduct.GroupName;
                m_nodeProductType.InnerText = m_CurrentSelectedProduct.TypeName;

                m_nodeProductGroupCbo.Attributes["value"].Value = tabProductUserControl.cboProductGroup.Text;
                m_nodeProductTypeCbo.Attributes["value"].Value = tabProductUserControl.cboProductType.Text;

                m_nodeSchemeCode.InnerText = m_CurrentSelectedProduct.SchemeCode;
                m_nodeProduct.Attributes["value"].Value = m_CurrentSelectedProduct.SchemeCode;
                _nodeProductDescription.InnerText = m_CurrentSelectedProduct.Name;

                tabProductUserControl.txtSchemeCode.Text = m_CurrentSelectedProduct.SchemeCode;
                // The description box shows the product name, a line break, then the description
                // with trailing whitespace removed.
                tabProductUserControl.txtProductDescription.Text = m_CurrentSelectedProduct.Name
                                                                    + Environment.NewLine
                                                                    + m_CurrentSelectedProduct.Description.TrimEnd();
            }
            else
            {
                m_CurrentSelectedProduct = null;
                m_nodeProductGroup.InnerText = string.Empty;
                m_nodeProductType.InnerText = string.Empty;

                m_nodeProductGroupCbo.Attributes["value"].Value = string.Empty;
                m_nodeProductTypeCbo.Attributes["value"].Value = string.Empty;

                m_nodeSchemeCode.InnerText = string.Empty;
                m_nodeProduct.Attributes["value"].Value = string.Empty;

                _nodeProductDescription.InnerText = string.Empty;

                tabProductUserControl.txtSchemeCode.Text = string.Empty;
                tabProductUserControl.txtProductDescription.Text = string.Empty;
            }

            RefreshFees();

            validationManager.formDataChange(m_nodeProduct);
        }

        /// <summary>
        /// Marks the product filter to be reapplied and moves each non-empty product combo to its
        /// first item, then recalculates fees. It does nothing before the form has loaded.
        /// </summary>
        private void ClearProducts()
        {
            if (!m_loaded)
            {
                return;
            }

            productFilterRequired = true;
            if (tabProductUserControl.cboProductGroup.Items.Count != 0)
            {
                tabProductUserControl.cboProductGroup.SelectedIndex = 0;
            }

            if (tabProductUserControl.cboProductType.Items.Count != 0)
            {
                tabProductUserControl.cboProductType.SelectedIndex = 0;
            }

            if (tabProductUserControl.cboProduct.Items.Count != 0)
            {
                tabProductUserControl.cboProduct.SelectedIndex = 0;
            }

            RefreshFees();
        }

        /// <summary>
        /// Reapplies the product filter only after load and while productFilterRequired is set. The
        /// scheme saved in the product node is passed on so the filtered lists can select it again.
        /// The flag is cleared only once the group, type and product lists each hold more than one
        /// item. A list with a single item leaves the flag set, so the next call filters again.
        /// </summary>
        private void applyFilterRules()
        {
            if (!m_loaded || !productFilterRequired)
            {
                return;
            }

            string productScheme = string.Empty;
            if (m_nodeProduct != null)
            {
                // The saved scheme is read before CheckProductIsSelected below rewrites the
                // product node.
                productScheme = m_nodeProduct.Attributes["value"].Value;
            }

            xmlDataManager data = mgrDictionary.getXmlManager("kfiForm");
            System.Xml.XmlNode rootnode = data.getNode("/");
            CreateProductFilter();
            string intermediaryValue = Shared.Utilities.GetValueFromListControl(tabIllustration1UserControl.cboIntermediary);
            m_ProductFilter.ApplyProductFilter(rootnode, intermediaryValue, (string)tabIllustration1UserControl.cboNetwork.SelectedValue);
            m_ProductFilter.ProductChanged(tabProductUserControl.cboProductGroup, tabProductUserControl.cboProductType, tabProductUserControl.cboProduct, productScheme);
            CheckProductIsSelected();
            if (tabProductUserControl.cboProductGroup.Items.Count > 1 && tabProductUserControl.cboProductType.Items.Count > 1 && tabProductUserControl.cboProduct.Items.Count > 1)
            {
                productFilterRequired = false;
            }
        }
    }
}
