using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Views;

namespace DorraBex.Offline.Forms.AIP
{
    /// <summary>
    /// Summary description for AIPForm.
    /// </summary>
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-maintained layout. The off-screen hidden button keeps tab index 9999 so tabbing
        /// from the last WPF view returns to this form's first control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIPForm));
            this.tabIntIntro = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabIntIntroUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabIntIntroUserControl();
            this.tabGeneralInfo = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabGeneralInfoUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabGeneralInfoUserControl();
            this.tabPersonalApp2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabCountries = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.countriesElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.personalElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.countriesView = new DorraBex.Views.CountriesView();
            this.personalView = new DorraBex.Views.PersonalView();
            this.tabCurrentAddressApp2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.currentAddress = new DorraBex.Forms.Controls.Applicant.CurrentAddress();
            this.tabPreviousAddressesApp2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabPreviousAddressesApp2UserControl = new DorraBex.Forms.Controls.Forms.Dip.TabPreviousAddressesApp2UserControl();
            this.tabExistingMortgage = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.existingMortgageElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.existingMortgageView = new DorraBex.Views.Applicant.ExistingMortgageView();
            this.tabEmployment = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostEmployment = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.employmentView = new DorraBex.Views.ProductTransfer.EmploymentView();
            this.tabIncome = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostIncome = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.incomeView = new DorraBex.Views.Applicant.IncomeView();
            this.tabSelfEmployment = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostSelfEmployed = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.selfEmployedView = new DorraBex.Views.ProductTransfer.SelfEmploymentView();
            this.tabEmployment2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostEmployment2 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.employmentView2 = new DorraBex.Views.ProductTransfer.EmploymentView();
            this.tabEmployment3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostEmployment3 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.employmentView3 = new DorraBex.Views.ProductTransfer.EmploymentView();
            this.tabIncome2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostIncome2 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.incomeView2 = new DorraBex.Views.Applicant.IncomeView();
            this.tabIncome3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostIncome3 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.incomeView3 = new DorraBex.Views.Applicant.IncomeView();
            this.tabSelfEmployment2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostSelfEmployed2 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.selfEmployedView2 = new DorraBex.Views.ProductTransfer.SelfEmploymentView();
            this.tabSelfEmployment3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostSelfEmployed3 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.selfEmployedView3 = new DorraBex.Views.ProductTransfer.SelfEmploymentView();
            this.tabPreviousEmployment = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostPreviousEmployment = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.previousEmploymentView = new DorraBex.Views.PreviousEmploymentView();
            this.tabPreviousEmployment2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostPreviousEmployment2 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.previousEmploymentView2 = new DorraBex.Views.PreviousEmploymentView();
            this.tabPreviousEmployment3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostPreviousEmployment3 = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.previousEmploymentView3 = new DorraBex.Views.PreviousEmploymentView();
            this.tabTaxDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.taxDetailsElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.taxDetailsView = new DorraBex.Views.TaxDetailsView();
            this.tabRetirement = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.retirement = new DorraBex.Forms.Controls.Applicant.Retirement();
            this.tabOutgoings = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.outgoings = new DorraBex.Forms.Controls.Financial.Outgoings();
            this.tabExistingBtl = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabExistingBtlUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabExistingBtlUserControl();
            this.tabFinancialHistory = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostFinancialHistory = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.viewFinancialHistory = new DorraBex.Views.FinancialHistoryView();
            this.tabOtherProperties = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostOtherProperties = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.otherPropertiesView = new DorraBex.Views.FinancialDetails.OtherPropertiesView();
            this.tabLoanDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostLoans = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.loansView = new DorraBex.Views.FinancialDetails.CreditCommitmentsView();
            this.arrearsView = new DorraBex.Views.FinancialDetails.ArrearsView();
            this.tabArrearsDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostArrearsDetails = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.judgementsView = new DorraBex.Views.JudgementsView();
            this.tabJudgementsDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostJudgementsDetails = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.tabFutureChanges = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.futureChanges = new DorraBex.Forms.Controls.Financial.FutureChanges();
            this.tabMortgage = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabMortgageUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabMortgageUserControl();
            this.tabSourceOfDeposit = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabSourceOfDepositUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabSourceOfDepositUserControl();
            this.tabStagedPayments = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.stagedPaymentsElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.stagedPaymentsView = new DorraBex.Views.MortgageViews.StagedPaymentsView();
            this.tabProperty = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabPropertyUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabPropertyUserControl();
            this.tabRepaymentVehicles = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.elementHostRepaymentVehicles = new DorraBex.Views.CustomControls.BriterioElementHost();
            this.repaymentVehiclesView = new DorraBex.Views.RepaymentVehiclesView();
            this.tabIncentives = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabIncentivesUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabIncentivesUserControl();
            this.tabLetting = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabLettingUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabLettingUserControl();
            this.tabBtlSummary = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabBtlSummaryUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabBtlSummaryUserControl();
            this.tabResidentialSummary = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabResidentialSummaryUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabResidentialSummaryUserControl();
            this.tabAffordability = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabAffordabilityUserControl = new DorraBex.Forms.Controls.Forms.Dip.TabAffordabilityUserControl();
            this.tabTenureCharges = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.propertyTenureCharges = new DorraBex.Forms.Controls.Property.PropertyTenureCharges();
            this.btnNextStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnSave = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnPreviousStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.tabControl = new DorraBex.Offline.TabControl.BriterioTabControl();
            this.tabSharedControlsPage1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblBuyToLetTitle = new System.Windows.Forms.Label();
            this.lblAppNumData = new System.Windows.Forms.Label();
            this.lblAppNumHeader = new System.Windows.Forms.Label();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.picbxSquareLogo = new System.Windows.Forms.PictureBox();
            this.tabProperty1 = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabFinancialDetails = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tab1stApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabIntermediary = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.lblFiller = new System.Windows.Forms.Label();
            this.tab2ndApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.supportTelephoneNumber1 = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
            this.tabSummary = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.btnHiddenButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.tabIntIntro.SuspendLayout();
            this.tabGeneralInfo.SuspendLayout();
            this.tabPersonalApp2.SuspendLayout();
            this.tabCountries.SuspendLayout();
            this.tabCurrentAddressApp2.SuspendLayout();
            this.tabPreviousAddressesApp2.SuspendLayout();
            this.tabExistingMortgage.SuspendLayout();
            this.tabEmployment.SuspendLayout();
            this.tabIncome.SuspendLayout();
            this.tabSelfEmployment.SuspendLayout();
            this.tabEmployment2.SuspendLayout();
            this.tabEmployment3.SuspendLayout();
            this.tabIncome2.SuspendLayout();
            this.tabIncome3.SuspendLayout();
            this.tabSelfEmployment2.SuspendLayout();
            this.tabSelfEmployment3.SuspendLayout();
            this.tabPreviousEmployment.SuspendLayout();
            this.tabPreviousEmployment2.SuspendLayout();
            this.tabPreviousEmployment3.SuspendLayout();
            this.tabTaxDetails.SuspendLayout();
            this.tabRetirement.SuspendLayout();
            this.tabOutgoings.SuspendLayout();
            this.tabExistingBtl.SuspendLayout();
            this.tabFinancialHistory.SuspendLayout();
            this.tabOtherProperties.SuspendLayout();
            this.tabLoanDetails.SuspendLayout();
            this.tabArrearsDetails.SuspendLayout();
            this.tabJudgementsDetails.SuspendLayout();
            this.tabFutureChanges.SuspendLayout();
            this.tabMortgage.SuspendLayout();
            this.tabSourceOfDeposit.SuspendLayout();
            this.tabStagedPayments.SuspendLayout();
            this.tabProperty.SuspendLayout();
            this.tabRepaymentVehicles.SuspendLayout();
            this.tabIncentives.SuspendLayout();
            this.tabLetting.SuspendLayout();
            this.tabBtlSummary.SuspendLayout();
            this.tabResidentialSummary.SuspendLayout();
            this.tabAffordability.SuspendLayout();
            this.tabTenureCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabIntIntro
            // 
            this.tabIntIntro.BackColor = System.Drawing.SystemColors.Window;
            this.tabIntIntro.Completed = false;
            this.tabIntIntro.IsSharedControlPage = false;
            this.tabIntIntro.Location = new System.Drawing.Point(4, 29);
            this.tabIntIntro.Name = "tabIntIntro";
            this.tabIntIntro.Selected = true;
            this.tabIntIntro.Size = new System.Drawing.Size(776, 346);
            this.tabIntIntro.TabIndex = 1;
            this.tabIntIntro.Text = "declarations";
            this.tabIntIntro.Controls.Add(this.tabIntIntroUserControl);
            // 
            // tabIntIntroUserControl
            // 
            this.tabIntIntroUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabIntIntroUserControl.IllustrationType = 1;
            this.tabIntIntroUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabIntIntroUserControl.Name = "tabIntIntroUserControl";
            this.tabIntIntroUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabIntIntroUserControl.SubTitle = "";
            this.tabIntIntroUserControl.TabIndex = 0;
            this.tabIntIntroUserControl.Title = "";
            // 
            // tabGeneralInfo
            // 
            this.tabGeneralInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tabGeneralInfo.Completed = false;
            this.tabGeneralInfo.IsSharedControlPage = false;
            this.tabGeneralInfo.Location = new System.Drawing.Point(4, 29);
            this.tabGeneralInfo.Name = "tabGeneralInfo";
            this.tabGeneralInfo.Selected = false;
            this.tabGeneralInfo.Size = new System.Drawing.Size(776, 346);
            this.tabGeneralInfo.TabIndex = 2;
            this.tabGeneralInfo.Text = "general info";
            this.tabGeneralInfo.Visible = false;
            this.tabGeneralInfo.Controls.Add(this.tabGeneralInfoUserControl);
            // 
            // tabGeneralInfoUserControl
            // 
            this.tabGeneralInfoUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabGeneralInfoUserControl.IllustrationType = 1;
            this.tabGeneralInfoUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabGeneralInfoUserControl.Name = "tabGeneralInfoUserControl";
            this.tabGeneralInfoUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabGeneralInfoUserControl.SubTitle = "";
            this.tabGeneralInfoUserControl.TabIndex = 0;
            this.tabGeneralInfoUserControl.Title = "";
            // 
            // tabPersonalApp2
            // 
            this.tabPersonalApp2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPersonalApp2.Completed = false;
            this.tabPersonalApp2.Controls.Add(this.personalElementHost);
            this.tabPersonalApp2.IsSharedControlPage = false;
            this.tabPersonalApp2.Location = new System.Drawing.Point(4, 29);
            this.tabPersonalApp2.Name = "tabPersonalApp2";
            this.tabPersonalApp2.Selected = false;
            this.tabPersonalApp2.Size = new System.Drawing.Size(776, 346);
            this.tabPersonalApp2.TabIndex = 3;
            this.tabPersonalApp2.Text = "personal";
            this.tabPersonalApp2.Visible = false;
            // 
            // personalElementHost
            // 
            this.personalElementHost.Location = new System.Drawing.Point(0, 0);
            this.personalElementHost.Name = "personalElementHost";
            this.personalElementHost.Size = new System.Drawing.Size(776, 346);
            this.personalElementHost.TabIndex = 0;
            this.personalElementHost.Text = "personalElementHost";
            this.personalElementHost.Child = this.personalView;
            // 
            // tabCountries
            // 
            this.tabCountries.BackColor = System.Drawing.SystemColors.Window;
            this.tabCountries.Completed = false;
            this.tabCountries.Controls.Add(this.countriesElementHost);
            this.tabCountries.IsSharedControlPage = false;
            this.tabCountries.Location = new System.Drawing.Point(4, 29);
            this.tabCountries.Name = "tabCountries";
            this.tabCountries.Selected = false;
            this.tabCountries.Size = new System.Drawing.Size(776, 346);
            this.tabCountries.TabIndex = 58;
            this.tabCountries.Text = "countries";
            this.tabCountries.Visible = false;
            // 
            // countriesElementHost
            // 
            this.countriesElementHost.Location = new System.Drawing.Point(0, 0);
            this.countriesElementHost.Name = "countriesElementHost";
            this.countriesElementHost.Size = new System.Drawing.Size(776, 346);
            this.countriesElementHost.TabIndex = 0;
            this.countriesElementHost.Text = "countriesElementHost";
            this.countriesElementHost.Child = this.countriesView;
            // 
            // tabCurrentAddressApp2
            // 
            this.tabCurrentAddressApp2.BackColor = System.Drawing.SystemColors.Window;
            this.tabCurrentAddressApp2.Completed = false;
            this.tabCurrentAddressApp2.Controls.Add(this.currentAddress);
            this.tabCurrentAddressApp2.IsSharedControlPage = false;
            this.tabCurrentAddressApp2.Location = new System.Drawing.Point(4, 29);
            this.tabCurrentAddressApp2.Name = "tabCurrentAddressApp2";
            this.tabCurrentAddressApp2.Selected = false;
            this.tabCurrentAddressApp2.Size = new System.Drawing.Size(776, 346);
            this.tabCurrentAddressApp2.TabIndex = 4;
            this.tabCurrentAddressApp2.Text = "current address";
            this.tabCurrentAddressApp2.ToolTipText = "current address";
            this.tabCurrentAddressApp2.Visible = false;
            // 
            // currentAddress
            // 
            this.currentAddress.BackColor = System.Drawing.SystemColors.Window;
            this.currentAddress.IllustrationType = 1;
            this.currentAddress.Location = new System.Drawing.Point(0, 0);
            this.currentAddress.Name = "currentAddress";
            this.currentAddress.Size = new System.Drawing.Size(775, 335);
            this.currentAddress.SubTitle = "Please use Address Search by entering House/Flat name or Number and the Postcode then click 'Address Search'";
            this.currentAddress.TabIndex = 0;
            this.currentAddress.Title = "2ND APPLICANT - CURRENT ADDRESS";
            // 
            // tabPreviousAddressesApp2
            // 
            this.tabPreviousAddressesApp2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPreviousAddressesApp2.Completed = false;
            this.tabPreviousAddressesApp2.IsSharedControlPage = false;
            this.tabPreviousAddressesApp2.Location = new System.Drawing.Point(4, 29);
            this.tabPreviousAddressesApp2.Name = "tabPreviousAddressesApp2";
            this.tabPreviousAddressesApp2.Selected = false;
            this.tabPreviousAddressesApp2.Size = new System.Drawing.Size(776, 346);
            this.tabPreviousAddressesApp2.TabIndex = 5;
            this.tabPreviousAddressesApp2.Text = "prev. add.";
            this.tabPreviousAddressesApp2.ToolTipText = "previous address(es)";
            this.tabPreviousAddressesApp2.Visible = false;
            this.tabPreviousAddressesApp2.Controls.Add(this.tabPreviousAddressesApp2UserControl);
            // 
            // tabPreviousAddressesApp2UserControl
            // 
            this.tabPreviousAddressesApp2UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPreviousAddressesApp2UserControl.IllustrationType = 1;
            this.tabPreviousAddressesApp2UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPreviousAddressesApp2UserControl.Name = "tabPreviousAddressesApp2UserControl";
            this.tabPreviousAddressesApp2UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPreviousAddressesApp2UserControl.SubTitle = "";
            this.tabPreviousAddressesApp2UserControl.TabIndex = 0;
            this.tabPreviousAddressesApp2UserControl.Title = "";
            // 
            // tabExistingMortgage
            // 
            this.tabExistingMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.tabExistingMortgage.Completed = false;
            this.tabExistingMortgage.Controls.Add(this.existingMortgageElementHost);
            this.tabExistingMortgage.IsSharedControlPage = false;
            this.tabExistingMortgage.Location = new System.Drawing.Point(4, 29);
            this.tabExistingMortgage.Name = "tabExistingMortgage";
            this.tabExistingMortgage.Selected = false;
            this.tabExistingMortgage.Size = new System.Drawing.Size(776, 346);
            this.tabExistingMortgage.TabIndex = 6;
            this.tabExistingMortgage.Text = "mortgage";
            this.tabExistingMortgage.Visible = false;
            // 
            // existingMortgageElementHost
            // 
            this.existingMortgageElementHost.Location = new System.Drawing.Point(0, 0);
            this.existingMortgageElementHost.Name = "existingMortgageElementHost";
            this.existingMortgageElementHost.Size = new System.Drawing.Size(776, 346);
            this.existingMortgageElementHost.TabIndex = 0;
            this.existingMortgageElementHost.Text = "existingMortgageElementHost";
            this.existingMortgageElementHost.Child = this.existingMortgageView;
            // 
            // tabEmployment
            // 
            this.tabEmployment.BackColor = System.Drawing.SystemColors.Window;
            this.tabEmployment.Completed = false;
            this.tabEmployment.Controls.Add(this.elementHostEmployment);
            this.tabEmployment.IsSharedControlPage = false;
            this.tabEmployment.Location = new System.Drawing.Point(4, 29);
            this.tabEmployment.Name = "tabEmployment";
            this.tabEmployment.Selected = false;
            this.tabEmployment.Size = new System.Drawing.Size(776, 346);
            this.tabEmployment.TabIndex = 7;
            this.tabEmployment.Text = "employment";
            this.tabEmployment.Visible = false;
            // 
            // elementHostEmployment
            // 
            this.elementHostEmployment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostEmployment.Location = new System.Drawing.Point(0, 0);
            this.elementHostEmployment.Name = "elementHostEmployment";
            this.elementHostEmployment.Size = new System.Drawing.Size(776, 346);
            this.elementHostEmployment.TabIndex = 1013;
            this.elementHostEmployment.Child = this.employmentView;
            // 
            // tabIncome
            // 
            this.tabIncome.BackColor = System.Drawing.SystemColors.Window;
            this.tabIncome.Completed = false;
            this.tabIncome.Controls.Add(this.elementHostIncome);
            this.tabIncome.IsSharedControlPage = false;
            this.tabIncome.Location = new System.Drawing.Point(4, 29);
            this.tabIncome.Name = "tabIncome";
            this.tabIncome.Selected = false;
            this.tabIncome.Size = new System.Drawing.Size(776, 346);
            this.tabIncome.TabIndex = 8;
            this.tabIncome.Text = "income";
            this.tabIncome.Visible = false;
            // 
            // elementHostIncome
            // 
            this.elementHostIncome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostIncome.Location = new System.Drawing.Point(0, 0);
            this.elementHostIncome.Name = "elementHostIncome";
            this.elementHostIncome.Size = new System.Drawing.Size(776, 346);
            this.elementHostIncome.TabIndex = 1013;
            this.elementHostIncome.Child = this.incomeView;
            // 
            // tabSelfEmployment
            // 
            this.tabSelfEmployment.BackColor = System.Drawing.SystemColors.Window;
            this.tabSelfEmployment.Completed = false;
            this.tabSelfEmployment.Controls.Add(this.elementHostSelfEmployed);
            this.tabSelfEmployment.IsSharedControlPage = false;
            this.tabSelfEmployment.Location = new System.Drawing.Point(4, 29);
            this.tabSelfEmployment.Name = "tabSelfEmployment";
            this.tabSelfEmployment.Selected = false;
            this.tabSelfEmployment.Size = new System.Drawing.Size(776, 346);
            this.tabSelfEmployment.TabIndex = 9;
            this.tabSelfEmployment.Text = "self-emp.";
            this.tabSelfEmployment.ToolTipText = "self-employment";
            this.tabSelfEmployment.Visible = false;
            // 
            // elementHostSelfEmployed
            // 
            this.elementHostSelfEmployed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostSelfEmployed.Location = new System.Drawing.Point(0, 0);
            this.elementHostSelfEmployed.Name = "elementHostSelfEmployed";
            this.elementHostSelfEmployed.Size = new System.Drawing.Size(776, 346);
            this.elementHostSelfEmployed.TabIndex = 1013;
            this.elementHostSelfEmployed.Child = this.selfEmployedView;
            // 
            // tabEmployment2
            // 
            this.tabEmployment2.BackColor = System.Drawing.SystemColors.Window;
            this.tabEmployment2.Completed = false;
            this.tabEmployment2.Controls.Add(this.elementHostEmployment2);
            this.tabEmployment2.IsSharedControlPage = false;
            this.tabEmployment2.Location = new System.Drawing.Point(4, 29);
            this.tabEmployment2.Name = "tabEmployment2";
            this.tabEmployment2.Selected = false;
            this.tabEmployment2.Size = new System.Drawing.Size(776, 346);
            this.tabEmployment2.TabIndex = 10;
            this.tabEmployment2.Text = "employ. 2";
            this.tabEmployment2.Visible = false;
            // 
            // elementHostEmployment2
            // 
            this.elementHostEmployment2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostEmployment2.Location = new System.Drawing.Point(0, 0);
            this.elementHostEmployment2.Name = "elementHostEmployment2";
            this.elementHostEmployment2.Size = new System.Drawing.Size(776, 346);
            this.elementHostEmployment2.TabIndex = 1013;
            this.elementHostEmployment2.Child = this.employmentView2;
            // 
            // tabEmployment3
            // 
            this.tabEmployment3.BackColor = System.Drawing.SystemColors.Window;
            this.tabEmployment3.Completed = false;
            this.tabEmployment3.Controls.Add(this.elementHostEmployment3);
            this.tabEmployment3.IsSharedControlPage = false;
            this.tabEmployment3.Location = new System.Drawing.Point(4, 29);
            this.tabEmployment3.Name = "tabEmployment3";
            this.tabEmployment3.Selected = false;
            this.tabEmployment3.Size = new System.Drawing.Size(776, 346);
            this.tabEmployment3.TabIndex = 10;
            this.tabEmployment3.Text = "employ. 3";
            this.tabEmployment3.Visible = false;
            // 
            // elementHostEmployment3
            // 
            this.elementHostEmployment3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostEmployment3.Location = new System.Drawing.Point(0, 0);
            this.elementHostEmployment3.Name = "elementHostEmployment3";
            this.elementHostEmployment3.Size = new System.Drawing.Size(776, 346);
            this.elementHostEmployment3.TabIndex = 1013;
            this.elementHostEmployment3.Child = this.employmentView3;
            // 
            // tabIncome2
            // 
            this.tabIncome2.BackColor = System.Drawing.SystemColors.Window;
            this.tabIncome2.Completed = false;
            this.tabIncome2.Controls.Add(this.elementHostIncome2);
            this.tabIncome2.IsSharedControlPage = false;
            this.tabIncome2.Location = new System.Drawing.Point(4, 29);
            this.tabIncome2.Name = "tabIncome2";
            this.tabIncome2.Selected = false;
            this.tabIncome2.Size = new System.Drawing.Size(776, 346);
            this.tabIncome2.TabIndex = 11;
            this.tabIncome2.Text = "income 2";
            this.tabIncome2.Visible = false;
            // 
            // elementHostIncome2
            // 
            this.elementHostIncome2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostIncome2.Location = new System.Drawing.Point(0, 0);
            this.elementHostIncome2.Name = "elementHostIncome2";
            this.elementHostIncome2.Size = new System.Drawing.Size(776, 346);
            this.elementHostIncome2.TabIndex = 1013;
            this.elementHostIncome2.Child = this.incomeView2;
            // 
            // tabIncome3
            // 
            this.tabIncome3.BackColor = System.Drawing.SystemColors.Window;
            this.tabIncome3.Completed = false;
            this.tabIncome3.Controls.Add(this.elementHostIncome3);
            this.tabIncome3.IsSharedControlPage = false;
            this.tabIncome3.Location = new System.Drawing.Point(4, 29);
            this.tabIncome3.Name = "tabIncome3";
            this.tabIncome3.Selected = false;
            this.tabIncome3.Size = new System.Drawing.Size(776, 346);
            this.tabIncome3.TabIndex = 11;
            this.tabIncome3.Text = "income 3";
            this.tabIncome3.Visible = false;
            // 
            // elementHostIncome3
            // 
            this.elementHostIncome3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostIncome3.Location = new System.Drawing.Point(0, 0);
            this.elementHostIncome3.Name = "elementHostIncome3";
            this.elementHostIncome3.Size = new System.Drawing.Size(776, 346);
            this.elementHostIncome3.TabIndex = 1013;
            this.elementHostIncome3.Child = this.incomeView3;
            // 
            // tabSelfEmployment2
            // 
            this.tabSelfEmployment2.BackColor = System.Drawing.SystemColors.Window;
            this.tabSelfEmployment2.Completed = false;
            this.tabSelfEmployment2.Controls.Add(this.elementHostSelfEmployed2);
            this.tabSelfEmployment2.IsSharedControlPage = false;
            this.tabSelfEmployment2.Location = new System.Drawing.Point(4, 29);
            this.tabSelfEmployment2.Name = "tabSelfEmployment2";
            this.tabSelfEmployment2.Selected = false;
            this.tabSelfEmployment2.Size = new System.Drawing.Size(776, 346);
            this.tabSelfEmployment2.TabIndex = 12;
            this.tabSelfEmployment2.Text = "self-emp. 2";
            this.tabSelfEmployment2.Visible = false;
            // 
            // elementHostSelfEmployed2
            // 
            this.elementHostSelfEmployed2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostSelfEmployed2.Location = new System.Drawing.Point(0, 0);
            this.elementHostSelfEmployed2.Name = "elementHostSelfEmployed2";
            this.elementHostSelfEmployed2.Size = new System.Drawing.Size(776, 346);
            this.elementHostSelfEmployed2.TabIndex = 1013;
            this.elementHostSelfEmployed2.Child = this.selfEmployedView2;
            // 
            // tabSelfEmployment3
            // 
            this.tabSelfEmployment3.BackColor = System.Drawing.SystemColors.Window;
            this.tabSelfEmployment3.Completed = false;
            this.tabSelfEmployment3.Controls.Add(this.elementHostSelfEmployed3);
            this.tabSelfEmployment3.IsSharedControlPage = false;
            this.tabSelfEmployment3.Location = new System.Drawing.Point(4, 29);
            this.tabSelfEmployment3.Name = "tabSelfEmployment3";
            this.tabSelfEmployment3.Selected = false;
            this.tabSelfEmployment3.Size = new System.Drawing.Size(776, 346);
            this.tabSelfEmployment3.TabIndex = 12;
            this.tabSelfEmployment3.Text = "self-emp. 3";
            this.tabSelfEmployment3.Visible = false;
            // 
            // elementHostSelfEmployed3
            // 
            this.elementHostSelfEmployed3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostSelfEmployed3.Location = new System.Drawing.Point(0, 0);
            this.elementHostSelfEmployed3.Name = "elementHostSelfEmployed3";
            this.elementHostSelfEmployed3.Size = new System.Drawing.Size(776, 346);
            this.elementHostSelfEmployed3.TabIndex = 1013;
            this.elementHostSelfEmployed3.Child = this.selfEmployedView3;
            // 
            // tabPreviousEmployment
            // 
            this.tabPreviousEmployment.BackColor = System.Drawing.SystemColors.Window;
            this.tabPreviousEmployment.Completed = false;
            this.tabPreviousEmployment.Controls.Add(this.elementHostPreviousEmployment);
            this.tabPreviousEmployment.IsSharedControlPage = false;
            this.tabPreviousEmployment.Location = new System.Drawing.Point(4, 29);
            this.tabPreviousEmployment.Name = "tabPreviousEmployment";
            this.tabPreviousEmployment.Selected = false;
            this.tabPreviousEmployment.Size = new System.Drawing.Size(776, 346);
            this.tabPreviousEmployment.TabIndex = 32;
            this.tabPreviousEmployment.Text = "previous";
            this.tabPreviousEmployment.Visible = false;
            // 
            // elementHostPreviousEmployment
            // 
            this.elementHostPreviousEmployment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostPreviousEmployment.Location = new System.Drawing.Point(0, 0);
            this.elementHostPreviousEmployment.Name = "elementHostPreviousEmployment";
            this.elementHostPreviousEmployment.Size = new System.Drawing.Size(776, 346);
            this.elementHostPreviousEmployment.TabIndex = 1013;
            this.elementHostPreviousEmployment.Child = this.previousEmploymentView;
            // 
            // tabPreviousEmployment2
            // 
            this.tabPreviousEmployment2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPreviousEmployment2.Completed = false;
            this.tabPreviousEmployment2.Controls.Add(this.elementHostPreviousEmployment2);
            this.tabPreviousEmployment2.IsSharedControlPage = false;
            this.tabPreviousEmployment2.Location = new System.Drawing.Point(4, 29);
            this.tabPreviousEmployment2.Name = "tabPreviousEmployment2";
            this.tabPreviousEmployment2.Selected = false;
            this.tabPreviousEmployment2.Size = new System.Drawing.Size(776, 346);
            this.tabPreviousEmployment2.TabIndex = 32;
            this.tabPreviousEmployment2.Text = "previous 2";
            this.tabPreviousEmployment2.Visible = false;
            // 
            // elementHostPreviousEmployment2
            // 
            this.elementHostPreviousEmployment2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostPreviousEmployment2.Location = new System.Drawing.Point(0, 0);
            this.elementHostPreviousEmployment2.Name = "elementHostPreviousEmployment2";
            this.elementHostPreviousEmployment2.Size = new System.Drawing.Size(776, 346);
            this.elementHostPreviousEmployment2.TabIndex = 1013;
            this.elementHostPreviousEmployment2.Child = this.previousEmploymentView2;
            // 
            // tabPreviousEmployment3
            // 
            this.tabPreviousEmployment3.BackColor = System.Drawing.SystemColors.Window;
            this.tabPreviousEmployment3.Completed = false;
            this.tabPreviousEmployment3.Controls.Add(this.elementHostPreviousEmployment3);
            this.tabPreviousEmployment3.IsSharedControlPage = false;
            this.tabPreviousEmployment3.Location = new System.Drawing.Point(4, 29);
            this.tabPreviousEmployment3.Name = "tabPreviousEmployment3";
            this.tabPreviousEmployment3.Selected = false;
            this.tabPreviousEmployment3.Size = new System.Drawing.Size(776, 346);
            this.tabPreviousEmployment3.TabIndex = 32;
            this.tabPreviousEmployment3.Text = "previous 3";
            this.tabPreviousEmployment3.Visible = false;
            // 
            // elementHostPreviousEmployment3
            // 
            this.elementHostPreviousEmployment3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostPreviousEmployment3.Location = new System.Drawing.Point(0, 0);
            this.elementHostPreviousEmployment3.Name = "elementHostPreviousEmployment3";
            this.elementHostPreviousEmployment3.Size = new System.Drawing.Size(776, 346);
            this.elementHostPreviousEmployment3.TabIndex = 1013;
            this.elementHostPreviousEmployment3.Child = this.previousEmploymentView3;
            // 
            // tabTaxDetails
            // 
            this.tabTaxDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabTaxDetails.Completed = false;
            this.tabTaxDetails.Controls.Add(this.taxDetailsElementHost);
            this.tabTaxDetails.IsSharedControlPage = false;
            this.tabTaxDetails.Location = new System.Drawing.Point(4, 29);
            this.tabTaxDetails.Name = "tabTaxDetails";
            this.tabTaxDetails.Selected = false;
            this.tabTaxDetails.Size = new System.Drawing.Size(776, 346);
            this.tabTaxDetails.TabIndex = 58;
            this.tabTaxDetails.Text = "tax details";
            this.tabTaxDetails.Visible = false;
            // 
            // taxDetailsElementHost
            // 
            this.taxDetailsElementHost.Location = new System.Drawing.Point(0, 0);
            this.taxDetailsElementHost.Name = "taxDetailsElementHost";
            this.taxDetailsElementHost.Size = new System.Drawing.Size(776, 346);
            this.taxDetailsElementHost.TabIndex = 0;
            this.taxDetailsElementHost.Text = "taxDetailsElementHost";
            this.taxDetailsElementHost.Child = this.taxDetailsView;
            // 
            // tabRetirement
            // 
            this.tabRetirement.BackColor = System.Drawing.SystemColors.Window;
            this.tabRetirement.Completed = false;
            this.tabRetirement.Controls.Add(this.retirement);
            this.tabRetirement.IsSharedControlPage = false;
            this.tabRetirement.Location = new System.Drawing.Point(4, 29);
            this.tabRetirement.Name = "tabRetirement";
            this.tabRetirement.Selected = false;
            this.tabRetirement.Size = new System.Drawing.Size(776, 346);
            this.tabRetirement.TabIndex = 13;
            this.tabRetirement.Text = "anticipated retirment age";
            this.tabRetirement.ToolTipText = "anticipated retirment age";
            this.tabRetirement.Visible = false;
            // 
            // retirement
            // 
            this.retirement.BackColor = System.Drawing.SystemColors.Window;
            this.retirement.IllustrationType = 1;
            this.retirement.Location = new System.Drawing.Point(14, 6);
            this.retirement.Name = "retirement";
            this.retirement.Size = new System.Drawing.Size(775, 300);
            this.retirement.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
            this.retirement.TabIndex = 0;
            this.retirement.Title = "ANTICIPATED RETIREMENT AGE";
            // 
            // tabOutgoings
            // 
            this.tabOutgoings.BackColor = System.Drawing.SystemColors.Window;
            this.tabOutgoings.Completed = false;
            this.tabOutgoings.Controls.Add(this.outgoings);
            this.tabOutgoings.IsSharedControlPage = false;
            this.tabOutgoings.Location = new System.Drawing.Point(4, 29);
            this.tabOutgoings.Name = "tabOutgoings";
            this.tabOutgoings.Selected = false;
            this.tabOutgoings.Size = new System.Drawing.Size(776, 346);
            this.tabOutgoings.TabIndex = 14;
            this.tabOutgoings.Text = "monthly outgoings";
            this.tabOutgoings.ToolTipText = "monthly outgoings";
            this.tabOutgoings.Visible = false;
            // 
            // outgoings
            // 
            this.outgoings.BackColor = System.Drawing.SystemColors.Window;
            this.outgoings.IllustrationType = 1;
            this.outgoings.Location = new System.Drawing.Point(14, 6);
            this.outgoings.Name = "outgoings";
            this.outgoings.Size = new System.Drawing.Size(775, 290);
            this.outgoings.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
            this.outgoings.TabIndex = 0;
            this.outgoings.Title = "FINANCIAL DETAILS - MONTHLY OUTGOINGS";
            // 
            // tabExistingBtl
            // 
            this.tabExistingBtl.BackColor = System.Drawing.SystemColors.Window;
            this.tabExistingBtl.Completed = false;
            this.tabExistingBtl.IsSharedControlPage = false;
            this.tabExistingBtl.Location = new System.Drawing.Point(4, 29);
            this.tabExistingBtl.Name = "tabExistingBtl";
            this.tabExistingBtl.Selected = false;
            this.tabExistingBtl.Size = new System.Drawing.Size(776, 346);
            this.tabExistingBtl.TabIndex = 15;
            this.tabExistingBtl.Text = "existing btl";
            this.tabExistingBtl.Visible = false;
            this.tabExistingBtl.Controls.Add(this.tabExistingBtlUserControl);
            // 
            // tabExistingBtlUserControl
            // 
            this.tabExistingBtlUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabExistingBtlUserControl.IllustrationType = 1;
            this.tabExistingBtlUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabExistingBtlUserControl.Name = "tabExistingBtlUserControl";
            this.tabExistingBtlUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabExistingBtlUserControl.SubTitle = "";
            this.tabExistingBtlUserControl.TabIndex = 0;
            this.tabExistingBtlUserControl.Title = "";
            // 
            // tabFinancialHistory
            // 
            this.tabFinancialHistory.BackColor = System.Drawing.SystemColors.Window;
            this.tabFinancialHistory.Completed = false;
            this.tabFinancialHistory.IsSharedControlPage = false;
            this.tabFinancialHistory.Location = new System.Drawing.Point(4, 29);
            this.tabFinancialHistory.Name = "tabFinancialHistory";
            this.tabFinancialHistory.Selected = false;
            this.tabFinancialHistory.Size = new System.Drawing.Size(776, 346);
            this.tabFinancialHistory.TabIndex = 15;
            this.tabFinancialHistory.Text = "financial history";
            this.tabFinancialHistory.Visible = false;
            this.tabFinancialHistory.Controls.Add(this.elementHostFinancialHistory);
            // 
            // elementHostFinancialHistory
            // 
            this.elementHostFinancialHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostFinancialHistory.Location = new System.Drawing.Point(0, 0);
            this.elementHostFinancialHistory.Name = "elementHostFinancialHistory";
            this.elementHostFinancialHistory.Size = new System.Drawing.Size(776, 346);
            this.elementHostFinancialHistory.TabIndex = 1013;
            this.elementHostFinancialHistory.Child = this.viewFinancialHistory;
            // 
            // tabOtherProperties
            // 
            this.tabOtherProperties.BackColor = System.Drawing.SystemColors.Window;
            this.tabOtherProperties.Completed = false;
            this.tabOtherProperties.Controls.Add(this.elementHostOtherProperties);
            this.tabOtherProperties.IsSharedControlPage = false;
            this.tabOtherProperties.Location = new System.Drawing.Point(4, 29);
            this.tabOtherProperties.Name = "tabOtherProperties";
            this.tabOtherProperties.Selected = false;
            this.tabOtherProperties.Size = new System.Drawing.Size(776, 346);
            this.tabOtherProperties.TabIndex = 14;
            this.tabOtherProperties.Text = "other property details";
            this.tabOtherProperties.ToolTipText = "other property details";
            this.tabOtherProperties.Visible = false;
            // 
            // elementHostOtherProperties
            // 
            this.elementHostOtherProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostOtherProperties.Location = new System.Drawing.Point(0, 0);
            this.elementHostOtherProperties.Name = "elementHostOtherProperties";
            this.elementHostOtherProperties.Size = new System.Drawing.Size(776, 346);
            this.elementHostOtherProperties.TabIndex = 1013;
            this.elementHostOtherProperties.Child = this.otherPropertiesView;
            // 
            // tabLoanDetails
            // 
            this.tabLoanDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabLoanDetails.Completed = false;
            this.tabLoanDetails.Controls.Add(this.elementHostLoans);
            this.tabLoanDetails.IsSharedControlPage = false;
            this.tabLoanDetails.Location = new System.Drawing.Point(4, 29);
            this.tabLoanDetails.Name = "tabLoanDetails";
            this.tabLoanDetails.Selected = false;
            this.tabLoanDetails.Size = new System.Drawing.Size(776, 346);
            this.tabLoanDetails.TabIndex = 16;
            this.tabLoanDetails.Text = "existing loans";
            this.tabLoanDetails.Visible = false;
            // 
            // elementHostLoans
            // 
            this.elementHostLoans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostLoans.Location = new System.Drawing.Point(0, 0);
            this.elementHostLoans.Name = "elementHostLoans";
            this.elementHostLoans.Size = new System.Drawing.Size(776, 346);
            this.elementHostLoans.TabIndex = 1013;
            this.elementHostLoans.Child = this.loansView;
            // 
            // tabArrearsDetails
            // 
            this.tabArrearsDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabArrearsDetails.Completed = false;
            this.tabArrearsDetails.IsSharedControlPage = false;
            this.tabArrearsDetails.Location = new System.Drawing.Point(4, 29);
            this.tabArrearsDetails.Name = "tabArrearsDetails";
            this.tabArrearsDetails.Selected = false;
            this.tabArrearsDetails.Size = new System.Drawing.Size(776, 346);
            this.tabArrearsDetails.TabIndex = 18;
            this.tabArrearsDetails.Text = "arrears";
            this.tabArrearsDetails.Visible = false;
            this.tabArrearsDetails.Controls.Add(this.elementHostArrearsDetails);
            // 
            // elementHostArrearsDetails
            // 
            this.elementHostArrearsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostArrearsDetails.Location = new System.Drawing.Point(0, 0);
            this.elementHostArrearsDetails.Name = "elementHostArrearsDetails";
            this.elementHostArrearsDetails.Size = new System.Drawing.Size(776, 346);
            this.elementHostArrearsDetails.TabIndex = 1000;
            this.elementHostArrearsDetails.Child = this.arrearsView;
            // 
            // tabJudgementsDetails
            // 
            this.tabJudgementsDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabJudgementsDetails.Completed = false;
            this.tabJudgementsDetails.IsSharedControlPage = false;
            this.tabJudgementsDetails.Location = new System.Drawing.Point(4, 29);
            this.tabJudgementsDetails.Name = "tabJudgementsDetails";
            this.tabJudgementsDetails.Selected = false;
            this.tabJudgementsDetails.Size = new System.Drawing.Size(776, 346);
            this.tabJudgementsDetails.TabIndex = 18;
            this.tabJudgementsDetails.Text = "ccjs";
            this.tabJudgementsDetails.Visible = false;
            this.tabJudgementsDetails.Controls.Add(this.elementHostJudgementsDetails);
            // 
            // elementHostJudgementsDetails
            // 
            this.elementHostJudgementsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostJudgementsDetails.Location = new System.Drawing.Point(0, 0);
            this.elementHostJudgementsDetails.Name = "elementHostJudgementsDetails";
            this.elementHostJudgementsDetails.Size = new System.Drawing.Size(776, 346);
            this.elementHostJudgementsDetails.TabIndex = 1000;
            this.elementHostJudgementsDetails.Child = this.judgementsView;
            // 
            // tabFutureChanges
            // 
            this.tabFutureChanges.BackColor = System.Drawing.SystemColors.Window;
            this.tabFutureChanges.Completed = false;
            this.tabFutureChanges.Controls.Add(this.futureChanges);
            this.tabFutureChanges.IsSharedControlPage = false;
            this.tabFutureChanges.Location = new System.Drawing.Point(4, 29);
            this.tabFutureChanges.Name = "tabFutureChanges";
            this.tabFutureChanges.Selected = false;
            this.tabFutureChanges.Size = new System.Drawing.Size(776, 346);
            this.tabFutureChanges.TabIndex = 17;
            this.tabFutureChanges.Text = "future costs";
            this.tabFutureChanges.ToolTipText = "future costs";
            this.tabFutureChanges.Visible = false;
            // 
            // futureChanges
            // 
            this.futureChanges.BackColor = System.Drawing.SystemColors.Window;
            this.futureChanges.IllustrationType = 1;
            this.futureChanges.Location = new System.Drawing.Point(14, 6);
            this.futureChanges.Name = "futureChanges";
            this.futureChanges.Size = new System.Drawing.Size(775, 335);
            this.futureChanges.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
            this.futureChanges.TabIndex = 1013;
            this.futureChanges.Title = "FINANCIAL DETAILS - FUTURE COSTS";
            // 
            // tabMortgage
            // 
            this.tabMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.tabMortgage.Completed = false;
            this.tabMortgage.IsSharedControlPage = false;
            this.tabMortgage.Location = new System.Drawing.Point(4, 29);
            this.tabMortgage.Name = "tabMortgage";
            this.tabMortgage.Selected = false;
            this.tabMortgage.Size = new System.Drawing.Size(776, 346);
            this.tabMortgage.TabIndex = 21;
            this.tabMortgage.Text = "mortgage";
            this.tabMortgage.Visible = false;
            this.tabMortgage.Controls.Add(this.tabMortgageUserControl);
            // 
            // tabMortgageUserControl
            // 
            this.tabMortgageUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabMortgageUserControl.IllustrationType = 1;
            this.tabMortgageUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabMortgageUserControl.Name = "tabMortgageUserControl";
            this.tabMortgageUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabMortgageUserControl.SubTitle = "";
            this.tabMortgageUserControl.TabIndex = 1;
            this.tabMortgageUserControl.Title = "";
            // 
            // tabSourceOfDeposit
            // 
            this.tabSourceOfDeposit.BackColor = System.Drawing.SystemColors.Window;
            this.tabSourceOfDeposit.Completed = false;
            this.tabSourceOfDeposit.IsSharedControlPage = false;
            this.tabSourceOfDeposit.Location = new System.Drawing.Point(4, 29);
            this.tabSourceOfDeposit.Name = "tabSourceOfDeposit";
            this.tabSourceOfDeposit.Selected = false;
            this.tabSourceOfDeposit.Size = new System.Drawing.Size(776, 346);
            this.tabSourceOfDeposit.TabIndex = 22;
            this.tabSourceOfDeposit.Text = "deposit";
            this.tabSourceOfDeposit.Visible = false;
            this.tabSourceOfDeposit.Controls.Add(this.tabSourceOfDepositUserControl);
            // 
            // tabSourceOfDepositUserControl
            // 
            this.tabSourceOfDepositUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabSourceOfDepositUserControl.IllustrationType = 1;
            this.tabSourceOfDepositUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabSourceOfDepositUserControl.Name = "tabSourceOfDepositUserControl";
            this.tabSourceOfDepositUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabSourceOfDepositUserControl.SubTitle = "";
            this.tabSourceOfDepositUserControl.TabIndex = 0;
            this.tabSourceOfDepositUserControl.Title = "";
            // 
            // tabStagedPayments
            // 
            this.tabStagedPayments.BackColor = System.Drawing.SystemColors.Window;
            this.tabStagedPayments.Completed = false;
            this.tabStagedPayments.Controls.Add(this.stagedPaymentsElementHost);
            this.tabStagedPayments.IsSharedControlPage = false;
            this.tabStagedPayments.Location = new System.Drawing.Point(4, 29);
            this.tabStagedPayments.Name = "tabStagedPayments";
            this.tabStagedPayments.Selected = false;
            this.tabStagedPayments.Size = new System.Drawing.Size(776, 346);
            this.tabStagedPayments.TabIndex = 22;
            this.tabStagedPayments.Text = "payments";
            // 
            // stagedPaymentsElementHost
            // 
            this.stagedPaymentsElementHost.Location = new System.Drawing.Point(0, 0);
            this.stagedPaymentsElementHost.Name = "stagedPaymentsElementHost";
            this.stagedPaymentsElementHost.Size = new System.Drawing.Size(776, 346);
            this.stagedPaymentsElementHost.TabIndex = 0;
            this.stagedPaymentsElementHost.Text = "stagedPaymentsElementHost";
            this.stagedPaymentsElementHost.Child = this.stagedPaymentsView;
            // 
            // tabProperty
            // 
            this.tabProperty.BackColor = System.Drawing.SystemColors.Window;
            this.tabProperty.Completed = false;
            this.tabProperty.IsSharedControlPage = false;
            this.tabProperty.Location = new System.Drawing.Point(4, 29);
            this.tabProperty.Name = "tabProperty";
            this.tabProperty.Selected = false;
            this.tabProperty.Size = new System.Drawing.Size(776, 346);
            this.tabProperty.TabIndex = 23;
            this.tabProperty.Text = "property";
            this.tabProperty.Visible = false;
            this.tabProperty.Controls.Add(this.tabPropertyUserControl);
            // 
            // tabPropertyUserControl
            // 
            this.tabPropertyUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPropertyUserControl.IllustrationType = 1;
            this.tabPropertyUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPropertyUserControl.Name = "tabPropertyUserControl";
            this.tabPropertyUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPropertyUserControl.SubTitle = "";
            this.tabPropertyUserControl.TabIndex = 0;
            this.tabPropertyUserControl.Title = "";
            // 
            // tabRepaymentVehicles
            // 
            this.tabRepaymentVehicles.BackColor = System.Drawing.SystemColors.Window;
            this.tabRepaymentVehicles.Completed = false;
            this.tabRepaymentVehicles.Controls.Add(this.elementHostRepaymentVehicles);
            this.tabRepaymentVehicles.IsSharedControlPage = false;
            this.tabRepaymentVehicles.Location = new System.Drawing.Point(4, 29);
            this.tabRepaymentVehicles.Name = "tabRepaymentVehicles";
            this.tabRepaymentVehicles.Selected = false;
            this.tabRepaymentVehicles.Size = new System.Drawing.Size(776, 346);
            this.tabRepaymentVehicles.TabIndex = 25;
            this.tabRepaymentVehicles.Text = "repayment strategies";
            this.tabRepaymentVehicles.Visible = false;
            // 
            // elementHostRepaymentVehicles
            // 
            this.elementHostRepaymentVehicles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostRepaymentVehicles.Location = new System.Drawing.Point(0, 0);
            this.elementHostRepaymentVehicles.Name = "elementHostRepaymentVehicles";
            this.elementHostRepaymentVehicles.Size = new System.Drawing.Size(776, 346);
            this.elementHostRepaymentVehicles.TabIndex = 1013;
            this.elementHostRepaymentVehicles.Text = "elementHostRepaymentVehicles";
            this.elementHostRepaymentVehicles.Child = this.repaymentVehiclesView;
            // 
            // tabIncentives
            // 
            this.tabIncentives.BackColor = System.Drawing.SystemColors.Window;
            this.tabIncentives.Completed = false;
            this.tabIncentives.IsSharedControlPage = false;
            this.tabIncentives.Location = new System.Drawing.Point(4, 29);
            this.tabIncentives.Name = "tabIncentives";
            this.tabIncentives.Selected = false;
            this.tabIncentives.Size = new System.Drawing.Size(776, 346);
            this.tabIncentives.TabIndex = 26;
            this.tabIncentives.Text = "incentives";
            this.tabIncentives.Visible = false;
            this.tabIncentives.Controls.Add(this.tabIncentivesUserControl);
            // 
            // tabIncentivesUserControl
            // 
            this.tabIncentivesUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabIncentivesUserControl.IllustrationType = 1;
            this.tabIncentivesUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabIncentivesUserControl.Name = "tabIncentivesUserControl";
            this.tabIncentivesUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabIncentivesUserControl.SubTitle = "";
            this.tabIncentivesUserControl.TabIndex = 0;
            this.tabIncentivesUserControl.Title = "";
            // 
            // tabLetting
            // 
            this.tabLetting.BackColor = System.Drawing.SystemColors.Window;
            this.tabLetting.Completed = false;
            this.tabLetting.IsSharedControlPage = false;
            this.tabLetting.Location = new System.Drawing.Point(4, 29);
            this.tabLetting.Name = "tabLetting";
            this.tabLetting.Selected = false;
            this.tabLetting.Size = new System.Drawing.Size(776, 346);
            this.tabLetting.TabIndex = 27;
            this.tabLetting.Text = "letting";
            this.tabLetting.Visible = false;
            this.tabLetting.Controls.Add(this.tabLettingUserControl);
            // 
            // tabLettingUserControl
            // 
            this.tabLettingUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabLettingUserControl.IllustrationType = 1;
            this.tabLettingUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabLettingUserControl.Name = "tabLettingUserControl";
            this.tabLettingUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabLettingUserControl.SubTitle = "";
            this.tabLettingUserControl.TabIndex = 0;
            this.tabLettingUserControl.Title = "";
            // 
            // tabBtlSummary
            // 
            this.tabBtlSummary.BackColor = System.Drawing.SystemColors.Window;
            this.tabBtlSummary.Completed = false;
            this.tabBtlSummary.IsSharedControlPage = false;
            this.tabBtlSummary.Location = new System.Drawing.Point(4, 29);
            this.tabBtlSummary.Name = "tabBtlSummary";
            this.tabBtlSummary.Selected = false;
            this.tabBtlSummary.Size = new System.Drawing.Size(776, 346);
            this.tabBtlSummary.TabIndex = 29;
            this.tabBtlSummary.Text = "summary";
            this.tabBtlSummary.Visible = false;
            this.tabBtlSummary.Controls.Add(this.tabBtlSummaryUserControl);
            // 
            // tabBtlSummaryUserControl
            // 
            this.tabBtlSummaryUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabBtlSummaryUserControl.IllustrationType = 1;
            this.tabBtlSummaryUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabBtlSummaryUserControl.Name = "tabBtlSummaryUserControl";
            this.tabBtlSummaryUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabBtlSummaryUserControl.SubTitle = "";
            this.tabBtlSummaryUserControl.TabIndex = 0;
            this.tabBtlSummaryUserControl.Title = "";
            // 
            // tabResidentialSummary
            // 
            this.tabResidentialSummary.BackColor = System.Drawing.SystemColors.Window;
            this.tabResidentialSummary.Completed = false;
            this.tabResidentialSummary.IsSharedControlPage = false;
            this.tabResidentialSummary.Location = new System.Drawing.Point(4, 29);
            this.tabResidentialSummary.Name = "tabResidentialSummary";
            this.tabResidentialSummary.Selected = false;
            this.tabResidentialSummary.Size = new System.Drawing.Size(776, 346);
            this.tabResidentialSummary.TabIndex = 30;
            this.tabResidentialSummary.Text = "summary";
            this.tabResidentialSummary.Visible = false;
            this.tabResidentialSummary.Controls.Add(this.tabResidentialSummaryUserControl);
            // 
            // tabResidentialSummaryUserControl
            // 
            this.tabResidentialSummaryUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabResidentialSummaryUserControl.IllustrationType = 1;
            this.tabResidentialSummaryUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabResidentialSummaryUserControl.Name = "tabResidentialSummaryUserControl";
            this.tabResidentialSummaryUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabResidentialSummaryUserControl.SubTitle = "";
            this.tabResidentialSummaryUserControl.TabIndex = 0;
            this.tabResidentialSummaryUserControl.Title = "";
            // 
            // tabAffordability
            // 
            this.tabAffordability.BackColor = System.Drawing.SystemColors.Window;
            this.tabAffordability.Completed = false;
            this.tabAffordability.IsSharedControlPage = false;
            this.tabAffordability.Location = new System.Drawing.Point(4, 29);
            this.tabAffordability.Name = "tabAffordability";
            this.tabAffordability.Selected = false;
            this.tabAffordability.Size = new System.Drawing.Size(776, 346);
            this.tabAffordability.TabIndex = 31;
            this.tabAffordability.Text = "affordability";
            this.tabAffordability.Visible = false;
            this.tabAffordability.Controls.Add(this.tabAffordabilityUserControl);
            // 
            // tabAffordabilityUserControl
            // 
            this.tabAffordabilityUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabAffordabilityUserControl.IllustrationType = 1;
            this.tabAffordabilityUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabAffordabilityUserControl.Name = "tabAffordabilityUserControl";
            this.tabAffordabilityUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabAffordabilityUserControl.SubTitle = "";
            this.tabAffordabilityUserControl.TabIndex = 0;
            this.tabAffordabilityUserControl.Title = "";
            // 
            // tabTenureCharges
            // 
            this.tabTenureCharges.BackColor = System.Drawing.SystemColors.Window;
            this.tabTenureCharges.Completed = false;
            this.tabTenureCharges.Controls.Add(this.propertyTenureCharges);
            this.tabTenureCharges.IsSharedControlPage = false;
            this.tabTenureCharges.Location = new System.Drawing.Point(4, 29);
            this.tabTenureCharges.Name = "tabTenureCharges";
            this.tabTenureCharges.Selected = false;
            this.tabTenureCharges.Size = new System.Drawing.Size(776, 346);
            this.tabTenureCharges.TabIndex = 24;
            this.tabTenureCharges.Text = "tenure charges";
            this.tabTenureCharges.Visible = false;
            // 
            // propertyTenureCharges
            // 
            this.propertyTenureCharges.BackColor = System.Drawing.SystemColors.Window;
            this.propertyTenureCharges.IllustrationType = 1;
            this.propertyTenureCharges.Location = new System.Drawing.Point(14, 6);
            this.propertyTenureCharges.Name = "propertyTenureCharges";
            this.propertyTenureCharges.Size = new System.Drawing.Size(775, 335);
            this.propertyTenureCharges.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
            this.propertyTenureCharges.TabIndex = 1013;
            this.propertyTenureCharges.Title = "PROPERTY TENURE CHARGES";
            // 
            // btnNextStep
            // 
            this.btnNextStep.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.ForeColor = System.Drawing.Color.White;
            this.btnNextStep.Location = new System.Drawing.Point(652, 306);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(107, 20);
            this.btnNextStep.TabIndex = 1011;
            this.btnNextStep.Text = "&Next Step >>";
            this.btnNextStep.UseVisualStyleBackColor = false;
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(654, 306);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(107, 20);
            this.btnSave.TabIndex = 1002;
            this.btnSave.Text = "Confirm && &Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPreviousStep
            // 
            this.btnPreviousStep.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnPreviousStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreviousStep.ForeColor = System.Drawing.Color.White;
            this.btnPreviousStep.Location = new System.Drawing.Point(542, 306);
            this.btnPreviousStep.Name = "btnPreviousStep";
            this.btnPreviousStep.Size = new System.Drawing.Size(107, 20);
            this.btnPreviousStep.TabIndex = 1012;
            this.btnPreviousStep.Text = "<< &Previous Step";
            this.btnPreviousStep.UseVisualStyleBackColor = false;
            this.btnPreviousStep.Click += new System.EventHandler(this.btnPreviousStep_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tabIntIntro);
            this.tabControl.Controls.Add(this.tabGeneralInfo);
            this.tabControl.Controls.Add(this.tabPersonalApp2);
            this.tabControl.Controls.Add(this.tabCountries);
            this.tabControl.Controls.Add(this.tabCurrentAddressApp2);
            this.tabControl.Controls.Add(this.tabPreviousAddressesApp2);
            this.tabControl.Controls.Add(this.tabExistingMortgage);
            this.tabControl.Controls.Add(this.tabEmployment);
            this.tabControl.Controls.Add(this.tabIncome);
            this.tabControl.Controls.Add(this.tabSelfEmployment);
            this.tabControl.Controls.Add(this.tabPreviousEmployment);
            this.tabControl.Controls.Add(this.tabEmployment2);
            this.tabControl.Controls.Add(this.tabIncome2);
            this.tabControl.Controls.Add(this.tabSelfEmployment2);
            this.tabControl.Controls.Add(this.tabPreviousEmployment2);
            this.tabControl.Controls.Add(this.tabEmployment3);
            this.tabControl.Controls.Add(this.tabIncome3);
            this.tabControl.Controls.Add(this.tabSelfEmployment3);
            this.tabControl.Controls.Add(this.tabPreviousEmployment3);
            this.tabControl.Controls.Add(this.tabRetirement);
            this.tabControl.Controls.Add(this.tabOutgoings);
            this.tabControl.Controls.Add(this.tabExistingBtl);
            this.tabControl.Controls.Add(this.tabFinancialHistory);
            this.tabControl.Controls.Add(this.tabOtherProperties);
            this.tabControl.Controls.Add(this.tabLoanDetails);
            this.tabControl.Controls.Add(this.tabArrearsDetails);
            this.tabControl.Controls.Add(this.tabJudgementsDetails);
            this.tabControl.Controls.Add(this.tabFutureChanges);
            this.tabControl.Controls.Add(this.tabMortgage);
            this.tabControl.Controls.Add(this.tabSourceOfDeposit);
            this.tabControl.Controls.Add(this.tabStagedPayments);
            this.tabControl.Controls.Add(this.tabProperty);
            this.tabControl.Controls.Add(this.tabTenureCharges);
            this.tabControl.Controls.Add(this.tabRepaymentVehicles);
            this.tabControl.Controls.Add(this.tabIncentives);
            this.tabControl.Controls.Add(this.tabLetting);
            this.tabControl.Controls.Add(this.tabBtlSummary);
            this.tabControl.Controls.Add(this.tabResidentialSummary);
            this.tabControl.Controls.Add(this.tabAffordability);
            this.tabControl.Controls.Add(this.tabTaxDetails);
            this.tabControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tabControl.HotTrack = true;
            this.tabControl.ItemSize = new System.Drawing.Size(77, 25);
            this.tabControl.Location = new System.Drawing.Point(0, 150);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 1;
            this.tabControl.SelectedTab = this.tabIntIntro;
            this.tabControl.SelectedTabEvents = true;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(784, 379);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.SupportThemes = false;
            this.tabControl.TabIndex = 610;
            this.tabControl.SelectedTabChanged += new DorraBex.Offline.TabControl.SelectedTabChangedEventHandler(this.tabControl_SelectedTabChanged);
            // 
            // tabSharedControlsPage1
            // 
            this.tabSharedControlsPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabSharedControlsPage1.Completed = false;
            this.tabSharedControlsPage1.Controls.Add(this.btnNextStep);
            this.tabSharedControlsPage1.Controls.Add(this.btnSave);
            this.tabSharedControlsPage1.Controls.Add(this.btnPreviousStep);
            this.tabSharedControlsPage1.IsSharedControlPage = true;
            this.tabSharedControlsPage1.Location = new System.Drawing.Point(4, 29);
            this.tabSharedControlsPage1.Name = "tabSharedControlsPage1";
            this.tabSharedControlsPage1.Selected = false;
            this.tabSharedControlsPage1.Size = new System.Drawing.Size(776, 346);
            this.tabSharedControlsPage1.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // errorProviderMandatory
            // 
            this.errorProviderMandatory.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderMandatory.ContainerControl = this;
            this.errorProviderMandatory.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderMandatory.Icon")));
            // 
            // lblBuyToLetTitle
            // 
            this.lblBuyToLetTitle.AutoSize = true;
            this.lblBuyToLetTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblBuyToLetTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuyToLetTitle.ForeColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.lblBuyToLetTitle.Location = new System.Drawing.Point(175, 44);
            this.lblBuyToLetTitle.Name = "lblBuyToLetTitle";
            this.lblBuyToLetTitle.Size = new System.Drawing.Size(63, 15);
            this.lblBuyToLetTitle.TabIndex = 626;
            this.lblBuyToLetTitle.Text = "Buy to Let";
            this.lblBuyToLetTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAppNumData
            // 
            this.lblAppNumData.Location = new System.Drawing.Point(133, 64);
            this.lblAppNumData.Name = "lblAppNumData";
            this.lblAppNumData.Size = new System.Drawing.Size(162, 14);
            this.lblAppNumData.TabIndex = 628;
            this.lblAppNumData.Text = "xxxxxxxxxxxxxxx";
            this.lblAppNumData.Visible = false;
            // 
            // lblAppNumHeader
            // 
            this.lblAppNumHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAppNumHeader.Location = new System.Drawing.Point(17, 64);
            this.lblAppNumHeader.Name = "lblAppNumHeader";
            this.lblAppNumHeader.Size = new System.Drawing.Size(117, 14);
            this.lblAppNumHeader.TabIndex = 627;
            this.lblAppNumHeader.Text = "Application Number :";
            this.lblAppNumHeader.Visible = false;
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.Font = new System.Drawing.Font("Arial", 24F);
            this.lblPageTitle.Location = new System.Drawing.Point(6, 1);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(392, 56);
            this.lblPageTitle.TabIndex = 624;
            this.lblPageTitle.Text = "decision in principle";
            this.lblPageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picbxSquareLogo
            // 
            this.picbxSquareLogo.Image = ((System.Drawing.Image)(resources.GetObject("picbxSquareLogo.Image")));
            this.picbxSquareLogo.Location = new System.Drawing.Point(599, 8);
            this.picbxSquareLogo.Name = "picbxSquareLogo";
            this.picbxSquareLogo.Size = new System.Drawing.Size(180, 75);
            this.picbxSquareLogo.TabIndex = 623;
            this.picbxSquareLogo.TabStop = false;
            // 
            // tabProperty1
            // 
            this.tabProperty1.BackColor = System.Drawing.Color.White;
            this.tabProperty1.Enabled = false;
            this.tabProperty1.Index = 3;
            this.tabProperty1.Location = new System.Drawing.Point(241, 100);
            this.tabProperty1.Name = "tabProperty1";
            this.tabProperty1.selectedIndex = 0;
            this.tabProperty1.Size = new System.Drawing.Size(78, 43);
            this.tabProperty1.TabCompleted = false;
            this.tabProperty1.TabHeight = 43;
            this.tabProperty1.TabIndex = 620;
            this.tabProperty1.TabIsCurrent = false;
            this.tabProperty1.TabStop = false;
            this.tabProperty1.TabText = "mortgage required";
            this.tabProperty1.TabTextSize = 8.25F;
            this.tabProperty1.TabWidth = 78;
            this.tabProperty1.Tag = "1";
            this.tabProperty1.ToolTip = "";
            this.tabProperty1.Clicked += new System.EventHandler(this.tabProperty_Clicked);
            // 
            // tabFinancialDetails
            // 
            this.tabFinancialDetails.Enabled = false;
            this.tabFinancialDetails.Index = 2;
            this.tabFinancialDetails.Location = new System.Drawing.Point(162, 100);
            this.tabFinancialDetails.Name = "tabFinancialDetails";
            this.tabFinancialDetails.selectedIndex = 0;
            this.tabFinancialDetails.Size = new System.Drawing.Size(78, 43);
            this.tabFinancialDetails.TabCompleted = false;
            this.tabFinancialDetails.TabHeight = 43;
            this.tabFinancialDetails.TabIndex = 619;
            this.tabFinancialDetails.TabIsCurrent = false;
            this.tabFinancialDetails.TabStop = false;
            this.tabFinancialDetails.TabText = "financial details";
            this.tabFinancialDetails.TabTextSize = 8.25F;
            this.tabFinancialDetails.TabWidth = 78;
            this.tabFinancialDetails.ToolTip = "";
            this.tabFinancialDetails.Clicked += new System.EventHandler(this.tabFinancialDetails_Clicked);
            // 
            // tab1stApp
            // 
            this.tab1stApp.Enabled = false;
            this.tab1stApp.Index = 1;
            this.tab1stApp.Location = new System.Drawing.Point(83, 100);
            this.tab1stApp.Name = "tab1stApp";
            this.tab1stApp.selectedIndex = 0;
            this.tab1stApp.Size = new System.Drawing.Size(78, 43);
            this.tab1stApp.TabCompleted = false;
            this.tab1stApp.TabHeight = 43;
            this.tab1stApp.TabIndex = 617;
            this.tab1stApp.TabIsCurrent = false;
            this.tab1stApp.TabStop = false;
            this.tab1stApp.TabText = "applicant details";
            this.tab1stApp.TabTextSize = 8.25F;
            this.tab1stApp.TabWidth = 78;
            this.tab1stApp.ToolTip = "";
            // 
            // tabIntermediary
            // 
            this.tabIntermediary.Index = 0;
            this.tabIntermediary.Location = new System.Drawing.Point(4, 100);
            this.tabIntermediary.Name = "tabIntermediary";
            this.tabIntermediary.selectedIndex = 0;
            this.tabIntermediary.Size = new System.Drawing.Size(78, 43);
            this.tabIntermediary.TabCompleted = false;
            this.tabIntermediary.TabHeight = 43;
            this.tabIntermediary.TabIndex = 616;
            this.tabIntermediary.TabIsCurrent = false;
            this.tabIntermediary.TabStop = false;
            this.tabIntermediary.TabText = "intermediary";
            this.tabIntermediary.TabTextSize = 8.25F;
            this.tabIntermediary.TabWidth = 78;
            this.tabIntermediary.ToolTip = "";
            this.tabIntermediary.Clicked += new System.EventHandler(this.tabIntermediary_Clicked);
            // 
            // lblFiller
            // 
            this.lblFiller.BackColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.lblFiller.Location = new System.Drawing.Point(399, 100);
            this.lblFiller.Name = "lblFiller";
            this.lblFiller.Size = new System.Drawing.Size(390, 43);
            this.lblFiller.TabIndex = 615;
            // 
            // tab2ndApp
            // 
            this.tab2ndApp.Enabled = false;
            this.tab2ndApp.Index = -1;
            this.tab2ndApp.Location = new System.Drawing.Point(83, 122);
            this.tab2ndApp.Name = "tab2ndApp";
            this.tab2ndApp.selectedIndex = 0;
            this.tab2ndApp.Size = new System.Drawing.Size(78, 21);
            this.tab2ndApp.TabCompleted = false;
            this.tab2ndApp.TabHeight = 21;
            this.tab2ndApp.TabIndex = 618;
            this.tab2ndApp.TabIsCurrent = false;
            this.tab2ndApp.TabStop = false;
            this.tab2ndApp.TabText = "2nd applicant";
            this.tab2ndApp.TabTextSize = 8.25F;
            this.tab2ndApp.TabWidth = 78;
            this.tab2ndApp.ToolTip = "";
            this.tab2ndApp.Visible = false;
            // 
            // supportTelephoneNumber1
            // 
            this.supportTelephoneNumber1.BackColor = System.Drawing.SystemColors.Window;
            this.supportTelephoneNumber1.CausesValidation = false;
            this.supportTelephoneNumber1.Enabled = false;
            this.supportTelephoneNumber1.Location = new System.Drawing.Point(300, 20);
            this.supportTelephoneNumber1.Name = "supportTelephoneNumber1";
            this.supportTelephoneNumber1.Size = new System.Drawing.Size(280, 32);
            this.supportTelephoneNumber1.TabIndex = 625;
            // 
            // tabSummary
            // 
            this.tabSummary.BackColor = System.Drawing.Color.White;
            this.tabSummary.Enabled = false;
            this.tabSummary.Index = 4;
            this.tabSummary.Location = new System.Drawing.Point(320, 100);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.selectedIndex = 0;
            this.tabSummary.Size = new System.Drawing.Size(78, 43);
            this.tabSummary.TabCompleted = false;
            this.tabSummary.TabHeight = 43;
            this.tabSummary.TabIndex = 622;
            this.tabSummary.TabIsCurrent = false;
            this.tabSummary.TabStop = false;
            this.tabSummary.TabText = "summary";
            this.tabSummary.TabTextSize = 8.25F;
            this.tabSummary.TabWidth = 78;
            this.tabSummary.ToolTip = "";
            this.tabSummary.Clicked += new System.EventHandler(this.tabSummary_Clicked);
            // 
            // btnHiddenButton
            // 
            this.btnHiddenButton.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnHiddenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHiddenButton.ForeColor = System.Drawing.Color.White;
            this.btnHiddenButton.Location = new System.Drawing.Point(10000, 10000);
            this.btnHiddenButton.Name = "btnHiddenButton";
            this.btnHiddenButton.Size = new System.Drawing.Size(107, 20);
            this.btnHiddenButton.TabIndex = 9999;
            this.btnHiddenButton.Tag = "This control exists so tabbing from the last WPF control on the form returns to the first winform control rather than changing to the next mdi child!";
            this.btnHiddenButton.Text = "";
            this.btnHiddenButton.UseVisualStyleBackColor = false;
            // 
            // AIPForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.supportTelephoneNumber1);
            this.Controls.Add(this.lblBuyToLetTitle);
            this.Controls.Add(this.lblAppNumData);
            this.Controls.Add(this.lblAppNumHeader);
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.picbxSquareLogo);
            this.Controls.Add(this.tabProperty1);
            this.Controls.Add(this.tabFinancialDetails);
            this.Controls.Add(this.tab1stApp);
            this.Controls.Add(this.tabIntermediary);
            this.Controls.Add(this.lblFiller);
            this.Controls.Add(this.tab2ndApp);
            this.Controls.Add(this.tabSummary);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnHiddenButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "AIPForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DorraBex Online DIP Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.AIPForm_Activated);
            this.Closed += new System.EventHandler(this.AIPForm_Closed);
            this.Shown += new System.EventHandler(this.AIPForm_Shown);
            this.tabIntIntro.ResumeLayout(false);
            this.tabGeneralInfo.ResumeLayout(false);
            this.tabGeneralInfo.PerformLayout();
            this.tabPersonalApp2.ResumeLayout(false);
            this.tabCountries.ResumeLayout(false);
            this.tabCurrentAddressApp2.ResumeLayout(false);
            this.tabPreviousAddressesApp2.ResumeLayout(false);
            this.tabPreviousAddressesApp2.PerformLayout();
            this.tabExistingMortgage.ResumeLayout(false);
            this.tabEmployment.ResumeLayout(false);
            this.tabIncome.ResumeLayout(false);
            this.tabSelfEmployment.ResumeLayout(false);
            this.tabEmployment2.ResumeLayout(false);
            this.tabEmployment3.ResumeLayout(false);
            this.tabIncome2.ResumeLayout(false);
            this.tabIncome3.ResumeLayout(false);
            this.tabSelfEmployment2.ResumeLayout(false);
            this.tabSelfEmployment3.ResumeLayout(false);
            this.tabPreviousEmployment.ResumeLayout(false);
            this.tabPreviousEmployment2.ResumeLayout(false);
            this.tabPreviousEmployment3.ResumeLayout(false);
            this.tabTaxDetails.ResumeLayout(false);
            this.tabRetirement.ResumeLayout(false);
            this.tabOutgoings.ResumeLayout(false);
            this.tabExistingBtl.ResumeLayout(false);
            this.tabExistingBtl.PerformLayout();
            this.tabFinancialHistory.ResumeLayout(false);
            this.tabFinancialHistory.PerformLayout();
            this.tabOtherProperties.ResumeLayout(false);
            this.tabLoanDetails.ResumeLayout(false);
            this.tabArrearsDetails.ResumeLayout(false);
            this.tabArrearsDetails.PerformLayout();
            this.tabJudgementsDetails.ResumeLayout(false);
            this.tabJudgementsDetails.PerformLayout();
            this.tabFutureChanges.ResumeLayout(false);
            this.tabMortgage.ResumeLayout(false);
            this.tabMortgage.PerformLayout();
            this.tabSourceOfDeposit.ResumeLayout(false);
            this.tabSourceOfDeposit.PerformLayout();
            this.tabStagedPayments.ResumeLayout(false);
            this.tabProperty.ResumeLayout(false);
            this.tabProperty.PerformLayout();
            this.tabRepaymentVehicles.ResumeLayout(false);
            this.tabIncentives.ResumeLayout(false);
            this.tabIncentives.PerformLayout();
            this.tabLetting.ResumeLayout(false);
            this.tabLetting.PerformLayout();
            this.tabBtlSummary.ResumeLayout(false);
            this.tabBtlSummary.PerformLayout();
            this.tabResidentialSummary.ResumeLayout(false);
            this.tabAffordability.ResumeLayout(false);
            this.tabAffordability.PerformLayout();
            this.tabTenureCharges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
