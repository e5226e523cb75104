/*
 * Sets up the tabbed DIP entry form as an MDI child and manages its lifetime. Every formId
 * constructor passes its defaults down to the five-argument constructor. That constructor first
 * runs the (frame, btl) constructor, which builds the designer controls, registers the main tab
 * labels with their sub-tab pages, and fixes the form and illustration type. It then wires control
 * events and the Load and FormClosed handlers, stores the id and calls Initialise. Loading
 * attaches popup help. Closing detaches it, clears the current NewLoanDataModel form instance and
 * disposes the rule engine. Dispose clears the subscriber of the shared legacy data-change
 * conduit.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.AIP
{
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        private DIPDataModel _dataModel;
        /// <summary>
        /// Starts as CloseMessageState.NotSet, assigned in the five-argument constructor.
        /// </summary>
        private CloseMessageState m_displayCloseMessage;
        /// <summary>
        /// Holds the formId passed to the constructor. It is reset to string.Empty after Initialise
        /// when the form is generated.
        /// </summary>
        private string _formID;

        private bool m_loaded = false;
        /// <summary>
        /// Assigned from the constructor argument before Initialise is called.
        /// </summary>
        private bool m_generated = false;
        private StorageManager m_storageManager;

        private const int Applicant1Index = 0;
        private const int Applicant2Index = 1;

        private XmlNode referenceData;
        private xmlManagerDictionary mgrDictionary;
        private formManager aipManager;
        private xmlDataManager aipMgr;
        private xmlDataManager appMgr;

        private XmlNode m_config;
        private XmlNode _nodeIntermediary;
        private XmlNode _nodeApplicationNumber;
        private xmlDataManager m_propMgr;
        private xmlDataManager m_additionalBorrowingMgr;
        private xmlDataManager m_intermediaryMgr;
        private ReferenceDataManager m_displayDataTable;

        private validationCoordinator validationManager;
        
        private TabManager tabManager;
        
        private SuspendFormLayout suspendFormLayout;

        /// <summary>
        /// Maps each main tab label name to the array of sub-tab page names shown under it.
        /// ConfigureTabs fills it with six fixed entries plus one entry for each dynamic property
        /// label.
        /// </summary>
        private Hashtable m_mainTabs;
        /// <summary>
        /// Maps each TabLabel name to its control. It is filled by scanning Controls, so it only
        /// has entries after ConfigureTabs has run.
        /// </summary>
        private Hashtable m_mainTabLabels;

        private string[] intermediarySubTabs = 
        { 
            "tabIntIntro" };

        /// <summary>
        /// The same array is registered for both tab1stApp and tab2ndApp, so editing this list
        /// changes the sub-tabs of both applicant main tabs.
        /// </summary>
        private string[] app2SubTabs = 
        { 
            "tabPersonalApp2", 
            "tabCurrentAddressApp2",
            "tabPreviousAddressesApp2", 
            "tabEmployment",
            "tabIncome",
            "tabSelfEmployment",
            "tabEmployment2",
            "tabIncome2",
            "tabSelfEmployment2",
            "tabEmployment3",
            "tabIncome3",
            "tabSelfEmployment3",
            "tabRetirement",
            "tabAffordability",
        };

        private string[] financialDetailsSubTabs =
        {
            "tabOutgoings",
            "tabExistingBtl",
            "tabFutureChanges",
        };   

        /// <summary>
        /// Registered for tabProperty1 and for each of the fourteen dynamically created property
        /// labels. All fifteen entries share this one array instance.
        /// </summary>
        private string[] propertySubTabs =
        {
            "tabMortgage",
            "tabProperty",
            "tabSourceOfDeposit", 
            "tabIncentives",
            "tabLetting",
        };        
       
        private string[] summarySubTabs =
        {
            "tabBtlSummary",
            "tabResidentialSummary",
        };

        public event Forms.Shared.Changed DataChanged;
        /// <summary>
        /// The new modifier hides Form.FormClosing. Code that holds this form through a Form
        /// reference subscribes to the base event, not this one.
        /// </summary>
        public new event EventHandler FormClosing;
        public event EventHandler PreviousButtonClicked;
        public event EventHandler NextButtonClicked;
        public event EventHandler FormSaved;

        // Legacy->Framework
        #region Fields

        private DataModel.NewLoanDataModel _frameworkModel;
        private FormViewModel _formViewModel;
        private Framework.RuleEngine.RuleEngine _ruleEngine;
        private LegacyFormContextManager _legacyFormContextManager;

        #endregion

        #region Properties

        /// <summary>
        /// Derived on each read from IllustrationType, which the (frame, btl) constructor sets.
        /// Passing btl as true gives true here.
        /// </summary>
        public bool IsBuyToLet
        {
            get
            {
                return IllustrationType == IllustrationType.BuyToLet;
            }
        }

        /// <summary>
        /// Set to FormType.Dip by the (frame, btl) constructor, before the illustration is looked
        /// up.
        /// </summary>
        public FormType FormType { get; private set; }
        public IllustrationType IllustrationType { get; private set; }
        /// <summary>
        /// Obtained from FormIllustrationFactory using the form type and illustration type, so a
        /// buy-to-let form and a residential form get different illustrations.
        /// </summary>
        public Storage.FormIllustration.IFormIllustration FormIllustration { get; private set; }

        private ViewModels.DipFormViewModel _dipViewModel;
        /// <summary>
        /// Expression-bodied, so each read returns the current value of _dipViewModel exposed
        /// through the framework interface.
        /// </summary>
        public Framework.Interfaces.IViewModel ViewModel => _dipViewModel;

        #region LegacyCompatibility

        /// <summary>
        /// Returns 0 when mgrDictionary is null or has no "applicant" manager. Otherwise returns
        /// that manager's selectedIndex, looking it up a second time to read it.
        /// </summary>
        private int CurrentApplicantIndex
        {
            get
            {
                if (mgrDictionary != null && mgrDictionary.getXmlManager("applicant") != null)
                {
                    return mgrDictionary.getXmlManager("applicant").selectedIndex;
                }

                return 0;
            }
        }

        /// <summary>
        /// Has no null guard, unlike CurrentApplicantIndex. It must only be read once mgrDictionary
        /// exists and holds a "property" manager.
        /// </summary>
        private int CurrentPropertyIndex
        {
            get
            {
                return mgrDictionary.getXmlManager("property").selectedIndex;
            }
        }

        #endregion

        #endregion

        // Keep track of the last number of properties we showed in the tab control
        private int m_PreviousPropertyCount = 1;

        /// <summary>
        /// Created when the field is initialised, so it exists before any constructor body runs.
        /// </summary>
        private PortingWarnings portingWarnings = new PortingWarnings();

        private Hashtable _ctlDictionary;

        // Popup help facility
        private Shared.Popup.ContextualInfo _contextualInfo;

        /// <summary>
        /// Both dates start as default(DateTime), equal to DateTime.MinValue, until they are
        /// assigned.
        /// </summary>
        private DateTime app2CurrentDateMovedIn = new DateTime();
        private DateTime app2PreviousDateMovedIn = new DateTime();

        // Check QAS flags
        private bool m_qasUpdatingCurrentAddress;
        private bool m_qasUpdatingPreviousAddress;

        private bool m_haveShownIncentivesPopup = false;
        DIPModelWrapper mDIPModelWrapper;

        DorraBex.Offline.XmlManager.Routes.RouteFilter m_RouteFilter;

        private ErrorBinder _errorBinder;

        int maxProperties;

        /// <summary>
        /// Holds designer components. Dispose(true) disposes it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSharedControlsPage1;
        private DorraBex.Offline.TabControl.BriterioTabControl tabControl;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnNextStep;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCurrentAddressApp2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousAddressesApp2;
        private DorraBex.Forms.Controls.Forms.Dip.TabPreviousAddressesApp2UserControl tabPreviousAddressesApp2UserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIntIntro;
        private DorraBex.Forms.Controls.Forms.Dip.TabIntIntroUserControl tabIntIntroUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPersonalApp2;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOtherProperties;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLoanDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabArrearsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostArrearsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabJudgementsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostJudgementsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabMortgage;
        private DorraBex.Forms.Controls.Forms.Dip.TabMortgageUserControl tabMortgageUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSourceOfDeposit;
        private DorraBex.Forms.Controls.Forms.Dip.TabSourceOfDepositUserControl tabSourceOfDepositUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabStagedPayments;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabProperty;
        private DorraBex.Forms.Controls.Forms.Dip.TabPropertyUserControl tabPropertyUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment;
        private System.Windows.Forms.ErrorProvider errorProviderMandatory;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnPreviousStep;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabGeneralInfo;
        private DorraBex.Forms.Controls.Forms.Dip.TabGeneralInfoUserControl tabGeneralInfoUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExistingBtl;
        private DorraBex.Forms.Controls.Forms.Dip.TabExistingBtlUserControl tabExistingBtlUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFinancialHistory;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostFinancialHistory;
        private DorraBex.Views.FinancialHistoryView viewFinancialHistory;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLetting;
        private DorraBex.Forms.Controls.Forms.Dip.TabLettingUserControl tabLettingUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabBtlSummary;
        private DorraBex.Forms.Controls.Forms.Dip.TabBtlSummaryUserControl tabBtlSummaryUserControl;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnSave;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncentives;
        private DorraBex.Forms.Controls.Forms.Dip.TabIncentivesUserControl tabIncentivesUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExistingMortgage;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabResidentialSummary;
        private DorraBex.Forms.Controls.Forms.Dip.TabResidentialSummaryUserControl tabResidentialSummaryUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabAffordability;
        private DorraBex.Forms.Controls.Forms.Dip.TabAffordabilityUserControl tabAffordabilityUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOutgoings;
        private DorraBex.Forms.Controls.Financial.Outgoings outgoings;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRetirement;
        private DorraBex.Forms.Controls.Applicant.Retirement retirement;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFutureChanges;
        private DorraBex.Forms.Controls.Financial.FutureChanges futureChanges;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRepaymentVehicles;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabTenureCharges;
        private DorraBex.Forms.Controls.Property.PropertyTenureCharges propertyTenureCharges;
        private System.Windows.Forms.Label lblBuyToLetTitle;
        private System.Windows.Forms.Label lblAppNumData;
        private System.Windows.Forms.Label lblAppNumHeader;
        private System.Windows.Forms.Label lblPageTitle;
        private System.Windows.Forms.PictureBox picbxSquareLogo;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabProperty1;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabFinancialDetails;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tab1stApp;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabIntermediary;
        private System.Windows.Forms.Label lblFiller;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tab2ndApp;
        private DorraBex.Offline.Forms.Shared.SupportTelephoneNumber supportTelephoneNumber1;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabSummary;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostRepaymentVehicles;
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
        private DorraBex.Views.ProductTransfer.SelfEmploymentView selfEmployedView;
        private DorraBex.Views.ProductTransfer.SelfEmploymentView selfEmployedView2;
        private DorraBex.Views.ProductTransfer.SelfEmploymentView selfEmployedView3;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView2;
        private DorraBex.Views.PreviousEmploymentView previousEmploymentView3;
        private DorraBex.Views.Applicant.ExistingMortgageView existingMortgageView;
        private DorraBex.Views.CustomControls.BriterioElementHost existingMortgageElementHost;
        private DorraBex.Views.MortgageViews.StagedPaymentsView stagedPaymentsView;
        private DorraBex.Views.CustomControls.BriterioElementHost stagedPaymentsElementHost;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabTaxDetails;
        private DorraBex.Views.TaxDetailsView taxDetailsView;
        private DorraBex.Views.CustomControls.BriterioElementHost taxDetailsElementHost;
        private DorraBex.Forms.Controls.Applicant.CurrentAddress currentAddress;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCountries;
        private DorraBex.Views.CountriesView countriesView;
        private DorraBex.Views.PersonalView personalView;
        private DorraBex.Views.CustomControls.BriterioElementHost personalElementHost;
        private DorraBex.Views.CustomControls.BriterioElementHost countriesElementHost;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnHiddenButton;

        #region Constructors

        /// <summary>
        /// Base of the constructor chain. InitializeComponent must come first because ConfigureTabs
        /// scans Controls for TabLabel instances.
        /// </summary>
        public AIPForm(IShowForm frame, bool btl)
        {            
            InitializeComponent();
            // The frame must be a Form, or this cast throws InvalidCastException.
            MdiParent = (Form)frame;

            // Builds m_mainTabs and m_mainTabLabels. It runs before FormType and IllustrationType
            // are set.
            ConfigureTabs();

            FormType = FormType.Dip;
            // btl true selects BuyToLet and false selects Residential. This drives IsBuyToLet and
            // the illustration lookup below.
            IllustrationType = btl ? IllustrationType.BuyToLet : IllustrationType.Residential;
            FormIllustration = Storage.FormIllustration.FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType);
        }

        /// <summary>
        /// Uses readOnly false and generated false, and the chain adds btl false, so this opens a
        /// residential form.
        /// </summary>
        public AIPForm(IShowForm frame, string formId) : this(frame, formId, false, false)
        { }

        public AIPForm(IShowForm frame, string formId, bool readOnly) : this(frame, formId, readOnly, false)
        { }

        /// <summary>
        /// Forwards btl as false, so a generated or read-only form opened here is always
        /// residential.
        /// </summary>
        public AIPForm(IShowForm frame, string formId, bool readOnly, bool generated) : this(frame, formId, readOnly, generated, false)
        { }

        /// <summary>
        /// this(frame, btl) runs first, so currentAddress and the other designer controls exist
        /// before the handlers below are attached.
        /// </summary>
        public AIPForm(IShowForm frame, string formId, bool readOnly, bool generated, bool btl) : this(frame, btl)
        {
            // The address control's buttons are handled by this form's methods, not inside the
            // control.
            currentAddress.btnValidateAddress.Click += new EventHandler(btnValidateAddress_Click);

            currentAddress.btnCopy.Click += new EventHandler(btnCopy_Click);

            // The popup help is set up when the form loads, not during construction.
            Load += delegate(object sender, EventArgs args)
            {
                OnFormLoad();
            };

            // Runs the close cleanup once the form has actually closed, after FormClosing handlers
            // have had a chance to cancel.
            FormClosed += delegate(object sender, FormClosedEventArgs args)
            {
                OnFormClose();
            };

            // Routes deletions from the deposit item list through
            // OneOfXItemsDeposit_PreDeleteItem.
            this.tabSourceOfDepositUserControl.oneOfXItemsDeposit.DeleteItem += OneOfXItemsDeposit_PreDeleteItem;

            m_displayCloseMessage = CloseMessageState.NotSet;

            // The log records the id, read-only and generated flags exactly as passed in, before
            // the id is cleared for generated forms.
            Utilities.Logging.Logging.Log.InfoFormat("DIP form opened (formId '{0}', readonly '{1}', generated '{2}')", formId, readOnly, generated);

            MdiParent = (Form)frame;
            _formID = formId;
            m_generated = generated;
            // Initialise is called while _formID still holds the supplied formId and m_generated
            // is already set.
            this.Initialise();

            // For a generated form the id is blanked after Initialise, so the form keeps no link
            // to the supplied id.
            if (generated)
            {
                _formID = string.Empty;
            }
        }

        #endregion Constructors

        #region Functional Programming

        /// <summary>
        /// Registers the six designer main tabs, creates labels for properties 2 to 15, and then
        /// indexes every top-level TabLabel by name.
        /// </summary>
        private void ConfigureTabs()
        {
            m_mainTabs = new Hashtable
            {
                {"tabIntermediary", intermediarySubTabs},
                {"tab1stApp", app2SubTabs},
                {"tab2ndApp", app2SubTabs},
                {"tabFinancialDetails", financialDetailsSubTabs},
                {"tabProperty1", propertySubTabs},
                {"tabSummary", summarySubTabs 
                }
            };

            // create tabs for the dynamically added properties 2 to 15
            // this reuses the property tab config
            for (int i = 1; i < 15; i++)
            {                
                // The loop runs i from 1 to 14, giving names tabProperty2 to tabProperty15 and
                // texts "property 2" to "property 15". Index evaluates to 0 - i, for example -1
                // for tabProperty2. TabHeight is 21 for odd i and 43 for even i, so tabProperty2
                // gets 21 and tabProperty3 gets 43. Every label starts disabled, at Location (238,
                // 102), with TabIndex i.
                TabLabel tab = new TabLabel
                {
                    Name = "tabProperty" + (i + 1).ToString(),
                    Enabled = false,
                    Index = i == 0 ? 3 + i : 0 - i, 
                    selectedIndex = 0,
                    Size = new System.Drawing.Size(78, 43),
                    TabCompleted = false,
                    TabHeight = (i) % 2 == 0 ? 43 : 21,
                    TabIndex = i,
                    TabIsCurrent = false,
                    TabStop = false,
                    TabText = "property " + (i + 1).ToString(),
                    TabTextSize = 8.25F,
                    TabWidth = 78,                    
                    Location = new System.Drawing.Point(238, 102),                     
                };

                // All dynamic labels share tabProperty_Clicked, so that handler must work out
                // which property label was clicked from its sender.
                tab.Clicked += new EventHandler(this.tabProperty_Clicked);

                // Adding the label to Controls is what lets the scan below register it in
                // m_mainTabLabels.
                Controls.Add(tab);

                // Hashtable.Add throws ArgumentException on a duplicate key. The generated names
                // start at tabProperty2, so they do not clash with tabProperty1.
                m_mainTabs.Add(tab.Name, propertySubTabs);
            }

            // Built after the loop, so it holds the designer labels and the fourteen dynamic ones.
            // A duplicate control name would make Add throw.
            m_mainTabLabels = new Hashtable();

            // Controls lists only direct children of the form. A TabLabel placed inside a panel or
            // other container would not be registered.
            foreach (Control control in Controls)
            {
                var tabLabel = control as TabLabel;

                if (tabLabel != null)
                {
                    m_mainTabLabels.Add(tabLabel.Name, tabLabel);
                }
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Creates the contextual popup helper for this form and attaches it on Load.
        /// </summary>
        private void OnFormLoad()
        {
            _contextualInfo = new Shared.Popup.ContextualInfo(this);
            _contextualInfo.Attach();
        }

        /// <summary>
        /// Detach relies on _contextualInfo having been created in OnFormLoad.
        /// </summary>
        private void OnFormClose()
        {
            _contextualInfo.Detach();

            // Clears the static current form instance and disposes the rule engine, in that order,
            // after the popup help is detached.
            DataModel.NewLoanDataModel.ClearCurrentFormInstance();
            RuleEngine.Dispose();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose, with disposing true, releases the designer components and
            // clears the conduit subscriber. Finalizer calls skip both.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The conduit is a shared singleton, so clearing its subscriber affects every user
                // of LegacyDataChangeConduit.Instance.
                XmlManager.DataModelHook.LegacyDataChangeConduit.Instance.ClearSubscriber();
            }

            // Called on both the disposing and finalizing paths so the base Form always releases
            // its own resources.
            base.Dispose(disposing);
        }

        #endregion
    }
}
