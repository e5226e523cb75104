/*
 * Declares the state, designer-built controls, constructors and lifecycle handlers of a tabbed
 * Windows Forms application-capture screen that can be hosted as an MDI child. Construction always
 * runs through the single-argument constructor first, which builds the controls, sets the MDI
 * parent and picks a residential form illustration. The four-argument constructor then wires
 * handlers on nested address, deposit and mortgage controls, records the form ID and current user,
 * loads reference data and calls Initialise. The form ID is cleared when the form is generated.
 * Loading attaches a contextual-information popup, and closing detaches it, clears the current
 * NewLoanDataModel form instance and disposes the rule engine. Disposal also clears the
 * LegacyDataChangeConduit subscriber.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Framework.Interfaces;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Products;
using DorraBex.Offline.XmlManager.Routes;
using DorraBex.Products;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels;

namespace DorraBex.Offline.Forms.FAF
{
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        #region Variable Definitions

        /// <summary>
        /// Close-message mode for this form, set to CloseMessageState.Normal by the four-argument
        /// constructor before the form ID and user are recorded.
        /// </summary>
        private CloseMessageState m_displayCloseMessage;

        /// <summary>
        /// Index of the applicant currently selected, read afresh on every access from the
        /// "applicant" XML manager rather than cached, so it always matches that manager's current
        /// selection. Reading it before mgrDictionary is assigned throws a NullReferenceException,
        /// because the getter dereferences the dictionary directly.
        /// </summary>
        private int _whichApplicant
        {
            get { return mgrDictionary.getXmlManager("applicant").selectedIndex; }
        }

        /// <summary>
        /// Form data model held through the FAF model interface, which lets the concrete model be
        /// swapped without changing this declaration.
        /// </summary>
        private Shared.Model.FAF.IFafDataModel dataModel;

        /// <summary>
        /// Created by the field initializer, so it exists for each instance before any constructor
        /// body runs.
        /// </summary>
        private PortingWarnings portingWarnings = new PortingWarnings();

        /// <summary>
        /// Set to FormType.Faf in the single-argument constructor and read-only from outside, since
        /// the setter is private.
        /// </summary>
        public FormType FormType { get; private set; }

        /// <summary>
        /// Set to IllustrationType.Residential in the single-argument constructor, together with
        /// FormType, before the illustration factory is called.
        /// </summary>
        public IllustrationType IllustrationType { get; private set; }

        /// <summary>
        /// Obtained from FormIllustrationFactory using FormType and IllustrationType, so both must
        /// be assigned before this one; the constructor keeps that order.
        /// </summary>
        public IFormIllustration FormIllustration { get; private set; }

        /// <summary>
        /// Exposes _fafViewModel through the IViewModel interface; it returns null for as long as
        /// that field has not been assigned.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return _fafViewModel; }
        }

        /// <summary>
        /// Identifier passed to the four-argument constructor; it is reset to string.Empty
        /// afterwards when the form is generated.
        /// </summary>
        string m_formID;

        /// <summary>
        /// Flag that marks whether a product change is in progress; false on construction.
        /// </summary>
        bool inProductChange = false;
        StorageManager m_storageManager;

        /// <summary>
        /// User taken from UserManager.ObsoleteCurrentUser at construction and handed to the KFI
        /// reference control.
        /// </summary>
        User m_user;

        /// <summary>
        /// Reference data node returned by the reference data manager for the XPath "self::*",
        /// which selects the context node itself when it is an element.
        /// </summary>
        XmlNode referenceData = null;

        /// <summary>
        /// Node for the second applicant; null until assigned.
        /// </summary>
        XmlNode m_nodeApplicant2 = null;

        Product m_CurrentSelectedProduct;
        /// <summary>
        /// The product, fee and intermediary nodes below start as null and stay null until
        /// assigned, so code reading them must handle null.
        /// </summary>
        private XmlNode _nodeIntermediary = null;
        private XmlNode _nodeProductDescription = null;
        private XmlNode _nodeProductGroup = null;
        private XmlNode _nodeProductType = null;
        private XmlNode _nodeProductGroupCbo = null;
        private XmlNode _nodeProductTypeCbo = null;
        private XmlNode _nodeProduct = null;
        private XmlNode _nodeProductName = null;
        XmlNode _nodeSchemeCode = null;
        private XmlNode _nodeProductHWCAmount = null;
        private XmlNode _nodeApplicationFee = null;
        private XmlNode _nodeArrangementFee = null;
        private XmlNode _nodeValuationFee = null;
        private XmlNode _nodeValuerFee = null;

        XmlNode m_config = null;

        /// <summary>
        /// Zero-based index of the first applicant, matching the value that selectedIndex reports
        /// for that entry.
        /// </summary>
        private const int Applicant1Index = 0;

        /// <summary>
        /// Zero-based index of the second applicant.
        /// </summary>
        private const int Applicant2Index = 1;

        /// <summary>
        /// Dictionary of XML managers looked up by name; _whichApplicant reads its "applicant"
        /// entry.
        /// </summary>
        private xmlManagerDictionary mgrDictionary;

        private validationCoordinator validationManager;
        private formManager fafManager;
        xmlDataManager fafMgr;

        TabManager tabManager;

        private SuspendFormLayout suspendFormLayout;

        /// <summary>
        /// Starts false on construction.
        /// </summary>
        private bool m_loaded = false;

        /// <summary>
        /// When true, this flag lets product combo handlers skip their work during programmatic
        /// updates; it starts false.
        /// </summary>
        private bool _disableProductComboEvents = false;

        /// <summary>
        /// Starts false on construction.
        /// </summary>
        private bool initialisationComplete = false;

        /// <summary>
        /// Public field, so callers can change it directly; it defaults to false.
        /// </summary>
        public bool bShowPseudoKFI = false;

        // checks that tab has been loaded
        Hashtable mainTabs;

        private XmlNode _nodeUnsecuredTotalValueExceedsRatio = null;
        private XmlNode _nodeLoanExceedsHousePrice = null;

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private xmlDataManager additionalBorrowingMgr = null;

        private bool bPaymentTabVisible;

        FafModelWrapper fafModelWrapper;

        ProductFilter m_ProductFilter;
        RouteFilter m_RouteFilter;
        private bool additionalBorrowingFee;

        private NewLoanDataModel _frameworkModel;
        private FormViewModel _formViewModel;

        private DorraBex.Framework.RuleEngine.RuleEngine _ruleEngine;

        private LegacyFormContextManager _legacyFormContextManager;

        ResiFafFormViewModel _fafViewModel;

        /// <summary>
        /// Untyped Hashtable, so values read from it need a cast.
        /// </summary>
        private Hashtable _ctlDictionary;
        private Shared.Popup.ContextualInfo _contextualInfo;
        private ErrorBinder _errorBinder;

        /// <summary>
        /// Each string in this and the following sub-tab arrays matches the name of a tab page
        /// field declared below; for example, "tabIntIntro" matches the tabIntIntro page.
        /// </summary>
        private string[] intermediarySubTabs = new string[] { "tabIntIntro" };

        /// <summary>
        /// Holds the same sixteen names, in the same order, as app2SubTabs, starting with
        /// "tabPersonalApp2".
        /// </summary>
        private string[] app1SubTabs = new string[]
        {
            "tabPersonalApp2", "tabCurrentAddress", "tabCurrentAddressOptional",
            "tabEmployment", "tabIncome", "tabSelfEmployment", "tabContract",
            "tabEmployment2", "tabIncome2", "tabSelfEmployment2", "tabContract2",
            "tabEmployment3", "tabIncome3", "tabSelfEmployment3", "tabContract3",
            "tabTotalMonthlyIncome"
        };

        /// <summary>
        /// Entry for entry, the same as app1SubTabs.
        /// </summary>
        private string[] app2SubTabs = new string[]
        {
            "tabPersonalApp2", "tabCurrentAddress", "tabCurrentAddressOptional",
            "tabEmployment", "tabIncome", "tabSelfEmployment", "tabContract",
            "tabEmployment2", "tabIncome2", "tabSelfEmployment2", "tabContract2",
            "tabEmployment3", "tabIncome3", "tabSelfEmployment3", "tabContract3",
            "tabTotalMonthlyIncome"
        };

        /// <summary>
        /// Seven names: affordability, outgoings and the five expenditure pages tabExpenditure1 to
        /// tabExpenditure5.
        /// </summary>
        private string[] financialDetailsSubTabs = new string[]
        {
            "tabAffordability", "tabOutgoings", "tabExpenditure1", "tabExpenditure2",
            "tabExpenditure3", "tabExpenditure4", "tabExpenditure5"
        };

        /// <summary>
        /// Eight names; "tabProductSelection" and "tabRepaymentSplit" match pages that host their
        /// own user controls.
        /// </summary>
        private string[] mortgageRequiredSubTabs = new string[]
        {
            "tabMortgage", "tabProductSelection", "tabKFIOther", "tabRepaymentSplit",
            "tabBankDetails", "tabPreviousMortgageAppsDeclined", "tabSourceOfDeposit",
            "tabRemortgageDetails"
        };

        /// <summary>
        /// Four names, covering the property, description, flat details and valuation pages.
        /// </summary>
        private string[] propertyDescriptionSubTabs = new string[]
        {
            "tabProperty", "tabPropertyDescription", "tabFlatDetails", "tabValuation"
        };

        private string[] solicitorSubTabs = new string[] { "tabSolicitor" };

        /// <summary>
        /// Three names, covering fees, porting fees and premiums.
        /// </summary>
        private string[] paymentSubTabs = new string[] { "tabKFIFees", "tabPortingFees", "tabKFIPremiums" };

        /// <summary>
        /// Five names, ending with "tabConfirmSave".
        /// </summary>
        private string[] confirmationSubTabs = new string[]
        {
            "tabGuarantor", "tabDeclaration", "tabSupportingInformation", "tabSummary", "tabConfirmSave"
        };

        /// <summary>
        /// Evaluated by the field initializer for each new instance, before any constructor body
        /// runs and before InitializeComponent, by reading the "FAF_DECLARATION" token from the
        /// system token store.
        /// </summary>
        private readonly string DECLARATION =
            RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("FAF_DECLARATION");

        #endregion

        #region Designer Controls

        /// <summary>
        /// Designer component container; Dispose disposes it only when it is non-null and disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPageTitle;
        public DorraBex.Offline.Forms.TabControlLib.TabLabel tabIntermediary;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tab1stApp;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tab2ndApp;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabFinancialDetails;
        /// <summary>
        /// General error provider, kept separate from errorProviderMandatory below.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabMortgageRequired;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabPropertyDescriptionMain;
        private System.Windows.Forms.Label lblFiller;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateMoved;
        private DorraBex.Offline.Forms.Shared.Postcode postcode1;
        private DorraBex.Offline.Forms.Shared.Postcode postcodePrev;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateMovedPrev;
        private DorraBex.Offline.Forms.Shared.Postcode postcode2;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateMoved2;
        private DorraBex.Offline.Forms.Shared.DateFields dfRepayDate;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateArrearsCleared;
        private DorraBex.Offline.Forms.Shared.Postcode postcodeProp;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabPayment;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabSolicitorMain;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabConfirmation;
        /// <summary>
        /// Second error provider, separate from errorProvider, so the two sets of errors can be
        /// shown independently.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderMandatory;
        private DorraBex.Offline.Forms.TabControlLib.TabLabel tabDirectDebit;
        private System.Windows.Forms.PictureBox picbxSquareLogo;
        private DorraBex.Offline.Forms.Shared.SupportTelephoneNumber supportTelephoneNumber;
        private System.Windows.Forms.Label lblAppNumHeader;
        private System.Windows.Forms.Label lblAppNumData;
        private System.Windows.Forms.ToolTip subordinateUserHelpToolTip;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Tab control that holds the BriterioTabPageControl pages named in the sub-tab arrays
        /// above.
        /// </summary>
        private DorraBex.Offline.TabControl.BriterioTabControl tabControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIntIntro;
        private DorraBex.Forms.Controls.Forms.Faf.TabIntIntroUserControl tabIntIntroUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabIncome3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSelfEmployment3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSharedControlsPage1;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnNextStep;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnPreviousStep;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPersonalApp2;
        private DorraBex.Forms.Controls.Forms.Faf.TabPersonalApp2UserControl tabPersonalApp2UserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDependants;
        /// <summary>
        /// Windows Forms host for the occupiersView, like the other BriterioElementHost fields that
        /// host views.
        /// </summary>
        private DorraBex.Views.CustomControls.BriterioElementHost occupiersElementHost;
        private DorraBex.Views.OccupiersView occupiersView;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCurrentAddress;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCurrentAddressOptional;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExistingMortgage;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOutgoings;
        private DorraBex.Forms.Controls.Financial.Outgoings outgoings;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabAffordability;
        private DorraBex.Forms.Controls.Forms.Faf.TabAffordabilityUserControl tabAffordabilityUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFinancialHistory;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostFinancialHistory;
        private DorraBex.Views.FinancialHistoryView viewFinancialHistory;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabOtherProperties;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabLoanDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFutureChanges;
        private DorraBex.Forms.Controls.Financial.FutureChanges futureChanges;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabArrearsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostArrearsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabJudgementsDetails;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostJudgementsDetails;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExpenditure1;
        private DorraBex.Forms.Controls.Financial.Expenditure expenditure1;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExpenditure2;
        private DorraBex.Forms.Controls.Financial.Expenditure expenditure2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExpenditure3;
        private DorraBex.Forms.Controls.Financial.Expenditure expenditure3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExpenditure4;
        private DorraBex.Forms.Controls.Financial.Expenditure expenditure4;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabExpenditure5;
        private DorraBex.Forms.Controls.Financial.Expenditure expenditure5;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabMortgage;
        private DorraBex.Forms.Controls.Forms.Faf.TabMortgageUserControl tabMortgageUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabProductSelection;
        private DorraBex.Forms.Controls.Forms.Faf.TabProductSelectionUserControl tabProductSelectionUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIOther;
        private DorraBex.Forms.Controls.Summary.NatureOfAdvice natureOfAdvice;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRepaymentSplit;
        private DorraBex.Forms.Controls.Forms.Faf.TabRepaymentSplitUserControl tabRepaymentSplitUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRepaymentVehicles;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSourcesOfFunding;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousMortgageAppsDeclined;
        private DorraBex.Forms.Controls.Forms.Faf.TabPreviousMortgageAppsDeclinedUserControl tabPreviousMortgageAppsDeclinedUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabBankDetails;
        private DorraBex.Forms.Controls.Forms.Faf.TabBankDetailsUserControl tabBankDetailsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSourceOfDeposit;
        private DorraBex.Forms.Controls.Forms.Faf.TabSourceOfDepositUserControl tabSourceOfDepositUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabStagedPayments;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabRemortgageDetails;
        private DorraBex.Forms.Controls.Forms.Faf.TabRemortgageDetailsUserControl tabRemortgageDetailsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabProperty;
        private DorraBex.Forms.Controls.Forms.Faf.TabPropertyUserControl tabPropertyUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPropertyDescription;
        private DorraBex.Forms.Controls.Forms.Faf.TabPropertyDescriptionUserControl tabPropertyDescriptionUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabTenureCharges;
        private DorraBex.Forms.Controls.Property.PropertyTenureCharges propertyTenureCharges;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabFlatDetails;
        private DorraBex.Forms.Controls.Forms.Faf.TabFlatDetailsUserControl tabFlatDetailsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabValuation;
        private DorraBex.Forms.Controls.Forms.Faf.TabValuationUserControl tabValuationUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSolicitor;
        private DorraBex.Forms.Controls.Forms.Faf.TabSolicitorUserControl tabSolicitorUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIFees;
        private DorraBex.Forms.Controls.Forms.Faf.TabKFIFeesUserControl tabKFIFeesUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPortingFees;
        private DorraBex.Forms.Controls.Forms.Faf.TabPortingFeesUserControl tabPortingFeesUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabKFIPremiums;
        private DorraBex.Forms.Controls.Forms.Faf.TabKFIPremiumsUserControl tabKFIPremiumsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitInstruction;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitConfirmation;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDirectDebitGuarantee;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabGuarantor;
        private DorraBex.Forms.Controls.Forms.Faf.TabGuarantorUserControl tabGuarantorUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabDeclaration;
        private DorraBex.Forms.Controls.Forms.Faf.TabDeclarationUserControl tabDeclarationUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSupportingInformation;
        private DorraBex.Forms.Controls.Confirmation.SupportingInformation supportingInformation;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabSummary;
        private DorraBex.Forms.Controls.Forms.Faf.TabSummaryUserControl tabSummaryUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabHiddenFields;
        private DorraBex.Forms.Controls.Forms.Faf.TabHiddenFieldsUserControl tabHiddenFieldsUserControl;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabConfirmSave;
        private DorraBex.Forms.Controls.Forms.Faf.TabConfirmSaveUserControl tabConfirmSaveUserControl;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostRepaymentVehiclesView;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostSourcesOfFundingView;
        private DorraBex.Views.RepaymentVehiclesView repaymentVehiclesView;
        private DorraBex.Views.MortgageViews.SourcesOfFundingView sourcesOfFundingView;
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
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabContract3;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment2;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabPreviousEmployment3;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitInstruction;
        private DorraBex.Views.DirectDebitInstructionView directDebitInstructionView;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitConfirmation;
        private DorraBex.Views.DirectDebit.DirectDebitConfirmationView directDebitConfirmationView;
        private DorraBex.Views.CustomControls.BriterioElementHost elementHostDirectDebitGuarantee;
        private DorraBex.Views.DirectDebit.DirectDebitGuaranteeView directDebitGuaranteeView;
        private DorraBex.Views.Applicant.ExistingMortgageView existingMortgageView;
        private DorraBex.Views.MortgageViews.StagedPaymentsView stagedPaymentsView;
        private DorraBex.Views.CustomControls.BriterioElementHost existingMortgageElementHost;
        private DorraBex.Views.CustomControls.BriterioElementHost stagedPaymentsElementHost;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabTaxDetails;
        private DorraBex.Views.TaxDetailsView taxDetailsView;
        private DorraBex.Views.CustomControls.BriterioElementHost taxDetailsElementHost;
        private DorraBex.Forms.Controls.Applicant.CurrentAddress currentAddress;
        private DorraBex.Forms.Controls.Applicant.CurrentAddressOptional currentAddressOptional;
        private DorraBex.Offline.TabControl.BriterioTabPageControl tabCountries;
        private DorraBex.Views.CountriesView countriesView;
        private DorraBex.Views.CustomControls.BriterioElementHost countriesElementHost;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnHiddenButton;

        #endregion

        #region Constructors
        /// <summary>
        /// Base constructor that every other overload reaches through chaining. InitializeComponent
        /// must run first so that the controls touched by the chained constructors already exist.
        /// </summary>
        public FAFForm(IShowForm frame)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // this needs to happen AFTER the InitializeComponent() so that
            // other controls are created ready to use
            MdiParent = frame as Form;

            FormType = FormType.Faf;
            IllustrationType = IllustrationType.Residential;
            // Depends on the two assignments just above, which must stay before this call.
            FormIllustration =
                FormIllustrationFactory.GetFormIllustration(FormType, IllustrationType);
        }

        /// <summary>
        /// Opens the form with readOnly and generated both false, by way of the three-argument
        /// overload.
        /// </summary>
        public FAFForm(IShowForm frame, string formID) : this(frame, formID, false) { }

        /// <summary>
        /// Adds generated = false and forwards to the four-argument constructor.
        /// </summary>
        public FAFForm(IShowForm frame, string formID, bool readOnly)
            : this(frame, formID, readOnly, false) { }

        /// <summary>
        /// Runs this(frame) before its own body, so the designer controls, MDI parent and
        /// illustration are in place before any handler is wired.
        /// </summary>
        public FAFForm(IShowForm frame, string formID, bool readOnly, bool generated)
            : this(frame)
        {
            // Subscribes to the Validated event of the move-out date fields inside the
            // current-address control.
            currentAddress.dfDateMovedOut.Validated += new EventHandler(dfDateMovedOut_Validated);

            // The Yes and No answers of the current-address question each have their own handler.
            currentAddress.yesNoCurrentAddress.YesClicked += new YesNo.Clicked(yesNoCurrentAddress_YesClicked);
            currentAddress.yesNoCurrentAddress.NoClicked += new YesNo.Clicked(yesNoCurrentAddress_NoClicked);

            // The copy button of the optional current-address control is wired to btnCopy2_Click.
            currentAddressOptional.btnCopy.Click += new EventHandler(btnCopy2_Click);

            // The address validation button of the optional address control shares the
            // current-address validation handler.
            currentAddressOptional.btnValidateAddress.Click += new EventHandler(btnValidateCurrentAddress_Click);

            // OnFormLoad runs on each Load event, and that is where the contextual-information
            // popup gets created.
            Load +=
                (object sender, EventArgs args) =>
                {
                    OnFormLoad();
                };

            // OnFormClose runs once the form has closed, to release the popup, the current form
            // instance and the rule engine.
            FormClosed +=
                (object sender, FormClosedEventArgs args) =>
                {
                    OnFormClose();
                };

            // Runs OneOfXItemsDeposit_PreDeleteItem whenever the deposit list raises DeleteItem.
            tabSourceOfDepositUserControl.oneOfXItemsDeposit.DeleteItem += OneOfXItemsDeposit_PreDeleteItem;

            m_displayCloseMessage = CloseMessageState.Normal;

            // Logs the form ID and the read-only flag at the time the form opens.
            Logging.Log.InfoFormat("FAF form opened (formId '{0}', readonly '{1}')", formID, readOnly);

            m_formID = formID;

            m_user = UserManager.ObsoleteCurrentUser;
            // Must follow the assignment of m_user, because it passes that user to the KFI
            // reference control.
            tabIntIntroUserControl.kfiRef.SetUser(m_user);

            ReferenceDataManager refDataMgr = ReferenceDataManager.GetReferenceDataManager();
            // Loaded before Initialise runs, so referenceData is already set when initialisation
            // starts.
            referenceData = refDataMgr.GetData("self::*");

            // Called after m_formID, m_user and referenceData have been set, and before the
            // generated check, so it sees the form ID that was passed in.
            Initialise();

            // For a generated form the ID is cleared only after Initialise: a form opened with
            // "ABC" and generated = true initialises with "ABC" and then holds string.Empty.
            if (generated)
            {
                m_formID = string.Empty;
            }

            // The secured loan amount and purchase price fields share one Validated handler; both
            // subscriptions are made after Initialise.
            tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Validated += new EventHandler(MortgageTabFinancialFields_Validated);
            tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Validated += new EventHandler(MortgageTabFinancialFields_Validated);
        }

        #endregion

        /// <summary>
        /// Creates a new contextual-information popup bound to this form and attaches it; this
        /// happens on each Load.
        /// </summary>
        private void OnFormLoad()
        {
            _contextualInfo = new Shared.Popup.ContextualInfo(this);
            _contextualInfo.Attach();
        }

        /// <summary>
        /// Detaches the popup created in OnFormLoad, clears NewLoanDataModel's current form
        /// instance and then calls Dispose on RuleEngine, in that order.
        /// </summary>
        private void OnFormClose()
        {
            _contextualInfo.Detach();
            NewLoanDataModel.ClearCurrentFormInstance();
            RuleEngine.Dispose();
        }

        /// <summary>
        /// With disposing true, the designer components are disposed and the
        /// LegacyDataChangeConduit subscriber is cleared; with disposing false, only base.Dispose
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                LegacyDataChangeConduit.Instance.ClearSubscriber();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Private event with no access modifier, so only code inside this class can raise it or
        /// subscribe to it.
        /// </summary>
        event EventHandler InitialisationComplete;

        /// <summary>
        /// Declares an event with the same name as Form.FormClosing, which hides the inherited one.
        /// Code that holds a FAFForm reference reaches this EventHandler event, while code that
        /// holds a Form reference reaches the base event.
        /// </summary>
        public event EventHandler FormClosing;

        /// <summary>
        /// Public event that subscribers can use to react when the form is saved.
        /// </summary>
        public event EventHandler FormSaved;

        /// <summary>
        /// Uses the Shared.Changed delegate type rather than EventHandler, so subscribers must
        /// match that signature.
        /// </summary>
        public event Shared.Changed DataChanged;
    }

}
