/*
 * Sets up the application form in one long pass. It attaches event handlers to the tab user
 * controls and loads reference data and the form config XML. From these it builds the tab,
 * validation, error and form managers, then the XML data managers. It also builds a
 * NewLoanDataModel, linked to the legacy XML through a LegacyFrameworkAdaptor and driven by a rule
 * engine through DipFormViewModel. The order of steps matters: the config must load before the
 * managers exist, the form must load before its XML managers are looked up, migrated and wrapped,
 * and the first validation runs before m_loaded is set. Buy-to-let and residential forms then take
 * separate branches that set field and tab scope, and a failure to load reference data or config
 * throws.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using DorraBex.Forms.Controls;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Forms.Shared;
using static DorraBex.Offline.Forms.Shared.DataMigration;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.XmlUtils;
using StringUtils = DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.AIP
{
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Runs once per form instance. Many later steps read fields that earlier steps assign, so
        /// reordering statements can leave a field null when it is first used.
        /// </summary>
        private void Initialise()
        {
            // The lambda reads m_propMgr and _frameworkModel when the event fires, not when it is
            // attached. Both are assigned further down this method, so the check depends on the
            // event not firing before Initialise finishes. It uses the mortgage at the currently
            // selected property index.
            tabLettingUserControl.tbMonthlyRentalIncome.Validated += (sender, args) =>
            {
                CheckMonthlyRentalIncomeShortfall.Validate(
                    this._frameworkModel.Mortgages[m_propMgr.selectedIndex].SecuredLoanAmount,
                    this._frameworkModel.Mortgages[m_propMgr.selectedIndex].ProductInterestRate,
                    tabLettingUserControl.tbMonthlyRentalIncome.ControlText);
            };


            // Intro tab handlers: route, intermediary, KFI focus loss and the "applicant ever" yes
            // answer.
            tabIntIntroUserControl.cmbRoute.SelectedIndexChanged += (cmbRoute_SelectedIndexChanged);
            tabIntIntroUserControl.cmbIntermediary.SelectedIndexChanged += (cmbIntermediary_SelectedIndexChanged);
            tabIntIntroUserControl.kfi.Leave += kfi_Leave;

            tabIntIntroUserControl.yesNoApplicantEver.YesClicked += YesNoApplicantEver_YesClicked;

            // Capture the event for the "Copy" button
            tabPreviousAddressesApp2UserControl.button2.Click += button2_Click;
            // Capture the event for the known addresses (label) for app2
            tabPreviousAddressesApp2UserControl.btnCopyPreviousAll.Click += btnCopyPreviousAll_Click;
            tabPreviousAddressesApp2UserControl.btnCopyPrevious.Click += (btnCopyPrevious_Click);

            tabPreviousAddressesApp2UserControl.dfDateMovedPrev2.DateChanged += (dfDateMovedPrev2_DateChanged);

            //BTL
            tabExistingBtlUserControl.yesNoExistingBtls.YesClicked += yesNoExistingBtls_YesClicked;
            // Yes and No are routed to separate handlers, so each answer can run its own logic.
            tabExistingBtlUserControl.yesNoExistingBtls.NoClicked += yesNoExistingBtls_NoClicked;
            // Adding and deleting properties is done from the mortgage tab.
            tabMortgageUserControl.btnDeleteProp.Click += (btnDeleteProp_Click);
            tabMortgageUserControl.btnAddProp.Click += btnAddProp_Click;

            //property page
            //btl
            tabPropertyUserControl.cmbPropertyIn.SelectedIndexChanged += (cmbPropertyIn_SelectedIndexChanged);
            // The property address is looked up on demand from a button, and also re-checked when
            // a field is validated (see the property address handlers further down).
            tabPropertyUserControl.btnValidatePropertyAddress.Click += btnValidatePropertyAddress_Click;

            // Shared ownership toggling is handled separately from property type changes.
            tabPropertyUserControl.cbSharedOwnership.CheckedChanged += cbSharedOwnership_CheckedChanged;

            // builders incentive check
            tabIncentivesUserControl.tbIncentivesAmount.TextChanged += CheckBuildersIncentive;
            // CheckBuildersIncentive is also attached to the purchase price's LostFocus further
            // down. The check therefore reruns whenever the incentive amount changes or loses
            // focus, or the purchase price loses focus.
            tabIncentivesUserControl.tbIncentivesAmount.LostFocus += CheckBuildersIncentive;
            // Both answers go to one handler, which must read the current answer itself.
            tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts.YesClicked += yesNoPropertyCustomerReceiveDiscounts_Clicked;
            tabIncentivesUserControl.yesNoPropertyCustomerReceiveDiscounts.NoClicked += yesNoPropertyCustomerReceiveDiscounts_Clicked;
            // The registry is cleared before the view models and context manager further down are
            // created.
            LegacyTabHelpers.ClearViewModelManagedTabsRegistry();

            // proc lookup values

            try
            {
                // Any exception from loading or querying reference data is written to Trace and
                // replaced by a plain Exception that does not wrap it. The original detail is only
                // available in the trace output.
                m_displayDataTable = ReferenceDataManager.GetReferenceDataManager();
                referenceData = m_displayDataTable.GetData("self::*");
            }
            catch (Exception ex1)
            {
                Trace.WriteLine(ex1);
                throw new Exception("Could not load Reference Data in the DIP form");
            }

            // The cashback and free legals panels start hidden whatever the illustration type.
            tabMortgageUserControl.mortgageRequired.pnlCashbackIncentiveControl.Visible = false;
            tabMortgageUserControl.mortgageRequired.pnlFreeLegalsServiceControl.Visible = false;

            // The purchase price only triggers the incentive check on LostFocus, not on every
            // keystroke.
            tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.LostFocus += CheckBuildersIncentive;
            tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl.Validated +=
                tbOutstandingMortgageBalance_Validated;
            // The total loan reacts to each text change, while the outstanding balance reacts only
            // once validated.
            tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.TextChanged += tbTotalLoanControl_TextChanged;
            tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndexChanged += cmbPurposeOfLoan_SelectedIndexChanged;

            //Create the storageManager to manage our xml storage
            m_storageManager = new StorageManager();
            // GetConfigData fills formXml through a ref parameter. The same document is used again
            // later as the source of the applicant template that is cloned for applicant 2.
            XmlDocument formXml = new XmlDocument();

            // The control dictionary must exist before the validation coordinator and form
            // manager, which both take it.
            _ctlDictionary = GetControlDictionary();

            //Load our form config xml
            if (m_storageManager.GetConfigData(StorageManager.AIP_CONFIG_KEY, ref formXml))
            {
                // All the managers below are given this config node. If the config cannot be
                // loaded, nothing after the throw runs.
                m_config = formXml.SelectSingleNode("/form/config");

                // Disables layout during initialisation, will be re-enabled in OnLoad, this
                // has been shown to drastically speed up load times.
                suspendFormLayout = new SuspendFormLayout(
                    tabControl,
                    tabControl.Controls.OfType<TabLabel>().ToList());

                //Enables the tabbing system bound to next++ buttons
                tabManager = new TabManager(this, btnNextStep, btnPreviousStep, tabControl, m_config, suspendFormLayout);
                // Tab change notifications are attached as soon as the tab manager exists, before
                // any tab is moved.
                tabManager.TabChanging += (tabManager_TabChanging);
                tabManager.TabChanged += (tabManager_TabChanged);

                //Create the validation manager and integrate the error providers, 1= which manager capablility (AIP);
                validationManager = new validationCoordinator(IllustrationType == DataModel.Enums.IllustrationType.BuyToLet ? 2 : 1, this, m_config, _ctlDictionary, errorProviderMandatory, errorProvider, tabManager);

                // ErrorBinder shares the same two error providers and config as the validation
                // coordinator, so both write to the same error display.
                _errorBinder = new ErrorBinder(errorProvider, errorProviderMandatory, m_config, this);
            }
            else
            {
                //Couldnt load the from config xml
                throw new Exception("Couldn't load the DIP form config xml");
            }


            //Create the form manager and load the form
            aipManager = new formManager(this, _ctlDictionary, validationManager);

            //Creates a formManager; used for saving, loading and the business logic for an AIP.
            aipManager.loadForm(FormTypeString, _formID);

            //get the xmlManagerDictionary
            mgrDictionary = xmlManagerDictionary.getXmlManagerDictionary();

            // This depends on loadForm and getXmlManagerDictionary having run, since the applicant
            // and property managers come from that dictionary.
            tabManager.SetContextManagers(mgrDictionary.getXmlManager("applicant"),
                mgrDictionary.getXmlManager("property"));

            // The aipForm manager's DOM is the store that is migrated below, wrapped by
            // DIPDataModel, and used as the /data root for the legacy adaptor.
            aipMgr = mgrDictionary.getXmlManager("aipForm");

            // Buy-to-let forms allow several properties, capped by a system parameter, and migrate
            // with that cap. Residential forms are fixed at one property.
            if (IsBuyToLet)
            {
                maxProperties = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_PROPERTIES");

                BtlDip.Migrate(aipMgr.DomDataStore, maxProperties);
            }
            else
            {
                maxProperties = 1;

                ResiDip.Migrate(aipMgr.DomDataStore);
            }

            // These managers are fetched and updated only after migration has run on the aipForm
            // DOM.
            m_propMgr = mgrDictionary.getXmlManager("property");

            m_additionalBorrowingMgr = mgrDictionary.getXmlManager("additional_borrowing");

            m_propMgr.Update();
            m_additionalBorrowingMgr.Update();

            // The configuration supplies the maximum arrears value for the illustration type
            // chosen below.
            var dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

            // Any illustration other than Residential is treated as buy-to-let
            // here. This includes any type that may be added later.
            var illustrationType = (FormIllustration.IllustrationType == DataModel.Enums.IllustrationType.Residential)
                ? DataModel.Enums.IllustrationType.Residential
                : DataModel.Enums.IllustrationType.BuyToLet;

            // The model is sized by maxProperties: a residential form gets 1 property. Metadata
            // records the form as a Dip with the normalised illustration type.
            _frameworkModel = new NewLoanDataModel(maxProperties, dataModelConfiguration.GetMaximumArrears(illustrationType))
            {
                Metadata =
                {
                    IllustrationType = illustrationType,
                    FormType = DataModel.Enums.FormType.Dip
                }
            };
            // The model is registered as the current instance before it is used for contextual
            // information and before the adaptor is built.
            NewLoanDataModel.SetCurrentFormInstance(_frameworkModel);
            LegacyFormHelpers.AssignContextualInformation(this, _frameworkModel.Metadata.FormType, _frameworkModel.Metadata.IllustrationType);

            // The adaptor connects the model to the legacy /data node. Its callback receives each
            // changed data node and forwards it to validationManager.formDataChange, but only when
            // the change did not come from the legacy side. This stops a legacy change from being
            // echoed back into the legacy side.
            var legacyAdaptor = new LegacyFrameworkAdaptor(_frameworkModel, _frameworkModel.Metadata,
                mgrDictionary.getXmlManager("aipForm").DomDataStore.SelectSingleNode("/data"),
                dataNode =>
                {
                    // While data-change suppression is active, nothing is forwarded, whatever the
                    // origin of the change.
                    if (LegacyEventSuppression.IsDataChangeSuppressed()) return;

                    // propagate change back to legacy if not from legacy
                    if (!LegacyChangeDetector.IsLegacyOriginatedChange())
                        TryPropagateToLegacy(() => validationManager.formDataChange(dataNode));
                }, false);

            // The coordinator gets the adaptor only after it has been built. The adaptor's
            // callback refers to validationManager only when it runs, so this circular link works.
            validationManager.SetModelAdaptor(legacyAdaptor);

            FormMetadata.Initialise(_frameworkModel);

            // The tab manager uses the same adaptor as the validation coordinator.
            tabManager.FrameworkAdaptor = legacyAdaptor;

            // The handler is not kept in a field, so only the effects of its constructor matter
            // here.
            new DipFormSaveHandler(_frameworkModel, this);

            // The conduit passes legacy data changes to the adaptor's LegacyModelChanged, the
            // reverse direction from the adaptor callback above.
            XmlManager.DataModelHook.LegacyDataChangeConduit.Instance.SetSubscriber(legacyAdaptor.LegacyModelChanged);

            // The first callback, for next, recolours the current tab and then moves forward. The
            // second, for previous, does nothing on the intro tab because it is the first tab;
            // otherwise it recolours the current tab and moves back.
            _dipViewModel = new DipFormViewModel(_frameworkModel,
                () =>
                {
                    ApplyTabColouring(tabControl.SelectedTab.Name);

                    tabManager.MoveToNextTab();
                },
                () =>
                {
                    if (tabControl.SelectedTab.Name == "tabIntIntro")
                        return;

                    ApplyTabColouring(tabControl.SelectedTab.Name);

                    tabManager.MoveToPreviousTab();
                });

            // Relevance and business rules are combined into one sequence (Union drops
            // duplicates), while validation rules are passed as their own set.
            _ruleEngine = RuleEngine.BindAndMonitor(_frameworkModel,
                _dipViewModel.RelevanceRules.Union(_dipViewModel.BusinessRules),
                _dipViewModel.ValidationRules);

            // Computed properties are bound after the rule engine is attached to the model.
            _dipViewModel.BindComputedProperties();

            // An applicant is added from applicant 1's personal tab and deleted from applicant
            // 2's. Each event adjusts the applicant count in one direction.
            _dipViewModel.LegacyMainTabs.Applicants[Applicant1Index].Personal.AddApplicant += (sender, args) => UpdateApplicantCount(true);
            _dipViewModel.LegacyMainTabs.Applicants[Applicant2Index].Personal.DeleteApplicant += (sender, args) => UpdateApplicantCount(false);

            // These nullable flags are cleared to null (unanswered) when loaded as true and false
            // respectively. Other stored values are left as they are.
            if (_frameworkModel.IsEitherApplicantGuarantor == true)
                _frameworkModel.IsEitherApplicantGuarantor = null;

            if (_frameworkModel.IsUpfrontPrimaryResidence == false)
                _frameworkModel.IsUpfrontPrimaryResidence = null;

            _formViewModel = new FormViewModel(_frameworkModel);

            // The tab manager and the context manager below both use the same LegacyMainTabs view
            // model.
            tabManager.MainTabViewModel = _dipViewModel.LegacyMainTabs;

            // The context manager's callback recolours all tabs, and its data context is the DIP
            // view model.
            _legacyFormContextManager = new LegacyFormContextManager(this, () => ApplyTabColouring());
            _legacyFormContextManager.DataContext = _dipViewModel;

            // The subscriber is set again now that the view models and context manager are in
            // place.
            XmlManager.DataModelHook.LegacyDataChangeConduit.Instance.SetSubscriber(legacyAdaptor.LegacyModelChanged);

            tab1stApp.Clicked += (tab1stApp_Clicked);
            tab2ndApp.Clicked += (tab2ndApp_Clicked);
            tabPropertyUserControl.cmbPropertyType.SelectedIndexChanged += (cmbPropertyType_SelectedIndexChanged);

            // DIPDataModel wraps the same aipForm DOM that the legacy adaptor uses.
            _dataModel = new DIPDataModel(aipMgr.DomDataStore);
            appMgr = mgrDictionary.getXmlManager("applicant");
            appMgr.subscribe(ApplicantChanged);

            // The wrapper is built over the aipForm root and the reference data loaded at the
            // start. It later supplies the summary information message.
            mDIPModelWrapper = new DIPModelWrapper(aipMgr.getNode("."), referenceData);

            // Retirement uses the model's applicants and properties together with the framework
            // model and the applicant tab view models.
            retirement.Initialise(IllustrationType, _dataModel.Applicants, _dataModel.Properties, _frameworkModel, _dipViewModel.LegacyMainTabs.Applicants);
            futureChanges.Initialise(_dataModel.Financials, validationManager);

            m_propMgr.subscribe(PropertyChanged);

            // Either node may be missing. The application number is null-checked before it is
            // shown.
            _nodeApplicationNumber = aipMgr.getNode("field[@name='applicationNumber']");
            _nodeIntermediary = aipMgr.getNode("field[@name='cmbIntermediary']/@value");

            // When only one applicant exists, a second one is created from a deep clone of the
            // config's applicant element. The clone is relabelled "APPLICANT 2" if it has
            // display_text and is marked out of scope, so it stays inactive until a joint
            // application brings it into scope. The config must contain an applicant element,
            // because CloneNode is called without a null check.
            if (GetNumberOfApplicants(false) == 1)
            {
                XmlNode newAppNode = formXml.SelectSingleNode("//applicant").CloneNode(true);

                if (newAppNode.Attributes["display_text"] != null)
                    newAppNode.Attributes["display_text"].Value = "APPLICANT 2";

                newAppNode.SetNodeScope(false);

                appMgr.addNew(false, newAppNode);
            }

            // The header is shown only when the node exists and its text is not empty.
            if (_nodeApplicationNumber != null && _nodeApplicationNumber.InnerText != "")
            {
                lblAppNumHeader.Visible = true;
                lblAppNumData.Visible = true;
                lblAppNumData.Text = _nodeApplicationNumber.InnerText;
            }

            // The buy-to-let question is never shown. Instead its stored value is forced to "1"
            // for buy-to-let and "2" otherwise.
            tabIntIntroUserControl.yesNoBuyToLet.Visible = false;

            XmlNode buyToLetNode = aipMgr.getNode("field[@name='yesNoBuyToLet']/@value");
            if (buyToLetNode != null)
                buyToLetNode.InnerText = IsBuyToLet ? "1" : "2";



            lblBuyToLetTitle.Visible = IsBuyToLet;

            if (IsBuyToLet)
            {
                // For buy-to-let, the intro's loan type is copied into the property's
                // newLoanOrRemortgageBtl field only when the form is generated, the property field
                // is missing or empty, and the loan type has a value. For example, if the form is
                // generated, the property field is "" and the loan type has a value, the value is
                // copied. If the form is not generated, nothing is copied.
                XmlNode propertyNewLoanRemortgageNode = m_propMgr.getNode("field[@name='newLoanOrRemortgageBtl']/@value");

                // issue in apply online. When no btl properties exist a loan type is selected and subsequent btl page is visited
                // player defaults to "" for that field thus the below extra check
                if (!m_generated || propertyNewLoanRemortgageNode == null || xmlData.IsNullOrEmpty(propertyNewLoanRemortgageNode.InnerText))
                {
                    var loanTypeNode = aipMgr.getNode("field[@name='grpbxLoanType.newLoanOrRemortgage1']/@value");

                    if (m_generated && loanTypeNode != null && !xmlData.IsNullOrEmpty(loanTypeNode.InnerText))
                    {
                        XmlNode btlNode = m_propMgr.getNode("field[@name='newLoanOrRemortgageBtl']/@value");
                        if (btlNode != null)
                            btlNode.InnerText = loanTypeNode.InnerText;
                    }
                }

                // Buy-to-let removes the right-to-buy discount and KFI fields from validation
                // scope, hides their labels, and moves CSA to the top of outgoings.
                validationManager.ObsoleteSetFieldScopeAllContexts(tabMortgageUserControl.txtRTBDiscount, false);
                tabMortgageUserControl.lblRTBDiscount.Visible = false;
                tabIntIntroUserControl.lblKFI.Visible = false;
                validationManager.ObsoleteSetFieldScope(tabIntIntroUserControl.kfi, false);

                outgoings.MoveCsaToTop();
                // The "how many BTLs" group is placed 5 pixels below the "applicant ever" group.
                // For example, a group at Y=100 with height 40 puts it at Y=145.
                var newLocation = tabIntIntroUserControl.grpbxApplicantEver.Location;
                newLocation.Offset(0, tabIntIntroUserControl.grpbxApplicantEver.Height + 5);
                tabIntIntroUserControl.grpbxHowManyBtls.Location = newLocation;
            }
            else
            {
                // Residential forms take the affordability, incentives and letting tabs and the
                // buy-to-let-only fields out of validation scope. Porting is then processed once
                // for the loaded state.
                validationManager.setTabScope(tabControl.AllTabPages["tabAffordability"], false);
                validationManager.ObsoleteSetFieldScopeAllContexts(tabAffordabilityUserControl.tbOutstandingResiMortgageBalance, false);
                validationManager.ObsoleteSetFieldScopeAllContexts(tabAffordabilityUserControl.tbCreditCardBalance, false);
                validationManager.ObsoleteSetFieldScopeAllContexts(tabAffordabilityUserControl.tbRegularOutgoings, false);
                validationManager.setTabScope(tabControl.AllTabPages["tabIncentives"], false);
                validationManager.setTabScope(tabControl.AllTabPages["tabLetting"], false);
                validationManager.ObsoleteSetFieldScopeAllContexts(tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl, false);
                validationManager.ObsoleteSetFieldScopeAllContexts(tabExistingBtlUserControl.app1OrApp2WhoseExistingBtl, false);
                ProcessPortingChange();
            }
            // This is attached for both illustration types. ProcessPortingChange reruns only when
            // the changed property is IsPorting, with its name taken from an expression.
            _frameworkModel.PropertyChanged += (sender, args) =>
                                               {
                                                   if (args.PropertyName == StringUtils.StringFrom.Expr(() => _frameworkModel.IsPorting))
                                                       ProcessPortingChange();
                                               };

            // The deposit cap comes from the BTL or RESI parameter. The existing buy-to-let
            // mortgage cap comes from a parameter for buy-to-let forms and is fixed at 4
            // otherwise.
            var maxResidentialDeposit = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(IsBuyToLet ? "BTL_MAX_DEPOSITS" : "RESI_MAX_DEPOSITS");

            var maxBuyToLetMortgages = (IsBuyToLet)
                ? ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_NR_BTL")
                : 4;

            // Deposit sources run from 1 to the cap, and applicant 2's previous addresses from 1
            // to 6.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.SetItems("Source", "Sources", 1, maxResidentialDeposit);
            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.SetItems("Address", "Addresses", 1, 6);
            tabExistingBtlUserControl.oneOfXItemsExistingbtl.innerCeiling = maxBuyToLetMortgages;

            validationManager.DataChanged += (validationManager_DataChanged);

            //---------------------------------------------------
            // BTL
            // Retain purpose of loan in mortgage page
            String purposeOfLoan = m_propMgr.getNode("field[@name='cmbPurposeOfLoan']/@value").InnerText;

            //Validate our starting form node.
            XmlNode formNode = aipManager.getDataNode(".");
            // purposeOfLoan was read before this first validation and the steps that follow, so
            // the stored value can be put back into the combo near the end.
            validationManager.validateForm(formNode);

            validationManager.onContextChange(formNode);

            /***
    * Attach to existing btl and 1st app/2nd app events
    * add property button pressed
    * 
    * For each event sequence validation/field changes, then context change (for grids) or if just validation e.g. tabForm validation etc.
    */

            m_intermediaryMgr = mgrDictionary.getXmlManager("intermediary");

            // The mgr variable is reused. Both the new-loan and the buy-to-let new-loan managers
            // send FieldValidated to the same handler.
            xmlDataManager mgr = mgrDictionary.getXmlManager("existingBtl");
            mgr.subscribe(ExistingBtlContextChanged);
            mgr = mgrDictionary.getXmlManager("new_loan_or_remortgage");
            mgr.FieldValidated += NewLoanOrRemortgageChanged;
            mgr = mgrDictionary.getXmlManager("new_loan_or_remortgage_btl");
            mgr.FieldValidated += NewLoanOrRemortgageChanged;

            //Purchase price requested, lendable price, maximum amount, deposit and percentage calcualted here
            tabMortgageUserControl.additionalBorrowing.Initialise(FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType),
                (Shared.Model.IPropertyList<Shared.Model.IProperty>)_dataModel.Properties, _errorBinder, validationManager);
            // Both mortgage panels get an illustration for the current form and illustration type
            // plus the property list. That cast throws InvalidCastException if the list is not an
            // IPropertyList<IProperty>.
            tabMortgageUserControl.mortgageRequired.Initialise(FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType), validationManager, (Shared.Model.IPropertyList<Shared.Model.IProperty>)_dataModel.Properties);

            // watch for changes in LTV
            mgrDictionary.getFieldManager("capital_and_interest").SubscribeFieldValidated(CapAndIntAmountChanged);
            // Validations of the capital-and-interest and interest-only amounts each trigger their
            // own handler.
            mgrDictionary.getFieldManager("interest_only").SubscribeFieldValidated(IntOnlyAmountChanged);

            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.AddNewItem += (oneOfXItemsPrevAdd2_AddNewItem);
            tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.DeleteItem += oneOfXItemsPrevAdd2_DeleteItem;

            tabSourceOfDepositUserControl.oneOfXItemsDeposit.AddNewItem += (oneOfXItemsDeposit_AddNewItem);

            // Coming from address.
            currentAddress.dfDateMovedIn.DateChanged += (dfDateMoved2_DateChanged);

            // update back end Xml.
            aipManager.refresh();

            // update the current date
            XmlNode currDateNode = aipMgr.getNode("field[@name='dfCurrentDate']");
            // The current date is written in the current culture's short date format on every
            // initialise. formDataChange is then called so validation sees the new value.
            currDateNode.InnerText = DateTime.Now.ToShortDateString();
            validationManager.formDataChange(currDateNode);

            // m_loaded is set only after the first validation, context change and date update have
            // run.
            m_loaded = true;

            // Validation results are shown from the document root across every manager in the
            // dictionary.
            tabManager.displayValidationResults(formNode.SelectSingleNode("/"),
                mgrDictionary.GetManagerDictionary());


            // QAS / OOD
            m_qasUpdatingCurrentAddress = true;
            // Both QAS flags are true only while the address handlers are attached and are cleared
            // straight afterwards.
            m_qasUpdatingPreviousAddress = true;

            // If manual address fields change, enable the re-lookup button
            currentAddress.address.tbHouseName.TextChanged += (currentAddressField_TextChanged);
            // All eight current-address inputs, postcode included, share one handler.
            currentAddress.address.tbFlatFloorNumber.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.tbHouseNumber.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.tbStreet.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.tbDistrict.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.tbTown.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.tbCounty.TextChanged += (currentAddressField_TextChanged);
            currentAddress.address.postcode1.ControlTextChanged += (currentAddressField_TextChanged);

            // Applicant 2's eight previous-address inputs share a separate handler.
            tabPreviousAddressesApp2UserControl.tbHouseNamePrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbStreetPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbDistrictPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbTownPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.tbCountyPrev2.TextChanged += (previousAddressField_TextChanged);
            tabPreviousAddressesApp2UserControl.postcodePrev2.ControlTextChanged += (previousAddressField_TextChanged);

            m_qasUpdatingCurrentAddress = false;
            m_qasUpdatingPreviousAddress = false;

            //Property address fields
            tabPropertyUserControl.tbHouseNameProp.Validated += (propertyAddressField_Validated);
            // Property address fields react on Validated rather than on each text change.
            tabPropertyUserControl.tbFlatFloorNumberProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.tbHouseNumberProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.tbStreetProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.tbDistrictProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.tbTownProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.tbCountyProp.Validated += (propertyAddressField_Validated);
            tabPropertyUserControl.postcodeProp.Validated += (propertyAddressField_Validated);

            tabPropertyUserControl.yesNoRelativeOccupy.Changing += (YesNoRelativeOccupyOnChanging);

            // Joint is handled on Changing, so the handler runs before the new answer takes
            // effect.
            tabIntIntroUserControl.yesNoJoint.Changing += (YesNoJointOnChanging);
            // A stored joint answer of "1" renames the first tab, shows the second applicant tab
            // straight after it, and brings it into scope.
            if (aipMgr.getValue("field[@name='grpbxJoint.yesNoJoint']/@value") == "1")
            {
                tab1stApp.TabText = "1st applicant";

                tabManager.ShowMainTab(tab2ndApp, tab1stApp.Index + 1, true);

                TabManager.setMainTabOptionScope(tab2ndApp, true);
            }

            // fix some defects in the xml before we continue
            FixXmlDefects();

            // set this, so that we don't track property counts when loading the form
            m_PreviousPropertyCount = 1;

            // Runs after the property count has been reset, so the property count is not tracked
            // while the form loads.
            FixBtlScope();

            // The same information message is shown on both the buy-to-let and the residential
            // summary.
            string informationMessage = mDIPModelWrapper.GetInformationMessage("IM0025");
            tabBtlSummaryUserControl.lblSummaryBtl.Text = informationMessage;
            tabResidentialSummaryUserControl.lblSummary.Text = informationMessage;

            // The route filter is created before the repayment and route filtering calls that
            // follow.
            m_RouteFilter = new RouteFilter();
            RefreshRepaymentMethodFilter();

            FilterSourceOfDeposit();

            FilterRoutes();

            // The stored loan type is replayed: a checked new loan runs the new-loan handler,
            // otherwise a checked remortgage runs the remortgage handler, and with neither checked
            // nothing runs.
            if (tabIntIntroUserControl.newLoanOrRemortgage1.NewLoanChecked)
                newLoanOrRemortgage_NewLoanSelected();
            else if (tabIntIntroUserControl.newLoanOrRemortgage1.RemortgageChecked)
                newLoanOrRemortgage_RemortgageSelected();

            // The "Reg Byp" rule was failing on AIPs because the ProductType wasn't being
            // set.
            // Now check for a KFI and if we have one, reload the product type and 
            // interest rate.
            SetProductTypeAndInterestRateBasedOnKfi();

            // check for mandatory fields for specific form controls.
            if (!xmlData.IsNullOrEmpty(purposeOfLoan))
            {
                // The loop looks for the item whose ValueText equals the saved purpose. On the
                // first match it selects that item, writes the value back, tells validation, and
                // stops. With no match the combo is left as it is. Every item must be a
                // displayData, because the as-cast result is used without a null check.
                for (int index = 0; index < tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.Items.Count; index++)
                {
                    var item = tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.Items[index] as displayData;
                    if (item.ValueText == purposeOfLoan)
                    {
                        tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex = index;
                        m_propMgr.getNode("field[@name='cmbPurposeOfLoan']/@value").InnerText = purposeOfLoan;

                        validationManager.formDataChange(m_propMgr.getNode("field[@name='cmbPurposeOfLoan']"));

                        break;
                    }
                }
            }

            // Last step: sets Enabled on the SuspendFormLayout created with the tab manager, after
            // all the wiring and data loading above.
            suspendFormLayout.Enabled = true;
        }
    }
}
