/*
 * Loads a KFI case into the form and wires up its behaviour. Initialise builds the tab maps, loads
 * reference data and the form config, and creates the tab, validation and error managers. It then
 * loads the case XML, caches the field nodes that later handlers read, validates the data, and
 * subscribes to change events before running the fee, filter and migration steps. FixXmlDefects
 * and SetApplicantAddressScope work out guarantor and field scope again from the stored XML, and
 * the Borrowing and Product tab handlers run them again. Every handler depends on fields that
 * Initialise sets (cached nodes, validationManager, tabManager, mgrDictionary managers), so
 * Initialise has to finish before user interaction.
 */
#region Using

using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Model;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.Extensions;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using StringUtils = DorraBex.Utilities.StringUtils;

#endregion

// ReSharper disable once CheckNamespace
namespace DorraBex.Offline.Forms.KFI
{
    public partial class KFIForm
    {
        #region Methods (1) 

        #region Private Methods (1) 

        private void Initialise()
        {
            // Clears the shared registry of view-model-managed tabs before this form creates any
            // tab or validation manager of its own.
            LegacyTabHelpers.ClearViewModelManagedTabsRegistry();
            
            // Maps each main tab label name to the sub-tab set it opens. All four applicant tabs
            // share the single personalSubTabs set, so that set is reused for every applicant. The
            // keys match the nine main-tab keys in BuildControlDictionary.
            mainTabs = new Hashtable();
            mainTabs.Add("mainTabIllustration", illustrationSubTabs);
            mainTabs.Add("mainTabBorrowing", borrowingSubTabs);
            mainTabs.Add("mainTab1stApp", personalSubTabs);
            mainTabs.Add("mainTab2ndApp", personalSubTabs);
            mainTabs.Add("mainTab3rdApp", personalSubTabs);
            mainTabs.Add("mainTab4thApp", personalSubTabs);
            mainTabs.Add("mainTabProduct", productSubTabs);
            mainTabs.Add("mainTabFees", feesSubTabs);
            mainTabs.Add("mainTabMiscellaneous", miscSubTabs);

            // A failure is written to Trace and rethrown with the original as its inner exception,
            // so the form cannot open without reference data.
            try
            {
                // Load the Reference Data
                var referenceDataManager =
                    Storage.ReferenceDataManager.GetReferenceDataManager();
                // The XPath "self::*" selects the reference data's own root node rather than any
                // child.
                _referenceData = referenceDataManager.GetData("self::*");
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                throw new Exception("Could not load Reference Data in the Illustration form", e);
            }

            m_RouteFilter = new RouteFilter();

            // Must run before validationCoordinator and formManager are created, because both take
            // this dictionary.
            _ctlDictionary = GetControlDictionary();

            // GetConfigData fills xmlCfg by reference and returns false when the KFI config cannot
            // be loaded, which sends control to the throw in the else branch.
            m_storageManager = new Storage.StorageManager();
            var xmlCfg = new XmlDocument();

            // load the full case config
            if (m_storageManager.GetConfigData(Storage.StorageManager.KFI_CONFIG_KEY, ref xmlCfg))
            {
                // The single /form/config element is shared by the tab manager, the validation
                // coordinator and the error binder below.
                m_config = xmlCfg.SelectSingleNode("/form/config");
                // Covers the tab control and every TabLabel placed directly on the form. It stays
                // disabled until the very end of Initialise.
                suspendFormLayout = new SuspendFormLayout(tabControl, Controls.OfType<TabLabel>().ToList());
                tabManager = new TabManager(this, btnNextStep, btnPreviousStep, tabControl, m_config, suspendFormLayout);
                // Created after tabManager because it takes tabManager as an argument; the error
                // providers passed here are the same ones the ErrorBinder uses.
                validationManager = new validationCoordinator(5, this, m_config, _ctlDictionary,
                    errorProviderMandatory, errorProvider, tabManager);

                _errorBinder = new ErrorBinder(errorProvider, errorProviderMandatory, m_config, this);
            }
            else
            {
                throw new Exception("Couldn't load the Full App form config xml");
            }

            // The form manager needs validationManager, so it can only be built once the config
            // branch has succeeded.
            kfiManager = new formManager(this, _ctlDictionary, validationManager);

            // Loads the case data for m_kfiType and m_formID. Every kfiMgr.getNode lookup below
            // reads nodes from this loaded data.
            kfiManager.loadForm(m_kfiType, m_formID);

            // The DataModel uses the securedLoanProxy (which is a replication of the data stored in
            // securedLoan. This is so the value can be used in the FrameworkHelper's
            // GetSecuredLoanForRuleResult() method
            _nodeSecuredLoan = kfiMgr.getNode("field[@name='txtSecuredLoanAmount']");
            // The proxy is only copied from the secured loan amount here, at load time.
            var nodeSecuredLoanProxy = kfiMgr.getNode("field[@name='txtSecuredLoanAmountProxy']");
            nodeSecuredLoanProxy.InnerText = _nodeSecuredLoan.InnerText;


            InstallNewFrameworkModel();


            // since there are no context managers in the page when doValidation is called,
            // need to pass mgrApplicant1 for IMV checking, Credit score and gurantor checking
            // It must be passed here as to make sure we are applying rules to the only 
            // applicant context "mgrApplicant1" (if not it will interpret form node xml as the only context)
            tabManager.SetContextManagers(mgrDictionary.getXmlManager("applicant"), null);

            // Wraps the same DOM data store that kfiMgr reads, so it has to come after loadForm.
            _dataModel = new Forms.Shared.Model.KFI.KfiDataModel(kfiMgr.DomDataStore);

            // Uses _dataModel.Loan, which is why it follows the data model's construction. The
            // Borrowing tab's cashback and free-legal-service controls are passed in along with
            // the validation and error objects.
            SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(_dataModel.Loan, ShouldAskAboutCashbackIncentives(),
                tabBorrowingNonHERM_2UserControl.ynCashbackIncentive,
                tabBorrowingNonHERM_2UserControl.lblCashbackIncentive,
                tabBorrowingNonHERM_2UserControl.ynFreeLegalService, kfiMgr, validationManager, _errorBinder);


            // Model intialisation needs to be performed when the form is completed loading otherwise constructor parameters may not
            // be available.
            natureOfAdvice.Initialise(_dataModel, _dataModel.Properties, _errorBinder);

            // Caches field nodes that the change handlers and later steps read. The paths are
            // relative to the form data node. The intermediary and network lookups further down
            // select the value attribute itself, not the field element.
            _nodeCurrentDate = kfiMgr.getNode("field[@name='dfCurrentDate']");
            _nodeUnsecuredLoan = kfiMgr.getNode("field[@name='txtUnsecuredLoan']");
            _nodeUnsecuredTerm = kfiMgr.getNode("field[@name='txtUnsecuredLoanTerm']");
            _nodeSecuredLoanPartAndPart = kfiMgr.getNode("field[@name='txtTotalSecuredLoan']");
            _nodeProductDescription = kfiMgr.getNode("field[@name='productDescription']");

            _nodeValuationFee = kfiMgr.getNode("field[@name='grpPaymentMethod.txtValuationFee']");
            _nodeValuationCommission = kfiMgr.getNode("field[@name='grpPaymentMethod.txtValuationCommission']");
            _nodeApplicationFee = kfiMgr.getNode("field[@name='grpPaymentMethod.txtApplicationFee']");
            _nodeArrangementFee = kfiMgr.getNode("field[@name='grpPaymentMethod.txtArrangementFee']");
            _nodeValuerFee = kfiMgr.getNode("field[@name='ValuerFee']");

            _nodeValuationMethod = kfiMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']");
            _nodeApplicationMethod = kfiMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']");
            _nodeArrangeMethod = kfiMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']");

            _nodePurchasePrice = kfiMgr.getNode("field[@name='txtPurchasePrice']");

            m_nodeRepaymentMethod = kfiMgr.getNode("field[@name='cboRepaymentMethod']");
            m_nodeNewLoanOrRemortgage = kfiMgr.getNode("field[@name='grpbxLoanType.newLoanOrRemortgage']");
            m_nodeSchemeCode = kfiMgr.getNode("field[@name='txtSchemeCode']");
            m_nodeProduct = kfiMgr.getNode("field[@name='groupScheme.cboProduct']");
            m_nodeProductType = kfiMgr.getNode("field[@name='productType']");
            m_nodeProductGroup = kfiMgr.getNode("field[@name='productGroup']");
            m_nodeProductTypeCbo = kfiMgr.getNode("field[@name='groupScheme.cboProductType']");
            m_nodeProductGroupCbo = kfiMgr.getNode("field[@name='groupScheme.cboProductGroup']");
            m_nodeIntermediary = kfiMgr.getNode("field[@name='cboIntermediary']/@value");
            m_nodeNetwork = kfiMgr.getNode("field[@name='cboNetwork']/@value");

            // Any DataChanged that this refresh raises happens before
            // validationManager_DataChanged is attached on the next line.
            kfiManager.refresh();

            validationManager.DataChanged += validationManager_DataChanged;

            // The current date is always replaced with today's date, whatever was saved. It is
            // then pushed through formDataChange so that rules depending on it are run again.
            _nodeCurrentDate.InnerText = xmlData.ToLegacyFormat(DateTime.Now.Date);
            validationManager.formDataChange(_nodeCurrentDate);

            // Just validate node and do nothing
            // Should then get retrieved nodes to re-validate
            try
            {
                // The product is looked up only to confirm it still exists; the result is not
                // used. If it cannot be found, the user is told and both the product value and the
                // scheme code are cleared, so that field must be chosen again.
                var prod = ProductManager.Instance.GetProduct(m_nodeProduct.Attributes["value"].Value);
            }
            catch (ProductNotFoundException exception)
            {
                BriterioMessageBox.Show("The product selected can not be found, please re-select a new product.",
                    "Pre-populate Error");
                m_nodeProduct.Attributes["value"].Value = string.Empty;
                m_nodeSchemeCode.InnerText = string.Empty;
            }
            catch (ArgumentException exception)
            {
                // Ignore product selection errors, so retrieve cases will still
                // open.
            }

            // "." returns the form's data node. The whole form is validated first, and only then
            // is the applicant context validated through onContextChange.
            var dataNode = kfiManager.getDataNode(".");
            validationManager.validateForm(dataNode);

            // Applicant data should only be validated by tabManager after
            // it has initialised successfully, to avoid exceptions.
            validationManager.onContextChange(dataNode);

            m_applicantMgr = mgrDictionary.getXmlManager("applicant");

            // doAppClicked is registered with the applicant manager so it runs on that manager's
            // notifications.
            m_applicantMgr.subscribe(doAppClicked);

            var illustrationMgr = mgrDictionary.getXmlManager("illustration_type");

            // Each time the illustration type field is validated, the nature-of-advice options are
            // filtered again using the data model's current RouteId.
            illustrationMgr.FieldValidated += (data) =>
            {
                natureOfAdvice.FilterNatureOfAdvice(_dataModel.RouteId.ToString());
            };

            // Subscribe to any changes to a mortgage term check so we can change it if it
            // isn't in range on save.
            var mortgageTermMgr = (textBoxManager)mgrDictionary.getFieldManager("secured_term");
            mortgageTermMgr.SubscribeFieldValidated(securedTermChanged);

            // Subscribe to any changes to a loan term check so we can change it if it
            // isn't in range on save.
            var loanTermMgr = (textBoxManager)mgrDictionary.getFieldManager("unsecured_term");
            loanTermMgr.SubscribeFieldValidated(unsecuredTermChanged);

            // Subscribe to see when the DoB is changed so we can update our meta data to are rules.
            var dobMgr = (textControlManager)mgrDictionary.getFieldManager("dob");
            dobMgr.SubscribeFieldValidated(dobChanged);

            // The pattern match attaches the handler only when the manager exists and is an
            // xmlDataManager; otherwise cashback changes get no handler. The free-legals check
            // below works the same way.
            if (mgrDictionary.getFieldManager("cashback_incentive") is xmlDataManager cashbackMgr)
            {
                cashbackMgr.FieldValidated += CashbackIncentiveChanged;
            }

            if (mgrDictionary.getFieldManager("free_legals") is xmlDataManager freeLegalsMgr)
            {
                freeLegalsMgr.FieldValidated += FreeLegalsIncentiveChanged;
            }

            m_propertyValuationMgr = (xmlFilteredListManager)mgrDictionary.getXmlManager("valuation");
            // The applicant count is read once, at load time, from the applicant manager.
            _applicantCount = m_applicantMgr.length;

            // In read-only mode every dictionary control except labels and rich text boxes is
            // disabled, and the editing handlers in the else branch are never attached. The Direct
            // Valuation handlers after this block are attached in both modes.
            if (m_readOnly == true)
            {
                foreach (Control ctl in _ctlDictionary.Values)
                {
                    if (!(ctl is Label) && !(ctl is RichTextBox))
                    {
                        ctl.Enabled = false;
                    }
                }
            }
            else
            {
                // Subscribe to any changes to mtg/fee payment methods whereby we can filter
                // repayment methods based on the current scenario
                tabProductUserControl.cboProduct.SelectedIndexChanged += cboProduct_SelectedIndexChanged;
                // Product type and group react to SelectedValueChanged, while the product combo
                // reacts to SelectedIndexChanged.
                tabProductUserControl.cboProductType.SelectedValueChanged += cboProductType_SelectedIndexChanged;
                tabProductUserControl.cboProductGroup.SelectedValueChanged += cboProductGroup_SelectedIndexChanged;

                // All three payment choices in each of the valuation, application and arrangement
                // fee groups go to the same feeRepaymentChanged handler.
                tabFeesUserControl.paymentMethod_valuation.rbAddToLoan.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_valuation.rbPaySeparately.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_valuation.rbNA.CheckedChanged += feeRepaymentChanged;

                tabFeesUserControl.paymentMethod_application.rbAddToLoan.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_application.rbPaySeparately.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_application.rbNA.CheckedChanged += feeRepaymentChanged;

                tabFeesUserControl.paymentMethod_arrange.rbAddToLoan.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_arrange.rbPaySeparately.CheckedChanged += feeRepaymentChanged;
                tabFeesUserControl.paymentMethod_arrange.rbNA.CheckedChanged += feeRepaymentChanged;

                var outstandingBalanceMgr = (textBoxManager)mgrDictionary.getFieldManager("oustanding_balance");
                // The key string must match the manager name exactly as registered, spelling
                // included.
                outstandingBalanceMgr.SubscribeFieldValidated(outstandingBalanceChanged);

                var unsecuredLoanMgr = (textBoxManager)mgrDictionary.getFieldManager("unsecured_loan");
                unsecuredLoanMgr.SubscribeFieldValidated(unsecuredLoanChanged);

                var securedLoanMgr = (textBoxManager)mgrDictionary.getFieldManager("secured_loan");
                securedLoanMgr.SubscribeFieldValidated(securedLoanChanged);

                // Moves the total secured loan box and its label onto the same position as the
                // secured loan amount box and label, so the two sit in one spot on the Borrowing
                // tab.
                tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Top =
                    tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Top;
                tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Left =
                    tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Left;
                tabBorrowingNonHERM_2UserControl.lblTotalSecuredLoan.Top =
                    tabBorrowingNonHERM_2UserControl.lblSecuredLoanAmount.Top;
                tabBorrowingNonHERM_2UserControl.lblTotalSecuredLoan.Left =
                    tabBorrowingNonHERM_2UserControl.lblSecuredLoanAmount.Left;
            }

            // Subscribe to any changes to network or valuation type so we can show/hide the
            // Direct Valuation control as needed
            tabIllustration1UserControl.cboNetwork.SelectedIndexChanged += cboNetwork_DirectValuation;
            // Secured loan amount, valuation type and network changes all feed the Direct
            // Valuation visibility. The value is worked out once here for the loaded data.
            tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Validated += txtSecuredLoanAmount_DirectValuation;
            tabBorrowingNonHERM_1UserControl.cboValuationType.Validated += cboValuationType_DirectValuation;

            var showDirectValuation = ShouldShowDirectValuation();
            tabFeesUserControl.lblDirectValuation.Visible = showDirectValuation;
            // The validation scope of the yes/no control follows its label's visibility, so a
            // hidden Direct Valuation question is not validated.
            validationManager.ObsoleteSetFieldScope(tabFeesUserControl.ynDirectValuation, showDirectValuation);

            // The commission is parsed only when it is present and numeric. For example, "12.50"
            // gives 12.50, while "N/A" or a null value gives zero.
            if (!xmlData.isNull(_nodeValuationCommission.InnerText) && StringUtils.StringIs.Numeric(_nodeValuationCommission.InnerText))
            {
                valuationCommissionFee = Decimal.Parse(_nodeValuationCommission.InnerText);
            }
            else
            {
                valuationCommissionFee = decimal.Zero;
            }

            // Numeric fee text is reformatted through decimal, so "0150" is shown as "150". Text
            // of "N/A" or "" becomes "0". Any other non-numeric text leaves the textbox as it is.
            if (!xmlData.isNull(_nodeValuationFee.InnerText))
            {
                if (StringUtils.StringIs.Numeric(_nodeValuationFee.InnerText))
                {
                    tabFeesUserControl.txtValuationFee.Text = Decimal.Parse(_nodeValuationFee.InnerText).ToString();
                }
                else if (_nodeValuationFee.InnerText == @"0" || _nodeValuationFee.InnerText == @"N/A" ||
                         _nodeValuationFee.InnerText == @"")
                {
                    tabFeesUserControl.txtValuationFee.Text = @"0";
                }
            }

            // Application and arrangement fees are copied as raw text, with no numeric check.
            if (!xmlData.isNull(_nodeApplicationFee.InnerText))
            {
                tabFeesUserControl.txtApplicationFee.Text = _nodeApplicationFee.InnerText;
            }

            if (!xmlData.isNull(_nodeArrangementFee.InnerText))
            {
                tabFeesUserControl.txtArrangementFee.Text = _nodeArrangementFee.InnerText;
            }

            // The application number header is shown only when a reference number exists and no
            // open-KFI reference is stored.
            _nodeReferenceNumber = kfiMgr.getNode("field[@name='referenceNumber']");
            _nodeOpenKFIRef = kfiMgr.getNode("field[@name='grpOpenKFI.kfiRef']");
            if (!xmlData.IsNullOrEmpty(_nodeReferenceNumber.InnerText) && xmlData.IsNullOrEmpty(_nodeOpenKFIRef.InnerText))
            {
                lblAppNumHeader.Visible = true;
                lblAppNumData.Visible = true;
                lblAppNumData.Text = _nodeReferenceNumber.InnerText;
            }

            // m_loaded is set before the repayment method filter and the filter rules run.
            m_loaded = true;

            RefreshRepaymentMethodFilter();
            applyFilterRules();

            // The data store is migrated before the version stamp is written, so the stamp records
            // the running entry assembly's version on the migrated data.
            DataMigration.Kfi.Migrate(_kfiMgr.DomDataStore);
            var nodeVersion = kfiMgr.getNode("form_properties/field[@name='modifiedInVersion']/@value");
            nodeVersion.Value = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();

            // FixXmlDefects runs after migration, so guarantor and term scope are worked out from
            // the migrated data.
            FixXmlDefects();
            LoadMaxLoanValue();

            // Restores the saved valuation type into the combo only when a value is stored.
            var nodeValuationType = kfiMgr.getNode("field[@name='cboValuationType']/@value");
            if (!xmlData.IsNullOrEmpty(nodeValuationType.InnerText))
            {
                tabBorrowingNonHERM_1UserControl.cboValuationType.SelectedValue = nodeValuationType.InnerText;
            }

            // The country and applicant-header handlers are called directly with a null sender to
            // apply their effects to the loaded values.
            cboCountryOfProperty_SelectedIndexChanged(null, EventArgs.Empty);

            GetDirectValuation();
            // Creates a fresh RouteFilter again near the end of Initialise.
            m_RouteFilter = new RouteFilter();

            // the form type stays the illustration
            FormType = DorraBex.DataModel.Enums.FormType.Kfi;
            SetApplicantHeaders(null, EventArgs.Empty);

            // When the system parameter is set as true, the Buy to Let option cannot be selected.
            if (Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsBool(Storage.ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY))
            {
                tabIllustration1UserControl.rbBuyToLet.Enabled = false;
            }

            // The completion flag is set before InitialiseComplete runs, and layout suspension is
            // enabled last of all, after fees are refreshed.
            initialiseComplete = true;

            InitialiseComplete();

            suspendFormLayout.Enabled = true;
        }

