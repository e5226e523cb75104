/*
 * Hosts a multi-tab MDI child window for entering, opening and generating a KFI or AIP
 * illustration, with each tab page backed by its own user control. Form data sits in XML managers,
 * which are taken lazily from one shared dictionary and cached in private fields. The full
 * constructor first wires control events to the form's handlers, then stores the case id and
 * flags. It then runs the initialisation pair once, along one of two paths chosen by the id.
 * Finally it turns off saving in the parent window. Dispose releases designer components and
 * clears the shared data-change subscriber.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls.Forms.Kfi;
using DorraBex.Forms.Controls.Mortgage;
using DorraBex.Forms.Controls.Summary;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.RuleEngine;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.KFI;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.Forms.Shared.Properties;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Products;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.KFI
{
    public partial class KFIForm : System.Windows.Forms.Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        private xmlManagerDictionary _mgrDictionary;
        /// <summary>
        /// Gets the dictionary from xmlManagerDictionary.getXmlManagerDictionary() on first read
        /// and keeps it in _mgrDictionary. If that call returns null, the next read tries again.
        /// </summary>
        internal xmlManagerDictionary mgrDictionary
        {
            get
            {
                if (_mgrDictionary == null)
                {
                    _mgrDictionary = xmlManagerDictionary.getXmlManagerDictionary();
                }

                return _mgrDictionary;
            }
        }

        private xmlDataManager _kfiMgr;
        /// <summary>
        /// Built on top of mgrDictionary. It looks up the manager stored under the key "kfiForm" on
        /// first use and caches it. A null result is not cached, so the lookup is repeated.
        /// </summary>
        internal xmlDataManager kfiMgr
        {
            get
            {
                if (_kfiMgr == null)
                {
                    _kfiMgr = mgrDictionary.getXmlManager("kfiForm");
                }

                return _kfiMgr;
            }
        }

        private KFIModelWrapper _kfimw;
        /// <summary>
        /// Wraps the current node of kfiManager (XPath ".") together with the reference data. The
        /// read goes through the kfiManager field, so that field must be assigned before the first
        /// read.
        /// </summary>
        internal KFIModelWrapper kfimw
        {
            get
            {
                if (_kfimw == null)
                {
                    _kfimw = new KFIModelWrapper(kfiManager.getDataNode("."), DorraBex.Offline.Storage.ReferenceDataManager.ReferenceData);
                }

                return _kfimw;
            }
        }

        /// <summary>
        /// Public so that callers outside the form can read or change it. The constructor sets it
        /// to Normal as its last step.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.CloseMessageState m_displayCloseMessage;

        /// <summary>
        /// Zero-based, so the first applicant is index 0. This is also the value
        /// CurrentApplicantIndex falls back to.
        /// </summary>
        private const int Applicant1Index = 0;
        private bool m_generated;
        private bool m_readOnly;
        private bool m_loaded;
        private bool initialiseComplete;
        private bool _docIsOpen;
        private bool m_applicant2IsGurantor;
        private bool m_changingIllustration;
        private int _oldestAge;
        private int _youngestAge;
        private int _numberOfGuarantors;
        private decimal valuationCommissionFee;
        private string m_formID;
        private string m_kfiType;
        private Hashtable mainTabs;
        private XmlNode m_config;
        private XmlNode _referenceData;
        private XmlNode m_nodeRepaymentMethod;
        private XmlNode m_nodeNewLoanOrRemortgage;
        private XmlNode m_nodeSchemeCode;
        private XmlNode m_nodeProduct;
        private XmlNode m_nodeProductType;
        private XmlNode m_nodeProductGroup;
        private XmlNode m_nodeProductTypeCbo;
        private XmlNode m_nodeProductGroupCbo;
        private DorraBex.Products.Product m_CurrentSelectedProduct;
        private XmlNode m_nodeIntermediary;
        private XmlNode m_nodeNetwork;
        private XmlNode _nodeCurrentDate;
        private XmlNode _nodeUnsecuredLoan;
        private XmlNode _nodeSecuredLoan;
        private XmlNode _nodeSecuredLoanPartAndPart;
        private XmlNode _nodeUnsecuredTerm;
        private XmlNode _nodeProductDescription;
        private XmlNode _nodeApplicationFee;
        private XmlNode _nodeValuationFee;
        private XmlNode _nodeValuationCommission;
        private XmlNode _nodeArrangementFee;
        private XmlNode _nodeValuerFee;
        private XmlNode _nodeValuationMethod;
        private XmlNode _nodeApplicationMethod;
        private XmlNode _nodeArrangeMethod;
        private XmlNode _nodePurchasePrice;
        private XmlNode _nodeReferenceNumber;
        private XmlNode _nodeOpenKFIRef;
        private xmlFilteredListManager m_propertyValuationMgr;
        private xmlDataManager m_applicantMgr;
        private ProductFilter m_ProductFilter;
        private ProductRuleSet m_ProductRuleSet;
        private RouteFilter m_RouteFilter;
        private User m_user;
        private StorageManager m_storageManager;
        private SuspendFormLayout suspendFormLayout;
        private DorraBex.Forms.Controls.TabManager tabManager;
        private formManager kfiManager;
        private KfiDataModel _dataModel;
        private validationCoordinator validationManager;
        private IApplicationMetadataRepository _appMetaDataRepo;
        private KfiFormViewModel _kfiViewModel;
        private int _whichApplicant;
        private Hashtable _ctlDictionary;
        private ContextualInfo _contextualInfo;
        private ErrorBinder _errorBinder;
        private NewLoanDataModel _frameworkModel;
        private DorraBex.Framework.RuleEngine.RuleEngine _ruleEngine;
        private LegacyFormContextManager _legacyFormContextManager;

        /// <summary>
        /// Starts true, so product filtering applies until something clears the flag.
        /// </summary>
        private bool productFilterRequired = true;
        /// <summary>
        /// Starts at one applicant.
        /// </summary>
        private int _applicantCount = 1;
        /// <summary>
        /// Each array lists the names of sub tab pages grouped under one main tab. The strings
        /// match the names of the BriterioTabPageControl fields below. For example,
        /// "tabIllustration2" names the tabIllustration2 page.
        /// </summary>
        private string[] illustrationSubTabs = new string[] { "tabIllustration1", "tabIllustration2" };
        private string[] borrowingSubTabs = new string[] { "tabBorrowingNonHERM_1", "tabBorrowingNonHERM_2" };
        private string[] productSubTabs = new string[] { "tabProduct" };
        private string[] feesSubTabs = new string[] { "tabFees" };
        private string[] personalSubTabs = new string[] { "tabPersonal" };
        private string[] miscSubTabs = new string[] { "tabPremiums", "tabAdditionalDetails" };

        private IContainer components;
        private BriterioTabPageControl tabSharedControlsPage1;
        private System.Windows.Forms.Label lblFiller;
        private TabLabel mainTabFees;
        private TabLabel mainTabProduct;
        private TabLabel mainTabBorrowing;
        private TabLabel mainTab2ndApp;
        private TabLabel mainTab1stApp;
        public TabLabel mainTabIllustration;
        private TabLabel mainTab3rdApp;
        private System.Windows.Forms.ErrorProvider errorProviderMandatory;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        private BriterioButton btnNextStep;
        private TabLabel mainTabMiscellaneous;
        private TabLabel mainTab4thApp;
        private System.Windows.Forms.Label lblPageTitle;
        private System.Windows.Forms.PictureBox picbxSquareLogo;
        protected System.Windows.Forms.ErrorProvider errorProvider1;
        private BriterioButton btnSave;
        private BriterioButton btnPreviousStep;
        private BriterioButton btnGenerateKFI;
        private SupportTelephoneNumber supportTelephoneNumber1;
        private System.Windows.Forms.Label lblAppNumData;
        private System.Windows.Forms.Label lblAppNumHeader;
        private BriterioTabPageControl tabIllustration1;
        private BriterioTabPageControl tabIllustration2;
        private TabIllustration1UserControl tabIllustration1UserControl;
        private TabIllustration2UserControl tabIllustration2UserControl;
        private BriterioTabPageControl tabBorrowingNonHERM_1;
        private TabBorrowingNonHERM_1UserControl tabBorrowingNonHERM_1UserControl;
        private BriterioTabPageControl tabBorrowingNonHERM_2;
        private TabBorrowingNonHERM_2UserControl tabBorrowingNonHERM_2UserControl;
        private BriterioTabPageControl tabBorrowingNonHERM_3;
        private BriterioTabPageControl tabPersonal;
        private TabPersonalUserControl tabPersonalUserControl;
        private BriterioTabPageControl tabProduct;
        private TabProductUserControl tabProductUserControl;
        private BriterioTabPageControl tabFees;
        private TabFeesUserControl tabFeesUserControl;
        private BriterioTabPageControl tabPremiums;
        private TabPremiumsUserControl tabPremiumsUserControl;
        private BriterioTabPageControl tabAdditionalDetails;
        private BriterioTabPageControl tabHiddenFields;
        private TabHiddenFieldsUserControl tabHiddenFieldsUserControl;
        private BriterioTabControl tabControl;
        private NatureOfAdvice natureOfAdvice;
        private Borrowing3 borrowing3SubTab;

        /// <summary>
        /// The new keyword hides Form.FormClosing. A handler attached through a KFIForm reference
        /// gets this event. A handler attached through a Form reference gets the base event.
        /// </summary>
        public new event EventHandler FormClosing;
        public event EventHandler FormSaved;
        public event Changed DataChanged;

        /// <summary>
        /// The setter is private, so only the constructor sets it, and it always sets Kfi.
        /// </summary>
        public FormType FormType { get; private set; }

        public IllustrationType IllustrationType { get; private set; }

        /// <summary>
        /// Asks mgrDictionary for the "applicant" manager twice, once to check it and once to read
        /// selectedIndex. It returns 0 when either the dictionary or that manager is null. For
        /// example, before any applicant manager is registered the result is 0, the first
        /// applicant.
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
        /// Holds the case id. The constructor may rewrite it: "-1" becomes empty, and a generated
        /// form is also blanked.
        /// </summary>
        public string FormID
        {
            get { return m_formID; }
            set { m_formID = value; }
        }

        /// <summary>
        /// Returns the stored view model as it is and never creates one.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return _kfiViewModel; }
        }

        #region  Constructors

        /// <summary>
        ///     New KFI constructor[objects > mgrDictionary and Re-Dim public variables]
        /// </summary>
        /// <param name="frame">MDI Child Form</param>
        public KFIForm(IShowForm frame, IllustrationType illustrationType = IllustrationType.Unknown)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // The frame is cast to Form, so an IShowForm that is not a Form throws
            // InvalidCastException here. Later lines cast MdiParent back to IShowForm to reach
            // EnableSave.
            this.MdiParent = (Form)frame;
            FormType = FormType.Kfi;

            // Left as Unknown when the caller does not pass a type.
            IllustrationType = illustrationType;
        }

        /// <summary>
        ///     Existing KFI constructor[objects > mgrDictionary and Re-Dim public variables]
        /// </summary>
        /// <param name="frame">MDI Child Form</param>
        /// <param name="formID">Case Download Guid</param>
        /// <param name="readOnly">Read Only Form - Boolean</param>
        /// <param name="generated">Generated Form - Boolean</param>
        /// <param name="kfiType">Form Type - String</param>
        public KFIForm(IShowForm frame, string formID, bool readOnly, bool generated, string kfiType) : this(frame)
        {

            System.Diagnostics.Trace.WriteLine("Starting KFI " + formID);

            // Handlers are attached before Initialise runs, so any control change made during
            // initialisation already reaches the form's handlers. The chained one-argument
            // constructor does not call this, so a form built with only that constructor has none
            // of these hooks.
            this.InitialiseEventHandlers();

            this.m_formID = formID;
            this.m_readOnly = readOnly;
            this.m_generated = generated;
            this.m_kfiType = kfiType;


            this.m_user = UserManager.ObsoleteCurrentUser;
            // Case metadata is read through a reader over the SearchIndex singleton.
            _appMetaDataRepo = new ApplicationMetadataRepository(new SearchIndexCaseReader(SearchIndex.Instance));
            _contextualInfo = new ContextualInfo(this);

            // The illustration-dependent controls start hidden.
            ShowIllustrationDependentControls(false);

            // Both group boxes on the second illustration tab start hidden whatever the form type.
            tabIllustration2UserControl.grpbxCustomBuild.Visible = false;
            tabIllustration2UserControl.grpbxSharedOwnership.Visible = false;

            // "-1" is blanked before initialising, which makes the id empty, so the existing-form
            // block below is skipped. Initialisation therefore runs only once. Traced cases: "-1"
            // takes this branch and moves on one tab. An id such as "A1" skips this branch and
            // takes the next one. An empty id takes neither, so Initialise is not called.
            if (m_formID == "-1")
            {
                this.m_formID = string.Empty;
                this.Initialise();
                this.initialiseForm();
                // After setting up a blank form, moves past the first tab.
                this.tabManager.MoveToNextTab();
            }

            if (m_formID != string.Empty)
            {
                // Runs only for a real case id that was passed in.
                this.Initialise();
                this.initialiseForm();
                // After loading an existing case, the "new" radio button on the first illustration
                // tab is unchecked.
                tabIllustration1UserControl.rbNew.Checked = false;
            }

            ((IShowForm)MdiParent).EnableSave(false);
            ((IShowForm)MdiParent).EnableSaveAndClose(false);

            // A generated form keeps its id only long enough to load. The id is then emptied, and
            // the applicant headers are refreshed.
            if (m_generated)
            {
                this.m_formID = "";
                // SetApplicantHeaders is also the Leave handler for the name boxes, which is why
                // it is called here with a null sender and empty event args.
                this.SetApplicantHeaders(null, EventArgs.Empty);
            }

            m_displayCloseMessage = CloseMessageState.Normal;             // Only display message is required if 1. The user has saved the form and then closes it without saving 2. They have closed the form without saving it!
        }

        /// <summary>
        /// Shared cleanup runs only on the disposing path. A finaliser call goes straight to
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Clears the subscriber held by the LegacyDataChangeConduit singleton when the
                // form is disposed.
                LegacyDataChangeConduit.Instance.ClearSubscriber();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Calling this more than once attaches every handler again, so each event would run its
        /// handler that many times. The constructor calls it once.
        /// </summary>
        private void InitialiseEventHandlers()
        {
            this.tabIllustration1UserControl.cboNetwork.SelectedIndexChanged += new System.EventHandler(this.cboNetwork_SelectedIndexChanged);
            this.tabIllustration1UserControl.cboIntermediary.SelectedIndexChanged += new System.EventHandler(this.cboIntermediary_SelectedIndexChanged);
            this.tabIllustration1UserControl.btnOpenForm.Click += new System.EventHandler(this.btnOpenForm_Click);
            this.tabIllustration1UserControl.rbNew.Click += new System.EventHandler(this.rbNew_Click);
            this.tabIllustration1UserControl.rbKFI.Click += new System.EventHandler(this.rbKFI_Click);
            this.tabIllustration1UserControl.rbAIP.Click += new System.EventHandler(this.rbAIP_Click);
            this.tabIllustration1UserControl.rbTogether.CheckedChanged += new System.EventHandler(this.rbTogether_CheckedChanged);
            this.tabIllustration1UserControl.rbBuyToLet.CheckedChanged += new System.EventHandler(this.rbBuyToLet_CheckedChanged);

            // Loan and remortgage selection come through custom Clicked delegates rather than
            // EventHandler.
            this.tabIllustration2UserControl.newLoanOrRemortgage.NewLoanSelected += new Clicked(newLoanOrRemortgage_NewLoanSelected);
            this.tabIllustration2UserControl.newLoanOrRemortgage.RemortgageSelected += new Clicked(newLoanOrRemortgage_RemortgageSelected);
            // Hooks the Changing event, which fires before the YesNo value is taken.
            this.tabIllustration2UserControl.ynConsumerBuyToLet.Changing += new YesNo.YesNoEventHandler(ynConsumerBuyToLet_Changing);

            this.tabBorrowingNonHERM_1UserControl.cboValuationType.SelectedIndexChanged += new System.EventHandler(this.cboValuationType_SelectedIndexChanged);
            // The country combo is handled both when its selection changes and after it passes
            // validation.
            this.tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.SelectedIndexChanged += new System.EventHandler(this.cboCountryOfProperty_SelectedIndexChanged);
            this.tabBorrowingNonHERM_1UserControl.cboCountryOfProperty.Validated += new System.EventHandler(this.cboCountryOfProperty_Validated);

            this.tabBorrowingNonHERM_2UserControl.ynFreeLegalService.YesClicked += new YesNo.Clicked(this.ynFreeLegalService_YesClicked);
            this.tabBorrowingNonHERM_2UserControl.ynFreeLegalService.NoClicked += new YesNo.Clicked(this.ynFreeLegalService_NoClicked);
            this.tabBorrowingNonHERM_2UserControl.ynCompletedOnline.YesClicked += new YesNo.Clicked(this.ynCompletedOnline_YesClicked);
            this.tabBorrowingNonHERM_2UserControl.ynCompletedOnline.NoClicked += new YesNo.Clicked(this.ynCompletedOnline_NoClicked);
            // The unsecured loan box gets a handler on every keystroke and another after
            // validation.
            this.tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.TextChanged += new System.EventHandler(this.txtUnsecuredLoan_TextChanged);
            this.tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Validated += new System.EventHandler(this.txtUnsecuredLoan_Validated);
            // The amount boxes react only after validation, not while the user types.
            this.tabBorrowingNonHERM_2UserControl.txtInterestOnly.Validated += new System.EventHandler(this.txtInterestOnly_Validated); 
            this.tabBorrowingNonHERM_2UserControl.txtCapitalAndInterest.Validated += new System.EventHandler(this.txtCapitalAndInterest_Validated);
            this.tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Validated += new System.EventHandler(this.txtSecuredLoanAmount_Validated);
            this.tabBorrowingNonHERM_2UserControl.cboRepaymentMethod.SelectedIndexChanged += new System.EventHandler(this.cboRepaymentMethod_SelectedIndexChanged);

            this.tabPersonalUserControl.btnValidateHomeAddress.Click += new System.EventHandler(this.btnValidateHomeAddress_Click);
            // Yes and No share one handler, which receives both answers.
            this.tabPersonalUserControl.ynApplicantIsGuarantor.YesClicked += new YesNo.Clicked(this.ynApplicantIsGuarantor_Clicked);
            this.tabPersonalUserControl.ynApplicantIsGuarantor.NoClicked += new YesNo.Clicked(this.ynApplicantIsGuarantor_Clicked);
            this.tabPersonalUserControl.btnDeleteApplicant.Click += new System.EventHandler(this.btnDeleteApplicant_Click);
            this.tabPersonalUserControl.btnAddApplicant.Click += new System.EventHandler(this.btnAddApplicant_Click);
            this.tabPersonalUserControl.dteDOB.Validated += new System.EventHandler(this.dteDOB_Validated);
            // Leaving either name box refreshes the applicant headers through the same method the
            // constructor calls for generated forms.
            this.tabPersonalUserControl.txtForename.Leave += new System.EventHandler(this.SetApplicantHeaders);
            this.tabPersonalUserControl.txtSurname.Leave += new System.EventHandler(this.SetApplicantHeaders);

            this.tabProductUserControl.txtSchemeCode.TextChanged += new System.EventHandler(this.txtSchemeCode_TextChanged);

            // Yes and No on direct valuation go to separate handlers.
            this.tabFeesUserControl.ynDirectValuation.YesClicked += new YesNo.Clicked(this.ynDirectValuation_YesClick);
            this.tabFeesUserControl.ynDirectValuation.NoClicked += new YesNo.Clicked(this.ynDirectValuation_NoClick);
        }
        #endregion
    }
}
