#pragma warning disable 612, 618
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Model;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using static DorraBex.Offline.Forms.Shared.DataMigration;
using DorraBex.Offline.Forms.Shared.Model.BTLFAF;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Products;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.BTLFAF
{
    public partial class BTLFAFForm : Form, IFormSavable, IDisplayCloseMessage, INROForm
    {
        #region Initialise methods

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        private void Initialise(bool generated)
        {
            // The rental income check is hooked to both the interest rate combo and the monthly
            // rental income box, so it reruns when either of the two inputs is validated.
            tabLettingUserControl.cmbProductInterestRate.SelectedIndexChanged += cmbProductInterestRate_SelectedIndexChanged;
            tabLettingUserControl.cmbProductInterestRate.Validated += CheckMinMonthlyRentalIncome;
            tabLettingUserControl.tbMonthlyRentalIncome.Validated += CheckMinMonthlyRentalIncome;

            // Only the No answer for assured shorthold tenancy has a handler here; a Yes click
            // raises nothing in this form.
            tabLettingUserControl.yesNoTenancyAssuredShorthold.NoClicked += yesNoTenancyAssuredShorthold_NoClicked;

            tabIntIntroUserControl.cboNetwork.SelectedIndexChanged += cboNetwork_SelectedIndexChanged;
            tabIntIntroUserControl.cboIntermediary.SelectedIndexChanged += cboIntermediary_SelectedIndexChanged;
            tabIntIntroUserControl.kfiRef.KFISelected += kfiRef_KFISelected;

            tabIntIntroUserControl.yesNoJointApplication.YesClicked += yesNoJointApplication_YesClicked;
            tabIntIntroUserControl.yesNoJointApplication.NoClicked += yesNoJointApplication_NoClicked;

            tabPersonalApp2UserControl.yesNoPreviousOtherName2.YesClicked += yesNoPreviousOtherName2_YesClicked;
            tabPersonalApp2UserControl.yesNoPreviousOtherName2.NoClicked += yesNoPreviousOtherName2_NoClicked;

            tabPersonalApp2UserControl.tbForenameApp2.Leave += SetApplicantHeaders;
            tabPersonalApp2UserControl.tbSurnameApp2.Leave += SetApplicantHeaders;

            tabLandlordUserControl.btnValidateLandlordAddress.Click += btnValidateLandlordAddress_Click;

            tabExistingBtlUserControl.yesNoExistingBtls.YesClicked += yesNoExistingBtls_YesClicked;
            tabExistingBtlUserControl.yesNoExistingBtls.NoClicked += yesNoExistingBtls_NoClicked;

            tabDeclinedMortgageUserControl.yesNoAppDeclined.YesClicked += yesNoAppDeclined_YesClicked;
            tabDeclinedMortgageUserControl.yesNoAppDeclined.NoClicked += yesNoAppDeclined_NoClicked;

            tabMortgageUserControl.btnDeleteProp.Click += btnDeleteProp_Click;

            tabMortgageUserControl.ynFreeLegalServiceBtl.YesClicked += ynFreeLegalService_YesClicked;
            tabMortgageUserControl.ynFreeLegalServiceBtl.NoClicked += ynFreeLegalService_NoClicked;

            tabProductSelectionUserControl.txtSchemeCode.TextChanged += txtSchemeCode_TextChanged;

            tabRemortgageDetailsUserControl.yesNoPropNRMortgage.YesClicked += yesNoPropNRMortgage_YesClicked;
            tabRemortgageDetailsUserControl.yesNoPropNRMortgage.NoClicked += yesNoPropNRMortgage_NoClicked;
            tabRemortgageDetailsUserControl.tbOriginalPurchasePrice.TextChanged += tbOriginalPurchasePrice_TextChanged;

            tabRepaymentSplitUserControl.tbCapitalAndInterest.Leave += tbCapitalAndInterest_Leave;
            tabRepaymentSplitUserControl.tbInterestOnly.Leave += tbInterestOnly_Leave;

            // The builder's incentive check runs on LostFocus rather than Validated, so it fires
            // whenever the incentives box loses focus.
            tabPropertyUserControl.tbIncentivesAmount.LostFocus += new EventHandler(CheckBuildersIncentive);

            tabPropertyUserControl.btnValidatePropertyAddress.Click += btnValidatePropertyAddress_Click;
            tabPropertyUserControl.cmbPropertyIn.SelectedIndexChanged += cmbPropertyIn_SelectedIndexChanged;

            tabPropertyDescriptionUserControl.yesNoPropertyOverAdjacentBusines.YesClicked += yesNoPropertyOverAdjacentBusines_YesClicked;
            tabPropertyDescriptionUserControl.yesNoPropertyOverAdjacentBusines.NoClicked += yesNoPropertyOverAdjacentBusines_NoClicked;
            tabPropertyDescriptionUserControl.cmbPropertyParking.SelectedIndexChanged += cmbPropertyParking_SelectedIndexChanged;
            tabPropertyDescriptionUserControl.cmbPropertyType.SelectedIndexChanged += cmbPropertyType_SelectedIndexChanged;

            tabValuationUserControl.ynDirectValuationArranged.YesClicked += ynDirectValuationArranged_YesClick;
            tabValuationUserControl.ynDirectValuationArranged.NoClicked += ynDirectValuationArranged_NoClick;
            tabValuationUserControl.btnValidatePropertyDescAddress.Click += btnValidatePropertyDescAddress_Click;
            tabValuationUserControl.cmbPropertyValuation.SelectedIndexChanged += cmbPropertyValuation_SelectedIndexChanged;

            tabSolicitorUserControl.btnCopySolicitor.Click += btnCopySolicitor_Click;
            tabSolicitorUserControl.btnValidateSolicitorAddress.Click += btnValidateSolicitorAddress_Click;
            tabSolicitorUserControl.yesNoUseNRSolicitor.YesClicked += yesNoUseNRSolicitor_YesClicked;
            tabSolicitorUserControl.yesNoUseNRSolicitor.NoClicked += yesNoUseNRSolicitor_NoClicked;

            tabSolicitorUserControl.btnCopyFirstSolicitor.Click += btnCopyFirstSolicitor_Click;

            //Fee payment logic
            tabFeesUserControl.btnFeesPayNow.Click += btnFeesPayNow_Click;
            tabFeesUserControl.btnFeesManualOverride.Click += btnFeesManualOverride_Click;

            tabDeclarationUserControl.btnDeclaration.Click += btnDeclaration_Click;

            tabDeclarationUserControl.yesNoDeclaration.CheckedChanged += yesNoDeclaration_CheckedChanged;

            tabConfirmSaveUserControl.btnDocumentUpload.Click += btnDocumentUpload_LinkClicked; ;

            tabConfirmSaveUserControl.btnViewRequiredDocs.Click += btnViewRequiredDocs_Click;

            tabConfirmSaveUserControl.btnSave.Click += btnSave_Click;

            // The form subscribes to its own InitialisationComplete event here, so its handler is
            // among those invoked when the event is raised at the end of this method.
            InitialisationComplete += BTLFAFForm_InitialisationComplete;

            // This runs before the view model and the legacy tab context are created further down,
            // so tabs are registered only after this call.
            LegacyTabHelpers.ClearViewModelManagedTabsRegistry();

            // DECLARATION holds RTF text, so it is assigned through the Rtf property rather than
            // Text.
            tabDeclarationUserControl.rtbDeclaration.Rtf = DECLARATION;
            tabIntermediary.Index = 0;
            tab1stApp.Index = 1;
            // The second applicant tab gets -1, while the other main tabs are numbered 0 to 6 with
            // no gaps.
            tab2ndApp.Index = -1;
            tabFinancialDetails.Index = 2;
            tabProperty1.Index = 3;
            tabPayment.Index = 4;
            tabDirectDebit.Index = 5; //Has to go in here so DMT works - complains about direct debit form details stuff not being present which crashes it when trying to load
            tabConfirmation.Index = 6;

            // The scroll bar starts with a zero range; the tab manager created below receives this
            // scroll bar.
            mainTabScrollBar.Minimum = 0;
            mainTabScrollBar.Maximum = 0;
            mainTabScrollBar.Value = 0;

            #region Setup Reference Data
            // Declared outside the try block because the value is read after the reference data
            // region and is passed to the migration and to the data model.
            int maximumNumberOfProperties;

            try
            {
                ReferenceDataManager manager = ReferenceDataManager.GetReferenceDataManager();
                // The XPath "self::*" selects the context node itself, so the whole reference data
                // tree is kept in referenceData for the lookups made later in this method.
                referenceData = manager.GetData("self::*");                
            }
            catch (Exception e)
            {
                // The original exception is logged with its message, and a new exception is thrown
                // in its place, so the form cannot be built without reference data and the detail
                // of the failure is found only in the log.
                Logging.Log.Error(e.Message, e);
                throw new Exception("Could not load Reference Data in the Full App form");
            }
            #endregion Setup Reference Data

            // Both incentive panels start hidden; the cashback question is dealt with again near
            // the end of this method.
            tabMortgageUserControl.mortgageRequired.pnlCashbackIncentiveControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlFreeLegalsServiceControl.Visible = false; //Hide panel, forcing to be collapsed.

            //wire handlers after Initialize() is called
            tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.NewLoanSelected += newLoanOrRemortgageBtl_NewLoanSelected;
            tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.RemortgageSelected += newLoanOrRemortgageBtl_RemortgageSelected;
            // A validated change to the secured loan amount triggers the remortgage lending
            // recalculation.
            tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Validated += RemortgageLendingValuesChanged;

            // This limit sizes both the data migration and the NewLoanDataModel below, so both
            // work to the same maximum number of properties.
            maximumNumberOfProperties = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_PROPERTIES");

            // The deposit repeater takes its singular and plural labels here, with its upper count
            // read from the BTL_MAX_DEPOSITS system parameter.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.SetItems("Source", "Sources", 1, DorraBex.Offline.Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_DEPOSITS"));
            tabExistingBtlUserControl.oneOfXItemsExistingbtl.SetExclusions(new Control[] { tabExistingBtlUserControl.lblExistingBtls, tabExistingBtlUserControl.yesNoExistingBtls });

            // The control dictionary must exist before the validation coordinator and the form
            // manager are built, since both receive it.
            _ctlDictionary = GetControlDictionary();

            m_storageManager = new StorageManager();

            XmlDocument buyToLetDocument = new XmlDocument();

            // GetConfigData fills the document passed by ref and returns false when the config
            // cannot be found, which leads to the exception in the else branch.
            if (m_storageManager.GetConfigData(StorageManager.BTLFAF_CONFIG_KEY, ref buyToLetDocument))
            {
                // This single /form/config node is shared by the tab manager, the validation
                // coordinator and the error binder.
                m_config = buyToLetDocument.SelectSingleNode("/form/config");

                // Controls.OfType only looks at the form's direct children, so only TabLabel
                // controls placed straight on the form are handed to the layout suspender.
                suspendFormLayout = new DorraBex.Offline.Forms.Shared.SuspendFormLayout(this.tabControl, this.Controls.OfType<TabLabel>().ToList());

                tabManager = new DorraBex.Forms.Controls.TabManager(this, btnNextStep, btnPreviousStep, tabControl, m_config, mainTabScrollBar, pnlMainTabs, suspendFormLayout);
                tabManager.TabChanged += tabManager_TabChanged;

                // The validation coordinator takes the tab manager built just above, so these two
                // constructions cannot swap places.
                validationManager = new validationCoordinator(6, this, m_config, _ctlDictionary, errorProviderMandatory, errorProvider, tabManager);

                _errorBinder = new ErrorBinder(errorProvider, errorProviderMandatory, m_config, this);
            }
            else
                throw new Exception("Couldn't load the Buy To Let Full App config xml");

            // The form manager uses the validation coordinator, which exists only if the config
            // loaded, because otherwise an exception has already been thrown.
            fafManager = new formManager(this, _ctlDictionary, validationManager);

            // loadForm fills the XML managers for this form id, so the managers fetched from the
            // dictionary below hold the stored data.
            fafManager.loadForm("BTLFAF", m_formID);

            mgrDictionary = xmlManagerDictionary.getXmlManagerDictionary();

            fafMgr = mgrDictionary.getXmlManager("btlfafForm");

            m_propMgr = mgrDictionary.getXmlManager("property");

            additionalBorrowingMgr = mgrDictionary.getXmlManager("additional_borrowing");

            // The migration works on the raw DOM before the property and additional borrowing
            // managers call Update, so those managers refresh from the migrated data.
            BtlFaf.Migrate(fafMgr.DomDataStore, maximumNumberOfProperties);

            m_propMgr.Update();
            additionalBorrowingMgr.Update();

            // The applicant and property managers become the context managers the tab manager
            // uses.
            tabManager.SetContextManagers(mgrDictionary.getXmlManager("applicant"), mgrDictionary.getXmlManager("property"));

            var productDataModelConfig = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            // The arrears limit comes from the data model configuration resolved through the
            // service locator, taking the value for buy to let.
            int maximumPermittedArrears = productDataModelConfig.GetMaximumArrears(IllustrationType.BuyToLet);

            // The nested Metadata initializer sets members on the Metadata object the constructor
            // already made; it does not replace that object.
            _frameworkModel = new NewLoanDataModel(maximumNumberOfProperties, maximumPermittedArrears)
            {
                Metadata =
                {
                    IllustrationType = IllustrationType.BuyToLet,
                    FormType = FormType.Faf,
                }
            };

            // The model is registered as the current form instance before the contextual
            // information and the adaptor below use it.
            NewLoanDataModel.SetCurrentFormInstance(_frameworkModel);

            // It reads FormType and IllustrationType from the metadata set in the initializer
            // above, so it has to follow the model's construction.
            LegacyFormHelpers.AssignContextualInformation(this, _frameworkModel.Metadata.FormType, _frameworkModel.Metadata.IllustrationType); // This method CANNOT be moved up by a few lines

            // The adaptor links the framework model to the /data node of the form's XML store. Its
            // callback hands each changed node to formDataChange, so changes made on the framework
            // side still go through legacy validation.
            var legacyFrameworkAdaptor = new LegacyFrameworkAdaptor(_frameworkModel, _frameworkModel.Metadata, mgrDictionary.getXmlManager("btlfafForm").DomDataStore.SelectSingleNode("/data"), data =>
            {
                validationManager.formDataChange(data);
            });

            validationManager.SetModelAdaptor(legacyFrameworkAdaptor);

            FormMetadata.Initialise(_frameworkModel);

            tabManager.FrameworkAdaptor = legacyFrameworkAdaptor;
            // Changes made on the legacy side are routed back through the adaptor's
            // LegacyModelChanged.
            LegacyDataChangeConduit.Instance.SetSubscriber(legacyFrameworkAdaptor.LegacyModelChanged);

            // The view model receives two navigation actions: move to the next tab, or move to the
            // previous tab, each followed by recolouring the tabs.
            _btlFafViewModel = new BtlFafFormViewModel(_frameworkModel, () =>
            {
                tabManager.MoveToNextTab();
                ApplyTabColouring();
            }, () =>
            {
                // On the intro tab the previous action returns early, so neither a move nor a
                // recolour happens.
                if (tabControl.SelectedTab.Name == "tabIntIntro")
                    return;

                tabManager.MoveToPreviousTab();
                ApplyTabColouring();
            });

            // Relevance and business rules are merged with Union, which drops entries that are
            // equal by default equality, while validation rules are passed separately.
            _ruleEngine = RuleEngine.BindAndMonitor(_frameworkModel, _btlFafViewModel.RelevanceRules.Union(_btlFafViewModel.BusinessRules), _btlFafViewModel.ValidationRules);

            // Computed properties are bound only after the rule engine is monitoring the model.
            _btlFafViewModel.BindComputedProperties();

            _formViewModel = new FormViewModel(_frameworkModel);

            tabManager.MainTabViewModel = _btlFafViewModel.LegacyMainTabs;
            // The context manager gets ApplyTabColouring as its callback, and the BTL view model
            // as its DataContext.
            _legacyFormContextManager = new LegacyFormContextManager(this, ApplyTabColouring) { DataContext = _btlFafViewModel };
            // The conduit subscriber is set again, now that the view model and the context manager
            // exist.
            LegacyDataChangeConduit.Instance.SetSubscriber(legacyFrameworkAdaptor.LegacyModelChanged);

            fafMgr = mgrDictionary.getXmlManager("btlfafForm");

            // The typed BTLFAFDataModel wraps the same DOM store as fafMgr; the Properties and
            // Financials used by the sub-controls below come from it.
            dataModel = new BTLFAFDataModel(fafMgr.DomDataStore);

            FafDataModelHelper.InitialiseDataModel(dataModel);

            UpdateOutstandingBalanceScope();

            futureChanges.Initialise(dataModel.Financials, validationManager);

            // The additional borrowing control and the mortgage required control each take their
            // own form illustration object from the factory.
            tabMortgageUserControl.additionalBorrowing.Initialise(FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType), dataModel.Properties, _errorBinder, validationManager);

            natureOfAdvice.Initialise(dataModel, dataModel.Properties, _errorBinder);

            tabMortgageUserControl.mortgageRequired.Initialise(FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType), validationManager, dataModel.Properties);

            //Subscribe to applicant changed action
            mgrDictionary.getXmlManager("applicant").contextChanged += new xmlManagerActionEventHandler(appManager_contextChanged);

            // The wrapper is built over the form's root node together with the reference data
            // loaded earlier.
            m_btlFafModelWrapper = new BtlFafModelWrapper(fafMgr.getNode("."), referenceData);

            //Subscribe to mortgage detail changed action
            m_propMgr.subscribe(propertyChanged);
            // The product filter is fixed to the buy to let product rule set.
            m_ProductFilter = new ProductFilter(ProductRuleSet.BuyToLet);

            // These XmlNode pointers are resolved once and kept, so later writes to their
            // InnerText or attributes change the stored XML directly. Form-level fields come from
            // fafMgr, and property-level fee fields come from m_propMgr.
            m_nodeApplicant2 = fafMgr.getNode("applicant_list/applicant[2]");

            // The intermediary and route pointers select the value attribute, not the field
            // element.
            _nodeIntermediary = fafMgr.getNode("field[@name='cboIntermediary']/@value");
            _nodeRoute = fafMgr.getNode("field[@name='cboNetwork']/@value");
            _nodeApplicationFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtApplicationFee']");
            _nodeArrangementFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtArrangementFee']");
            _nodeValuationFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtValuationFee']");
            _nodeValuerFee = m_propMgr.getNode("field[@name='ValuerFee']");
            _nodeValuationCommissionFee = m_propMgr.getNode("field[@name='grpPaymentMethod.txtValuationCommission']");

            XmlNode valuationFee = referenceData.SelectSingleNode("/referencedata/valuation_admin_fee");

            // The valuation commission field is overwritten from reference data on every
            // initialisation, whatever value was stored.
            _nodeValuationCommissionFee.InnerText = valuationFee.InnerText;

            _nodeApp2WhoseTenancy = fafMgr.getNode("applicant_list/applicant[2]/field[@name='app1OrApp2CheckboxesTenancy']");
            _nodeKFISecuredLoanAmount = fafMgr.getNode("field[@name='kfiSecuredLoanAmount']");
            _nodeKFISecuredTerm = fafMgr.getNode("field[@name='kfiSecuredTerm']");
            _nodeKFIUnsecuredLoanAmount = fafMgr.getNode("field[@name='kfiUnsecuredLoanAmount']");
            _nodeKFIUnsecuredTerm = fafMgr.getNode("field[@name='kfiUnsecuredTerm']");

            //KFI Crap as node pointers
            _nodeKFIPurchasePrice = fafMgr.getNode("field[@name='kfiPurchasePrice']");
            _nodeKFIMortgageProduct = fafMgr.getNode("field[@name='kfiMortgageProduct']");
            _nodeKFISubmittedDate = fafMgr.getNode("field[@name='kfiSubmissionDate']");
            _nodeKFILocationOfProperty = fafMgr.getNode("field[@name='kfiLocationOfProperty']");

            _nodePaymentProtection = fafMgr.getNode("field[@name='txtPaymentProtection']");
            _nodeBrokersFees = fafMgr.getNode("field[@name='txtBrokersFees']");
            _nodeBrokerFeeRefund = fafMgr.getNode("field[@name='txtBrokerFeeRefund']");
            _nodeAnnualBuildings = fafMgr.getNode("field[@name='txtAnnualBuildings']");
            _nodeAnnualContents = fafMgr.getNode("field[@name='txtAnnualContents']");
            _nodeProcurationFee = fafMgr.getNode("field[@name='txtProcurationFee']");

            // The valuation type pointer also selects the value attribute of the property's
            // valuation combo.
            _nodeValuationType = m_propMgr.getNode("field[@name='cmbPropertyValuation']/@value");

            _nodeWhoMadeDeclinedApplications = fafMgr.getNode("field[@name='app1OrApp2CheckboxesWhoMadeApplications']");

            _nodePseudoKFI = fafMgr.getNode("field[@name='pseudoKFI']");

            // Adding a new deposit source in the repeater calls oneOfXItemsDeposit_AddNewItem.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.AddNewItem += oneOfXItemsDeposit_AddNewItem;

            //Subscribe to changes in the validationManager
            validationManager.DataChanged += new validationCoordinator.Changed(validationManager_DataChanged);

            //Fill the reference data binding for the form
            XmlNode dataNode = fafManager.getDataNode(".");

            //Run all validation on the first pass
            validationManager.validateForm(dataNode);

            //Load in any global messages from reference data,

            //set message for wrong date etc
            tabIntIntroUserControl.lblCurrentDateWarning.Text = referenceData.SelectSingleNode("errors/forms/generic/error[@ixvelor_id='E0004']").InnerText;

            //set up to allow the product tables to be filtered
            _productMgr = mgrDictionary.getXmlManager("product");

            //set-up up to monitor repayment changes
            xmlDataManager xmlData_repaymentMethod = (xmlDataManager)mgrDictionary.getFieldManager("repayment_method");

            //subscribe to the xmlManager that 
            //observes the actions carried out on the repayment method field
            xmlData_repaymentMethod.FieldValidated += new xmlManagerActionEventHandler(cmbRepaymentMethod_XmlDataChanged);

            //allow the product selection table to be found
            tabProductSelectionUserControl.cboProduct.SelectedIndexChanged += cboProduct_SelectedIndexChanged;
            tabProductSelectionUserControl.cboProductType.SelectedValueChanged += cboProductType_SelectedIndexChanged;
            tabProductSelectionUserControl.cboProductGroup.SelectedValueChanged += cboProductGroup_SelectedIndexChanged;

            // The subscription is made only when the field manager exists and is an
            // xmlDataManager.
            xmlDataManager xmlData_cashbackIncentive = mgrDictionary.getFieldManager("cashback_incentive") as xmlDataManager;
            if (xmlData_cashbackIncentive != null)
            {
                xmlData_cashbackIncentive.FieldValidated += CashbackIncentiveChanged;
            }
            xmlDataManager xmlData_freeLegals = mgrDictionary.getFieldManager("free_legals") as xmlDataManager;
            if (xmlData_freeLegals != null)
            {
                xmlData_freeLegals.FieldValidated += FreeLegalsIncentiveChanged;
            }

            //monitor fee changes to refresh the net loan amount on the fees tab
            xmlDataManager xmlData_ValuationPM = mgrDictionary.getXmlManager("paymentMethod_valuation");

            // Each of the three payment method managers refreshes the fees when one of its fields
            // is validated; the node argument is not used.
            xmlData_ValuationPM.FieldValidated += delegate(XmlNode data)
            {
                this.RefreshFees();
            };

            xmlDataManager xmlData_ApplicationPM = mgrDictionary.getXmlManager("paymentMethod_application");

            xmlData_ApplicationPM.FieldValidated += delegate(XmlNode data)
            {
                this.RefreshFees();
            };

            xmlDataManager xmlData_ArrangePM = mgrDictionary.getXmlManager("paymentMethod_arrange");

            xmlData_ArrangePM.FieldValidated += delegate(XmlNode data)
            {
                this.RefreshFees();
            };

            //Calculate the maximum loan when data changes in any of these 3 security question fields.
            textBoxManager tbmPurchasePrice = (textBoxManager)mgrDictionary.getFieldManager("purchase_price");
            // Each of the three security fields has its own handler, subscribed through the text
            // box manager rather than a control event.
            tbmPurchasePrice.SubscribeFieldValidated(new cxSelectorSearchHandler(purchasePriceChanged));

            textBoxManager tbmSecuredLoan = (textBoxManager)mgrDictionary.getFieldManager("secured_loan");
            tbmSecuredLoan.SubscribeFieldValidated(new cxSelectorSearchHandler(SecuredLoanChanged));

            textBoxManager tbmSecuredTerm = (textBoxManager)mgrDictionary.getFieldManager("secured_term");
            tbmSecuredTerm.SubscribeFieldValidated(new cxSelectorSearchHandler(securedTermChanged));

            // The text for the empty product list comes from reference data error E0123.
            tabProductSelectionUserControl.lblNoProducts.Text = DorraBex.Offline.Storage.ReferenceDataManager.GetErrorMessage("E0123");

            // All eight property address inputs share one Validated handler, so a change to any
            // part of the address goes to the same place.
            tabPropertyUserControl.tbHouseName.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbFlatFloorNumber.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbHouseNumber.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbStreet.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbDistrict.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbTown.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.tbCounty.Validated += propertyAddressField_Validated;
            tabPropertyUserControl.postcodeProperty.Validated += propertyAddressField_Validated;

            // The KFI reference control never allows editing of its date of issue.
            tabIntIntroUserControl.kfiRef.DisableField(KFIIds.DateOfIssue);

            // making the Fees section in the Payment tab reevaluate the refund and total fees payable when the selected card changes
            tabFeesUserControl.grpFeesCardholder.rbApp1.CheckedChanged += delegate(object sender, EventArgs e)
            {
                this.RefreshFeesToPay(); //recalculate as different fees are refundable depending on the applicant selected
            };

            tabFeesUserControl.grpFeesCardholder.rbApp2.CheckedChanged += delegate(object sender, EventArgs e)
            {
                this.RefreshFeesToPay(); // recalculate as different fees are refundable depending on the applicant selected
            };

            tabFeesUserControl.grpFeesCardholder.rbNeither.CheckedChanged += delegate(object sender, EventArgs e)
            {
                this.RefreshFeesToPay(); // recalculate as different fees are refundable depending on the applicant selected
            };

            // Stored application and arrangement fees are copied to the KFI fees tab only when
            // xmlData.isNull reports a value.
            if (!xmlData.isNull(_nodeApplicationFee.InnerText))
            {
                tabKFIFeesUserControl.txtApplicationFee.Text = _nodeApplicationFee.InnerText;
            }

            if (!xmlData.isNull(_nodeArrangementFee.InnerText))
            {
                tabKFIFeesUserControl.txtArrangementFee.Text = _nodeArrangementFee.InnerText;
            }

            if (!xmlData.isNull(_nodeValuationFee.InnerText))
            {
                // The values "0", "N/A" and empty are all shown as "0". Other numeric text is
                // parsed and rewritten, for example "0350" becomes "350", while non-numeric text
                // leaves the box unchanged.
                if (_nodeValuationFee.InnerText == "0" || _nodeValuationFee.InnerText == "N/A" || _nodeValuationFee.InnerText == String.Empty)
                {
                    tabKFIFeesUserControl.txtValuationFee.Text = "0";
                }
                else
                {
                    if (StringIs.Numeric(_nodeValuationFee.InnerText))
                    {
                        tabKFIFeesUserControl.txtValuationFee.Text = decimal.Parse(_nodeValuationFee.InnerText).ToString();
                    }
                }
            }

            // show the application number on the confirm & save tab as soon as it isn't null
            _nodeApplicationNumber = fafMgr.getNode("field[@name='tbAIPReference']");
            // The application number labels stay hidden unless a reference is stored; when one is,
            // the header and the value are both shown.
            if (!xmlData.isNull(_nodeApplicationNumber.InnerText))
            {
                lblAppNumHeader.Visible = true;
                lblAppNumData.Visible = true;
                lblAppNumData.Text = _nodeApplicationNumber.InnerText;
            }

            // The flag is set here, before the product checks and the remaining setup, so anything
            // reading m_loaded from this point on sees the form as loaded.
            m_loaded = true;


            //set the value for the property to overcome a bug where the select field is shown as empty
            XmlNode pnodeProperty = fafMgr.getNode(".");
            // Each stored property's product id is checked against the product manager. A product
            // that is not found produces a warning, and both its combo value and its scheme code
            // are cleared.
            XmlNodeList properties = pnodeProperty.SelectNodes("Property_list/Property");
            int loop = 0;
            foreach (XmlNode prop in properties)
            {
                string property_id = prop.SelectSingleNode("field[@name='groupScheme.cboProduct']").Attributes["value"].Value;
                // The counter is incremented before the lookup, so the warning numbers properties
                // from 1; a missing product on the third property reports "property 3".
                loop++;
                try
                {
                    // The result is not used; the call serves only to raise
                    // ProductNotFoundException when the product is missing.
                    DorraBex.Products.Product prodExists = DorraBex.Products.ProductManager.Instance.GetProduct(property_id);
                }
                catch (ProductNotFoundException)
                {
                    string warning = "The product selected for property " + loop + " can not be found, please re-select a new product.";
                    BriterioMessageBox.Show(warning, "Pre-populate Error");
                    prop.SelectSingleNode("field[@name='groupScheme.cboProduct']").Attributes["value"].Value = String.Empty;
                    prop.SelectSingleNode("field[@name='schemeCode']").InnerText = String.Empty;
                }
                catch (ArgumentException)
                {

                }

            }

            // Display validation results for the 2nd flow case
            tabManager.displayValidationResults(dataNode.SelectSingleNode("/"));

            // set post costing date to current date
            tabIntIntroUserControl.dfCurrentDate.SetDate(DateTime.Now);

            // set default hidden values (storing these as form text was proving troublesome)
            UpdatePropertyNodes();

            // Populate KFI from Front End System
            kfiRef_KFISelected(null, EventArgs.Empty);
            m_allowRevertToKfiData = true;

            //If the scheme code has been populated (ie is a 2nd flow) and the product is a RM+ produt,
            //disable the FLS control
            string schemeCode = this.dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Product.SchemeCode;
            if (!string.IsNullOrEmpty(schemeCode))
            {
                Product product = ProductManager.Instance.GetProduct(schemeCode);
                if (product.IsRMPlus)
                {
                    // The free legal service question is disabled only for RM+ products; it is
                    // never re-enabled in this method.
                    tabMortgageUserControl.ynFreeLegalServiceBtl.Enabled = false;
                }
            }

            // set field value to indicate initial state
            XmlNode initialState = fafMgr.getNode("field[@name='dfCurrentDate']");
            // The date string is written into the XML field and then passed through
            // formDataChange, so validation sees the initial date.
            initialState.InnerText = tabIntIntroUserControl.dfCurrentDate.GetDateAsString();
            validationManager.formDataChange(initialState);

            // A bool is passed, so each of these three solicitor fields is scoped by whether No is
            // ticked at this moment, not by later changes.
            validationManager.ObsoleteSetFieldScope(tabSolicitorUserControl.tbSolicitorTown, tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);
            validationManager.ObsoleteSetFieldScope(tabSolicitorUserControl.tbSolicitorFirmName, tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);
            validationManager.ObsoleteSetFieldScope(tabSolicitorUserControl.tbSolicitorPostcode, tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked);

            FixXmlDefects();

            EnablePropertyAddress(!this.tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.NewLoanChecked); //If Remortgage enable the property address if NewLoan don't enable it;

            //Set Correct Header for Outstanding mortgage balance
            tabMortgageUserControl.mortgageRequired.lblOutstandingMortgageBalanceControl.Text = "Outstanding mortgage balance";

            // These filters and refreshes run only after all stored data, migration and product
            // checks above are in place.
            FilterRoutes();
            UpdateDirectValuationLogic();
            RefreshPropertyTabs(); //Refresh Property Walk-thru
            ValuationTypeFilter();
            FilterSourceOfDeposit();

            //lets filter product interest rates
            var interestRates = DorraBex.Products.ProductManager.Instance.GetProductView(DorraBex.Products.ProductViews.BuyToLetInterestRates);
            tabLettingUserControl.cmbProductInterestRate.Items.Add(string.Empty);

            if (interestRates is List<DorraBex.Products.ProductInterestRate>)
            {
                //if we have some populate the interestRate combo
                foreach (DorraBex.Products.ProductInterestRate interestRate in interestRates as List<DorraBex.Products.ProductInterestRate>)
                {
                    // Each rate is added as its ToString text.
                    tabLettingUserControl.cmbProductInterestRate.Items.Add(interestRate.Rate.ToString());
                }

            }


            #region NRS processing
            if (tabSolicitorUserControl.yesNoUseNRSolicitor.NoChecked)
            {
                // The No handler is called with no arguments, so a form loaded with No already
                // selected gets the same handling as a click.
                this.yesNoUseNRSolicitor_NoClicked();
            }
            #endregion

            //Set the "need cashback incentive" state
            if (ShouldAskAboutCashbackIncentives())
            {
                //Called mainly when the form is arriving from continuation from a previous call or from paypoint

                //When cashback is required, first cashback check button definitely is null, so we need to disable it for first check.
                //So we set the Question node to false, so that the check button displays as disabled.
                for (int i = 0; i < dataModel.Properties.Count; i++)
                {
                    // Only properties with a scheme code and no cashback answer are set to false;
                    // properties without a scheme code keep their null answer.
                    if (this.dataModel.Properties[i].MortgageDetails.Loan.RequiresCashback == null && !string.IsNullOrEmpty(dataModel.Properties[i].MortgageDetails.Product.SchemeCode))
                    {
                        this.dataModel.Properties[i].MortgageDetails.Loan.RequiresCashback = false;
                    }
                }
            }
            else
            {
                //Called mainly when the form loads normally, when cashback is not required.  In this case we disable the cashback checkbutton

                tabMortgageUserControl.ynCashbackIncentiveBtl.NoChecked = true;

                setFieldScope(tabMortgageUserControl.lblCashbackIncentiveBtl, tabMortgageUserControl.ynCashbackIncentiveBtl, false);
            }
            #region Fee Calculations

            // The fees to pay are recalculated after the cashback state and the stored fees above
            // have been set.
            this.RefreshFeesToPay();
            #endregion

            // "Because reasons" - Need to refresh the form here or a display bug occurs on the 'confirm' tab
            fafManager.refresh();

            // For the save tab, fields are readonly unless an applicant number has been entered
            tabConfirmSaveUserControl.tbConfirmSaveEmail1.ReadOnly = String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text);
            tabConfirmSaveUserControl.tbConfirmSaveEmail2.ReadOnly = String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text);
            tabConfirmSaveUserControl.tbConfirmSaveEmail3.ReadOnly = String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text);

            // The null check stops a call when there are no subscribers; the form's own handler,
            // subscribed at the start, is one of those invoked.
            if (InitialisationComplete != null)
            {
                InitialisationComplete(this, new EventArgs()); // Maintained for compatibility with interested legacy code.
            }

            // This handler is attached after all loading is done, so nothing set during
            // initialisation reaches YesNoRelativeOccupyOnChanging.
            tabPropertyDescriptionUserControl.yesNoRelativeOccupy.Changing += YesNoRelativeOccupyOnChanging;

            outgoings.MoveCsaToTop();
            // Layout suspension is enabled only as the last step, after every control has been
            // filled.
            suspendFormLayout.Enabled = true;
        }

        #endregion Initialise methods
    }
}
#pragma warning restore 612, 618