        /// <summary>
        /// Called once by Initialise after initialiseComplete is set, to refresh the fees with the
        /// loaded data.
        /// </summary>
        private void InitialiseComplete()

        {
            RefreshFees();
        }

        /// <summary>
        /// Works out guarantor scope again for each applicant from 1 to the applicant count. Scope
        /// comes from config; applicant 1 is never a guarantor; other applicants get their address
        /// fields in scope only when they are checked and in scope. For example, with three
        /// applicants, applicant 2 set to "1" and in scope, and applicant 3 set to "0", the count
        /// is 1 and the warning is hidden. It also sets the scope of the unsecured term and the
        /// outstanding balance.
        /// </summary>
        private void FixXmlDefects()
        {
            var dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            xmlDataManager mgrApplicants = mgrDictionary.getXmlManager("applicant");
            // The count is reset on each call because the Borrowing and Product tab handlers run
            // this method again.
            _numberOfGuarantors = 0;
            const string guarantorNodePath = "applicant_list/applicant[{0}]/field[@name='ynApplicantIsGuarantor']";
            // Stays true only if no applicant's guarantor node is in scope after its scope is set
            // from config.
            bool isGuarantorScopeCurrentlyTrue = true;
            for (int applicant = 1; applicant <= mgrApplicants.length; applicant++)
            {
                var guarantorNode = kfiMgr.getNode(string.Format(guarantorNodePath, applicant));

                XmlUtils.SetNodeScope(guarantorNode, dataModelConfiguration.EnableGuarantorFunctionality);

                var isGuarantorScopeTrue = validationManager.ObsoleteIsInScope(guarantorNode);

                if (isGuarantorScopeTrue) isGuarantorScopeCurrentlyTrue = false;
                // Only the value "1" counts as checked; "0" and any other value count as
                // unchecked. The value attribute must be present.
                var isGuarantorChecked = (guarantorNode.Attributes["value"].InnerText == "1");
                if (isGuarantorChecked && isGuarantorScopeTrue) _numberOfGuarantors++;
                // Records whether the second applicant is flagged as a guarantor, whether or not
                // that field is in scope.
                if (applicant == 2) m_applicant2IsGurantor = isGuarantorChecked;
                if (applicant == 1)
                {
                    validationManager.ObsoleteSetInScopeAttribute(guarantorNode, false);
                    SetApplicantAddressScope(applicant, false);
                }
                else
                {
                    validationManager.ObsoleteSetInScopeAttribute(guarantorNode, isGuarantorScopeTrue);
                    SetApplicantAddressScope(applicant, isGuarantorChecked && isGuarantorScopeTrue);
                }
                dobChanged(kfiMgr.getNode(string.Format(guarantorNodePath, applicant)).InnerText);
            }

            #region Fix any xml defects

            if ((isGuarantorScopeCurrentlyTrue) && (dataModelConfiguration.EnableGuarantorFunctionality))
            {
                // Starts at 2 because applicant 1 is never a guarantor.
                for (int applicant = 2; applicant <= mgrApplicants.length; applicant++)
                {
                    // Writes the in_scope attribute text straight into the XML, without going
                    // through validationManager.
                    var nodeGuarantor = kfiMgr.getNode(string.Format("applicant_list/applicant[{0}]/field[@name='ynApplicantIsGuarantor']/@in_scope", applicant));
                    nodeGuarantor.InnerText = "1";
                }
            }
            
            // The warning shows when more than one in-scope guarantor is ticked.
            tabPersonalUserControl.lblTooManyGuarantors.Visible = _numberOfGuarantors > 1;

            // The unsecured term is in scope only for a positive loan amount, converted with 0 as
            // the default argument. For example, "5000" puts it in scope and "0" takes it out.
            if (_nodeUnsecuredLoan != null)
            {
                int loanAmount = Utils.ConvertToInt(_nodeUnsecuredLoan.InnerText, 0);
                validationManager.ObsoleteSetInScopeAttribute(_nodeUnsecuredTerm, (loanAmount > 0));
            }
            // The outstanding balance is in scope only while the remortgage option is checked on
            // the Illustration tab.
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode("field[@name='txtOutstandingBalance']"),
                tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked == true);

