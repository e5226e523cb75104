namespace DorraBex.Offline.Forms.BTLFAF
{
	using System;
	
	public partial class BTLFAFForm : System.Windows.Forms.Form, DorraBex.Offline.Forms.Shared.INROForm, DorraBex.Offline.Forms.Shared.IDisplayCloseMessage, DorraBex.Offline.Forms.Shared.IFormSavable
	{
		

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTLFAFForm));
			this.tabIntIntro = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabIntIntroUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabIntIntroUserControl();
			this.tabPersonalApp2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabPersonalApp2UserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabPersonalApp2UserControl();
			this.tabDependants = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.occupiersElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.occupiersView = new DorraBex.Views.OccupiersView();
			this.tabCountries = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.countriesElementHost = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.btnHiddenButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.countriesView = new DorraBex.Views.CountriesView();
			this.tabCurrentAddress = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.currentAddress = new DorraBex.Forms.Controls.Applicant.CurrentAddress();
			this.tabCurrentAddressOptional = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.currentAddressOptional = new DorraBex.Forms.Controls.Applicant.CurrentAddressOptional();
			this.tabExistingMortgage = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.existingMortgageElementHost = new System.Windows.Forms.Integration.ElementHost();
			this.existingMortgageView = new DorraBex.Views.Applicant.ExistingMortgageView();
			this.tabLandlord = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabLandlordUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabLandlordUserControl();
			this.tabEmployment = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostEmployment = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.employmentView = new DorraBex.Views.ProductTransfer.EmploymentView();
			this.tabIncome = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostIncome = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.incomeView = new DorraBex.Views.Applicant.IncomeView();
			this.tabSelfEmployment = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostSelfEmployed = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.selfEmployedView = new DorraBex.Views.NewLoanSelfEmploymentView();
			this.tabContract = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostContract = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.contractView = new DorraBex.Views.ContractView();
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
			this.selfEmployedView2 = new DorraBex.Views.NewLoanSelfEmploymentView();
			this.tabSelfEmployment3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostSelfEmployed3 = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.selfEmployedView3 = new DorraBex.Views.NewLoanSelfEmploymentView();
			this.tabContract2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostContract2 = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.contractView2 = new DorraBex.Views.ContractView();
			this.tabContract3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostContract3 = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.contractView3 = new DorraBex.Views.ContractView();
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
			this.tabExistingBtl = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabExistingBtlUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabExistingBtlUserControl();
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
			this.tabFutureChanges = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.futureChanges = new DorraBex.Forms.Controls.Financial.FutureChanges();
			this.tabArrearsDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostArrearsDetails = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.judgementsView = new DorraBex.Views.JudgementsView();
			this.tabJudgementsDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostJudgementsDetails = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.tabDeclinedMortgage = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabDeclinedMortgageUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabDeclinedMortgageUserControl();
			this.tabMortgage = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabMortgageUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabMortgageUserControl();
			this.tabProductSelection = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabProductSelectionUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabProductSelectionUserControl();
			this.tabKFIFees = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabKFIFeesUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabKFIFeesUserControl();
			this.tabKFIOther = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.natureOfAdvice = new DorraBex.Forms.Controls.Summary.NatureOfAdvice();
			this.tabRepaymentVehicles = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostrepaymentVehicles = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.repaymentVehiclesView = new DorraBex.Views.RepaymentVehiclesView();
			this.tabSourcesOfFunding = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostSourcesOfFunding = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.sourcesOfFundingView = new DorraBex.Views.MortgageViews.SourcesOfFundingView();
			this.tabRemortgageDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabRemortgageDetailsUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabRemortgageDetailsUserControl();
			this.tabSourceOfDeposit = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabSourceOfDepositUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabSourceOfDepositUserControl();
			this.tabRepaymentSplit = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabRepaymentSplitUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabRepaymentSplitUserControl();
			this.tabProperty = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabPropertyUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabPropertyUserControl();
			this.tabPropertyDescription = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabPropertyDescriptionUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabPropertyDescriptionUserControl();
			this.tabTenureCharges = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.propertyTenureCharges = new DorraBex.Forms.Controls.Property.PropertyTenureCharges();
			this.tabFlatDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabFlatDetailsUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabFlatDetailsUserControl();
			this.tabLetting = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabLettingUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabLettingUserControl();
			this.tabValuation = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabValuationUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabValuationUserControl();
			this.tabSolicitor = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabSolicitorUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabSolicitorUserControl();
			this.tabFees = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabFeesUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabFeesUserControl();
			this.tabKFIPremiums = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabKFIPremiumsUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabKFIPremiumsUserControl();
			this.tabDirectDebitInstruction = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostDirectDebitInstruction = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.directDebitInstructionView = new DorraBex.Views.DirectDebitInstructionView();
			this.tabDirectDebitConfirmation = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostDirectDebitConfirmation = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.directDebitConfirmationView = new DorraBex.Views.DirectDebit.DirectDebitConfirmationView();
			this.tabDirectDebitGuarantee = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.elementHostDirectDebitGuarantee = new DorraBex.Views.CustomControls.BriterioElementHost();
			this.directDebitGuaranteeView = new DorraBex.Views.DirectDebit.DirectDebitGuaranteeView();
			this.tabDeclaration = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabDeclarationUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabDeclarationUserControl();
			this.tabSupportingInformation = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.supportingInformation1 = new DorraBex.Forms.Controls.Confirmation.SupportingInformation();
			this.tabSummary = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabSummaryUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabSummaryUserControl();
			this.tabHiddenFields = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabHiddenFieldsUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabHiddenFieldsUserControl();
			this.tabConfirmSave = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabConfirmSaveUserControl = new DorraBex.Forms.Controls.Forms.BtlFaf.TabConfirmSaveUserControl();
			this.btnNextStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this._briterioTabSharedControlsPage1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.tabControl = new DorraBex.Offline.TabControl.BriterioTabControl();
			this.tabOutgoings = new DorraBex.Offline.TabControl.BriterioTabPageControl();
			this.outgoings = new DorraBex.Forms.Controls.Financial.Outgoings();
			this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
			this.mainTabScrollBar = new DorraBex.Offline.TabControl.BriterioMainTabNavigator();
			this.btnPreviousStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.dfDOB = new DorraBex.Offline.Forms.Shared.DateFields();
            this.postcode1 = new DorraBex.Offline.Forms.Shared.Postcode();
            this.dfDateMoved = new DorraBex.Offline.Forms.Shared.DateFields();
            this.postcodePrev = new DorraBex.Offline.Forms.Shared.Postcode();
            this.dfDateMovedPrev = new DorraBex.Offline.Forms.Shared.DateFields();
            this.dfDOB2 = new DorraBex.Offline.Forms.Shared.DateFields();
            this.postcode2 = new DorraBex.Offline.Forms.Shared.Postcode();
            this.dfDateMoved2 = new DorraBex.Offline.Forms.Shared.DateFields();
            this.dfRepayDate = new DorraBex.Offline.Forms.Shared.DateFields();
            this.dfDateArrearsCleared = new DorraBex.Offline.Forms.Shared.DateFields();
            this.postcodeProp = new DorraBex.Offline.Forms.Shared.Postcode();
            this.pnlMainTabs = new System.Windows.Forms.Panel();
            this.tabConfirmation = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabIntermediary = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tab1stApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabDirectDebit = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabFinancialDetails = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabProperty1 = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tabPayment = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.tab2ndApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.lblFiller = new System.Windows.Forms.Label();
            this.lblBuyToLetTitle = new System.Windows.Forms.Label();
            this.lblAppNumData = new System.Windows.Forms.Label();
            this.lblAppNumHeader = new System.Windows.Forms.Label();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.picbxSquareLogo = new System.Windows.Forms.PictureBox();
            this.supportTelephoneNumber = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
            this.tabIntIntro.SuspendLayout();
            this.tabPersonalApp2.SuspendLayout();
            this.tabDependants.SuspendLayout();
            this.tabCountries.SuspendLayout();
            this.tabCurrentAddress.SuspendLayout();
            this.tabCurrentAddressOptional.SuspendLayout();
            this.tabExistingMortgage.SuspendLayout();
            this.tabLandlord.SuspendLayout();
            this.tabEmployment.SuspendLayout();
            this.tabIncome.SuspendLayout();
            this.tabSelfEmployment.SuspendLayout();
            this.tabContract.SuspendLayout();
            this.tabEmployment2.SuspendLayout();
            this.tabEmployment3.SuspendLayout();
            this.tabIncome2.SuspendLayout();
            this.tabIncome3.SuspendLayout();
            this.tabSelfEmployment2.SuspendLayout();
            this.tabSelfEmployment3.SuspendLayout();
            this.tabContract2.SuspendLayout();
            this.tabContract3.SuspendLayout();
            this.tabPreviousEmployment.SuspendLayout();
            this.tabPreviousEmployment2.SuspendLayout();
            this.tabPreviousEmployment3.SuspendLayout();
            this.tabTaxDetails.SuspendLayout();
            this.tabExistingBtl.SuspendLayout();
            this.tabFinancialHistory.SuspendLayout();
            this.tabOtherProperties.SuspendLayout();
            this.tabLoanDetails.SuspendLayout();
            this.tabFutureChanges.SuspendLayout();
            this.tabArrearsDetails.SuspendLayout();
            this.tabJudgementsDetails.SuspendLayout();
            this.tabDeclinedMortgage.SuspendLayout();
            this.tabMortgage.SuspendLayout();
            this.tabProductSelection.SuspendLayout();
            this.tabKFIFees.SuspendLayout();
            this.tabKFIOther.SuspendLayout();
            this.tabRepaymentVehicles.SuspendLayout();
            this.tabSourcesOfFunding.SuspendLayout();
            this.tabRemortgageDetails.SuspendLayout();
            this.tabSourceOfDeposit.SuspendLayout();
            this.tabRepaymentSplit.SuspendLayout();
            this.tabProperty.SuspendLayout();
            this.tabPropertyDescription.SuspendLayout();
            this.tabTenureCharges.SuspendLayout();
            this.tabFlatDetails.SuspendLayout();
            this.tabLetting.SuspendLayout();
            this.tabValuation.SuspendLayout();
            this.tabSolicitor.SuspendLayout();
            this.tabFees.SuspendLayout();
            this.tabKFIPremiums.SuspendLayout();
            this.tabDirectDebitInstruction.SuspendLayout();
            this.tabDirectDebitConfirmation.SuspendLayout();
            this.tabDirectDebitGuarantee.SuspendLayout();
            this.tabDeclaration.SuspendLayout();
            this.tabSupportingInformation.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.tabHiddenFields.SuspendLayout();
            this.tabConfirmSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this._briterioTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabOutgoings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
            this.pnlMainTabs.SuspendLayout();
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
            this.tabIntIntro.Text = "general info.";
            this.tabIntIntro.ToolTipText = "general information";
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
            // tabPersonalApp2
            // 
            this.tabPersonalApp2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPersonalApp2.Completed = false;
            this.tabPersonalApp2.IsSharedControlPage = false;
            this.tabPersonalApp2.Location = new System.Drawing.Point(4, 29);
            this.tabPersonalApp2.Name = "tabPersonalApp2";
            this.tabPersonalApp2.Selected = false;
            this.tabPersonalApp2.Size = new System.Drawing.Size(776, 346);
            this.tabPersonalApp2.TabIndex = 2;
            this.tabPersonalApp2.Text = "personal";
            this.tabPersonalApp2.Visible = false;
            this.tabPersonalApp2.Controls.Add(this.tabPersonalApp2UserControl);
            // 
            // tabPersonalApp2UserControl
            // 
            this.tabPersonalApp2UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPersonalApp2UserControl.IllustrationType = 1;
            this.tabPersonalApp2UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPersonalApp2UserControl.Name = "tabPersonalApp2UserControl";
            this.tabPersonalApp2UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPersonalApp2UserControl.SubTitle = "";
            this.tabPersonalApp2UserControl.TabIndex = 0;
            this.tabPersonalApp2UserControl.Title = "";
            // 
            // tabDependants
            // 
            this.tabDependants.BackColor = System.Drawing.SystemColors.Window;
            this.tabDependants.Completed = false;
            this.tabDependants.Controls.Add(this.occupiersElementHost);
            this.tabDependants.IsSharedControlPage = false;
            this.tabDependants.Location = new System.Drawing.Point(4, 29);
            this.tabDependants.Name = "tabDependants";
            this.tabDependants.Selected = false;
            this.tabDependants.Size = new System.Drawing.Size(776, 346);
            this.tabDependants.TabIndex = 3;
            this.tabDependants.Text = "occupiers";
            this.tabDependants.Visible = false;
            // 
            // occupiersElementHost
            // 
            this.occupiersElementHost.Location = new System.Drawing.Point(0, 0);
            this.occupiersElementHost.Name = "occupiersElementHost";
            this.occupiersElementHost.Size = new System.Drawing.Size(776, 346);
            this.occupiersElementHost.TabIndex = 0;
            this.occupiersElementHost.Text = "occupiersElementHost";
            this.occupiersElementHost.Child = this.occupiersView;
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
            // tabCurrentAddress
            // 
            this.tabCurrentAddress.BackColor = System.Drawing.SystemColors.Window;
            this.tabCurrentAddress.Completed = false;
            this.tabCurrentAddress.Controls.Add(this.currentAddress);
            this.tabCurrentAddress.IsSharedControlPage = false;
            this.tabCurrentAddress.Location = new System.Drawing.Point(4, 29);
            this.tabCurrentAddress.Name = "tabCurrentAddress";
            this.tabCurrentAddress.Selected = false;
            this.tabCurrentAddress.Size = new System.Drawing.Size(776, 346);
            this.tabCurrentAddress.TabIndex = 4;
            this.tabCurrentAddress.Text = "current address";
            this.tabCurrentAddress.ToolTipText = "current address";
            this.tabCurrentAddress.Visible = false;
            // 
            // currentAddress
            // 
            this.currentAddress.BackColor = System.Drawing.SystemColors.Window;
            this.currentAddress.IllustrationType = 1;
            this.currentAddress.Location = new System.Drawing.Point(0, 0);
            this.currentAddress.Name = "currentAddress";
            this.currentAddress.Size = new System.Drawing.Size(775, 335);
            this.currentAddress.SubTitle = "";
            this.currentAddress.TabIndex = 0;
            this.currentAddress.Title = "1ST APPLICANT - CURRENT ADDRESS";
            // 
            // tabCurrentAddressOptional
            // 
            this.tabCurrentAddressOptional.BackColor = System.Drawing.SystemColors.Window;
            this.tabCurrentAddressOptional.Completed = false;
            this.tabCurrentAddressOptional.Controls.Add(this.currentAddressOptional);
            this.tabCurrentAddressOptional.IsSharedControlPage = false;
            this.tabCurrentAddressOptional.Location = new System.Drawing.Point(4, 29);
            this.tabCurrentAddressOptional.Name = "tabCurrentAddressOptional";
            this.tabCurrentAddressOptional.Selected = false;
            this.tabCurrentAddressOptional.Size = new System.Drawing.Size(776, 346);
            this.tabCurrentAddressOptional.TabIndex = 5;
            this.tabCurrentAddressOptional.Text = "current address";
            this.tabCurrentAddressOptional.ToolTipText = "current address";
            this.tabCurrentAddressOptional.Visible = false;
            // 
            // currentAddressOptional
            // 
            this.currentAddressOptional.BackColor = System.Drawing.Color.Transparent;
            this.currentAddressOptional.IllustrationType = 1;
            this.currentAddressOptional.Location = new System.Drawing.Point(0, 0);
            this.currentAddressOptional.Name = "currentAddressOptional";
            this.currentAddressOptional.Size = new System.Drawing.Size(775, 493);
            this.currentAddressOptional.SubTitle = "Please use Address Search by entering House/Flat name or Number and the Postcode " +
                "then click \'Address Search\'";
            this.currentAddressOptional.TabIndex = 0;
            this.currentAddressOptional.Title = "2ND APPLICANT - CURRENT ADDRESS";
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
            this.tabExistingMortgage.ToolTipText = "existing mortgage details confirmation";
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
            // tabLandlord
            // 
            this.tabLandlord.BackColor = System.Drawing.SystemColors.Window;
            this.tabLandlord.Completed = false;
            this.tabLandlord.IsSharedControlPage = false;
            this.tabLandlord.Location = new System.Drawing.Point(4, 29);
            this.tabLandlord.Name = "tabLandlord";
            this.tabLandlord.Selected = false;
            this.tabLandlord.Size = new System.Drawing.Size(776, 346);
            this.tabLandlord.TabIndex = 8;
            this.tabLandlord.Text = "landlord";
            this.tabLandlord.Visible = false;
            this.tabLandlord.Controls.Add(this.tabLandlordUserControl);
            // 
            // tabLandlordUserControl
            // 
            this.tabLandlordUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabLandlordUserControl.IllustrationType = 1;
            this.tabLandlordUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabLandlordUserControl.Name = "tabLandlordUserControl";
            this.tabLandlordUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabLandlordUserControl.SubTitle = "";
            this.tabLandlordUserControl.TabIndex = 0;
            this.tabLandlordUserControl.Title = "";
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
            // tabContract
            // 
            this.tabContract.BackColor = System.Drawing.SystemColors.Window;
            this.tabContract.Completed = false;
            this.tabContract.Controls.Add(this.elementHostContract);
            this.tabContract.IsSharedControlPage = false;
            this.tabContract.Location = new System.Drawing.Point(4, 29);
            this.tabContract.Name = "tabContract";
            this.tabContract.Selected = false;
            this.tabContract.Size = new System.Drawing.Size(776, 346);
            this.tabContract.TabIndex = 11;
            this.tabContract.Text = "contract";
            this.tabContract.Visible = false;
            // 
            // elementHostContract
            // 
            this.elementHostContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostContract.Location = new System.Drawing.Point(0, 0);
            this.elementHostContract.Name = "elementHostContract";
            this.elementHostContract.Size = new System.Drawing.Size(776, 346);
            this.elementHostContract.TabIndex = 1013;
            this.elementHostContract.Child = this.contractView;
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
            // tabContract2
            // 
            this.tabContract2.BackColor = System.Drawing.SystemColors.Window;
            this.tabContract2.Completed = false;
            this.tabContract2.Controls.Add(this.elementHostContract2);
            this.tabContract2.IsSharedControlPage = false;
            this.tabContract2.Location = new System.Drawing.Point(4, 29);
            this.tabContract2.Name = "tabContract2";
            this.tabContract2.Selected = false;
            this.tabContract2.Size = new System.Drawing.Size(776, 346);
            this.tabContract2.TabIndex = 11;
            this.tabContract2.Text = "contract 2";
            this.tabContract2.Visible = false;
            // 
            // elementHostContract2
            // 
            this.elementHostContract2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostContract2.Location = new System.Drawing.Point(0, 0);
            this.elementHostContract2.Name = "elementHostContract2";
            this.elementHostContract2.Size = new System.Drawing.Size(776, 346);
            this.elementHostContract2.TabIndex = 1013;
            this.elementHostContract2.Child = this.contractView2;
            // 
            // tabContract3
            // 
            this.tabContract3.BackColor = System.Drawing.SystemColors.Window;
            this.tabContract3.Completed = false;
            this.tabContract3.Controls.Add(this.elementHostContract3);
            this.tabContract3.IsSharedControlPage = false;
            this.tabContract3.Location = new System.Drawing.Point(4, 29);
            this.tabContract3.Name = "tabContract3";
            this.tabContract3.Selected = false;
            this.tabContract3.Size = new System.Drawing.Size(776, 346);
            this.tabContract3.TabIndex = 11;
            this.tabContract3.Text = "contract 3";
            this.tabContract3.Visible = false;
            // 
            // elementHostContract3
            // 
            this.elementHostContract3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostContract3.Location = new System.Drawing.Point(0, 0);
            this.elementHostContract3.Name = "elementHostContract3";
            this.elementHostContract3.Size = new System.Drawing.Size(776, 346);
            this.elementHostContract3.TabIndex = 1013;
            this.elementHostContract3.Child = this.contractView3;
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
            // tabExistingBtl
            // 
            this.tabExistingBtl.BackColor = System.Drawing.SystemColors.Window;
            this.tabExistingBtl.Completed = false;
            this.tabExistingBtl.IsSharedControlPage = false;
            this.tabExistingBtl.Location = new System.Drawing.Point(4, 29);
            this.tabExistingBtl.Name = "tabExistingBtl";
            this.tabExistingBtl.Selected = false;
            this.tabExistingBtl.Size = new System.Drawing.Size(776, 346);
            this.tabExistingBtl.TabIndex = 17;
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
            this.tabOtherProperties.TabIndex = 18;
            this.tabOtherProperties.Text = "other property details";
            this.tabOtherProperties.Visible = false;
            // 
            // elementHostOtherProperties
            // 
            this.elementHostOtherProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostOtherProperties.Location = new System.Drawing.Point(0, 0);
            this.elementHostOtherProperties.Name = "elementHostOtherProperties";
            this.elementHostOtherProperties.Size = new System.Drawing.Size(776, 346);
            this.elementHostOtherProperties.TabIndex = 1022;
            this.elementHostOtherProperties.Text = "elementHost1";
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
            this.tabLoanDetails.TabIndex = 18;
            this.tabLoanDetails.Text = "existing loans";
            this.tabLoanDetails.Visible = false;
            // 
            // elementHostLoans
            // 
            this.elementHostLoans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostLoans.Location = new System.Drawing.Point(0, 0);
            this.elementHostLoans.Name = "elementHostLoans";
            this.elementHostLoans.Size = new System.Drawing.Size(776, 346);
            this.elementHostLoans.TabIndex = 1022;
            this.elementHostLoans.Text = "elementHost1";
            this.elementHostLoans.Child = this.loansView;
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
            this.tabFutureChanges.TabIndex = 19;
            this.tabFutureChanges.Text = "future costs";
            this.tabFutureChanges.Visible = false;
            // 
            // futureChanges
            // 
            this.futureChanges.BackColor = System.Drawing.SystemColors.Window;
            this.futureChanges.IllustrationType = 1;
            this.futureChanges.Location = new System.Drawing.Point(14, 6);
            this.futureChanges.Name = "futureChanges";
            this.futureChanges.Size = new System.Drawing.Size(775, 300);
            this.futureChanges.SubTitle = "Please ensure all information provided is accurate as it could cause delay to yo" +
                "ur application";
            this.futureChanges.TabIndex = 1022;
            this.futureChanges.Title = "FINANCIAL DETAILS - FUTURE COSTS";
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
            this.tabArrearsDetails.TabIndex = 20;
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
            this.elementHostArrearsDetails.Text = "elementHostArrearsDetails";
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
            // tabDeclinedMortgage
            // 
            this.tabDeclinedMortgage.BackColor = System.Drawing.SystemColors.Window;
            this.tabDeclinedMortgage.Completed = false;
            this.tabDeclinedMortgage.IsSharedControlPage = false;
            this.tabDeclinedMortgage.Location = new System.Drawing.Point(4, 29);
            this.tabDeclinedMortgage.Name = "tabDeclinedMortgage";
            this.tabDeclinedMortgage.Selected = false;
            this.tabDeclinedMortgage.Size = new System.Drawing.Size(776, 346);
            this.tabDeclinedMortgage.TabIndex = 23;
            this.tabDeclinedMortgage.Text = "declined";
            this.tabDeclinedMortgage.Visible = false;
            this.tabDeclinedMortgage.Controls.Add(this.tabDeclinedMortgageUserControl);
            // 
            // tabDeclinedMortgageUserControl
            // 
            this.tabDeclinedMortgageUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabDeclinedMortgageUserControl.IllustrationType = 1;
            this.tabDeclinedMortgageUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabDeclinedMortgageUserControl.Name = "tabDeclinedMortgageUserControl";
            this.tabDeclinedMortgageUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabDeclinedMortgageUserControl.SubTitle = "";
            this.tabDeclinedMortgageUserControl.TabIndex = 0;
            this.tabDeclinedMortgageUserControl.Title = "";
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
            this.tabMortgage.TabIndex = 24;
            this.tabMortgage.Text = "mortgage";
            this.tabMortgage.ToolTipText = "mortgage required";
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
            this.tabMortgageUserControl.TabIndex = 0;
            this.tabMortgageUserControl.Title = "";
            // 
            // tabProductSelection
            // 
            this.tabProductSelection.BackColor = System.Drawing.SystemColors.Window;
            this.tabProductSelection.Completed = false;
            this.tabProductSelection.IsSharedControlPage = false;
            this.tabProductSelection.Location = new System.Drawing.Point(4, 29);
            this.tabProductSelection.Name = "tabProductSelection";
            this.tabProductSelection.Selected = false;
            this.tabProductSelection.Size = new System.Drawing.Size(776, 346);
            this.tabProductSelection.TabIndex = 25;
            this.tabProductSelection.Text = "product";
            this.tabProductSelection.Visible = false;
            this.tabProductSelection.Controls.Add(this.tabProductSelectionUserControl);
            // 
            // tabProductSelectionUserControl
            // 
            this.tabProductSelectionUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabProductSelectionUserControl.IllustrationType = 1;
            this.tabProductSelectionUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabProductSelectionUserControl.Name = "tabProductSelectionUserControl";
            this.tabProductSelectionUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabProductSelectionUserControl.SubTitle = "";
            this.tabProductSelectionUserControl.TabIndex = 0;
            this.tabProductSelectionUserControl.Title = "";
            // 
            // tabKFIFees
            // 
            this.tabKFIFees.BackColor = System.Drawing.SystemColors.Window;
            this.tabKFIFees.Completed = false;
            this.tabKFIFees.IsSharedControlPage = false;
            this.tabKFIFees.Location = new System.Drawing.Point(4, 29);
            this.tabKFIFees.Name = "tabKFIFees";
            this.tabKFIFees.Selected = false;
            this.tabKFIFees.Size = new System.Drawing.Size(776, 346);
            this.tabKFIFees.TabIndex = 26;
            this.tabKFIFees.Text = "fees";
            this.tabKFIFees.Visible = false;
            this.tabKFIFees.Controls.Add(this.tabKFIFeesUserControl);
            // 
            // tabKFIFeesUserControl
            // 
            this.tabKFIFeesUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabKFIFeesUserControl.IllustrationType = 1;
            this.tabKFIFeesUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabKFIFeesUserControl.Name = "tabKFIFeesUserControl";
            this.tabKFIFeesUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabKFIFeesUserControl.SubTitle = "";
            this.tabKFIFeesUserControl.TabIndex = 0;
            this.tabKFIFeesUserControl.Title = "";
            // 
            // tabKFIOther
            // 
            this.tabKFIOther.BackColor = System.Drawing.SystemColors.Window;
            this.tabKFIOther.Completed = false;
            this.tabKFIOther.Controls.Add(this.natureOfAdvice);
            this.tabKFIOther.IsSharedControlPage = false;
            this.tabKFIOther.Location = new System.Drawing.Point(4, 29);
            this.tabKFIOther.Name = "tabKFIOther";
            this.tabKFIOther.Selected = false;
            this.tabKFIOther.Size = new System.Drawing.Size(776, 346);
            this.tabKFIOther.TabIndex = 27;
            this.tabKFIOther.Text = "advice";
            this.tabKFIOther.Visible = false;
            // 
            // natureOfAdvice
            // 
            this.natureOfAdvice.BackColor = System.Drawing.SystemColors.Window;
            this.natureOfAdvice.IllustrationType = 1;
            this.natureOfAdvice.Location = new System.Drawing.Point(14, 6);
            this.natureOfAdvice.Name = "natureOfAdvice";
            this.natureOfAdvice.Size = new System.Drawing.Size(775, 335);
            this.natureOfAdvice.SubTitle = "";
            this.natureOfAdvice.TabIndex = 1022;
            this.natureOfAdvice.Title = "NATURE OF ADVICE";
            // 
            // tabRepaymentVehicles
            // 
            this.tabRepaymentVehicles.BackColor = System.Drawing.SystemColors.Window;
            this.tabRepaymentVehicles.Completed = false;
            this.tabRepaymentVehicles.Controls.Add(this.elementHostrepaymentVehicles);
            this.tabRepaymentVehicles.IsSharedControlPage = false;
            this.tabRepaymentVehicles.Location = new System.Drawing.Point(4, 29);
            this.tabRepaymentVehicles.Name = "tabRepaymentVehicles";
            this.tabRepaymentVehicles.Selected = false;
            this.tabRepaymentVehicles.Size = new System.Drawing.Size(776, 346);
            this.tabRepaymentVehicles.TabIndex = 28;
            this.tabRepaymentVehicles.Text = "repayment strategies";
            this.tabRepaymentVehicles.Visible = false;
            // 
            // elementHostrepaymentVehicles
            // 
            this.elementHostrepaymentVehicles.Location = new System.Drawing.Point(0, 0);
            this.elementHostrepaymentVehicles.Name = "elementHostrepaymentVehicles";
            this.elementHostrepaymentVehicles.Size = new System.Drawing.Size(776, 346);
            this.elementHostrepaymentVehicles.TabIndex = 1022;
            this.elementHostrepaymentVehicles.Text = "elementHost1";
            this.elementHostrepaymentVehicles.Child = this.repaymentVehiclesView;
            // 
            // tabSourcesOfFunding
            // 
            this.tabSourcesOfFunding.BackColor = System.Drawing.SystemColors.Window;
            this.tabSourcesOfFunding.Completed = false;
            this.tabSourcesOfFunding.Controls.Add(this.elementHostSourcesOfFunding);
            this.tabSourcesOfFunding.IsSharedControlPage = false;
            this.tabSourcesOfFunding.Location = new System.Drawing.Point(4, 29);
            this.tabSourcesOfFunding.Name = "tabSourcesOfFunding";
            this.tabSourcesOfFunding.Selected = false;
            this.tabSourcesOfFunding.Size = new System.Drawing.Size(776, 346);
            this.tabSourcesOfFunding.TabIndex = 28;
            this.tabSourcesOfFunding.Text = "funding";
            this.tabSourcesOfFunding.Visible = false;
            // 
            // elementHostSourcesOfFunding
            // 
            this.elementHostSourcesOfFunding.Location = new System.Drawing.Point(0, 0);
            this.elementHostSourcesOfFunding.Name = "elementHostSourcesOfFunding";
            this.elementHostSourcesOfFunding.Size = new System.Drawing.Size(776, 346);
            this.elementHostSourcesOfFunding.TabIndex = 1022;
            this.elementHostSourcesOfFunding.Text = "elementHost1";
            this.elementHostSourcesOfFunding.Child = this.sourcesOfFundingView;
            // 
            // tabRemortgageDetails
            // 
            this.tabRemortgageDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabRemortgageDetails.Completed = false;
            this.tabRemortgageDetails.IsSharedControlPage = false;
            this.tabRemortgageDetails.Location = new System.Drawing.Point(4, 29);
            this.tabRemortgageDetails.Name = "tabRemortgageDetails";
            this.tabRemortgageDetails.Selected = false;
            this.tabRemortgageDetails.Size = new System.Drawing.Size(776, 346);
            this.tabRemortgageDetails.TabIndex = 29;
            this.tabRemortgageDetails.Text = "remortgage";
            this.tabRemortgageDetails.Visible = false;
            this.tabRemortgageDetails.Controls.Add(this.tabRemortgageDetailsUserControl);
            // 
            // tabRemortgageDetailsUserControl
            // 
            this.tabRemortgageDetailsUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabRemortgageDetailsUserControl.IllustrationType = 1;
            this.tabRemortgageDetailsUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabRemortgageDetailsUserControl.Name = "tabRemortgageDetailsUserControl";
            this.tabRemortgageDetailsUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabRemortgageDetailsUserControl.SubTitle = "";
            this.tabRemortgageDetailsUserControl.TabIndex = 0;
            this.tabRemortgageDetailsUserControl.Title = "";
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
            this.tabSourceOfDeposit.TabIndex = 30;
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
            // tabRepaymentSplit
            // 
            this.tabRepaymentSplit.BackColor = System.Drawing.SystemColors.Window;
            this.tabRepaymentSplit.Completed = false;
            this.tabRepaymentSplit.IsSharedControlPage = false;
            this.tabRepaymentSplit.Location = new System.Drawing.Point(4, 29);
            this.tabRepaymentSplit.Name = "tabRepaymentSplit";
            this.tabRepaymentSplit.Selected = false;
            this.tabRepaymentSplit.Size = new System.Drawing.Size(776, 346);
            this.tabRepaymentSplit.TabIndex = 31;
            this.tabRepaymentSplit.Text = "repayment";
            this.tabRepaymentSplit.ToolTipText = "repayment split";
            this.tabRepaymentSplit.Visible = false;
            this.tabRepaymentSplit.Controls.Add(this.tabRepaymentSplitUserControl);
            // 
            // tabRepaymentSplitUserControl
            // 
            this.tabRepaymentSplitUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabRepaymentSplitUserControl.IllustrationType = 1;
            this.tabRepaymentSplitUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabRepaymentSplitUserControl.Name = "tabRepaymentSplitUserControl";
            this.tabRepaymentSplitUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabRepaymentSplitUserControl.SubTitle = "";
            this.tabRepaymentSplitUserControl.TabIndex = 0;
            this.tabRepaymentSplitUserControl.Title = "";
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
            this.tabProperty.TabIndex = 32;
            this.tabProperty.Text = "property";
            this.tabProperty.ToolTipText = "property to be mortgaged";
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
            // tabPropertyDescription
            // 
            this.tabPropertyDescription.BackColor = System.Drawing.SystemColors.Window;
            this.tabPropertyDescription.Completed = false;
            this.tabPropertyDescription.IsSharedControlPage = false;
            this.tabPropertyDescription.Location = new System.Drawing.Point(4, 29);
            this.tabPropertyDescription.Name = "tabPropertyDescription";
            this.tabPropertyDescription.Selected = false;
            this.tabPropertyDescription.Size = new System.Drawing.Size(776, 346);
            this.tabPropertyDescription.TabIndex = 33;
            this.tabPropertyDescription.Text = "property II";
            this.tabPropertyDescription.ToolTipText = "property description";
            this.tabPropertyDescription.Visible = false;
            this.tabPropertyDescription.Controls.Add(this.tabPropertyDescriptionUserControl);
            // 
            // tabPropertyDescriptionUserControl
            // 
            this.tabPropertyDescriptionUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPropertyDescriptionUserControl.IllustrationType = 1;
            this.tabPropertyDescriptionUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPropertyDescriptionUserControl.Name = "tabPropertyDescriptionUserControl";
            this.tabPropertyDescriptionUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPropertyDescriptionUserControl.SubTitle = "";
            this.tabPropertyDescriptionUserControl.TabIndex = 0;
            this.tabPropertyDescriptionUserControl.Title = "";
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
            this.tabTenureCharges.TabIndex = 34;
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
            this.propertyTenureCharges.SubTitle = "Please ensure all information provided is accurate as it could cause delay to yo" +
                "ur application";
            this.propertyTenureCharges.TabIndex = 1022;
            this.propertyTenureCharges.Title = "PROPERTY TENURE CHARGES";
            // 
            // tabFlatDetails
            // 
            this.tabFlatDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabFlatDetails.Completed = false;
            this.tabFlatDetails.IsSharedControlPage = false;
            this.tabFlatDetails.Location = new System.Drawing.Point(4, 29);
            this.tabFlatDetails.Name = "tabFlatDetails";
            this.tabFlatDetails.Selected = false;
            this.tabFlatDetails.Size = new System.Drawing.Size(776, 346);
            this.tabFlatDetails.TabIndex = 35;
            this.tabFlatDetails.Text = "flat details";
            this.tabFlatDetails.ToolTipText = "flat / maisonette details";
            this.tabFlatDetails.Visible = false;
            this.tabFlatDetails.Controls.Add(this.tabFlatDetailsUserControl);
            // 
            // tabFlatDetailsUserControl
            // 
            this.tabFlatDetailsUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabFlatDetailsUserControl.IllustrationType = 1;
            this.tabFlatDetailsUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabFlatDetailsUserControl.Name = "tabFlatDetailsUserControl";
            this.tabFlatDetailsUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabFlatDetailsUserControl.SubTitle = "";
            this.tabFlatDetailsUserControl.TabIndex = 0;
            this.tabFlatDetailsUserControl.Title = "";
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
            this.tabLetting.TabIndex = 36;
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
            // tabValuation
            // 
            this.tabValuation.BackColor = System.Drawing.SystemColors.Window;
            this.tabValuation.Completed = false;
            this.tabValuation.IsSharedControlPage = false;
            this.tabValuation.Location = new System.Drawing.Point(4, 29);
            this.tabValuation.Name = "tabValuation";
            this.tabValuation.Selected = false;
            this.tabValuation.Size = new System.Drawing.Size(776, 346);
            this.tabValuation.TabIndex = 37;
            this.tabValuation.Text = "valuation";
            this.tabValuation.ToolTipText = "valuation of property";
            this.tabValuation.Visible = false;
            this.tabValuation.Controls.Add(this.tabValuationUserControl);
            // 
            // tabValuationUserControl
            // 
            this.tabValuationUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabValuationUserControl.IllustrationType = 1;
            this.tabValuationUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabValuationUserControl.Name = "tabValuationUserControl";
            this.tabValuationUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabValuationUserControl.SubTitle = "";
            this.tabValuationUserControl.TabIndex = 0;
            this.tabValuationUserControl.Title = "";
            // 
            // tabSolicitor
            // 
            this.tabSolicitor.BackColor = System.Drawing.SystemColors.Window;
            this.tabSolicitor.Completed = false;
            this.tabSolicitor.IsSharedControlPage = false;
            this.tabSolicitor.Location = new System.Drawing.Point(4, 29);
            this.tabSolicitor.Name = "tabSolicitor";
            this.tabSolicitor.Selected = false;
            this.tabSolicitor.Size = new System.Drawing.Size(776, 346);
            this.tabSolicitor.TabIndex = 38;
            this.tabSolicitor.Text = "solicitor";
            this.tabSolicitor.Visible = false;
            this.tabSolicitor.Controls.Add(this.tabSolicitorUserControl);
            // 
            // tabSolicitorUserControl
            // 
            this.tabSolicitorUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabSolicitorUserControl.IllustrationType = 1;
            this.tabSolicitorUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabSolicitorUserControl.Name = "tabSolicitorUserControl";
            this.tabSolicitorUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabSolicitorUserControl.SubTitle = "";
            this.tabSolicitorUserControl.TabIndex = 0;
            this.tabSolicitorUserControl.Title = "";
            // 
            // tabFees
            // 
            this.tabFees.BackColor = System.Drawing.SystemColors.Window;
            this.tabFees.Completed = false;
            this.tabFees.IsSharedControlPage = false;
            this.tabFees.Location = new System.Drawing.Point(4, 29);
            this.tabFees.Name = "tabFees";
            this.tabFees.Selected = false;
            this.tabFees.Size = new System.Drawing.Size(776, 346);
            this.tabFees.TabIndex = 39;
            this.tabFees.Text = "fees";
            this.tabFees.Visible = false;
            this.tabFees.Controls.Add(this.tabFeesUserControl);
            // 
            // tabFeesUserControl
            // 
            this.tabFeesUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabFeesUserControl.IllustrationType = 1;
            this.tabFeesUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabFeesUserControl.Name = "tabFeesUserControl";
            this.tabFeesUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabFeesUserControl.SubTitle = "";
            this.tabFeesUserControl.TabIndex = 0;
            this.tabFeesUserControl.Title = "";
            // 
            // tabKFIPremiums
            // 
            this.tabKFIPremiums.BackColor = System.Drawing.SystemColors.Window;
            this.tabKFIPremiums.Completed = false;
            this.tabKFIPremiums.IsSharedControlPage = false;
            this.tabKFIPremiums.Location = new System.Drawing.Point(4, 29);
            this.tabKFIPremiums.Name = "tabKFIPremiums";
            this.tabKFIPremiums.Selected = false;
            this.tabKFIPremiums.Size = new System.Drawing.Size(776, 346);
            this.tabKFIPremiums.TabIndex = 40;
            this.tabKFIPremiums.Text = "premiums";
            this.tabKFIPremiums.Visible = false;
            this.tabKFIPremiums.Controls.Add(this.tabKFIPremiumsUserControl);
            // 
            // tabKFIPremiumsUserControl
            // 
            this.tabKFIPremiumsUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabKFIPremiumsUserControl.IllustrationType = 1;
            this.tabKFIPremiumsUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabKFIPremiumsUserControl.Name = "tabKFIPremiumsUserControl";
            this.tabKFIPremiumsUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabKFIPremiumsUserControl.SubTitle = "";
            this.tabKFIPremiumsUserControl.TabIndex = 0;
            this.tabKFIPremiumsUserControl.Title = "";
            // 
            // tabDirectDebitInstruction
            // 
            this.tabDirectDebitInstruction.BackColor = System.Drawing.SystemColors.Window;
            this.tabDirectDebitInstruction.Completed = false;
            this.tabDirectDebitInstruction.Controls.Add(this.elementHostDirectDebitInstruction);
            this.tabDirectDebitInstruction.IsSharedControlPage = false;
            this.tabDirectDebitInstruction.Location = new System.Drawing.Point(4, 29);
            this.tabDirectDebitInstruction.Name = "tabDirectDebitInstruction";
            this.tabDirectDebitInstruction.Selected = false;
            this.tabDirectDebitInstruction.Size = new System.Drawing.Size(776, 346);
            this.tabDirectDebitInstruction.TabIndex = 47;
            this.tabDirectDebitInstruction.Text = "instruction";
            this.tabDirectDebitInstruction.ToolTipText = "Direct Debit Instruction";
            // 
            // elementHostDirectDebitInstruction
            // 
            this.elementHostDirectDebitInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostDirectDebitInstruction.Location = new System.Drawing.Point(0, 0);
            this.elementHostDirectDebitInstruction.Name = "elementHostDirectDebitInstruction";
            this.elementHostDirectDebitInstruction.Size = new System.Drawing.Size(776, 346);
            this.elementHostDirectDebitInstruction.TabIndex = 0;
            this.elementHostDirectDebitInstruction.Text = "elementHostDirectDebitInstruction";
            this.elementHostDirectDebitInstruction.Child = this.directDebitInstructionView;
            // 
            // tabDirectDebitConfirmation
            // 
            this.tabDirectDebitConfirmation.BackColor = System.Drawing.SystemColors.Window;
            this.tabDirectDebitConfirmation.Completed = false;
            this.tabDirectDebitConfirmation.Controls.Add(this.elementHostDirectDebitConfirmation);
            this.tabDirectDebitConfirmation.IsSharedControlPage = false;
            this.tabDirectDebitConfirmation.Location = new System.Drawing.Point(4, 29);
            this.tabDirectDebitConfirmation.Name = "tabDirectDebitConfirmation";
            this.tabDirectDebitConfirmation.Selected = false;
            this.tabDirectDebitConfirmation.Size = new System.Drawing.Size(776, 346);
            this.tabDirectDebitConfirmation.TabIndex = 48;
            this.tabDirectDebitConfirmation.Text = "confirmation";
            this.tabDirectDebitConfirmation.ToolTipText = "Direct Debit Confirmation";
            this.tabDirectDebitConfirmation.Visible = false;
            // 
            // elementHostDirectDebitConfirmation
            // 
            this.elementHostDirectDebitConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostDirectDebitConfirmation.Location = new System.Drawing.Point(0, 0);
            this.elementHostDirectDebitConfirmation.Name = "elementHostDirectDebitConfirmation";
            this.elementHostDirectDebitConfirmation.Size = new System.Drawing.Size(776, 346);
            this.elementHostDirectDebitConfirmation.TabIndex = 0;
            this.elementHostDirectDebitConfirmation.Text = "elementHostDirectDebitConfirmation";
            this.elementHostDirectDebitConfirmation.Child = this.directDebitConfirmationView;
            // 
            // tabDirectDebitGuarantee
            // 
            this.tabDirectDebitGuarantee.BackColor = System.Drawing.SystemColors.Window;
            this.tabDirectDebitGuarantee.Completed = false;
            this.tabDirectDebitGuarantee.Controls.Add(this.elementHostDirectDebitGuarantee);
            this.tabDirectDebitGuarantee.IsSharedControlPage = false;
            this.tabDirectDebitGuarantee.Location = new System.Drawing.Point(4, 29);
            this.tabDirectDebitGuarantee.Name = "tabDirectDebitGuarantee";
            this.tabDirectDebitGuarantee.Selected = false;
            this.tabDirectDebitGuarantee.Size = new System.Drawing.Size(776, 346);
            this.tabDirectDebitGuarantee.TabIndex = 49;
            this.tabDirectDebitGuarantee.Text = "guarantee";
            this.tabDirectDebitGuarantee.ToolTipText = "Direct Debit Guarantee";
            this.tabDirectDebitGuarantee.Visible = false;
            // 
            // elementHostDirectDebitGuarantee
            // 
            this.elementHostDirectDebitGuarantee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostDirectDebitGuarantee.Location = new System.Drawing.Point(0, 0);
            this.elementHostDirectDebitGuarantee.Name = "elementHostDirectDebitGuarantee";
            this.elementHostDirectDebitGuarantee.Size = new System.Drawing.Size(776, 346);
            this.elementHostDirectDebitGuarantee.TabIndex = 0;
            this.elementHostDirectDebitGuarantee.Text = "elementHostDirectDebitGuarantee";
            this.elementHostDirectDebitGuarantee.Child = this.directDebitGuaranteeView;
            // 
            // tabDeclaration
            // 
            this.tabDeclaration.BackColor = System.Drawing.SystemColors.Window;
            this.tabDeclaration.Completed = false;
            this.tabDeclaration.IsSharedControlPage = false;
            this.tabDeclaration.Location = new System.Drawing.Point(4, 29);
            this.tabDeclaration.Name = "tabDeclaration";
            this.tabDeclaration.Selected = false;
            this.tabDeclaration.Size = new System.Drawing.Size(776, 346);
            this.tabDeclaration.TabIndex = 44;
            this.tabDeclaration.Text = "declaration";
            this.tabDeclaration.Visible = false;
            this.tabDeclaration.Controls.Add(this.tabDeclarationUserControl);
            // 
            // tabDeclarationUserControl
            // 
            this.tabDeclarationUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabDeclarationUserControl.IllustrationType = 1;
            this.tabDeclarationUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabDeclarationUserControl.Name = "tabDeclarationUserControl";
            this.tabDeclarationUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabDeclarationUserControl.SubTitle = "";
            this.tabDeclarationUserControl.TabIndex = 0;
            this.tabDeclarationUserControl.Title = "";
            // 
            // tabSupportingInformation
            // 
            this.tabSupportingInformation.BackColor = System.Drawing.SystemColors.Window;
            this.tabSupportingInformation.Completed = false;
            this.tabSupportingInformation.Controls.Add(this.supportingInformation1);
            this.tabSupportingInformation.IsSharedControlPage = false;
            this.tabSupportingInformation.Location = new System.Drawing.Point(4, 29);
            this.tabSupportingInformation.Name = "tabSupportingInformation";
            this.tabSupportingInformation.Selected = false;
            this.tabSupportingInformation.Size = new System.Drawing.Size(776, 346);
            this.tabSupportingInformation.TabIndex = 45;
            this.tabSupportingInformation.Text = "supporting information";
            this.tabSupportingInformation.ToolTipText = "supporting information";
            this.tabSupportingInformation.Visible = false;
            // 
            // supportingInformation1
            // 
            this.supportingInformation1.BackColor = System.Drawing.SystemColors.Window;
            this.supportingInformation1.IllustrationType = 1;
            this.supportingInformation1.Location = new System.Drawing.Point(14, 6);
            this.supportingInformation1.Name = "supportingInformation1";
            this.supportingInformation1.Size = new System.Drawing.Size(775, 335);
            this.supportingInformation1.SubTitle = "Please provide any supporting information  that you feel DorraBex should be a" +
                "ware of.";
            this.supportingInformation1.TabIndex = 1022;
            this.supportingInformation1.Title = "SUPPORTING INFORMATION";
            // 
            // tabSummary
            // 
            this.tabSummary.BackColor = System.Drawing.SystemColors.Window;
            this.tabSummary.Completed = false;
            this.tabSummary.IsSharedControlPage = false;
            this.tabSummary.Location = new System.Drawing.Point(4, 29);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.Selected = false;
            this.tabSummary.Size = new System.Drawing.Size(776, 346);
            this.tabSummary.TabIndex = 46;
            this.tabSummary.Text = "summary";
            this.tabSummary.Visible = false;
            this.tabSummary.Controls.Add(this.tabSummaryUserControl);
            // 
            // tabSummaryUserControl
            // 
            this.tabSummaryUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabSummaryUserControl.IllustrationType = 1;
            this.tabSummaryUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabSummaryUserControl.Name = "tabSummaryUserControl";
            this.tabSummaryUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabSummaryUserControl.SubTitle = "";
            this.tabSummaryUserControl.TabIndex = 0;
            this.tabSummaryUserControl.Title = "";
            // 
            // tabHiddenFields
            // 
            this.tabHiddenFields.BackColor = System.Drawing.SystemColors.Window;
            this.tabHiddenFields.Completed = false;
            this.tabHiddenFields.IsSharedControlPage = false;
            this.tabHiddenFields.Location = new System.Drawing.Point(4, 29);
            this.tabHiddenFields.Name = "tabHiddenFields";
            this.tabHiddenFields.Selected = false;
            this.tabHiddenFields.Size = new System.Drawing.Size(776, 346);
            this.tabHiddenFields.TabIndex = 47;
            this.tabHiddenFields.Text = "hidden fields";
            this.tabHiddenFields.Visible = false;
            this.tabHiddenFields.Controls.Add(this.tabHiddenFieldsUserControl);
            // 
            // tabHiddenFieldsUserControl
            // 
            this.tabHiddenFieldsUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabHiddenFieldsUserControl.IllustrationType = 1;
            this.tabHiddenFieldsUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabHiddenFieldsUserControl.Name = "tabHiddenFieldsUserControl";
            this.tabHiddenFieldsUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabHiddenFieldsUserControl.SubTitle = "";
            this.tabHiddenFieldsUserControl.TabIndex = 0;
            this.tabHiddenFieldsUserControl.Title = "";
            // 
            // tabConfirmSave
            // 
            this.tabConfirmSave.BackColor = System.Drawing.SystemColors.Window;
            this.tabConfirmSave.Completed = false;
            this.tabConfirmSave.IsSharedControlPage = false;
            this.tabConfirmSave.Location = new System.Drawing.Point(4, 29);
            this.tabConfirmSave.Name = "tabConfirmSave";
            this.tabConfirmSave.Selected = false;
            this.tabConfirmSave.Size = new System.Drawing.Size(776, 346);
            this.tabConfirmSave.TabIndex = 48;
            this.tabConfirmSave.Text = "confirm/save";
            this.tabConfirmSave.Visible = false;
            this.tabConfirmSave.Controls.Add(this.tabConfirmSaveUserControl);
            // 
            // tabConfirmSaveUserControl
            // 
            this.tabConfirmSaveUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabConfirmSaveUserControl.IllustrationType = 1;
            this.tabConfirmSaveUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabConfirmSaveUserControl.Name = "tabConfirmSaveUserControl";
            this.tabConfirmSaveUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabConfirmSaveUserControl.SubTitle = "";
            this.tabConfirmSaveUserControl.TabIndex = 0;
            this.tabConfirmSaveUserControl.Title = "";
            // 
            // btnNextStep
            // 
            this.btnNextStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.ForeColor = System.Drawing.Color.White;
            this.btnNextStep.Location = new System.Drawing.Point(651, 305);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(110, 20);
            this.btnNextStep.TabIndex = 1021;
            this.btnNextStep.Text = "&Next Step >>";
            this.btnNextStep.UseVisualStyleBackColor = false;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // _briterioTabSharedControlsPage1
            // 
            this._briterioTabSharedControlsPage1.BackColor = System.Drawing.SystemColors.Window;
            this._briterioTabSharedControlsPage1.Completed = false;
            this._briterioTabSharedControlsPage1.Controls.Add(this.btnNextStep);
            this._briterioTabSharedControlsPage1.IsSharedControlPage = true;
            this._briterioTabSharedControlsPage1.Location = new System.Drawing.Point(4, 29);
            this._briterioTabSharedControlsPage1.Name = "_briterioTabSharedControlsPage1";
            this._briterioTabSharedControlsPage1.Selected = false;
            this._briterioTabSharedControlsPage1.Size = new System.Drawing.Size(776, 346);
            this._briterioTabSharedControlsPage1.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this._briterioTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tabIntIntro);
            this.tabControl.Controls.Add(this.tabPersonalApp2);
            this.tabControl.Controls.Add(this.tabDependants);
            this.tabControl.Controls.Add(this.tabCountries);
            this.tabControl.Controls.Add(this.tabCurrentAddress);
            this.tabControl.Controls.Add(this.tabCurrentAddressOptional);
            this.tabControl.Controls.Add(this.tabExistingMortgage);
            this.tabControl.Controls.Add(this.tabLandlord);
            this.tabControl.Controls.Add(this.tabEmployment);
            this.tabControl.Controls.Add(this.tabIncome);
            this.tabControl.Controls.Add(this.tabSelfEmployment);
            this.tabControl.Controls.Add(this.tabContract);
            this.tabControl.Controls.Add(this.tabPreviousEmployment);
            this.tabControl.Controls.Add(this.tabEmployment2);
            this.tabControl.Controls.Add(this.tabIncome2);
            this.tabControl.Controls.Add(this.tabSelfEmployment2);
            this.tabControl.Controls.Add(this.tabContract2);
            this.tabControl.Controls.Add(this.tabPreviousEmployment2);
            this.tabControl.Controls.Add(this.tabEmployment3);
            this.tabControl.Controls.Add(this.tabIncome3);
            this.tabControl.Controls.Add(this.tabSelfEmployment3);
            this.tabControl.Controls.Add(this.tabContract3);
            this.tabControl.Controls.Add(this.tabPreviousEmployment3);
            this.tabControl.Controls.Add(this.tabTaxDetails);
            this.tabControl.Controls.Add(this.tabOutgoings);
            this.tabControl.Controls.Add(this.tabExistingBtl);
            this.tabControl.Controls.Add(this.tabFinancialHistory);
            this.tabControl.Controls.Add(this.tabOtherProperties);
            this.tabControl.Controls.Add(this.tabLoanDetails);
            this.tabControl.Controls.Add(this.tabArrearsDetails);
            this.tabControl.Controls.Add(this.tabJudgementsDetails);
            this.tabControl.Controls.Add(this.tabFutureChanges);
            this.tabControl.Controls.Add(this.tabDeclinedMortgage);
            this.tabControl.Controls.Add(this.tabMortgage);
            this.tabControl.Controls.Add(this.tabProductSelection);
            this.tabControl.Controls.Add(this.tabKFIFees);
            this.tabControl.Controls.Add(this.tabKFIOther);
            this.tabControl.Controls.Add(this.tabRepaymentVehicles);
            this.tabControl.Controls.Add(this.tabRemortgageDetails);
            this.tabControl.Controls.Add(this.tabSourceOfDeposit);
            this.tabControl.Controls.Add(this.tabSourcesOfFunding);
            this.tabControl.Controls.Add(this.tabRepaymentSplit);
            this.tabControl.Controls.Add(this.tabProperty);
            this.tabControl.Controls.Add(this.tabPropertyDescription);
            this.tabControl.Controls.Add(this.tabTenureCharges);
            this.tabControl.Controls.Add(this.tabFlatDetails);
            this.tabControl.Controls.Add(this.tabLetting);
            this.tabControl.Controls.Add(this.tabValuation);
            this.tabControl.Controls.Add(this.tabSolicitor);
            this.tabControl.Controls.Add(this.tabFees);
            this.tabControl.Controls.Add(this.tabKFIPremiums);
            this.tabControl.Controls.Add(this.tabDirectDebitInstruction);
            this.tabControl.Controls.Add(this.tabDirectDebitConfirmation);
            this.tabControl.Controls.Add(this.tabDirectDebitGuarantee);
            this.tabControl.Controls.Add(this.tabDeclaration);
            this.tabControl.Controls.Add(this.tabSupportingInformation);
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabHiddenFields);
            this.tabControl.Controls.Add(this.tabConfirmSave);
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
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedTabChanged += new DorraBex.Offline.TabControl.SelectedTabChangedEventHandler(this.tabControl_SelectedTabChanged);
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
            this.tabOutgoings.TabIndex = 50;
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
            this.outgoings.SubTitle = "Please ensure all information provided is accurate as it could cause delay to yo" +
                "ur application";
            this.outgoings.TabIndex = 0;
            this.outgoings.Title = "FINANCIAL DETAILS - MONTHLY OUTGOINGS";
            // 
            // errorProviderMandatory
            // 
            this.errorProviderMandatory.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderMandatory.ContainerControl = this;
            this.errorProviderMandatory.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderMandatory.Icon")));
            // 
            // mainTabScrollBar
            // 
            this.mainTabScrollBar.Location = new System.Drawing.Point(752, 142);
            this.mainTabScrollBar.Maximum = 0;
            this.mainTabScrollBar.Minimum = 0;
            this.mainTabScrollBar.Name = "mainTabScrollBar";
            this.mainTabScrollBar.Size = new System.Drawing.Size(28, 22);
            this.mainTabScrollBar.TabIndex = 616;
            this.mainTabScrollBar.Value = 0;
            this.mainTabScrollBar.Visible = false;
            this.mainTabScrollBar.ValueChanged += new System.EventHandler(this.mainTabScrollBar_ValueChanged);
            // 
            // btnPreviousStep
            // 
            this.btnPreviousStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnPreviousStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreviousStep.ForeColor = System.Drawing.Color.White;
            this.btnPreviousStep.Location = new System.Drawing.Point(538, 484);
            this.btnPreviousStep.Name = "btnPreviousStep";
            this.btnPreviousStep.Size = new System.Drawing.Size(110, 20);
            this.btnPreviousStep.TabIndex = 1021;
            this.btnPreviousStep.Text = "<< &Previous Step";
            this.btnPreviousStep.UseVisualStyleBackColor = false;
            // 
            // dfDOB
            // 
            this.dfDOB.BackColor = System.Drawing.SystemColors.Window;
            this.dfDOB.ControlText = "";
            this.dfDOB.Location = new System.Drawing.Point(0, 0);
            this.dfDOB.Name = "dfDOB";
            this.dfDOB.Size = new System.Drawing.Size(190, 20);
            this.dfDOB.TabIndex = 0;
            // 
            // postcode1
            // 
            this.postcode1.BackColor = System.Drawing.Color.Transparent;
            this.postcode1.ControlText = "";
            this.postcode1.Location = new System.Drawing.Point(0, 0);
            this.postcode1.Name = "postcode1";
            this.postcode1.ReadOnly = false;
            this.postcode1.Size = new System.Drawing.Size(194, 20);
            this.postcode1.TabIndex = 0;
            // 
            // dfDateMoved
            // 
            this.dfDateMoved.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMoved.ControlText = "";
            this.dfDateMoved.Location = new System.Drawing.Point(0, 0);
            this.dfDateMoved.Name = "dfDateMoved";
            this.dfDateMoved.Size = new System.Drawing.Size(190, 20);
            this.dfDateMoved.TabIndex = 0;
            // 
            // postcodePrev
            // 
            this.postcodePrev.BackColor = System.Drawing.Color.Transparent;
            this.postcodePrev.ControlText = "";
            this.postcodePrev.Location = new System.Drawing.Point(0, 0);
            this.postcodePrev.Name = "postcodePrev";
            this.postcodePrev.ReadOnly = false;
            this.postcodePrev.Size = new System.Drawing.Size(194, 20);
            this.postcodePrev.TabIndex = 0;
            // 
            // dfDateMovedPrev
            // 
            this.dfDateMovedPrev.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMovedPrev.ControlText = "";
            this.dfDateMovedPrev.Location = new System.Drawing.Point(0, 0);
            this.dfDateMovedPrev.Name = "dfDateMovedPrev";
            this.dfDateMovedPrev.Size = new System.Drawing.Size(190, 20);
            this.dfDateMovedPrev.TabIndex = 0;
            // 
            // dfDOB2
            // 
            this.dfDOB2.BackColor = System.Drawing.SystemColors.Window;
            this.dfDOB2.ControlText = "";
            this.dfDOB2.Location = new System.Drawing.Point(0, 0);
            this.dfDOB2.Name = "dfDOB2";
            this.dfDOB2.Size = new System.Drawing.Size(190, 20);
            this.dfDOB2.TabIndex = 0;
            // 
            // postcode2
            // 
            this.postcode2.BackColor = System.Drawing.Color.Transparent;
            this.postcode2.ControlText = "";
            this.postcode2.Location = new System.Drawing.Point(0, 0);
            this.postcode2.Name = "postcode2";
            this.postcode2.ReadOnly = false;
            this.postcode2.Size = new System.Drawing.Size(194, 20);
            this.postcode2.TabIndex = 0;
            // 
            // dfDateMoved2
            // 
            this.dfDateMoved2.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateMoved2.ControlText = "";
            this.dfDateMoved2.Location = new System.Drawing.Point(0, 0);
            this.dfDateMoved2.Name = "dfDateMoved2";
            this.dfDateMoved2.Size = new System.Drawing.Size(190, 20);
            this.dfDateMoved2.TabIndex = 0;
            // 
            // dfRepayDate
            // 
            this.dfRepayDate.BackColor = System.Drawing.SystemColors.Window;
            this.dfRepayDate.ControlText = "";
            this.dfRepayDate.Location = new System.Drawing.Point(0, 0);
            this.dfRepayDate.Name = "dfRepayDate";
            this.dfRepayDate.Size = new System.Drawing.Size(190, 20);
            this.dfRepayDate.TabIndex = 0;
            // 
            // dfDateArrearsCleared
            // 
            this.dfDateArrearsCleared.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateArrearsCleared.ControlText = "";
            this.dfDateArrearsCleared.Location = new System.Drawing.Point(0, 0);
            this.dfDateArrearsCleared.Name = "dfDateArrearsCleared";
            this.dfDateArrearsCleared.Size = new System.Drawing.Size(190, 20);
            this.dfDateArrearsCleared.TabIndex = 0;
            // 
            // postcodeProp
            // 
            this.postcodeProp.BackColor = System.Drawing.Color.Transparent;
            this.postcodeProp.ControlText = "";
            this.postcodeProp.Location = new System.Drawing.Point(0, 0);
            this.postcodeProp.Name = "postcodeProp";
            this.postcodeProp.ReadOnly = false;
            this.postcodeProp.Size = new System.Drawing.Size(194, 20);
            this.postcodeProp.TabIndex = 0;
            // 
            // pnlMainTabs
            // 
            this.pnlMainTabs.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainTabs.Controls.Add(this.tabConfirmation);
            this.pnlMainTabs.Controls.Add(this.tabIntermediary);
            this.pnlMainTabs.Controls.Add(this.tab1stApp);
            this.pnlMainTabs.Controls.Add(this.tabDirectDebit);
            this.pnlMainTabs.Controls.Add(this.tabFinancialDetails);
            this.pnlMainTabs.Controls.Add(this.tabProperty1);
            this.pnlMainTabs.Controls.Add(this.tabPayment);
            this.pnlMainTabs.Controls.Add(this.tab2ndApp);
            this.pnlMainTabs.ForeColor = System.Drawing.Color.White;
            this.pnlMainTabs.Location = new System.Drawing.Point(6, 100);
            this.pnlMainTabs.Name = "pnlMainTabs";
            this.pnlMainTabs.Size = new System.Drawing.Size(2000, 45);
            this.pnlMainTabs.TabIndex = 1029;
            // 
            // tabConfirmation
            // 
            this.tabConfirmation.BackColor = System.Drawing.Color.White;
            this.tabConfirmation.Index = 0;
            this.tabConfirmation.Location = new System.Drawing.Point(475, 0);
            this.tabConfirmation.Name = "tabConfirmation";
            this.tabConfirmation.selectedIndex = 0;
            this.tabConfirmation.Size = new System.Drawing.Size(78, 43);
            this.tabConfirmation.TabCompleted = false;
            this.tabConfirmation.TabHeight = 43;
            this.tabConfirmation.TabIndex = 511;
            this.tabConfirmation.TabIsCurrent = false;
            this.tabConfirmation.TabStop = false;
            this.tabConfirmation.TabText = "confirmation";
            this.tabConfirmation.TabTextSize = 8.25F;
            this.tabConfirmation.TabWidth = 78;
            this.tabConfirmation.ToolTip = "";
            this.tabConfirmation.Clicked += new System.EventHandler(this.tabConfirmation_Clicked);
            // 
            // tabIntermediary
            // 
            this.tabIntermediary.Index = 0;
            this.tabIntermediary.Location = new System.Drawing.Point(1, 0);
            this.tabIntermediary.Name = "tabIntermediary";
            this.tabIntermediary.selectedIndex = 0;
            this.tabIntermediary.Size = new System.Drawing.Size(78, 43);
            this.tabIntermediary.TabCompleted = false;
            this.tabIntermediary.TabHeight = 43;
            this.tabIntermediary.TabIndex = 1;
            this.tabIntermediary.TabIsCurrent = true;
            this.tabIntermediary.TabStop = false;
            this.tabIntermediary.TabText = "intermediary";
            this.tabIntermediary.TabTextSize = 8.25F;
            this.tabIntermediary.TabWidth = 78;
            this.tabIntermediary.ToolTip = "";
            this.tabIntermediary.Clicked += new System.EventHandler(this.tabIntermediary_Clicked);
            // 
            // tab1stApp
            // 
            this.tab1stApp.Index = 0;
            this.tab1stApp.Location = new System.Drawing.Point(80, 0);
            this.tab1stApp.Name = "tab1stApp";
            this.tab1stApp.selectedIndex = 0;
            this.tab1stApp.Size = new System.Drawing.Size(78, 43);
            this.tab1stApp.TabCompleted = false;
            this.tab1stApp.TabHeight = 43;
            this.tab1stApp.TabIndex = 2;
            this.tab1stApp.TabIsCurrent = false;
            this.tab1stApp.TabStop = false;
            this.tab1stApp.TabText = "applicant details";
            this.tab1stApp.TabTextSize = 8.25F;
            this.tab1stApp.TabWidth = 78;
            this.tab1stApp.ToolTip = "";
            this.tab1stApp.Clicked += new System.EventHandler(this.tabApp_Clicked);
            // 
            // tabDirectDebit
            // 
            this.tabDirectDebit.BackColor = System.Drawing.Color.White;
            this.tabDirectDebit.Index = 0;
            this.tabDirectDebit.Location = new System.Drawing.Point(396, 0);
            this.tabDirectDebit.Name = "tabDirectDebit";
            this.tabDirectDebit.selectedIndex = 0;
            this.tabDirectDebit.Size = new System.Drawing.Size(78, 43);
            this.tabDirectDebit.TabCompleted = false;
            this.tabDirectDebit.TabHeight = 43;
            this.tabDirectDebit.TabIndex = 512;
            this.tabDirectDebit.TabIsCurrent = false;
            this.tabDirectDebit.TabStop = false;
            this.tabDirectDebit.TabText = "direct debit";
            this.tabDirectDebit.TabTextSize = 8.25F;
            this.tabDirectDebit.TabWidth = 78;
            this.tabDirectDebit.ToolTip = "";
            this.tabDirectDebit.Clicked += new System.EventHandler(this.tabDirectDebit_Clicked);
            // 
            // tabFinancialDetails
            // 
            this.tabFinancialDetails.Index = 0;
            this.tabFinancialDetails.Location = new System.Drawing.Point(159, 0);
            this.tabFinancialDetails.Name = "tabFinancialDetails";
            this.tabFinancialDetails.selectedIndex = 0;
            this.tabFinancialDetails.Size = new System.Drawing.Size(78, 43);
            this.tabFinancialDetails.TabCompleted = false;
            this.tabFinancialDetails.TabHeight = 43;
            this.tabFinancialDetails.TabIndex = 4;
            this.tabFinancialDetails.TabIsCurrent = false;
            this.tabFinancialDetails.TabStop = false;
            this.tabFinancialDetails.TabText = "financial details";
            this.tabFinancialDetails.TabTextSize = 8.25F;
            this.tabFinancialDetails.TabWidth = 78;
            this.tabFinancialDetails.ToolTip = "";
            this.tabFinancialDetails.Clicked += new System.EventHandler(this.tabFinancialDetails_Clicked);
            // 
            // tabProperty1
            // 
            this.tabProperty1.Index = 0;
            this.tabProperty1.Location = new System.Drawing.Point(238, 0);
            this.tabProperty1.Name = "tabProperty1";
            this.tabProperty1.selectedIndex = 0;
            this.tabProperty1.Size = new System.Drawing.Size(78, 43);
            this.tabProperty1.TabCompleted = false;
            this.tabProperty1.TabHeight = 43;
            this.tabProperty1.TabIndex = 502;
            this.tabProperty1.TabIsCurrent = false;
            this.tabProperty1.TabStop = false;
            this.tabProperty1.TabText = "property details";
            this.tabProperty1.TabTextSize = 8.25F;
            this.tabProperty1.TabWidth = 78;
            this.tabProperty1.ToolTip = "";
            this.tabProperty1.Clicked += new System.EventHandler(this.tabProperty_Clicked);
            // 
            // tabPayment
            // 
            this.tabPayment.BackColor = System.Drawing.Color.White;
            this.tabPayment.Index = 0;
            this.tabPayment.Location = new System.Drawing.Point(317, 0);
            this.tabPayment.Name = "tabPayment";
            this.tabPayment.selectedIndex = 0;
            this.tabPayment.Size = new System.Drawing.Size(78, 43);
            this.tabPayment.TabCompleted = false;
            this.tabPayment.TabHeight = 43;
            this.tabPayment.TabIndex = 509;
            this.tabPayment.TabIsCurrent = false;
            this.tabPayment.TabStop = false;
            this.tabPayment.TabText = "fees";
            this.tabPayment.TabTextSize = 8.25F;
            this.tabPayment.TabWidth = 78;
            this.tabPayment.ToolTip = "";
            this.tabPayment.Clicked += new System.EventHandler(this.tabPayment_Clicked);
            // 
            // tab2ndApp
            // 
            this.tab2ndApp.Index = 0;
            this.tab2ndApp.Location = new System.Drawing.Point(80, 22);
            this.tab2ndApp.Name = "tab2ndApp";
            this.tab2ndApp.selectedIndex = 0;
            this.tab2ndApp.Size = new System.Drawing.Size(78, 21);
            this.tab2ndApp.TabCompleted = false;
            this.tab2ndApp.TabHeight = 21;
            this.tab2ndApp.TabIndex = 3;
            this.tab2ndApp.TabIsCurrent = false;
            this.tab2ndApp.TabStop = false;
            this.tab2ndApp.TabText = "2nd applicant";
            this.tab2ndApp.TabTextSize = 8.25F;
            this.tab2ndApp.TabWidth = 78;
            this.tab2ndApp.ToolTip = "";
            this.tab2ndApp.Visible = false;
            this.tab2ndApp.Clicked += new System.EventHandler(this.tabApp_Clicked);
            // 
            // lblFiller
            // 
            this.lblFiller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.lblFiller.Location = new System.Drawing.Point(-11, 100);
            this.lblFiller.Name = "lblFiller";
            this.lblFiller.Size = new System.Drawing.Size(804, 43);
            this.lblFiller.TabIndex = 1022;
            // 
            // lblBuyToLetTitle
            // 
            this.lblBuyToLetTitle.AutoSize = true;
            this.lblBuyToLetTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblBuyToLetTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuyToLetTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.lblBuyToLetTitle.Location = new System.Drawing.Point(105, 46);
            this.lblBuyToLetTitle.Name = "lblBuyToLetTitle";
            this.lblBuyToLetTitle.Size = new System.Drawing.Size(63, 15);
            this.lblBuyToLetTitle.TabIndex = 1028;
            this.lblBuyToLetTitle.Text = "Buy to Let";
            this.lblBuyToLetTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAppNumData
            // 
            this.lblAppNumData.Location = new System.Drawing.Point(135, 64);
            this.lblAppNumData.Name = "lblAppNumData";
            this.lblAppNumData.Size = new System.Drawing.Size(162, 14);
            this.lblAppNumData.TabIndex = 1027;
            this.lblAppNumData.Text = "xxxxxxxxxxxxxxx";
            this.lblAppNumData.Visible = false;
            // 
            // lblAppNumHeader
            // 
            this.lblAppNumHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAppNumHeader.Location = new System.Drawing.Point(18, 64);
            this.lblAppNumHeader.Name = "lblAppNumHeader";
            this.lblAppNumHeader.Size = new System.Drawing.Size(117, 14);
            this.lblAppNumHeader.TabIndex = 1026;
            this.lblAppNumHeader.Text = "Application Number :";
            this.lblAppNumHeader.Visible = false;
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.Font = new System.Drawing.Font("Arial", 24F);
            this.lblPageTitle.Location = new System.Drawing.Point(9, 8);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(392, 56);
            this.lblPageTitle.TabIndex = 1024;
            this.lblPageTitle.Text = "full application";
            this.lblPageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picbxSquareLogo
            // 
            this.picbxSquareLogo.Image = ((System.Drawing.Image)(resources.GetObject("picbxSquareLogo.Image")));
            this.picbxSquareLogo.Location = new System.Drawing.Point(601, 8);
            this.picbxSquareLogo.Name = "picbxSquareLogo";
            this.picbxSquareLogo.Size = new System.Drawing.Size(180, 75);
            this.picbxSquareLogo.TabIndex = 1023;
            this.picbxSquareLogo.TabStop = false;
            // 
            // supportTelephoneNumber
            // 
            this.supportTelephoneNumber.BackColor = System.Drawing.SystemColors.Window;
            this.supportTelephoneNumber.CausesValidation = false;
            this.supportTelephoneNumber.Enabled = false;
            this.supportTelephoneNumber.Location = new System.Drawing.Point(300, 20);
            this.supportTelephoneNumber.Name = "supportTelephoneNumber";
            this.supportTelephoneNumber.Size = new System.Drawing.Size(280, 32);
            this.supportTelephoneNumber.TabIndex = 1025;
            // 
            // btnHiddenButton
            // 
            this.btnHiddenButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnHiddenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHiddenButton.ForeColor = System.Drawing.Color.White;
            this.btnHiddenButton.Location = new System.Drawing.Point(10000, 10000);
            this.btnHiddenButton.Name = "btnHiddenButton";
            this.btnHiddenButton.Size = new System.Drawing.Size(107, 20);
            this.btnHiddenButton.TabIndex = 9999;
            this.btnHiddenButton.Tag = "This control exists so tabbing from the last WPF control on the form returns to t" +
                "he first winform control rather than changing to the next mdi child!";
            this.btnHiddenButton.Text = "";
            this.btnHiddenButton.UseVisualStyleBackColor = false;
            // 
            // BTLFAFForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(784, 521);
            this.Controls.Add(this.supportTelephoneNumber);
            this.Controls.Add(this.pnlMainTabs);
            this.Controls.Add(this.lblFiller);
            this.Controls.Add(this.lblBuyToLetTitle);
            this.Controls.Add(this.lblAppNumData);
            this.Controls.Add(this.lblAppNumHeader);
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.picbxSquareLogo);
            this.Controls.Add(this.btnPreviousStep);
            this.Controls.Add(this.mainTabScrollBar);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnHiddenButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "BTLFAFForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DorraBex Online Full Application";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.BTLFAFForm_Closed);
            this.tabIntIntro.ResumeLayout(false);
            this.tabIntIntro.PerformLayout();
            this.tabPersonalApp2.ResumeLayout(false);
            this.tabPersonalApp2.PerformLayout();
            this.tabDependants.ResumeLayout(false);
            this.tabCountries.ResumeLayout(false);
            this.tabCurrentAddress.ResumeLayout(false);
            this.tabCurrentAddressOptional.ResumeLayout(false);
            this.tabExistingMortgage.ResumeLayout(false);
            this.tabLandlord.ResumeLayout(false);
            this.tabLandlord.PerformLayout();
            this.tabEmployment.ResumeLayout(false);
            this.tabIncome.ResumeLayout(false);
            this.tabSelfEmployment.ResumeLayout(false);
            this.tabContract.ResumeLayout(false);
            this.tabEmployment2.ResumeLayout(false);
            this.tabEmployment3.ResumeLayout(false);
            this.tabIncome2.ResumeLayout(false);
            this.tabIncome3.ResumeLayout(false);
            this.tabSelfEmployment2.ResumeLayout(false);
            this.tabSelfEmployment3.ResumeLayout(false);
            this.tabContract2.ResumeLayout(false);
            this.tabContract3.ResumeLayout(false);
            this.tabPreviousEmployment.ResumeLayout(false);
            this.tabPreviousEmployment2.ResumeLayout(false);
            this.tabPreviousEmployment3.ResumeLayout(false);
            this.tabTaxDetails.ResumeLayout(false);
            this.tabExistingBtl.ResumeLayout(false);
            this.tabExistingBtl.PerformLayout();
            this.tabFinancialHistory.ResumeLayout(false);
            this.tabFinancialHistory.PerformLayout();
            this.tabOtherProperties.ResumeLayout(false);
            this.tabLoanDetails.ResumeLayout(false);
            this.tabFutureChanges.ResumeLayout(false);
            this.tabArrearsDetails.ResumeLayout(false);
            this.tabJudgementsDetails.ResumeLayout(false);
            this.tabJudgementsDetails.PerformLayout();
            this.tabDeclinedMortgage.ResumeLayout(false);
            this.tabDeclinedMortgage.PerformLayout();
            this.tabMortgage.ResumeLayout(false);
            this.tabProductSelection.ResumeLayout(false);
            this.tabKFIFees.ResumeLayout(false);
            this.tabKFIOther.ResumeLayout(false);
            this.tabRepaymentVehicles.ResumeLayout(false);
            this.tabSourcesOfFunding.ResumeLayout(false);
            this.tabRemortgageDetails.ResumeLayout(false);
            this.tabSourceOfDeposit.ResumeLayout(false);
            this.tabSourceOfDeposit.PerformLayout();
            this.tabRepaymentSplit.ResumeLayout(false);
            this.tabRepaymentSplit.PerformLayout();
            this.tabProperty.ResumeLayout(false);
            this.tabProperty.PerformLayout();
            this.tabPropertyDescription.ResumeLayout(false);
            this.tabPropertyDescription.PerformLayout();
            this.tabTenureCharges.ResumeLayout(false);
            this.tabFlatDetails.ResumeLayout(false);
            this.tabFlatDetails.PerformLayout();
            this.tabLetting.ResumeLayout(false);
            this.tabLetting.PerformLayout();
            this.tabValuation.ResumeLayout(false);
            this.tabValuation.PerformLayout();
            this.tabSolicitor.ResumeLayout(false);
            this.tabFees.ResumeLayout(false);
            this.tabFees.PerformLayout();
            this.tabKFIPremiums.ResumeLayout(false);
            this.tabDirectDebitInstruction.ResumeLayout(false);
            this.tabDirectDebitConfirmation.ResumeLayout(false);
            this.tabDirectDebitGuarantee.ResumeLayout(false);
            this.tabDeclaration.ResumeLayout(false);
            this.tabDeclaration.PerformLayout();
            this.tabSupportingInformation.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            this.tabHiddenFields.ResumeLayout(false);
            this.tabHiddenFields.PerformLayout();
            this.tabConfirmSave.ResumeLayout(false);
            this.tabConfirmSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this._briterioTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabOutgoings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
            this.pnlMainTabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
