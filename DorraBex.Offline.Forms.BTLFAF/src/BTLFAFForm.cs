/*
 * Windows Forms MDI child for the buy-to-let application form. It arranges its pages as main tabs,
 * each mapped to an ordered list of sub-tab page names. The single-argument constructor runs the
 * designer layout and then ConfigureTabs, which adds fourteen more property tabs at runtime. The
 * four-argument constructor chains to it, then wires control events, resolves the illustration,
 * user and reference data, and calls Initialise. Load creates and attaches the contextual-info
 * helper. FormClosed detaches it, clears the NewLoanDataModel current instance and disposes the
 * rule engine. Dispose clears the LegacyDataChangeConduit subscriber.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.BTLFAF;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Products;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels;
using DorraBex.Views;
using DorraBex.Framework.RuleEngine;

namespace DorraBex.Offline.Forms.BTLFAF
{
    public partial class BTLFAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        public event Changed DataChanged;
        /// <summary>
        /// Declares a new EventHandler event that hides the inherited Form.FormClosing (a
        /// FormClosingEventHandler). Code holding a BTLFAFForm reference subscribes to this event,
        /// while code typed as Form gets the standard WinForms one.
        /// </summary>
        public event EventHandler FormClosing;
        public event EventHandler FormSaved;

        /// <summary>
        /// Each sub-tab array becomes the value for one main-tab key in ConfigureTabs. Entries are
        /// page control names, and their order is the order listed for that main tab.
        /// </summary>
        private readonly string[] intermediarySubTabs = { "tabIntIntro" };
        private readonly string[] app1SubTabs = { "tabPersonalApp2", "tabCurrentAddress", "tabCurrentAddressOptional", "tabLandlord", "tabEmployment", "tabIncome", "tabSelfEmployment", "tabContract", "tabEmployment2", "tabIncome2", "tabSelfEmployment2", "tabContract2", "tabEmployment3", "tabIncome3", "tabSelfEmployment3", "tabContract3" };
        /// <summary>
        /// Holds the same sixteen names, in the same order, as app1SubTabs. Both lists start with
        /// tabPersonalApp2.
        /// </summary>
        private readonly string[] app2SubTabs = { "tabPersonalApp2", "tabCurrentAddress", "tabCurrentAddressOptional", "tabLandlord", "tabEmployment", "tabIncome", "tabSelfEmployment", "tabContract", "tabEmployment2", "tabIncome2", "tabSelfEmployment2", "tabContract2", "tabEmployment3", "tabIncome3", "tabSelfEmployment3", "tabContract3" };
        private readonly string[] financialDetailsSubTabs = { "tabExistingBtl", "tabFutureChanges" };
        /// <summary>
        /// A single array instance shared by tabProperty1 and all fourteen generated property tabs.
        /// Changing it changes the sub-tabs of every property tab at once.
        /// </summary>
        private readonly string[] propertySubTabs = { "tabMortgage", "tabProductSelection", "tabKFIFees", "tabKFIOther", "tabRemortgageDetails", "tabSourceOfDeposit", "tabRepaymentSplit", "tabProperty", "tabPropertyDescription", "tabFlatDetails", "tabLetting", "tabValuation", "tabSolicitor" };
        private readonly string[] paymentSubTabs = { "tabFees", "tabKFIPremiums" };
        private readonly string[] confirmationSubTabs = { "tabDeclaration", "tabSupportingInformation", "tabSummary", "tabConfirmSave" };

        /// <summary>
        /// As an instance field initializer, this runs before any constructor body, so the token is
        /// read before InitializeComponent and before the form ID is known.
        /// </summary>
        private readonly string DECLARATION = DorraBex.Offline.Storage.Configuration.RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("FAF_DECLARATION");

        /// <summary>
        /// Starts null. Nothing in the constructors or ConfigureTabs assigns it.
        /// </summary>
        private DorraBex.Offline.Forms.Shared.Model.BTLFAF.IBTLFAFDataModel dataModel = null;
        /// <summary>
        /// Set to Normal only by the four-argument constructor. A form built through the
        /// single-argument constructor alone keeps the enum's default value.
        /// </summary>
        private CloseMessageState m_displayCloseMessage;
        /// <summary>
        /// Receives the caller's ID in the four-argument constructor and is reset to empty
        /// afterwards when the form is generated.
        /// </summary>
        private string m_formID;
        private StorageManager m_storageManager;
        private User m_user;
        private XmlNode referenceData;

        /// <summary>
        /// These cached XML nodes have no initializer, and neither constructor nor ConfigureTabs
        /// assigns them, so each is null until set elsewhere in the class.
        /// </summary>
        private XmlNode m_nodeApplicant2;
        private XmlNode _nodeIntermediary;
        private XmlNode _nodeApp2WhoseTenancy;
        private XmlNode _nodeApplicationMethod;
        private XmlNode _nodeArrangeMethod;
        private XmlNode _nodeValuationMethod;
        private XmlNode _nodePseudoKFI;
        private XmlNode _nodeApplicationFee;
        private XmlNode _nodeArrangementFee;
        private XmlNode _nodeValuationFee;
        private XmlNode _nodeValuationCommissionFee;
        private XmlNode _nodeValuerFee;
        private XmlNode m_config;
        private XmlNode _nodeValuationType;
        private XmlNode _nodeWhoMadeDeclinedApplications;
        private XmlNode _nodePaymentProtection;
        private XmlNode _nodeBrokersFees;
        private XmlNode _nodeBrokerFeeRefund;
        private XmlNode _nodeAnnualBuildings;
        private XmlNode _nodeAnnualContents;
        private XmlNode _nodeProcurationFee;
        private XmlNode _nodeApplicationNumber;

        /// <summary>
        /// Zero-based positions for the first and second applicant.
        /// </summary>
        private const int Applicant1Index = 0;
        private const int Applicant2Index = 1;

        private xmlManagerDictionary mgrDictionary;
        private validationCoordinator validationManager;
        private formManager fafManager;
        private xmlDataManager fafMgr;
        private xmlDataManager m_propMgr;
        private xmlDataManager additionalBorrowingMgr;
        private DorraBex.Forms.Controls.TabManager tabManager;
        /// <summary>
        /// Starts null and is not assigned in the code here.
        /// </summary>
        private SuspendFormLayout suspendFormLayout = null;

        private bool m_loaded;
        private bool m_isJointApplication;
        private bool m_productFetchDataInProgress;
        /// <summary>
        /// A private event, distinct from the initialisationComplete bool field further down, whose
        /// name differs only in case.
        /// </summary>
        private event EventHandler InitialisationComplete;
        private bool m_haveShownIncentivesPopup;
        private bool m_allowRevertToKfiData;
        private ProductFilter m_ProductFilter;
        /// <summary>
        /// Public mutable field, so other code can read or change it directly without going through
        /// a property.
        /// </summary>
        public bool bShowPseudoKFI;
        /// <summary>
        /// Starts at 0. ConfigureTabs names property tabs from 1 to 15, so how this index maps to a
        /// tab name is decided by the code that updates it.
        /// </summary>
        private int currentProperty = 0;
        private bool additionalBorrowingFee = false;
        private bool m_propertyChanging;
        private bool m_valuationListFiltering = false;

        // The tabs that are not sub tabs of some parent.
        private System.Collections.Hashtable m_mainTabs;
        /// <summary>
        /// Maps each TabLabel name found in pnlMainTabs to the label itself. It is filled at the
        /// end of ConfigureTabs, so it includes the generated property tabs.
        /// </summary>
        private System.Collections.Hashtable m_mainTabLabels;
        private XmlNode _nodeRoute;

        // KFI stored data nodes
        private XmlNode _nodeKFISecuredLoanAmount;
        private XmlNode _nodeKFISecuredTerm;
        private XmlNode _nodeKFIUnsecuredLoanAmount;
        private XmlNode _nodeKFIUnsecuredTerm;
        private XmlNode _nodeKFIPurchasePrice;
        private XmlNode _nodeKFIMortgageProduct;
        private XmlNode _nodeKFISubmittedDate;
        private XmlNode _nodeKFILocationOfProperty;
        private XmlNode _nodeKFIDirectValuationArranged;
        private XmlNode _nodeKFIDirectValuationType;
        // End of KFI stored data nodes

        private xmlDataManager _productMgr;
        private BtlFafModelWrapper m_btlFafModelWrapper;
        private RouteFilter m_RouteFilter;

        private NewLoanDataModel _frameworkModel;
        private FormViewModel _formViewModel;
        private BtlFafFormViewModel _btlFafViewModel;
        private RuleEngine _ruleEngine;
        private LegacyFormContextManager _legacyFormContextManager;

        /// <summary>
        /// OnFormClose calls Dispose through this property without a null check, so _ruleEngine has
        /// to hold an engine by the time the form closes.
        /// </summary>
        public RuleEngine RuleEngine
        {
            get
            {
                return _ruleEngine;
            }
        }

        /// <summary>
        /// A plain flag, separate from the private InitialisationComplete event declared above.
        /// </summary>
        bool initialisationComplete = false;

        private System.Collections.Hashtable _ctlDictionary;

        /// <summary>
        /// Null from construction until the Load event, when OnFormLoad creates it.
        /// </summary>
        private DorraBex.Offline.Forms.Shared.Popup.ContextualInfo _contextualInfo;


        /// <summary>
        /// Returns null if read before the form has loaded, because the backing field is only
        /// created in OnFormLoad.
        /// </summary>
        public ContextualInfo ContextualInfo
        {
            get
            {
                return _contextualInfo;
            }
        }

        /// <summary>
        /// Constant. The four-argument constructor passes it, with IllustrationType, to
        /// FormIllustrationFactory to pick the illustration.
        /// </summary>
        public FormType FormType
        {
            get
            {
                return FormType.Faf;
            }
        }

        /// <summary>
        /// Exposes the BTL view-model field through the IViewModel interface. It stays null until
        /// that field is assigned.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return _btlFafViewModel;
            }
        }

        /// <summary>
        /// Constant buy-to-let value, paired with FormType when resolving FormIllustration.
        /// </summary>
        public IllustrationType IllustrationType
        {
            get { return IllustrationType.BuyToLet; }
        }

        /// <summary>
        /// The FormIllustration tied to this form.
        /// </summary>
        public IFormIllustration FormIllustration
        {
            get;
            // The setter is private. The four-argument constructor is the only code here that sets
            // it.
            private set;
        }

        /// <summary>
        /// Starts null. No code here assigns it.
        /// </summary>
        private DorraBex.Offline.XmlManager.ErrorBinder _errorBinder = null;

        /// <summary>
        /// InitializeComponent must run first, because ConfigureTabs reads and adds to pnlMainTabs,
        /// which the designer code creates. If frame is not a Form, the as cast yields null and the
        /// form gets no MDI parent.
        /// </summary>
        public BTLFAFForm(IShowForm frame)
        {
            InitializeComponent();
            MdiParent = frame as Form;
            ConfigureTabs();
        }

        /// <summary>
        /// The notused argument is never read. When generated is true, Initialise still sees the
        /// supplied formID, and the ID is cleared only afterwards.
        /// </summary>
        public BTLFAFForm(IShowForm frame, string formID, bool notused, bool generated)
            : this(frame)
        {
            // The current-address yes/no and occupancy handlers are attached before Initialise
            // runs. Changes Initialise makes to these controls may therefore already reach the
            // handlers.
            currentAddress.yesNoCurrentAddress.YesClicked += new YesNo.Clicked(yesNoCurrentAddress_YesClicked);
            currentAddress.yesNoCurrentAddress.NoClicked += new YesNo.Clicked(yesNoCurrentAddress_NoClicked);
            currentAddress.cmbNatureOfOccupancy.SelectedIndexChanged += new EventHandler(cmbNatureOfOccupancy_SelectedIndexChanged);
            // The optional address control's copy and validate buttons route to the form's own
            // handlers, not to handlers inside the control.
            currentAddressOptional.btnCopy.Click += new EventHandler(btnCopy2_Click);
            currentAddressOptional.btnValidateAddress.Click += new EventHandler(btnValidateCurrentAddress_Click);
            currentAddressOptional.cmbNatureOfOccupancyOptional.SelectedIndexChanged += new EventHandler(cmbNatureOfOccupancyOptional_SelectedIndexChanged);

            // Lambdas defer to OnFormLoad and OnFormClose. ContextualInfo is built on Load, after
            // the form handle exists, rather than in the constructor.
            Load += (sender, args) => OnFormLoad();
            FormClosed += (sender, args) => OnFormClose();

            // Deletion of a deposit item in the source-of-deposit list is routed to a form-level
            // handler, attached before Initialise.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.DeleteItem += new OneOfXItems.ContextChangedEvent(OneOfXItemsDeposit_PreDeleteItem);

            // Gives the close-message state a known starting value. The single-argument
            // constructor does not set it.
            m_displayCloseMessage = CloseMessageState.Normal;

            Logging.Log.InfoFormat("BTL FAF form opened (formId '{0}')", formID);

            m_formID = formID;
            // The illustration depends only on FormType (Faf) and IllustrationType (BuyToLet), not on
            // the form ID.
            FormIllustration = FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType);

            // The current user is fetched once and handed to the KFI reference control before
            // Initialise, so that control already has it during initialisation.
            m_user = UserManager.ObsoleteCurrentUser;
            tabIntIntroUserControl.kfiRef.SetUser(m_user);

            // Reference data is loaded here, before Initialise, using the query self::*, an XPath
            // expression that matches the context element itself.
            ReferenceDataManager referenceDataManager = ReferenceDataManager.GetReferenceDataManager();
            referenceData = referenceDataManager.GetData("self::*");

            // Runs only after the event wiring, user, illustration and reference data above are in
            // place.
            Initialise(generated);

            // For a generated form the stored ID is blanked after initialisation, so the form no
            // longer carries the ID it was created from.
            if (generated)
            {
                m_formID = string.Empty;
            }

            // The secured loan amount and the purchase price share one Validated handler, so
            // validating either control re-runs the same logic. Both are attached after
            // Initialise.
            tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Validated += new EventHandler(tbSecuredLoanAmount_Validated2);
            tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Validated += new EventHandler(tbSecuredLoanAmount_Validated2);
        }

        /// <summary>
        /// Fills both lookup tables. It must run after InitializeComponent, because it adds
        /// controls to pnlMainTabs and then scans that panel.
        /// </summary>
        private void ConfigureTabs()
        {
            // Keys are main-tab names and values are their sub-tab arrays. Hashtable.Add throws
            // ArgumentException on a duplicate key, so the generated names below must not repeat
            // any of these keys.
            m_mainTabs = new System.Collections.Hashtable
            {
                { "tabIntermediary", intermediarySubTabs },
                { "tab1stApp", app1SubTabs },
                { "tab2ndApp", app2SubTabs },
                { "tabFinancialDetails", financialDetailsSubTabs },
                { "tabProperty1", propertySubTabs },
                { "tabPayment", paymentSubTabs },
                { "tabConfirmation", confirmationSubTabs }
            };

            // Runs for propertyIndex 1 to 14, creating 14 tabs named tabProperty2 to
            // tabProperty15. Starting at 1 avoids clashing with the designer's tabProperty1 key.
            // For example, propertyIndex 1 gives the name tabProperty2, the text "property 2",
            // TabIndex 1 and TabHeight 21 (odd index). propertyIndex 2 gives tabProperty3 with
            // TabHeight 43. Every generated tab starts at location (240, 0) with Index -1.
            for (int propertyIndex = 1; propertyIndex < 15; propertyIndex++)
            {
                TabControlLib.TabLabel propertyTab = new TabControlLib.TabLabel
                {
                    Name = "tabProperty" + (propertyIndex + 1).ToString(),
                    Enabled = true,
                    Index = -1,
                    selectedIndex = 0,
                    Size = new Size(78, 43),
                    TabCompleted = false,
                    TabHeight = propertyIndex % 2 == 0 ? 43 : 21,
                    TabIndex = propertyIndex,
                    TabIsCurrent = false,
                    TabStop = false,
                    TabText = "property " + (propertyIndex + 1).ToString(),
                    TabTextSize = 8.25f,
                    TabWidth = 78,
                    Location = new Point(240, 0)
                };
                // All generated property tabs share one click handler, so that handler has to work
                // out which property was clicked from the sender.
                propertyTab.Clicked += new EventHandler(tabProperty_Clicked);
                // Adding the label to the panel here, before the scan below, is what puts the
                // generated tabs into m_mainTabLabels.
                pnlMainTabs.Controls.Add(propertyTab);
                // Each generated tab gets the same propertySubTabs array reference as
                // tabProperty1, not a copy.
                m_mainTabs.Add(propertyTab.Name, propertySubTabs);
            }

            // Every TabLabel directly in pnlMainTabs is included, both designer-placed and
            // generated. Two labels with the same Name would make Add throw.
            m_mainTabLabels = new System.Collections.Hashtable();
            foreach (Control control in pnlMainTabs.Controls)
            {
                TabControlLib.TabLabel tabLabel = control as TabControlLib.TabLabel;
                // Panel children that are not TabLabels give null from the as cast and are
                // skipped.
                if (tabLabel != null)
                {
                    m_mainTabLabels.Add(tabLabel.Name, tabLabel);
                }
            }
        }

        private void OnFormLoad()
        {
            // A new ContextualInfo is built for this form on every Load and attached at once. The
            // matching Detach happens in OnFormClose.
            _contextualInfo = new ContextualInfo(this);
            _contextualInfo.Attach();
        }

        private void OnFormClose()
        {
            // Detaches the helper first, then clears the shared current-form instance, then
            // disposes the rule engine. OnFormLoad must have run, or _contextualInfo is still null
            // here.
            _contextualInfo.Detach();
            NewLoanDataModel.ClearCurrentFormInstance();
            RuleEngine.Dispose();
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null unless the designer code creates it, so it is checked
                // before disposing.
                if (components != null)
                {
                    components.Dispose();
                }
                // Clears the subscriber on the shared conduit instance. This runs only on the
                // disposing path, not from a finalizer call.
                LegacyDataChangeConduit.Instance.ClearSubscriber();
            }
            base.Dispose(disposing);
        }

        #region Form Designer (IF YOU ADD CONTROL FIELDS PLEASE COPY AND PASTE THE DEFINITION HERE)

        #region Form Designer Field definitions
        /// <summary>
        /// Disposed in Dispose only when the designer code has set it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ErrorProvider errorProvider;
        private DateFields dfDOB;
        private DateFields dfDOB2;
        private DateFields dfDateMoved;
        private Postcode postcode1;
        private Postcode postcodePrev;
        private DateFields dfDateMovedPrev;
        private Postcode postcode2;
        private DateFields dfDateMoved2;
        private DateFields dfRepayDate;
        private DateFields dfDateArrearsCleared;
        private Postcode postcodeProp;
        private DorraBex.Offline.TabControl.BriterioTabPageControl _briterioTabSharedControlsPage1;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCurrentAddressOptional;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCurrentAddress;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIntIntro;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabIntIntroUserControl tabIntIntroUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOtherProperties;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLoanDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabArrearsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostArrearsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabJudgementsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostJudgementsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabMortgage;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabMortgageUserControl tabMortgageUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSourceOfDeposit;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabSourceOfDepositUserControl tabSourceOfDepositUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabProperty;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabPropertyUserControl tabPropertyUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDependants;
        private DorraBex.Views.CustomControls.BriterioElementHost occupiersElementHost;
        private DorraBex.Views.OccupiersView occupiersView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExistingMortgage;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLandlord;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabLandlordUserControl tabLandlordUserControl;
        private DorraBex.Offline.TabControl.BriterioTabControl tabControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPersonalApp2;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabPersonalApp2UserControl tabPersonalApp2UserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPropertyDescription;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabPropertyDescriptionUserControl tabPropertyDescriptionUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFlatDetails;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabFlatDetailsUserControl tabFlatDetailsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabValuation;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabValuationUserControl tabValuationUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSolicitor;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabSolicitorUserControl tabSolicitorUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFees;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabFeesUserControl tabFeesUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDeclaration;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabDeclarationUserControl tabDeclarationUserControl;
        /// <summary>
        /// Although declared among the page controls, this is a main-tab label, and its name is a
        /// key in m_mainTabs.
        /// </summary>
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabPayment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRemortgageDetails;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabRemortgageDetailsUserControl tabRemortgageDetailsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRepaymentSplit;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabRepaymentSplitUserControl tabRepaymentSplitUserControl;
        private ErrorProvider errorProviderMandatory;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitInstruction;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitInstruction;
        private DorraBex.Views.DirectDebitInstructionView directDebitInstructionView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitConfirmation;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitConfirmation;
        private DorraBex.Views.DirectDebit.DirectDebitConfirmationView directDebitConfirmationView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitGuarantee;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitGuarantee;
        private DorraBex.Views.DirectDebit.DirectDebitGuaranteeView directDebitGuaranteeView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRepaymentVehicles;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSourcesOfFunding;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabProductSelection;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabProductSelectionUserControl tabProductSelectionUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabHiddenFields;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabHiddenFieldsUserControl tabHiddenFieldsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIFees;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabKFIFeesUserControl tabKFIFeesUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIPremiums;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabKFIPremiumsUserControl tabKFIPremiumsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIOther;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExistingBtl;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabExistingBtlUserControl tabExistingBtlUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFinancialHistory;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostFinancialHistory;
        private FinancialHistoryView viewFinancialHistory;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDeclinedMortgage;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabDeclinedMortgageUserControl tabDeclinedMortgageUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLetting;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabLettingUserControl tabLettingUserControl;
        private TabControl.BriterioTabPageControl tabSummary;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabSummaryUserControl tabSummaryUserControl;
        private DorraBex.Offline.TabControl.BriterioMainTabNavigator mainTabScrollBar;
        private BriterioButton btnPreviousStep;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabConfirmSave;
        private DorraBex.Forms.Controls.Forms.BtlFaf.TabConfirmSaveUserControl tabConfirmSaveUserControl;
        private BriterioButton btnNextStep;
        private TabControl.BriterioTabPageControl tabFutureChanges;
        private DorraBex.Forms.Controls.Financial.FutureChanges futureChanges;
        private TabControl.BriterioTabPageControl tabTenureCharges;
        private DorraBex.Forms.Controls.Property.PropertyTenureCharges propertyTenureCharges;
        private TabControl.BriterioTabPageControl tabSupportingInformation;
        private DorraBex.Forms.Controls.Confirmation.SupportingInformation supportingInformation1;
        private DorraBex.Forms.Controls.Summary.NatureOfAdvice natureOfAdvice;
        /// <summary>
        /// ConfigureTabs adds the generated property tabs to this panel and then scans its children
        /// to build m_mainTabLabels.
        /// </summary>
        private Panel pnlMainTabs;
        private TabControlLib.TabLabel tabConfirmation;
        /// <summary>
        /// The only main-tab label declared public. The others are private.
        /// </summary>
        public TabControlLib.TabLabel tabIntermediary;
        private TabControlLib.TabLabel tab1stApp;
        private TabControlLib.TabLabel tabDirectDebit;
        private TabControlLib.TabLabel tabFinancialDetails;
        /// <summary>
        /// The designer's first property tab. Generated property tabs continue its numbering from 2
        /// and reuse its sub-tab list.
        /// </summary>
        private TabControlLib.TabLabel tabProperty1;
        private TabControlLib.TabLabel tab2ndApp;
        private Label lblFiller;
        private Label lblBuyToLetTitle;
        private Label lblAppNumData;
        private Label lblAppNumHeader;
        private Label lblPageTitle;
        private PictureBox picbxSquareLogo;
        private SupportTelephoneNumber supportTelephoneNumber;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostrepaymentVehicles;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostSourcesOfFunding;
        private DorraBex.Views.MortgageViews.SourcesOfFundingView sourcesOfFundingView;
        private DorraBex.Views.RepaymentVehiclesView repaymentVehiclesView;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostOtherProperties;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostLoans;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostEmployment;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostEmployment2;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostEmployment3;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostIncome;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostIncome2;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostIncome3;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostSelfEmployed;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostSelfEmployed2;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostSelfEmployed3;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostContract;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostContract2;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostContract3;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostPreviousEmployment;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostPreviousEmployment2;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostPreviousEmployment3;
        private DorraBex.Views.FinancialDetails.OtherPropertiesView otherPropertiesView;
        private DorraBex.Views.FinancialDetails.CreditCommitmentsView loansView;
        private DorraBex.Views.FinancialDetails.ArrearsView arrearsView;
        private DorraBex.Views.JudgementsView judgementsView;
        private DorraBex.Views.ProductTransfer.EmploymentView employmentView;
        private DorraBex.Views.ProductTransfer.EmploymentView employmentView2;
        private DorraBex.Views.ProductTransfer.EmploymentView employmentView3;
        private DorraBex.Views.Applicant.IncomeView incomeView;
        private DorraBex.Views.Applicant.IncomeView incomeView2;
        private DorraBex.Views.Applicant.IncomeView incomeView3;
        private DorraBex.Views.NewLoanSelfEmploymentView selfEmployedView;
        private DorraBex.Views.NewLoanSelfEmploymentView selfEmployedView2;
        private DorraBex.Views.NewLoanSelfEmploymentView selfEmployedView3;
        private DorraBex.Views.ContractView contractView;
        private DorraBex.Views.ContractView contractView2;
        private DorraBex.Views.ContractView contractView3;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView2;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView3;
        private System.Windows.Forms.Integration.ElementHost existingMortgageElementHost;
        private DorraBex.Views.Applicant.ExistingMortgageView existingMortgageView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOutgoings;
        private DorraBex.Forms.Controls.Financial.Outgoings outgoings;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabTaxDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost taxDetailsElementHost;
        private DorraBex.Views.TaxDetailsView taxDetailsView;
        private DorraBex.Forms.Controls.Applicant.CurrentAddress currentAddress;
        private DorraBex.Forms.Controls.Applicant.CurrentAddressOptional currentAddressOptional;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCountries;
        private DorraBex.Views.CountriesView countriesView;
        private DorraBex.Views.CustomControls.BriterioElementHost countriesElementHost;
        private BriterioButton btnHiddenButton;
        #endregion
        #endregion
    }

}
