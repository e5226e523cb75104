namespace DorraBex.Offline.Forms.KFI
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using DorraBex.Forms.Controls;
    using DorraBex.Forms.Controls.Forms.Kfi;
    using DorraBex.Forms.Controls.Summary;
    using DorraBex.Offline.XmlManager;
    using DorraBex.Products;
    using DorraBex.Shared.Utilities;
    using DorraBex.Offline.UserData;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Validation;
    using DorraBex.Offline.TabControl;
    using DorraBex.Offline.Forms.TabControlLib;
    using DorraBex.Forms.Controls.Mortgage;
    using System.Drawing;

    public partial class KFIForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout for the form's tab pages, step buttons and header. Changes
        /// made here by hand may be overwritten by the designer. Shared-control page holds the step
        /// buttons; applicant tabs at Index -1 start hidden off-screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KFIForm));
            this.tabIllustration1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabIllustration2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabIllustration1UserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabIllustration1UserControl();
            this.tabIllustration2UserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabIllustration2UserControl();
            this.tabBorrowingNonHERM_1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabBorrowingNonHERM_1UserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabBorrowingNonHERM_1UserControl();
            this.tabBorrowingNonHERM_2 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabBorrowingNonHERM_2UserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabBorrowingNonHERM_2UserControl();
            this.tabBorrowingNonHERM_3 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.borrowing3SubTab = new DorraBex.Forms.Controls.Mortgage.Borrowing3();
            this.tabPersonal = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabPersonalUserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabPersonalUserControl();
            this.tabProduct = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabProductUserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabProductUserControl();
            this.tabFees = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabFeesUserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabFeesUserControl();
            this.tabPremiums = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabPremiumsUserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabPremiumsUserControl();
            this.tabAdditionalDetails = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.btnGenerateKFI = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnSave = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.natureOfAdvice = new DorraBex.Forms.Controls.Summary.NatureOfAdvice();
            this.tabHiddenFields = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.tabHiddenFieldsUserControl = new DorraBex.Forms.Controls.Forms.Kfi.TabHiddenFieldsUserControl();
            this.btnPreviousStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnNextStep = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.tabControl = new DorraBex.Offline.TabControl.BriterioTabControl();
            this.tabSharedControlsPage1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.lblFiller = new System.Windows.Forms.Label();
            this.mainTabFees = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTabProduct = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTabBorrowing = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTab2ndApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTab1stApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTabIllustration = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTab3rdApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mainTabMiscellaneous = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.mainTab4thApp = new DorraBex.Offline.Forms.TabControlLib.TabLabel();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.picbxSquareLogo = new System.Windows.Forms.PictureBox();
            this.supportTelephoneNumber1 = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblAppNumData = new System.Windows.Forms.Label();
            this.lblAppNumHeader = new System.Windows.Forms.Label();
            this.tabIllustration1.SuspendLayout();
            this.tabIllustration2.SuspendLayout();
            this.tabBorrowingNonHERM_1.SuspendLayout();
            this.tabBorrowingNonHERM_2.SuspendLayout();
            this.tabBorrowingNonHERM_3.SuspendLayout();
            this.tabPersonal.SuspendLayout();
            this.tabProduct.SuspendLayout();
            this.tabFees.SuspendLayout();
            this.tabPremiums.SuspendLayout();
            this.tabAdditionalDetails.SuspendLayout();
            this.tabHiddenFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabIllustration1
            // 
            this.tabIllustration1.BackColor = System.Drawing.SystemColors.Window;
            this.tabIllustration1.Completed = false;
            this.tabIllustration1.IsSharedControlPage = false;
            this.tabIllustration1.Location = new System.Drawing.Point(4, 29);
            this.tabIllustration1.Name = "tabIllustration1";
            this.tabIllustration1.Selected = true;
            this.tabIllustration1.Size = new System.Drawing.Size(777, 367);
            this.tabIllustration1.TabIndex = 1;
            this.tabIllustration1.Text = "iIllustration I";
            this.tabIllustration1.Controls.Add(this.tabIllustration1UserControl);
            // 
            // tabIllustration2
            // 
            this.tabIllustration2.BackColor = System.Drawing.SystemColors.Window;
            this.tabIllustration2.Completed = false;
            this.tabIllustration2.IsSharedControlPage = false;
            this.tabIllustration2.Location = new System.Drawing.Point(4, 29);
            this.tabIllustration2.Name = "tabIllustration2";
            this.tabIllustration2.Selected = true;
            this.tabIllustration2.Size = new System.Drawing.Size(777, 367);
            this.tabIllustration2.TabIndex = 1;
            this.tabIllustration2.Text = "iIllustration II";
            this.tabIllustration2.Controls.Add(this.tabIllustration2UserControl);
            this.tabIllustration2.Visible = false;
            // 
            // tabIllustration1UserControl
            // 
            this.tabIllustration1UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabIllustration1UserControl.IllustrationType = 1;
            this.tabIllustration1UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabIllustration1UserControl.Name = "tabIllustration1UserControl";
            this.tabIllustration1UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabIllustration1UserControl.SubTitle = "";
            this.tabIllustration1UserControl.TabIndex = 0;
            this.tabIllustration1UserControl.Title = "";
            // 
            // tabIllustration2UserControl
            // 
            this.tabIllustration2UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabIllustration2UserControl.IllustrationType = 1;
            this.tabIllustration2UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabIllustration2UserControl.Name = "tabIllustration2UserControl";
            this.tabIllustration2UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabIllustration2UserControl.SubTitle = "";
            this.tabIllustration2UserControl.TabIndex = 0;
            this.tabIllustration2UserControl.Title = "";
            // 
            // tabBorrowingNonHERM_1
            // 
            this.tabBorrowingNonHERM_1.BackColor = System.Drawing.SystemColors.Window;
            this.tabBorrowingNonHERM_1.Completed = false;
            this.tabBorrowingNonHERM_1.IsSharedControlPage = false;
            this.tabBorrowingNonHERM_1.Location = new System.Drawing.Point(4, 29);
            this.tabBorrowingNonHERM_1.Name = "tabBorrowingNonHERM_1";
            this.tabBorrowingNonHERM_1.Selected = false;
            this.tabBorrowingNonHERM_1.Size = new System.Drawing.Size(777, 367);
            this.tabBorrowingNonHERM_1.TabIndex = 2;
            this.tabBorrowingNonHERM_1.Text = "borrowing I";
            this.tabBorrowingNonHERM_1.Visible = false;
            this.tabBorrowingNonHERM_1.Controls.Add(this.tabBorrowingNonHERM_1UserControl);
            // 
            // tabBorrowingNonHERM_1UserControl
            // 
            this.tabBorrowingNonHERM_1UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabBorrowingNonHERM_1UserControl.IllustrationType = 1;
            this.tabBorrowingNonHERM_1UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabBorrowingNonHERM_1UserControl.Name = "tabBorrowingNonHERM_1UserControl";
            this.tabBorrowingNonHERM_1UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabBorrowingNonHERM_1UserControl.SubTitle = "";
            this.tabBorrowingNonHERM_1UserControl.TabIndex = 0;
            this.tabBorrowingNonHERM_1UserControl.Title = "";
            // 
            // tabBorrowingNonHERM_2
            // 
            this.tabBorrowingNonHERM_2.BackColor = System.Drawing.SystemColors.Window;
            this.tabBorrowingNonHERM_2.Completed = false;
            this.tabBorrowingNonHERM_2.IsSharedControlPage = false;
            this.tabBorrowingNonHERM_2.Location = new System.Drawing.Point(4, 29);
            this.tabBorrowingNonHERM_2.Name = "tabBorrowingNonHERM_2";
            this.tabBorrowingNonHERM_2.Selected = false;
            this.tabBorrowingNonHERM_2.Size = new System.Drawing.Size(777, 367);
            this.tabBorrowingNonHERM_2.TabIndex = 3;
            this.tabBorrowingNonHERM_2.Text = "borrowing II";
            this.tabBorrowingNonHERM_2.Visible = false;
            this.tabBorrowingNonHERM_2.Controls.Add(this.tabBorrowingNonHERM_2UserControl);
            // 
            // tabBorrowingNonHERM_2UserControl
            // 
            this.tabBorrowingNonHERM_2UserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabBorrowingNonHERM_2UserControl.IllustrationType = 1;
            this.tabBorrowingNonHERM_2UserControl.Location = new System.Drawing.Point(0, 0);
            this.tabBorrowingNonHERM_2UserControl.Name = "tabBorrowingNonHERM_2UserControl";
            this.tabBorrowingNonHERM_2UserControl.Size = new System.Drawing.Size(775, 335);
            this.tabBorrowingNonHERM_2UserControl.SubTitle = "";
            this.tabBorrowingNonHERM_2UserControl.TabIndex = 0;
            this.tabBorrowingNonHERM_2UserControl.Title = "";
            // 
            // tabBorrowingNonHERM_3
            // 
            this.tabBorrowingNonHERM_3.BackColor = System.Drawing.SystemColors.Window;
            this.tabBorrowingNonHERM_3.Completed = false;
            this.tabBorrowingNonHERM_3.Controls.Add(this.borrowing3SubTab);
            this.tabBorrowingNonHERM_3.IsSharedControlPage = false;
            this.tabBorrowingNonHERM_3.Location = new System.Drawing.Point(4, 29);
            this.tabBorrowingNonHERM_3.Name = "tabBorrowingNonHERM_3";
            this.tabBorrowingNonHERM_3.Selected = false;
            this.tabBorrowingNonHERM_3.Size = new System.Drawing.Size(777, 367);
            this.tabBorrowingNonHERM_3.TabIndex = 10;
            this.tabBorrowingNonHERM_3.Text = "borrowing III";
            this.tabBorrowingNonHERM_3.Visible = false;
            // 
            // borrowing3SubTab
            // 
            this.borrowing3SubTab.BackColor = System.Drawing.SystemColors.Window;
            this.borrowing3SubTab.IllustrationType = 1;
            this.borrowing3SubTab.Location = new System.Drawing.Point(14, 6);
            this.borrowing3SubTab.Name = "borrowing3SubTab";
            this.borrowing3SubTab.Size = new System.Drawing.Size(775, 335);
            this.borrowing3SubTab.SubTitle = resources.GetString("borrowing3SubTab.SubTitle");
            this.borrowing3SubTab.TabIndex = 1002;
            this.borrowing3SubTab.Title = "BORROWING DETAILS - STAGED PAYMENTS";
            // 
            // tabPersonal
            // 
            this.tabPersonal.BackColor = System.Drawing.SystemColors.Window;
            this.tabPersonal.Completed = false;
            this.tabPersonal.IsSharedControlPage = false;
            this.tabPersonal.Location = new System.Drawing.Point(4, 29);
            this.tabPersonal.Name = "tabPersonal";
            this.tabPersonal.Selected = false;
            this.tabPersonal.Size = new System.Drawing.Size(777, 367);
            this.tabPersonal.TabIndex = 4;
            this.tabPersonal.Text = "personal";
            this.tabPersonal.Visible = false;
            this.tabPersonal.Controls.Add(this.tabPersonalUserControl);
            // 
            // tabPersonalUserControl
            // 
            this.tabPersonalUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPersonalUserControl.IllustrationType = 1;
            this.tabPersonalUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPersonalUserControl.Name = "tabPersonalUserControl";
            this.tabPersonalUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPersonalUserControl.SubTitle = "";
            this.tabPersonalUserControl.TabIndex = 0;
            this.tabPersonalUserControl.Title = "";
            // 
            // tabProduct
            // 
            this.tabProduct.BackColor = System.Drawing.SystemColors.Window;
            this.tabProduct.Completed = false;
            this.tabProduct.IsSharedControlPage = false;
            this.tabProduct.Location = new System.Drawing.Point(4, 29);
            this.tabProduct.Name = "tabProduct";
            this.tabProduct.Selected = false;
            this.tabProduct.Size = new System.Drawing.Size(777, 367);
            this.tabProduct.TabIndex = 5;
            this.tabProduct.Text = "product";
            this.tabProduct.Visible = false;
            this.tabProduct.Controls.Add(this.tabProductUserControl);
            // 
            // tabProductUserControl
            // 
            this.tabProductUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabProductUserControl.IllustrationType = 1;
            this.tabProductUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabProductUserControl.Name = "tabProductUserControl";
            this.tabProductUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabProductUserControl.SubTitle = "";
            this.tabProductUserControl.TabIndex = 0;
            this.tabProductUserControl.Title = "";
            // 
            // tabFees
            // 
            this.tabFees.BackColor = System.Drawing.SystemColors.Window;
            this.tabFees.Completed = false;
            this.tabFees.IsSharedControlPage = false;
            this.tabFees.Location = new System.Drawing.Point(4, 29);
            this.tabFees.Name = "tabFees";
            this.tabFees.Selected = false;
            this.tabFees.Size = new System.Drawing.Size(777, 367);
            this.tabFees.TabIndex = 6;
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
            // tabPremiums
            // 
            this.tabPremiums.BackColor = System.Drawing.SystemColors.Window;
            this.tabPremiums.Completed = false;
            this.tabPremiums.IsSharedControlPage = false;
            this.tabPremiums.Location = new System.Drawing.Point(4, 29);
            this.tabPremiums.Name = "tabPremiums";
            this.tabPremiums.Selected = false;
            this.tabPremiums.Size = new System.Drawing.Size(777, 367);
            this.tabPremiums.TabIndex = 7;
            this.tabPremiums.Text = "premiums";
            this.tabPremiums.Visible = false;
            this.tabPremiums.Controls.Add(this.tabPremiumsUserControl);
            // 
            // tabPremiumsUserControl
            // 
            this.tabPremiumsUserControl.BackColor = System.Drawing.SystemColors.Window;
            this.tabPremiumsUserControl.IllustrationType = 1;
            this.tabPremiumsUserControl.Location = new System.Drawing.Point(0, 0);
            this.tabPremiumsUserControl.Name = "tabPremiumsUserControl";
            this.tabPremiumsUserControl.Size = new System.Drawing.Size(775, 335);
            this.tabPremiumsUserControl.SubTitle = "";
            this.tabPremiumsUserControl.TabIndex = 0;
            this.tabPremiumsUserControl.Title = "";
            // 
            // tabAdditionalDetails
            // 
            this.tabAdditionalDetails.BackColor = System.Drawing.SystemColors.Window;
            this.tabAdditionalDetails.Completed = false;
            this.tabAdditionalDetails.Controls.Add(this.btnGenerateKFI);
            this.tabAdditionalDetails.Controls.Add(this.btnSave);
            this.tabAdditionalDetails.Controls.Add(this.natureOfAdvice);
            this.tabAdditionalDetails.IsSharedControlPage = false;
            this.tabAdditionalDetails.Location = new System.Drawing.Point(4, 29);
            this.tabAdditionalDetails.Name = "tabAdditionalDetails";
            this.tabAdditionalDetails.Selected = false;
            this.tabAdditionalDetails.Size = new System.Drawing.Size(777, 367);
            this.tabAdditionalDetails.TabIndex = 8;
            this.tabAdditionalDetails.Text = "other";
            this.tabAdditionalDetails.Visible = false;
            // 
            // btnGenerateKFI
            // 
            this.btnGenerateKFI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnGenerateKFI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateKFI.ForeColor = System.Drawing.Color.White;
            this.btnGenerateKFI.Location = new System.Drawing.Point(438, 306);
            this.btnGenerateKFI.Name = "btnGenerateKFI";
            this.btnGenerateKFI.Size = new System.Drawing.Size(104, 20);
            this.btnGenerateKFI.TabIndex = 999;
            this.btnGenerateKFI.Text = "&Generate";
            this.btnGenerateKFI.UseVisualStyleBackColor = false;
            this.btnGenerateKFI.Click += new System.EventHandler(this.btnGenerateKFI_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(654, 306);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 20);
            this.btnSave.TabIndex = 1002;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // natureOfAdvice
            // 
            this.natureOfAdvice.BackColor = System.Drawing.SystemColors.Window;
            this.natureOfAdvice.IllustrationType = 1;
            this.natureOfAdvice.Location = new System.Drawing.Point(14, 6);
            this.natureOfAdvice.Name = "natureOfAdvice";
            this.natureOfAdvice.Size = new System.Drawing.Size(775, 335);
            this.natureOfAdvice.SubTitle = "";
            this.natureOfAdvice.TabIndex = 1003;
            this.natureOfAdvice.Title = "ADVICE";
            // 
            // tabHiddenFields
            // 
            this.tabHiddenFields.BackColor = System.Drawing.SystemColors.Window;
            this.tabHiddenFields.Completed = false;
            this.tabHiddenFields.IsSharedControlPage = false;
            this.tabHiddenFields.Location = new System.Drawing.Point(4, 29);
            this.tabHiddenFields.Name = "tabHiddenFields";
            this.tabHiddenFields.Selected = false;
            this.tabHiddenFields.Size = new System.Drawing.Size(777, 367);
            this.tabHiddenFields.TabIndex = 9;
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
            // btnPreviousStep
            // 
            this.btnPreviousStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnPreviousStep.Enabled = false;
            this.btnPreviousStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreviousStep.ForeColor = System.Drawing.Color.White;
            this.btnPreviousStep.Location = new System.Drawing.Point(546, 306);
            this.btnPreviousStep.Name = "btnPreviousStep";
            this.btnPreviousStep.Size = new System.Drawing.Size(104, 20);
            this.btnPreviousStep.TabIndex = 1001;
            this.btnPreviousStep.Text = "<< &Previous Step";
            this.btnPreviousStep.UseVisualStyleBackColor = false;
            this.btnPreviousStep.Visible = false;
            // 
            // btnNextStep
            // 
            this.btnNextStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnNextStep.Enabled = false;
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.ForeColor = System.Drawing.Color.White;
            this.btnNextStep.Location = new System.Drawing.Point(654, 306);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(104, 20);
            this.btnNextStep.TabIndex = 1000;
            this.btnNextStep.Text = "&Next Step >>";
            this.btnNextStep.UseVisualStyleBackColor = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tabIllustration1);
            this.tabControl.Controls.Add(this.tabIllustration2);
            this.tabControl.Controls.Add(this.tabBorrowingNonHERM_1);
            this.tabControl.Controls.Add(this.tabBorrowingNonHERM_2);
            this.tabControl.Controls.Add(this.tabBorrowingNonHERM_3);
            this.tabControl.Controls.Add(this.tabPersonal);
            this.tabControl.Controls.Add(this.tabProduct);
            this.tabControl.Controls.Add(this.tabFees);
            this.tabControl.Controls.Add(this.tabPremiums);
            this.tabControl.Controls.Add(this.tabAdditionalDetails);
            this.tabControl.Controls.Add(this.tabHiddenFields);
            this.tabControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tabControl.ItemSize = new System.Drawing.Size(77, 25);
            this.tabControl.Location = new System.Drawing.Point(1, 150);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 1;
            this.tabControl.SelectedTab = this.tabIllustration1;
            this.tabControl.SelectedTabEvents = true;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(785, 400);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.SupportThemes = false;
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            this.tabControl.SelectedTabChanged += new DorraBex.Offline.TabControl.SelectedTabChangedEventHandler(this.SubTabChanged);
            // 
            // tabSharedControlsPage1
            // 
            this.tabSharedControlsPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabSharedControlsPage1.Completed = false;
            this.tabSharedControlsPage1.Controls.Add(this.btnPreviousStep);
            this.tabSharedControlsPage1.Controls.Add(this.btnNextStep);
            this.tabSharedControlsPage1.IsSharedControlPage = true;
            this.tabSharedControlsPage1.Location = new System.Drawing.Point(4, 29);
            this.tabSharedControlsPage1.Name = "tabSharedControlsPage1";
            this.tabSharedControlsPage1.Selected = false;
            this.tabSharedControlsPage1.Size = new System.Drawing.Size(777, 367);
            this.tabSharedControlsPage1.TabIndex = 0;
            // 
            // lblFiller
            // 
            this.lblFiller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.lblFiller.Location = new System.Drawing.Point(475, 102);
            this.lblFiller.Name = "lblFiller";
            this.lblFiller.Size = new System.Drawing.Size(308, 43);
            this.lblFiller.TabIndex = 507;
            // 
            // mainTabFees
            // 
            this.mainTabFees.Enabled = false;
            this.mainTabFees.Index = 4;
            this.mainTabFees.Location = new System.Drawing.Point(317, 102);
            this.mainTabFees.Name = "mainTabFees";
            this.mainTabFees.selectedIndex = 0;
            this.mainTabFees.Size = new System.Drawing.Size(78, 43);
            this.mainTabFees.TabCompleted = false;
            this.mainTabFees.TabHeight = 43;
            this.mainTabFees.TabIndex = 513;
            this.mainTabFees.TabIsCurrent = false;
            this.mainTabFees.TabStop = false;
            this.mainTabFees.TabText = "fees";
            this.mainTabFees.TabTextSize = ((float)(8.25F));
            this.mainTabFees.TabWidth = 78;
            this.mainTabFees.ToolTip = "";
            this.mainTabFees.Clicked += new System.EventHandler(this.mainTabFees_Clicked);
            // 
            // mainTabProduct
            // 
            this.mainTabProduct.Enabled = false;
            this.mainTabProduct.Index = 3;
            this.mainTabProduct.Location = new System.Drawing.Point(238, 102);
            this.mainTabProduct.Name = "mainTabProduct";
            this.mainTabProduct.selectedIndex = 0;
            this.mainTabProduct.Size = new System.Drawing.Size(78, 43);
            this.mainTabProduct.TabCompleted = false;
            this.mainTabProduct.TabHeight = 43;
            this.mainTabProduct.TabIndex = 512;
            this.mainTabProduct.TabIsCurrent = false;
            this.mainTabProduct.TabStop = false;
            this.mainTabProduct.TabText = "product";
            this.mainTabProduct.TabTextSize = ((float)(8.25F));
            this.mainTabProduct.TabWidth = 78;
            this.mainTabProduct.ToolTip = "";
            this.mainTabProduct.Clicked += new System.EventHandler(this.mainTabProduct_Clicked);
            // 
            // mainTabBorrowing
            // 
            this.mainTabBorrowing.Enabled = false;
            this.mainTabBorrowing.Index = 1;
            this.mainTabBorrowing.Location = new System.Drawing.Point(80, 102);
            this.mainTabBorrowing.Name = "mainTabBorrowing";
            this.mainTabBorrowing.selectedIndex = 0;
            this.mainTabBorrowing.Size = new System.Drawing.Size(78, 43);
            this.mainTabBorrowing.TabCompleted = false;
            this.mainTabBorrowing.TabHeight = 43;
            this.mainTabBorrowing.TabIndex = 511;
            this.mainTabBorrowing.TabIsCurrent = false;
            this.mainTabBorrowing.TabStop = false;
            this.mainTabBorrowing.TabText = "borrowing details";
            this.mainTabBorrowing.TabTextSize = ((float)(8.25F));
            this.mainTabBorrowing.TabWidth = 78;
            this.mainTabBorrowing.ToolTip = "";
            this.mainTabBorrowing.Clicked += new System.EventHandler(this.mainTabBorrowing_Clicked);
            // 
            // mainTab2ndApp
            // 
            this.mainTab2ndApp.Index = -1;
            this.mainTab2ndApp.Location = new System.Drawing.Point(-78, 124);
            this.mainTab2ndApp.Name = "mainTab2ndApp";
            this.mainTab2ndApp.selectedIndex = 1;
            this.mainTab2ndApp.Size = new System.Drawing.Size(78, 21);
            this.mainTab2ndApp.TabCompleted = false;
            this.mainTab2ndApp.TabHeight = 21;
            this.mainTab2ndApp.TabIndex = 510;
            this.mainTab2ndApp.TabIsCurrent = false;
            this.mainTab2ndApp.TabStop = false;
            this.mainTab2ndApp.TabText = "2nd applicant";
            this.mainTab2ndApp.TabTextSize = ((float)(8.25F));
            this.mainTab2ndApp.TabWidth = 78;
            this.mainTab2ndApp.ToolTip = "";
            this.mainTab2ndApp.Visible = false;
            this.mainTab2ndApp.Clicked += new System.EventHandler(this.mainTab2ndApp_Clicked);
            // 
            // mainTab1stApp
            // 
            this.mainTab1stApp.Enabled = false;
            this.mainTab1stApp.Index = 2;
            this.mainTab1stApp.Location = new System.Drawing.Point(159, 102);
            this.mainTab1stApp.Name = "mainTab1stApp";
            this.mainTab1stApp.selectedIndex = 0;
            this.mainTab1stApp.Size = new System.Drawing.Size(78, 43);
            this.mainTab1stApp.TabCompleted = false;
            this.mainTab1stApp.TabHeight = 43;
            this.mainTab1stApp.TabIndex = 509;
            this.mainTab1stApp.TabIsCurrent = false;
            this.mainTab1stApp.TabStop = false;
            this.mainTab1stApp.TabText = "applicant details";
            this.mainTab1stApp.TabTextSize = ((float)(8.25F));
            this.mainTab1stApp.TabWidth = 78;
            this.mainTab1stApp.ToolTip = "";
            this.mainTab1stApp.Clicked += new System.EventHandler(this.mainTab1stApp_Clicked);
            // 
            // mainTabIllustration
            // 
            this.mainTabIllustration.Index = 0;
            this.mainTabIllustration.Location = new System.Drawing.Point(1, 102);
            this.mainTabIllustration.Name = "mainTabIllustration";
            this.mainTabIllustration.selectedIndex = 0;
            this.mainTabIllustration.Size = new System.Drawing.Size(78, 43);
            this.mainTabIllustration.TabCompleted = false;
            this.mainTabIllustration.TabHeight = 43;
            this.mainTabIllustration.TabIndex = 508;
            this.mainTabIllustration.TabIsCurrent = false;
            this.mainTabIllustration.TabStop = false;
            this.mainTabIllustration.TabText = "illustration";
            this.mainTabIllustration.TabTextSize = ((float)(8.25F));
            this.mainTabIllustration.TabWidth = 78;
            this.mainTabIllustration.ToolTip = "";
            this.mainTabIllustration.Clicked += new System.EventHandler(this.mainTabIllustration_Clicked);
            // 
            // mainTab3rdApp
            // 
            this.mainTab3rdApp.Index = -1;
            this.mainTab3rdApp.Location = new System.Drawing.Point(-78, 102);
            this.mainTab3rdApp.Name = "mainTab3rdApp";
            this.mainTab3rdApp.selectedIndex = 2;
            this.mainTab3rdApp.Size = new System.Drawing.Size(78, 43);
            this.mainTab3rdApp.TabCompleted = false;
            this.mainTab3rdApp.TabHeight = 43;
            this.mainTab3rdApp.TabIndex = 514;
            this.mainTab3rdApp.TabIsCurrent = false;
            this.mainTab3rdApp.TabStop = false;
            this.mainTab3rdApp.TabText = "3rd applicant details";
            this.mainTab3rdApp.TabTextSize = ((float)(8.25F));
            this.mainTab3rdApp.TabWidth = 78;
            this.mainTab3rdApp.ToolTip = "";
            this.mainTab3rdApp.Visible = false;
            this.mainTab3rdApp.Clicked += new System.EventHandler(this.mainTab3rdApp_Clicked);
            // 
            // errorProviderMandatory
            // 
            this.errorProviderMandatory.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderMandatory.ContainerControl = this;
            this.errorProviderMandatory.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderMandatory.Icon")));
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // mainTabMiscellaneous
            // 
            this.mainTabMiscellaneous.Enabled = false;
            this.mainTabMiscellaneous.Index = 5;
            this.mainTabMiscellaneous.Location = new System.Drawing.Point(396, 102);
            this.mainTabMiscellaneous.Name = "mainTabMiscellaneous";
            this.mainTabMiscellaneous.selectedIndex = 0;
            this.mainTabMiscellaneous.Size = new System.Drawing.Size(78, 43);
            this.mainTabMiscellaneous.TabCompleted = false;
            this.mainTabMiscellaneous.TabHeight = 43;
            this.mainTabMiscellaneous.TabIndex = 516;
            this.mainTabMiscellaneous.TabIsCurrent = false;
            this.mainTabMiscellaneous.TabStop = false;
            this.mainTabMiscellaneous.TabText = "miscellaneous";
            this.mainTabMiscellaneous.TabTextSize = ((float)(8.25F));
            this.mainTabMiscellaneous.TabWidth = 78;
            this.mainTabMiscellaneous.ToolTip = "";
            this.mainTabMiscellaneous.Clicked += new System.EventHandler(this.mainTabMiscellaneous_Clicked);
            // 
            // mainTab4thApp
            // 
            this.mainTab4thApp.Index = -1;
            this.mainTab4thApp.Location = new System.Drawing.Point(-78, 124);
            this.mainTab4thApp.Name = "mainTab4thApp";
            this.mainTab4thApp.selectedIndex = 3;
            this.mainTab4thApp.Size = new System.Drawing.Size(78, 21);
            this.mainTab4thApp.TabCompleted = false;
            this.mainTab4thApp.TabHeight = 21;
            this.mainTab4thApp.TabIndex = 517;
            this.mainTab4thApp.TabIsCurrent = false;
            this.mainTab4thApp.TabStop = false;
            this.mainTab4thApp.TabText = "4th applicant";
            this.mainTab4thApp.TabTextSize = ((float)(8.25F));
            this.mainTab4thApp.TabWidth = 78;
            this.mainTab4thApp.ToolTip = "";
            this.mainTab4thApp.Visible = false;
            this.mainTab4thApp.Clicked += new System.EventHandler(this.mainTab4thApp_Clicked);
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.Font = new System.Drawing.Font("Arial", 24F);
            this.lblPageTitle.Location = new System.Drawing.Point(4, 10);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(392, 56);
            this.lblPageTitle.TabIndex = 610;
            this.lblPageTitle.Text = "mortgage illustration";
            this.lblPageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picbxSquareLogo
            // 
            this.picbxSquareLogo.Image = ((System.Drawing.Image)(resources.GetObject("picbxSquareLogo.Image")));
            this.picbxSquareLogo.Location = new System.Drawing.Point(596, 10);
            this.picbxSquareLogo.Name = "picbxSquareLogo";
            this.picbxSquareLogo.Size = new System.Drawing.Size(180, 75);
            this.picbxSquareLogo.TabIndex = 605;
            this.picbxSquareLogo.TabStop = false;
            // 
            // supportTelephoneNumber1
            // 
            this.supportTelephoneNumber1.BackColor = System.Drawing.SystemColors.Window;
            this.supportTelephoneNumber1.CausesValidation = false;
            this.supportTelephoneNumber1.Enabled = false;
            this.supportTelephoneNumber1.Location = new System.Drawing.Point(300, 20);
            this.supportTelephoneNumber1.Name = "supportTelephoneNumber1";
            this.supportTelephoneNumber1.Size = new System.Drawing.Size(280, 32);
            this.supportTelephoneNumber1.TabIndex = 608;
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // lblAppNumData
            // 
            this.lblAppNumData.Location = new System.Drawing.Point(130, 66);
            this.lblAppNumData.Name = "lblAppNumData";
            this.lblAppNumData.Size = new System.Drawing.Size(162, 14);
            this.lblAppNumData.TabIndex = 614;
            this.lblAppNumData.Text = "xxxxxxxxxxxxxxx";
            this.lblAppNumData.Visible = false;
            // 
            // lblAppNumHeader
            // 
            this.lblAppNumHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAppNumHeader.Location = new System.Drawing.Point(14, 66);
            this.lblAppNumHeader.Name = "lblAppNumHeader";
            this.lblAppNumHeader.Size = new System.Drawing.Size(117, 14);
            this.lblAppNumHeader.TabIndex = 613;
            this.lblAppNumHeader.Text = "Application Number :";
            this.lblAppNumHeader.Visible = false;
            // 
            // KFIForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(784, 519);
            this.Controls.Add(this.supportTelephoneNumber1);
            this.Controls.Add(this.lblAppNumData);
            this.Controls.Add(this.lblAppNumHeader);
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.picbxSquareLogo);
            this.Controls.Add(this.mainTabFees);
            this.Controls.Add(this.mainTabProduct);
            this.Controls.Add(this.mainTabBorrowing);
            this.Controls.Add(this.mainTab2ndApp);
            this.Controls.Add(this.mainTab1stApp);
            this.Controls.Add(this.mainTabIllustration);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.mainTabMiscellaneous);
            this.Controls.Add(this.lblFiller);
            this.Controls.Add(this.mainTab3rdApp);
            this.Controls.Add(this.mainTab4thApp);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KFIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DorraBex Online Illustration Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.KFIForm_Activated);
            this.Closed += new System.EventHandler(this.KFIForm_Closed);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KFIForm_FormClosed);
            this.Load += new System.EventHandler(this.KFIForm_Load);
            this.tabIllustration1.ResumeLayout(false);
            this.tabIllustration2.ResumeLayout(false);
            this.tabBorrowingNonHERM_1.ResumeLayout(false);
            this.tabBorrowingNonHERM_1.PerformLayout();
            this.tabBorrowingNonHERM_2.ResumeLayout(false);
            this.tabBorrowingNonHERM_2.PerformLayout();
            this.tabBorrowingNonHERM_3.ResumeLayout(false);
            this.tabPersonal.ResumeLayout(false);
            this.tabPersonal.PerformLayout();
            this.tabProduct.ResumeLayout(false);
            this.tabProduct.PerformLayout();
            this.tabFees.ResumeLayout(false);
            this.tabPremiums.ResumeLayout(false);
            this.tabAdditionalDetails.ResumeLayout(false);
            this.tabHiddenFields.ResumeLayout(false);
            this.tabHiddenFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