            #endregion
        }

        /// <summary>
        /// Sets the same scope on all eight guarantor address fields of one applicant. The
        /// applicant index is 1-based in the XPath, so 2 means the second applicant element.
        /// </summary>
        private void SetApplicantAddressScope(int applicant, bool inScope)
        {
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbHouseName']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbFlatFloorNumber']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbHouseNumber']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbStreet']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbDistrict']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbTown']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.tbCounty']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(kfiMgr.getNode($"applicant_list/applicant[{applicant}]/field[@name='pnlGuarantorAddress.postcode1']"), inScope);
        }

        /// <summary>
        /// Asks the kfimw helper for the guarantor question's visibility and yes/no state, based on
        /// the current applicant, the applicant count and the illustration type. Only a Yes state
        /// counts as a guarantor.
        /// </summary>
        private void ShowGuarantor()
        {
            var mgrApplicant = mgrDictionary.getXmlManager("applicant");

            var guarantorState = kfimw.ShouldShowGuarantor(_whichApplicant, mgrApplicant.length, IllustrationType);

            ShowGuarantor(guarantorState.Visible, guarantorState.YesNoState == YesNoState.Yes);
        }

        /// <summary>
        /// The label and question scope follow visibility. The address panel scope and the address
        /// lookup button and note follow the guarantor flag separately.
        /// </summary>
        private void ShowGuarantor(bool visible, bool isGuarantor)
        {
            tabPersonalUserControl.lblApplicantIsGuarantor.Visible = visible;
            validationManager.ObsoleteSetFieldScope(tabPersonalUserControl.ynApplicantIsGuarantor, visible);
            validationManager.ObsoleteSetFieldContainerScope(tabPersonalUserControl.pnlGuarantorAddress, isGuarantor);
            tabPersonalUserControl.btnValidateHomeAddress.Visible = isGuarantor;
            tabPersonalUserControl.lblAddressSearchNote.Visible = isGuarantor;
        }

        /// <summary>
        /// Keeps the Consumer Buy to Let question's validation scope in step with the visibility of
        /// its group box and control.
        /// </summary>
        private void ShowIsConsumerBuyToLet(bool visible)
        {
            validationManager.ObsoleteSetFieldScope(tabIllustration2UserControl.ynConsumerBuyToLet, visible);
            tabIllustration2UserControl.grpbxConsumerBuyToLet.Visible = visible;
            tabIllustration2UserControl.ynConsumerBuyToLet.Visible = visible;
        }

        /// <summary>
        /// Nothing is shown when the valuation manager is missing or busy with a job. Otherwise a
        /// warning about FCA permissions appears only when Yes is checked.
        /// </summary>
        private void ynConsumerBuyToLet_Changing(object sender, YesNoEventArgs e)
        {
            if (m_propertyValuationMgr == null || m_propertyValuationMgr.JobInProgress)
            {
                return;
            }

            if (tabIllustration2UserControl.ynConsumerBuyToLet.YesChecked)
            {
                BriterioMessageBox.Show(
                    "Please ensure you have the appropriate FCA permissions to submit Consumer Buy to Let business.",
                    "Consumer Buy to Let Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows or hides the route and intermediary controls and the loan type group together.
        /// </summary>
        private void ShowIllustrationDependentControls(bool visible)
        {
            ShowRouteAndIntermediaryControls(visible);
            ShowNewLoanOrRemortgageControls(visible);
        }

        private void ShowRouteAndIntermediaryControls(bool visible)
        {
            tabIllustration1UserControl.lblIntermediary.Visible = visible;
            tabIllustration1UserControl.cboIntermediary.Visible = visible;
            tabIllustration1UserControl.lblNetwork.Visible = visible;
            tabIllustration1UserControl.cboNetwork.Visible = visible;
            tabIllustration1UserControl.grpbxBorderForIntermediary.Visible = visible;
        }

        private void ShowNewLoanOrRemortgageControls(bool visible)
        {
            tabIllustration2UserControl.grpbxLoanType.Visible = visible;
        }

        #endregion Private Methods 

        #endregion Methods 

        #region Data I/O Overrides

        #region Methods (4) 

        /// <summary>
        /// Passes the path to kfiMgr, so paths are relative to the form data, as in Initialise.
        /// </summary>
        public XmlNode getNode(string xPath)
        {
            return kfiMgr.getNode(xPath);
        }

        public TabControl.BriterioTabControl getTabControl()
        {
            return tabControl;
        }

        /// <summary>
        /// Builds the dictionary on first request and returns the same cached instance on later
        /// calls.
        /// </summary>
        public Hashtable GetControlDictionary()
        {
            if (_ctlDictionary == null)
            {
                _ctlDictionary = BuildControlDictionary();
            }

            return _ctlDictionary;
        }

        /// <summary>
        /// Holds the nine main tab labels plus the controls of every tab page, added with an empty
        /// prefix. Hashtable.Add throws on a duplicate key, so every key added here must be unique.
        /// </summary>
        private Hashtable BuildControlDictionary()
        {
            Hashtable d = new Hashtable();
            d.Add(@"mainTabIllustration", mainTabIllustration);
            d.Add(@"mainTabBorrowing", mainTabBorrowing);
            d.Add(@"mainTab1stApp", mainTab1stApp);
            d.Add(@"mainTab2ndApp", mainTab2ndApp);
            d.Add(@"mainTab3rdApp", mainTab3rdApp);
            d.Add(@"mainTab4thApp", mainTab4thApp);
            d.Add(@"mainTabProduct", mainTabProduct);
            d.Add(@"mainTabFees", mainTabFees);
            d.Add(@"mainTabMiscellaneous", mainTabMiscellaneous);

            foreach (var tab in tabControl.AllTabPages)
            {
                FormUtils.AddControlsToDictionary(d, tab.Controls, "");
            }

            return d;
        }

        #endregion Methods 

        #endregion Data I/O Overrides

        public ModelBase Model => _frameworkModel;

        public Framework.RuleEngine.RuleEngine RuleEngine
        {
            get => _ruleEngine;
        }

        public Shared.Popup.ContextualInfo ContextualInfo
        {
            get { return _contextualInfo; }
        }

        /// <summary>
        /// The null check lets a tab click arrive before tabManager exists without failing. The
        /// Previous button is always shown here, and the Illustration handler then hides it again
        /// because that tab is the first step.
        /// </summary>
        private void mainTabClick(object sender, EventArgs e)
        {
            if (tabManager != null)
            {
                tabManager.TabClicked((TabLabel)sender);
            }

            btnPreviousStep.Visible = true;
        }

        private void mainTabIllustration_Clicked(object sender, EventArgs e)
        {
            mainTabClick(sender, e);
            btnPreviousStep.Visible = false;
        }

        //Called when the user clicks on the tabs
        private void mainTabBorrowing_Clicked(object sender, EventArgs e)
        {
            // Forces the five core borrowing fields and the first Borrowing sub-tab into scope. It
            // hides the free-legal-service question for a new loan or when neither loan type is
            // picked, and then works out guarantor, field and repayment method scope again.
            mainTabClick(sender, e);

            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_1UserControl.cboCountryOfProperty, true);
            validationManager.ObsoleteSetFieldScope(tabIllustration2UserControl.newLoanOrRemortgage, true);
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_1UserControl.txtPurchasePrice, true);
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_1UserControl.ynFirstTimeBuyer, true);
            validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_1UserControl.cboValuationType, true);

            validationManager.setTabScope(tabControl.AllTabPages["tabBorrowingNonHERM_1"], true, false, true);

            if (tabIllustration2UserControl.newLoanOrRemortgage.NewLoanChecked ||
                (tabIllustration2UserControl.newLoanOrRemortgage.NewLoanChecked == false &&
                tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked == false))
            {
                tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.ynFreeLegalService, false);
            }

            FixXmlDefects();
            SetControlScope();

            //TEXT GROUP PERCENTAGE
            RefreshRepaymentMethodVisibility(null, null);

            // The stored value "2" means remortgage. Any other value, including an empty one, is
            // treated as a new loan and hides the outstanding balance.
            if (m_nodeNewLoanOrRemortgage.Attributes.GetNamedItem("value").Value == "2") //Remortgage
            {
                tabBorrowingNonHERM_2UserControl.lblOutstandingBalance.Visible = true;
                validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtOutstandingBalance, true);
            }
            else //New Loan
            {
                tabBorrowingNonHERM_2UserControl.lblOutstandingBalance.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtOutstandingBalance, false);
            }

            int unsecureLoanAmount = 0;
            Utils.ConvertToInt(_nodeUnsecuredLoan.InnerText, out unsecureLoanAmount);

            // The unsecured term is hidden and out of scope when the amount text is empty,
            // "{null}" or converts to 0. For example, "2500" shows it and puts it in scope.
            if ((_nodeUnsecuredLoan.InnerText == "") ||
                (_nodeUnsecuredLoan.InnerText == "{null}") ||
                (unsecureLoanAmount == 0))
            {
                validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoanTerm, false);
                tabBorrowingNonHERM_2UserControl.lblUnsecuredLoanTerm.Visible = false;
            }
            else
            {
                validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoanTerm, true);
                tabBorrowingNonHERM_2UserControl.lblUnsecuredLoanTerm.Visible = true;
            }
        }

        /// <summary>
        /// Switching to the Product tab works out guarantor scope again and reapplies the filter
        /// rules before the user picks a product.
        /// </summary>
        private void mainTabProduct_Clicked(object sender, EventArgs e)
        {
            mainTabClick(sender, e);
            FixXmlDefects();
            applyFilterRules();
        }

        private void mainTabFees_Clicked(object sender, EventArgs e)
        {
            mainTabClick(sender, e);
        }
    }
}
