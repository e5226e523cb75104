/*
 * Builds the residential full-application form's working state in one ordered pass. It attaches
 * control events to the form's handlers, then loads reference data and the Full App config XML.
 * From that config it builds the tab manager, validation coordinator and error binder, and loads
 * the saved form XML through the XML manager dictionary. Next it creates the residential framework
 * model, with an adaptor that sends model changes back to the legacy XML and on to validation,
 * plus a view model and rule engine over that model. Finally it caches XML nodes, subscribes to
 * field-validation events, validates, refreshes filters and fees, sets m_loaded, raises
 * InitialisationComplete and enables layout.
 */
namespace DorraBex.Offline.Forms.FAF
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Drawing;
    using System.Xml;
    using System.Collections;

    using DorraBex.Offline.Forms.TabControlLib;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.XmlManager;
    using DorraBex.Offline.XmlManager.DataModelHook;
    using DorraBex.Offline.XmlManager.Products;
    using DorraBex.Offline.Storage;
    using DorraBex.Products;
    using DorraBex.Shared.Utilities;
    using DorraBex.Utilities.StringUtils;
    using DorraBex.Client.Utilities;
    using DorraBex.Offline.Forms.Shared.FAF;
    using DorraBex.Offline.Forms.Shared.Model.FAF;
    using DorraBex.Offline.CaseTracking;


    using static DorraBex.Offline.Forms.Shared.DataMigration;
    using DorraBex.DataModel;
    using FrameworkLegacyFrameworkAdaptor = DorraBex.DataModel.LegacyIntegration.LegacyFrameworkAdaptor;

    using DorraBex.Framework.RuleEngine;

    using DorraBex.ViewModels;


    using DorraBex.Forms.Controls;

    using Color = System.Drawing.Color;

    /// <summary>
    /// Summary description for FullApplicationForm.
    /// </summary>
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        private void Initialise()
        {
            // Control events on the tab user controls are bound to this form's handlers before any
            // data loads. Some handlers are later called directly during this method, so the
            // subscriptions are already in place when that happens.
            this.tabMortgageUserControl.mortgageAdditional.AppDeclinedYesClicked +=
                new System.EventHandler(this.mortgageAdditional_AppDeclinedYesClicked);
            this.tabMortgageUserControl.mortgageAdditional.AppDeclinedNoClicked +=
                new System.EventHandler(this.mortgageAdditional_AppDeclinedNoClicked);
            // KFISelected is attached here, and the same handler is invoked by hand near the end
            // once the saved data is loaded.
            this.tabIntIntroUserControl.kfiRef.KFISelected += new System.EventHandler(this.kfiRef_KFISelected);
            this.tabIntIntroUserControl.newLoanOrRemortgage.NewLoanSelected +=
                new DorraBex.Offline.Forms.Shared.Clicked(newLoanOrRemortgage_NewLoanSelected);
            this.tabIntIntroUserControl.newLoanOrRemortgage.RemortgageSelected +=
                new DorraBex.Offline.Forms.Shared.Clicked(newLoanOrRemortgage_RemortgageSelected);
            this.tabIntIntroUserControl.yesNoJointApplication.YesClicked += new YesNo.Clicked(yesNoJointApplication_YesClicked);
            this.tabIntIntroUserControl.yesNoJointApplication.NoClicked += new YesNo.Clicked(yesNoJointApplication_NoClicked);
            this.tabPersonalApp2UserControl.yesNoPreviousOtherName2.YesClicked +=
                new YesNo.Clicked(yesNoPreviousOtherName2_YesClicked);
            this.tabPersonalApp2UserControl.yesNoPreviousOtherName2.NoClicked +=
                new YesNo.Clicked(yesNoPreviousOtherName2_NoClicked);
            // Leaving either the second applicant's forename or surname box recomputes the
            // applicant headers through the one shared handler.
            this.tabPersonalApp2UserControl.tbForenameApp2.Leave += new System.EventHandler(this.SetApplicantHeaders);
            this.tabPersonalApp2UserControl.tbSurnameApp2.Leave += new System.EventHandler(this.SetApplicantHeaders);
            this.tabAffordabilityUserControl.tbRetirementAgeApp2.TextChanged +=
                new System.EventHandler(this.tbRetirementAgeApp2_TextChanged);
            this.tabAffordabilityUserControl.tbRetirementAgeApp1.TextChanged +=
                new System.EventHandler(this.tbRetirementAgeApp1_TextChanged);
            this.tabAffordabilityUserControl.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Validated +=
                new System.EventHandler(this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR_Validated);
            this.tabAffordabilityUserControl.tbTotalMonthlyOutgoings.TextChanged +=
                new System.EventHandler(this.tbTotalMonthlyOutgoings_TextChanged);
            this.tabAffordabilityUserControl.tbTotalMonthlyIncomeCombined.TextChanged +=
                new System.EventHandler(this.tbTotalMonthlyIncomeCombined_TextChanged);
            // Network and intermediary selection changes on the intro tab are routed to their own
            // handlers.
            this.tabIntIntroUserControl.cboNetwork.SelectedIndexChanged += new System.EventHandler(this.cboNetwork_SelectedIndexChanged);
            this.tabIntIntroUserControl.cboIntermediary.SelectedIndexChanged += new System.EventHandler(this.cboIntermediary_SelectedIndexChanged);
            this.tabRepaymentSplitUserControl.tbCapitalAndInterest.Leave += new System.EventHandler(this.tbCapitalAndInterest_Leave);
            this.tabRepaymentSplitUserControl.tbInterestOnly.Leave += new System.EventHandler(this.tbInterestOnly_Leave);
            this.tabBankDetailsUserControl.btnValidateBankAddress.Click += new System.EventHandler(this.btnValidateBankAddress_Click);
            this.tabPropertyUserControl.btnValidatePropertyAddress.Click += new System.EventHandler(this.btnValidatePropertyAddress_Click);
            this.tabPropertyUserControl.cmbPropertyIn.SelectedIndexChanged += new System.EventHandler(this.cmbPropertyIn_SelectedIndexChanged);
            this.tabPropertyUserControl.cmbTenure.SelectedIndexChanged += new System.EventHandler(this.cmbTenure_SelectedIndexChanged);
            this.tabPropertyDescriptionUserControl.yesNoPropertyOverAdjacentBusines.YesClicked += new YesNo.Clicked(yesNoPropertyOverAdjacentBusines_YesClicked);
            this.tabPropertyDescriptionUserControl.yesNoPropertyOverAdjacentBusines.NoClicked += new YesNo.Clicked(yesNoPropertyOverAdjacentBusines_NoClicked);
            this.tabPropertyDescriptionUserControl.cmbPropertyParking.SelectedIndexChanged += new System.EventHandler(this.cmbPropertyParking_SelectedIndexChanged);
            this.tabPropertyDescriptionUserControl.cmbPropertyType.SelectedIndexChanged += new System.EventHandler(this.cmbPropertyType_SelectedIndexChanged);
            // The valuation tab's direct-valuation Yes/No, address validation button and valuation
            // combo are wired through the same pattern without the this qualifier.
            tabValuationUserControl.ynDirectValuationArranged.YesClicked += new YesNo.Clicked(ynDirectValuationArranged_YesClick);
            tabValuationUserControl.ynDirectValuationArranged.NoClicked += new YesNo.Clicked(ynDirectValuationArranged_NoClick);
            tabValuationUserControl.btnValidatePropertyDescAddress.Click += new System.EventHandler(btnValidatePropertyDescAddress_Click);
            tabValuationUserControl.cmbPropertyValuation.SelectedIndexChanged += new System.EventHandler(cmbPropertyValuation_SelectedIndexChanged);
            this.tabSolicitorUserControl.btnValidateSolicitorAddress.Click += new System.EventHandler(this.btnValidateSolicitorAddress_Click);
            this.tabSolicitorUserControl.yesNoUseNRSolicitor.YesClicked += new YesNo.Clicked(yesNoUseNRSolicitor_YesClicked);
            this.tabSolicitorUserControl.yesNoUseNRSolicitor.NoClicked += new YesNo.Clicked(yesNoUseNRSolicitor_NoClicked);
            this.tabKFIFeesUserControl.btnFeesPayNow.Click += new System.EventHandler(this.btnFeesPayNow_Click);
            this.tabKFIFeesUserControl.btnFeesManualOverride.Click += new System.EventHandler(this.btnFeesManualOverride_Click);
            this.tabGuarantorUserControl.btnGuarantorForm.Click += new System.EventHandler(btnGuarantorForm_Click);
            this.tabDeclarationUserControl.btnDeclaration.Click += new System.EventHandler(this.btnDeclaration_Click);
            this.tabDeclarationUserControl.yesNoDeclaration.CheckedChanged += new EventHandler(yesNoDeclaration_CheckedChanged);
            this.tabConfirmSaveUserControl.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.tabConfirmSaveUserControl.btnDocumentUpload.Click += new System.EventHandler(this.btnDocumentUpload_LinkClicked);
            this.tabConfirmSaveUserControl.btnViewRequiredDocs.Click += new System.EventHandler(btnViewRequiredDocs_Click);
            // FAFForm_InitialisationComplete runs when the event is raised at the very end of this
            // method, after every other step has finished.
            this.InitialisationComplete += new EventHandler(this.FAFForm_InitialisationComplete);
            // The registry of view-model-managed tabs is cleared before the tab manager and view
            // model below register this form's tabs.
            DorraBex.Forms.Controls.LegacyTabHelpers.ClearViewModelManagedTabsRegistry();
            // The declaration text box is filled from the DECLARATION constant as RTF, so the
            // constant must hold RTF markup rather than plain text.
            this.tabDeclarationUserControl.rtbDeclaration.Rtf = DECLARATION;

            // Maps each main tab name to its collection of sub-tabs, so code holding a main tab
            // name can find its sub-tabs with one lookup.
            mainTabs = new Hashtable
            {
                { "tabIntermediary", intermediarySubTabs },
                { "tab1stApp", app1SubTabs },
                { "tab2ndApp", app2SubTabs },
                { "tabFinancialDetails", financialDetailsSubTabs },
                { "tabMortgageRequired", mortgageRequiredSubTabs },
                { "tabPropertyDescriptionMain", propertyDescriptionSubTabs },
                { "tabSolicitorMain", solicitorSubTabs },
                { "tabPayment", paymentSubTabs },
                { "tabConfirmation", confirmationSubTabs }
            };

            #region

            // Any failure while reading reference data is written to trace and replaced with a
            // plain exception. The caller sees only the generic message, and the form cannot
            // continue without reference data.
            try
            {
                var referenceDataManager = ReferenceDataManager.GetReferenceDataManager();

                // The XPath self::* selects the root of the reference data, so the whole set is
                // kept in referenceData for the model wrapper and later lookups.
                this.referenceData = referenceDataManager.GetData("self::*");
            }
            catch (Exception Ex)
            {
                Trace.Write(Ex);
                throw new System.Exception("Could not load Reference Data in the Full App form");
            }

            // The product filter uses the residential rule set, matching the Residential
            // illustration type given to the framework model below.
            this.m_ProductFilter = new ProductFilter(ProductRuleSet.Residential);

            // The upper limit for deposit sources comes from the RESI_MAX_DEPOSITS system
            // parameter.
            var maximumDeposits = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("RESI_MAX_DEPOSITS");

            // The deposit list takes singular and plural labels, a minimum of 1 and the configured
            // maximum. For example, a parameter of 4 would allow between one and four sources.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.SetItems(
                "Source", "Sources", 1, maximumDeposits);

            // The control dictionary is built once and shared by the validation coordinator and
            // the form manager, so both resolve fields to the same controls.
            _ctlDictionary = GetControlDictionary();

            this.m_storageManager = new StorageManager();
            System.Xml.XmlDocument doc = new XmlDocument();

            // GetConfigData fills doc through the ref parameter and returns false on failure. In
            // that case the method throws, and nothing after this point runs.
            if (!this.m_storageManager.GetConfigData(StorageManager.FAF_CONFIG_KEY, ref doc))
            {
                throw new System.Exception("Couldn't load the Full App config xml");
            }
            else
            {
                // m_config is the /form/config element, shared by the tab manager, the validation
                // coordinator and the error binder created below.
                this.m_config = doc.SelectSingleNode("/form/config");

                // The layout suspender wraps the tab control and every TabLabel directly on the
                // form. It is enabled only as the last step, so the heavy setup below runs without
                // it.
                suspendFormLayout = new SuspendFormLayout(
                    this.tabControl, this.Controls.OfType<TabLabel>().ToList());

                // The tab manager drives the Next and Previous buttons over the tab control, using
                // the config element and the layout suspender.
                this.tabManager = new DorraBex.Forms.Controls.TabManager(
                    this,
                    btnNextStep, btnPreviousStep, this.tabControl,
                    m_config, suspendFormLayout);

                this.tabManager.TabChanged += new DorraBex.Forms.Controls.TabManager.TabChangedEvent(this.tabManager_TabChanged);

                // The validation coordinator needs the tab manager, so it is built after it. It is
                // also handed both error providers and the shared control dictionary.
                this.validationManager = new validationCoordinator(
                    2,
                    this, m_config, _ctlDictionary,
                    errorProviderMandatory, this.errorProvider, this.tabManager);
            }

            // The error binder shares the same two error providers and config as the validation
            // coordinator.
            this._errorBinder = new ErrorBinder(this.errorProvider, this.errorProviderMandatory, this.m_config, this);

            // These mortgage-required panels and the primary-residence LTV label start hidden
            // before the saved form data is loaded below.
            tabMortgageUserControl.mortgageRequired.pnlNewLoanOrRemortgageBtlControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlConsumerBuyToLetControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlLetToBuyControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlLast6monthsPurchaseControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlCapitalAndInterestControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlPrimaryResidenceControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlDateOfExchangeControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.lblPrimaryResidenceLtvControl.Visible = false;

            // The purpose-of-loan handler is attached only after the panels above are hidden.
            tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndexChanged += cmbPurposeOfLoan_SelectedIndexChanged;

            tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.TextChanged +=
                new System.EventHandler(this.tbTotalLoan_TextChanged);

            // The outstanding balance label text is set in code at this point.
            tabMortgageUserControl.mortgageRequired.lblOutstandingMortgageBalanceControl.Text = "Outstanding mortgage balance";

            // The form manager needs the validation coordinator, which is why it is created after
            // it. loadForm then loads the saved form with key FAF and m_formID.
            this.fafManager = new formManager(this, _ctlDictionary, this.validationManager);
            this.fafManager.loadForm("FAF", m_formID);


            // The XML manager dictionary hands out managers by key. The applicant, fafForm,
            // additional_borrowing and paymentMethod_* managers are all taken from it.
            this.mgrDictionary = xmlManagerDictionary.getXmlManagerDictionary();

            // The tab manager's context manager is the applicant XML manager, and null is passed
            // as the second argument.
            this.tabManager.SetContextManagers(this.mgrDictionary.getXmlManager("applicant"), null);

            this.fafMgr = mgrDictionary.getXmlManager("fafForm");

            // The wrapper reads the fafForm root node together with the reference data loaded
            // earlier.
            fafModelWrapper = new FafModelWrapper(this.fafMgr.getNode("."), referenceData);

            // The typed data model wraps the fafForm DOM store. Migrate then runs on that same
            // store, so migrated values are visible through dataModel.
            dataModel = new FafDataModel(fafMgr.DomDataStore);
            ResiFaf.Migrate(fafMgr.DomDataStore);

            additionalBorrowingMgr = mgrDictionary.getXmlManager("additional_borrowing");
            // The additional-borrowing manager is refreshed straight after the fafForm data is
            // loaded and migrated.
            additionalBorrowingMgr.Update();

            // The data-model configuration is resolved from the service locator, and it supplies
            // the residential arrears limit.
            var dataModelConfiguration = DorraBex.Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

            var maximumArrears = dataModelConfiguration.GetMaximumArrears(DataModel.Enums.IllustrationType.Residential);

            // The framework model for a Resi full application. It holds one property, and the
            // arrears limit comes from the residential configuration.
            _frameworkModel = new NewLoanDataModel(
                maxProperties: 1,
                maxArrears: maximumArrears)
            {
                Metadata = {
                    IllustrationType = DataModel.Enums.IllustrationType.Residential,
                    FormType = DataModel.Enums.FormType.Faf
                }
            };

            // The new model is registered as the current form instance before the adaptor,
            // metadata and view model are built on top of it.
            NewLoanDataModel.SetCurrentFormInstance(_frameworkModel);

            // The form is tagged with the model's form type and illustration type, which are Faf
            // and Residential here.
            LegacyFormHelpers.AssignContextualInformation(this,
                _frameworkModel.Metadata.FormType, // 4
                _frameworkModel.Metadata.IllustrationType);

            // The adaptor links the framework model to the /data element of the fafForm store.
            // Each changed node it reports is passed to validationManager.formDataChange, so model
            // edits are validated the same way as legacy field edits.
            var frameworkAdaptor
                = new FrameworkLegacyFrameworkAdaptor(
                    _frameworkModel,
                    _frameworkModel.Metadata,
                    mgrDictionary.getXmlManager("fafForm").DomDataStore.SelectSingleNode("/data"),
                    node => { validationManager.formDataChange(node); },
                    false);

            // The validation coordinator and the tab manager both get the same adaptor, so each
            // sees the same model-to-XML bridge.
            this.validationManager.SetModelAdaptor(frameworkAdaptor);

            FormMetadata.Initialise(_frameworkModel);

            this.tabManager.FrameworkAdaptor = frameworkAdaptor;

            // Legacy data changes sent through the shared conduit reach the adaptor's
            // LegacyModelChanged handler.
            LegacyDataChangeConduit.Instance.SetSubscriber(frameworkAdaptor.LegacyModelChanged);

            // The view model gets two navigation callbacks. The first moves to the next tab. The
            // second moves to the previous tab except on tabIntIntro. Both then recolour the tabs.
            _fafViewModel
                = new ResiFafFormViewModel(
                    _frameworkModel,
                    () =>
                        {
                            tabManager.MoveToNextTab();
                            ApplyTabColouring();
                        },
                    () =>
                        {
                            if (tabControl.SelectedTab.Name == "tabIntIntro")
                            {
                                // Do nothing on the first tab.
                                return;
                            }

                            tabManager.MoveToPreviousTab();
                            ApplyTabColouring();
                        });

            // Relevance and business rules are joined with Union, which drops duplicates, and
            // bound to the model as one set. Validation rules are bound as a separate set, and the
            // engine keeps watching the model for changes.
            _ruleEngine
                = RuleEngine.BindAndMonitor(
                    _frameworkModel,
                    _fafViewModel.RelevanceRules
                        .Union(_fafViewModel.BusinessRules),
                    _fafViewModel.ValidationRules);

            // Computed properties are bound only after the rule engine is watching the model.
            _fafViewModel.BindComputedProperties();

            _formViewModel = new FormViewModel(_frameworkModel);

            // The tab manager takes its main-tab view model from the view model's LegacyMainTabs.
            tabManager.MainTabViewModel = _fafViewModel.LegacyMainTabs;

            // A change to credit commitments, or to their loans, recomputes the monthly outgoings
            // shown on the affordability tab.
            _frameworkModel.FinancialHistory.CreditCommitments.PropertyChanged += (sender, args) => UpdateMonthlyOutgoingsOnAffordabilityTab();
            _frameworkModel.FinancialHistory.CreditCommitments.Loans.PropertyChanged += (sender, args) => UpdateMonthlyOutgoingsOnAffordabilityTab();

            // The context manager uses the FAF view model as its data context and calls
            // ApplyTabColouring as its callback.
            _legacyFormContextManager = new LegacyFormContextManager(this, ApplyTabColouring) { DataContext = _fafViewModel };


            #endregion

            // The typed data model is initialised before the sub-controls below take its
            // Financials and Properties.
            FafDataModelHelper.InitialiseDataModel(dataModel);

            this.futureChanges.Initialise(dataModel.Financials, this.validationManager);
            // The additional-borrowing control gets the illustration for this form and
            // illustration type, the properties, the error binder and the validation coordinator.
            this.tabMortgageUserControl.mortgageAdditional.additionalBorrowing1.Initialise(
             DorraBex.Offline.Storage.FormIllustration.FormIllustrationFactory.GetFormIllustration(this.FormType, this.IllustrationType),
             dataModel.Properties, this._errorBinder, this.validationManager);

            // All five expenditure controls are bound to the same Outgoings object, so they read
            // and write one shared set of values.
            this.expenditure1.Initialise(this.dataModel.Financials.Outgoings);
            this.expenditure2.Initialise(this.dataModel.Financials.Outgoings);
            this.expenditure3.Initialise(this.dataModel.Financials.Outgoings);
            this.expenditure4.Initialise(this.dataModel.Financials.Outgoings);
            this.expenditure5.Initialise(this.dataModel.Financials.Outgoings);

            this.natureOfAdvice.Initialise(this.dataModel, this.dataModel.Properties, _errorBinder);

            // If detailed outgoings are required, the summary Outgoings sub-tab is hidden for
            // every context. Otherwise the five expenditure tabs are taken out of validation
            // scope. So only one of the two outgoings views is ever validated.
            if (dataModel.Financials.Outgoings.RequiresDetailedOutgoings)
            {
                this.tabManager.SetSubTabVisibilityForAllContexts("tabOutgoings", false);
            }
            else
            {
                this.validationManager.setTabScope(
                    this.tabControl.AllTabPages["tabExpenditure1"], false, true);
                this.validationManager.setTabScope(
                    this.tabControl.AllTabPages["tabExpenditure2"], false, true);
                this.validationManager.setTabScope(
                    this.tabControl.AllTabPages["tabExpenditure3"], false, true);
                this.validationManager.setTabScope(
                    this.tabControl.AllTabPages["tabExpenditure4"], false, true);
                this.validationManager.setTabScope(
                    this.tabControl.AllTabPages["tabExpenditure5"], false, true);
            }

            // A default affordability SVR is applied when no SVR is stored.
            this.SetDefaultAffordabilitySvrIfNoneSet();

            // The second applicant's node is found by its position, applicant[2], in the applicant
            // list.
            this.m_nodeApplicant2 = this.fafMgr.getNode("applicant_list/applicant[2]");

            // These nodes are looked up once, relative to the fafForm data. Later code reads and
            // writes them directly instead of querying again.
            _nodeIntermediary = this.fafMgr.getNode("field[@name='cboIntermediary']/@value");
            _nodeProductDescription = this.fafMgr.getNode("field[@name='productDescription']");
            _nodeProductGroup = this.fafMgr.getNode("field[@name='productGroup']");
            _nodeProductType = this.fafMgr.getNode("field[@name='productType']");
            _nodeProductName = this.fafMgr.getNode("field[@name='productName']");
            _nodeProductHWCAmount = this.fafMgr.getNode("field[@name='productHWCAmount']");
            _nodeProduct = this.fafMgr.getNode(@"field[@name='groupScheme.cboProduct']");
            _nodeProductGroupCbo = this.fafMgr.getNode(@"field[@name='groupScheme.cboProductGroup']");
            _nodeProductTypeCbo = this.fafMgr.getNode(@"field[@name='groupScheme.cboProductType']");
            _nodeSchemeCode = fafMgr.getNode(@"field[@name='schemeCode']");
            // Two product-filter flags are held as their value attributes rather than as field
            // elements.
            _nodeUnsecuredTotalValueExceedsRatio = this.fafMgr.getNode("product_filter/field[@name='unsecuredTotalValueExceedsRatio']/@value");
            _nodeLoanExceedsHousePrice = this.fafMgr.getNode("product_filter/field[@name='loanExceedsHousePrice']/@value");
            _nodeApplicationFee = this.fafMgr.getNode("field[@name='grpPaymentMethod.txtApplicationFee']");
            _nodeArrangementFee = this.fafMgr.getNode("field[@name='grpPaymentMethod.txtArrangementFee']");
            _nodeValuationFee = this.fafMgr.getNode("field[@name='grpPaymentMethod.txtValuationFee']");
            _nodeValuerFee = this.fafMgr.getNode("field[@name='ValuerFee']");

            // Adding a deposit source goes to oneOfXItemsDeposit_AddNewItem, and any data change
            // reported by the coordinator goes to validationManager_DataChanged.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.AddNewItem += new OneOfXItems.ContextChangedEvent(this.oneOfXItemsDeposit_AddNewItem);
            validationManager.DataChanged += new validationCoordinator.Changed(this.validationManager_DataChanged);

            // The whole form is validated once from the form manager's data node, then the context
            // change is run on that same node, and only then is the increased SVR label updated.
            XmlNode dataNode = this.fafManager.getDataNode(".");
            this.validationManager.validateForm(dataNode);
            this.validationManager.onContextChange(dataNode);
            this.UpdateIncreasedSvrLabel();

            // The repayment-method field manager is cast to xmlDataManager so its FieldValidated
            // event can be used.
            xmlDataManager repaymentMethodFM = (xmlDataManager)this.mgrDictionary.getFieldManager("repayment_method");
            repaymentMethodFM.FieldValidated += new xmlManagerActionEventHandler(repaymentMethodChanged);
            tabProductSelectionUserControl.cboProduct.SelectedIndexChanged += new EventHandler(this.cboProduct_SelectedIndexChanged);
            tabProductSelectionUserControl.cboProductType.SelectedValueChanged += new EventHandler(this.cboProductType_SelectedIndexChanged);
            tabProductSelectionUserControl.cboProductGroup.SelectedValueChanged += new EventHandler(this.cboProductGroup_SelectedIndexChanged);
            // The cashback and free-legals handlers are subscribed only when their field managers
            // exist in the dictionary.
            xmlDataManager cbm = (xmlDataManager)this.mgrDictionary.getFieldManager("cashback_incentive");
            if ((xmlDataManager)null != cbm)
            {
                cbm.FieldValidated += new xmlManagerActionEventHandler(this.CashbackIncentiveChanged);
            }
            xmlDataManager flm = (xmlDataManager)this.mgrDictionary.getFieldManager("free_legals");
            if ((xmlDataManager)null != flm)
            {
                flm.FieldValidated += new xmlManagerActionEventHandler(this.FreeLegalsIncentiveChanged);
            }

            // A validated change to the valuation, application or arrangement payment method
            // recomputes the fees to pay.
            xmlDataManager valM = mgrDictionary.getXmlManager("paymentMethod_valuation");
            valM.FieldValidated += (data) => RefreshFeesToPay();

            xmlDataManager appM = mgrDictionary.getXmlManager("paymentMethod_application");
            appM.FieldValidated += (data) => RefreshFeesToPay();

            xmlDataManager arrM = mgrDictionary.getXmlManager("paymentMethod_arrange");
            arrM.FieldValidated += (data) => RefreshFeesToPay();

            textControlManager kfiM = (textControlManager)this.mgrDictionary.getFieldManager("kfi");
            kfiM.SubscribeFieldValidated(new cxSelectorSearchHandler(this.kfiChanged));

            // Mortgage amount required and secured loan share the securedLoanChanged handler.
            this.mgrDictionary.getFieldManager("purchase_price").SubscribeFieldValidated(new cxSelectorSearchHandler(this.purchasePriceChanged));
            this.mgrDictionary.getFieldManager("secured_loan").SubscribeFieldValidated(new cxSelectorSearchHandler(this.securedLoanChanged));
            this.mgrDictionary.getFieldManager("mortgage_amount_required").SubscribeFieldValidated(new cxSelectorSearchHandler(this.securedLoanChanged));
            this.mgrDictionary.getFieldManager("secured_term").SubscribeFieldValidated(new cxSelectorSearchHandler(this.securedTermChanged));

            // The expenditure event manager's FieldValidated event goes to
            // ProcessOutgoingsOrLoanChange.
            this.mgrDictionary.GetEventManager("expenditure").FieldValidated += new xmlManagerActionEventHandler(this.ProcessOutgoingsOrLoanChange);

            // Each of these six outgoings categories goes to the same OutgoingsChanged handler.
            this.mgrDictionary.getFieldManager("outsTaxUtilities").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));
            this.mgrDictionary.getFieldManager("outsHousekeeping").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));
            this.mgrDictionary.getFieldManager("outsInvestInsure").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));
            this.mgrDictionary.getFieldManager("outsChildcare").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));
            this.mgrDictionary.getFieldManager("outsTravel").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));
            this.mgrDictionary.getFieldManager("outsChildMaint").SubscribeFieldValidated(new cxSelectorSearchHandler(this.OutgoingsChanged));


            // The outstanding balance field's scope is set once all field subscriptions are in
            // place.
            this.UpdateOutstandingBalanceScope();

            // When cashback incentives are not to be asked about, the answer is forced to No and
            // the label and control are taken out of scope, so the field is neither shown as
            // required nor validated.
            if (!ShouldAskAboutCashbackIncentives())
            {
                tabMortgageUserControl.mortgageRequired.ynCashbackIncentiveControl.NoChecked = true;
                this.setFieldScope(this.tabMortgageUserControl.mortgageRequired.lblCashbackIncentiveControl, this.tabMortgageUserControl.mortgageRequired.ynCashbackIncentiveControl, false);
            }

            // Fees are recomputed once here, then the form manager refresh runs, then field 1 of
            // the KFI reference control is disabled.
            this.RefreshFeesToPay();

            this.fafManager.refresh();
            ((KFI)tabIntIntroUserControl.kfiRef).DisableField(1);

            // WinForms raises CheckedChanged on both the radio button being cleared and the one
            // being set, so a single cardholder change calls CardholderChanged twice.
            this.tabKFIFeesUserControl.grpFeesCardholder.rbApp1.CheckedChanged += new EventHandler(this.CardholderChanged);
            this.tabKFIFeesUserControl.grpFeesCardholder.rbApp2.CheckedChanged += new EventHandler(this.CardholderChanged);
            this.tabKFIFeesUserControl.grpFeesCardholder.rbNeither.CheckedChanged += new EventHandler(this.CardholderChanged);

            // Stored fee values are copied into the fee text boxes only when xmlData.isNull
            // reports them as present. Otherwise the boxes keep their current text.
            if (!xmlData.isNull(this._nodeApplicationFee.InnerText))
            {
                this.tabKFIFeesUserControl.txtApplicationFee.Text = this._nodeApplicationFee.InnerText;
            }
            if (!xmlData.isNull(this._nodeArrangementFee.InnerText))
            {
                this.tabKFIFeesUserControl.txtArrangementFee.Text = this._nodeArrangementFee.InnerText;
            }
            if (!xmlData.isNull(this._nodeValuationFee.InnerText))
            {

                // A numeric valuation fee is passed through decimal.Parse and ToString before it
                // is shown. An N/A value is shown as 0. Any other non-numeric value leaves the box
                // unchanged.
                if (StringIs.Numeric(this._nodeValuationFee.InnerText))
                {
                    this.tabKFIFeesUserControl.txtValuationFee.Text = decimal.Parse(this._nodeValuationFee.InnerText).ToString();
                }
                else if (this._nodeValuationFee.InnerText == "0" || this._nodeValuationFee.InnerText == "N/A" || this._nodeValuationFee.InnerText == "")
                {
                    this.tabKFIFeesUserControl.txtValuationFee.Text = "0";
                }
            }
            // Display the application number, if there is one.
            XmlNode nodeAIPReference = this.fafMgr.getNode("field[@name='tbAIPReference']");
            // The application number header and value appear only when the AIP reference field
            // holds a value.
            if (!xmlData.isNull(nodeAIPReference.InnerText))
            {
                this.lblAppNumHeader.Visible = true;
                this.lblAppNumData.Visible = true;
                this.lblAppNumData.Text = nodeAIPReference.InnerText;
            }

            // Porting information is shown once now. After that, each IsPorting change on the
            // model updates the porting information, checks the porting warning and runs the
            // porting change handling.
            this.UpdatePortingInformation();
            _frameworkModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => _frameworkModel.IsPorting))
                {
                    UpdatePortingInformation();
                    CheckPortingWarning();
                    ProcessPortingChange();
                }
            };


            // m_loaded becomes true only here, so everything before this point ran with it false
            // and everything after runs with it true.
            this.m_loaded = true;

            // Validation results are displayed starting from the document root of the data node.
            this.tabManager.displayValidationResults(dataNode.SelectSingleNode("/"));

            // Today's date, without the time, is written to dfCurrentDate in the legacy format on
            // every initialise, replacing any stored date.
            DateTime? now = DateTime.Now.Date;
            XmlNode nodeCurrentDate = this.fafMgr.getNode("field[@name='dfCurrentDate']");
            nodeCurrentDate.InnerText = xmlData.ToLegacyFormat(now);

            // The KFI handler is run directly, with a null sender and empty arguments, to apply
            // the loaded KFI selection.
            this.kfiRef_KFISelected(null, System.EventArgs.Empty);

            // The scheme code comes from the stored product value attribute. If that code is valid
            // and the product is withdrawn, the user is told, and both the product value and the
            // scheme code are cleared.
            var nodeSchemeCode = new SchemeCode(_nodeProduct.Attributes["value"].Value);
            if (nodeSchemeCode.IsValid()
                && ProductManager.Instance.ProductIsWithdrawn(nodeSchemeCode))
            {
                BriterioMessageBox.Show(
                    "The product selected can not be found, please re-select a new product.", "Pre-populate Error");
                _nodeProduct.Attributes["value"].Value = string.Empty;
                _nodeSchemeCode.InnerText = string.Empty;
            }
            else if (nodeSchemeCode.IsValid())
            {
                // For a valid product that is RMPlus, the free legal service control is disabled
                // when the RALDARO_REMORTGAGE_FREE_LEGALS parameter is false.
                Product product = ProductManager.Instance.GetProduct(nodeSchemeCode.ToString());
                if (product.IsRMPlus && !ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_REMORTGAGE_FREE_LEGALS"))
                {
                    this.tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl.Enabled = false;
                }
            }

            // When the free legal field is missing, the value stays empty and the in-house
            // solicitor setting is left alone. Only a stored value of 1 turns it on.
            XmlNode nodeFreeLegalService = this.fafMgr.getNode("field[@name='ynFreeLegalService']");
            string sFreeLegalService = string.Empty;
            if (nodeFreeLegalService != null)
            {
                sFreeLegalService = nodeFreeLegalService.Attributes.GetNamedItem("value").Value;

            }
            if (sFreeLegalService == "1")
            {
                this.SetNRSolicitor(true);
            }
            // The KFI premiums tab is taken out of validation scope unless the pseudo-KFI flag is
            // set.
            if (!this.bShowPseudoKFI)
            {
                this.validationManager.setTabScope(this.tabControl.AllTabPages["tabKFIPremiums"], false);
            }


            // Both retirement-age handlers are run with their own text boxes as sender, so the
            // affordability tab reflects the loaded ages without waiting for a keystroke.
            this.tbRetirementAgeApp1_TextChanged(
                this.tabAffordabilityUserControl.tbRetirementAgeApp1, System.EventArgs.Empty);
            this.tbRetirementAgeApp2_TextChanged(
                this.tabAffordabilityUserControl.tbRetirementAgeApp2, System.EventArgs.Empty);

            // The solicitor's town, firm name and postcode are in scope only while No is checked
            // for using the in-house solicitor.
            this.validationManager.ObsoleteSetFieldScope(
                this.tabSolicitorUserControl.tbSolicitorTown, this.tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);
            this.validationManager.ObsoleteSetFieldScope(
                this.tabSolicitorUserControl.tbSolicitorFirmName, this.tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);
            this.validationManager.ObsoleteSetFieldScope(
                this.tabSolicitorUserControl.tbSolicitorPostcode, this.tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);

            // The remaining lease term is in scope only when the tenure text is exactly Leasehold.
            this.validationManager.ObsoleteSetFieldScope(
                this.tabPropertyUserControl.tbRemainingTerm,
                this.tabPropertyUserControl.cmbTenure.Text == "Leasehold");

            this.FixXmlDefects();

            // The property address is enabled unless New Loan is checked.
            this.EnablePropertyAddress(!this.tabIntIntroUserControl.newLoanOrRemortgage.NewLoanChecked);
            this.UpdateMonthlyOutgoingsOnAffordabilityTab();
            this.UpdateDirectValuationLogic();
            this.UpdateGuarantorTabScope();

            // The route filter is created before FilterRoutes and RefreshProducts use it.
            this.m_RouteFilter = new DorraBex.Offline.XmlManager.Routes.RouteFilter();
            this.FilterRoutes();
            this.RefreshProducts();

            // The valuation type, deposit source, repayment method and property location filters
            // are refreshed in that order.
            this.ValuationTypeFilter();
            this.FilterSourceOfDeposit();
            this.RefreshRepaymentMethodFilter();
            this.PropertyLocationRefresh();

            // Clicking either applicant tab label goes to its own handler.
            tab1stApp.Clicked += new EventHandler(tab1stApp_Clicked);
            tab2ndApp.Clicked += new EventHandler(tab2ndApp_Clicked);

            this.CheckPortingWarning();

            this.SetUpSubordinateUserControls();

            // Only the first mortgage in the model is watched. Whenever its LoanToValue changes,
            // the product list is refreshed.
            var frameworkModelMortgage = _frameworkModel.Mortgages[0];

            frameworkModelMortgage.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => frameworkModelMortgage.LoanToValue))
                {
                    this.RefreshProducts();
                }
            };

            // The completion event is raised only if it has subscribers, which includes the
            // handler attached at the start.
            if (InitialisationComplete != null)
            {
                InitialisationComplete(this, new EventArgs());
            }

            // Layout suspension is switched on last, after all controls have been set up.
            suspendFormLayout.Enabled = true;
        }
    }
}
