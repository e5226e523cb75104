namespace DorraBex.Offline.CaseTracking.Forms
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;

    using com.ixveLor.ServiceModel;

    using DorraBex.Client.Utilities;
    using DorraBex.Offline;
    using DorraBex.Offline.Auditing;
    using DorraBex.Offline.CaseTracking.CaseTracking;
    using DorraBex.Offline.CaseTracking.DataGrids;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Forms.TabControlLib;
    using DorraBex.Offline.Registration;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.TabControl;
    using DorraBex.Offline.UserData;
    using DorraBex.Offline.Validation;
    using DorraBex.Products;
    using DorraBex.SecureMessaging;
    using DorraBex.Utilities;
    using DorraBex.ViewModels;


    /// <summary>
    /// Contains the Case Management fucntionality.
    /// </summary>
    public partial class CaseManagement : Form, ICaseTracker
    {
        #region Components
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseManagement));
            this.tabCurrentCases = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.grpbxResults = new System.Windows.Forms.GroupBox();
            this.dataGrid = new DorraBex.Offline.CaseTracking.DataGrids.ScrolledDataGrid();
            this.lblNoResults = new System.Windows.Forms.Label();
            this.tabArchivedCases = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.grpbxArchiveResults = new System.Windows.Forms.GroupBox();
            this.archivedCasesGrid = new DorraBex.Offline.CaseTracking.DataGrids.ScrolledDataGrid();
            this.btnClose = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.grpbxSearch = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.cmbClubNetwork = new System.Windows.Forms.ComboBox();
            this.cmbRALDAROUserID = new System.Windows.Forms.ComboBox();
            this.grpbxDate = new System.Windows.Forms.GroupBox();
            this.chbxSubmitted = new System.Windows.Forms.CheckBox();
            this.chbxCreated = new System.Windows.Forms.CheckBox();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dfDateTo = new DorraBex.Offline.Forms.Shared.DateFields();
            this.dfDateFrom = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblClub = new System.Windows.Forms.Label();
            this.postcode = new DorraBex.Offline.Forms.Shared.Postcode();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblApplicantSurname = new System.Windows.Forms.Label();
            this.lblRALDAROUserID = new System.Windows.Forms.Label();
            this.lblApplicationID = new System.Windows.Forms.Label();
            this.lblApplicantPostcode = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tbApplicantSurname = new System.Windows.Forms.TextBox();
            this.tbApplicationID = new System.Windows.Forms.TextBox();
            this.btnSubmit = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCaseTrack = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnDelete = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mnuOneStepDetails = new System.Windows.Forms.ContextMenu();
            this.mnuOneStepDecCert = new System.Windows.Forms.MenuItem();
            this.mnuOneStepCTDetails = new System.Windows.Forms.MenuItem();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.caseManagementTabControl = new DorraBex.Offline.TabControl.BriterioTabControl();
            this._briterioTabSharedControlsPage1 = new DorraBex.Offline.TabControl.BriterioTabPageControl();
            this.pnlIcons = new System.Windows.Forms.Panel();
            this.btnPrepopulate = new System.Windows.Forms.Button();
            this.btnArchiveOrRestore = new System.Windows.Forms.Button();
            this.btnViewBtl = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnKFI = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.supportTelephoneNumber1 = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
            this.tabCurrentCases.SuspendLayout();
            this.grpbxResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.tabArchivedCases.SuspendLayout();
            this.grpbxArchiveResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.archivedCasesGrid)).BeginInit();
            this.grpbxSearch.SuspendLayout();
            this.grpbxDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseManagementTabControl)).BeginInit();
            this.caseManagementTabControl.SuspendLayout();
            this.pnlIcons.SuspendLayout();
            this.SuspendLayout();

            // tabCurrentCases
            this.tabCurrentCases.BackColor = SystemColors.Window;
            this.tabCurrentCases.Completed = false;
            this.tabCurrentCases.Controls.Add(this.grpbxResults);
            this.tabCurrentCases.IsSharedControlPage = false;
            this.tabCurrentCases.Location = new System.Drawing.Point(4, 24);
            this.tabCurrentCases.Name = "tabCurrentCases";
            this.tabCurrentCases.Selected = true;
            this.tabCurrentCases.Size = new Size(768, 273);
            this.tabCurrentCases.TabIndex = 1;
            this.tabCurrentCases.Text = "Current Cases";
            // 
            // grpbxResults
            // 
            this.grpbxResults.Controls.Add(this.dataGrid);
            this.grpbxResults.Controls.Add(this.lblNoResults);
            this.grpbxResults.Location = new System.Drawing.Point(3, 3);
            this.grpbxResults.Name = "grpbxResults";
            this.grpbxResults.Size = new System.Drawing.Size(766, 269);
            this.grpbxResults.TabIndex = 530;
            this.grpbxResults.TabStop = false;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowNavigation = false;
            this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGrid.CaptionVisible = false;
            this.dataGrid.DataMember = "";
            this.dataGrid.FlatMode = true;
            this.dataGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.Location = new System.Drawing.Point(5, 12);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeaderWidth = 7;
            this.dataGrid.Size = new System.Drawing.Size(755, 251);
            this.dataGrid.TabIndex = 1;
            this.dataGrid.TabStop = false;
            this.dataGrid.DoubleClick += new System.EventHandler(this.dataGrid_DoubleClick);
            this.dataGrid.MouseLeave += new System.EventHandler(this.dataGrid_MouseLeave);
            this.dataGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseMove);
            this.dataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseUp);

            // 
            // lblNoResults
            // 
            this.lblNoResults.Location = new System.Drawing.Point(6, 16);
            this.lblNoResults.Name = "lblNoResults";
            this.lblNoResults.Size = new System.Drawing.Size(272, 16);
            this.lblNoResults.TabIndex = 534;
            this.lblNoResults.Text = "No cases matching your search criteria were found.";
            this.lblNoResults.Visible = false;

            // 
            // tabArchivedCases
            // 
            this.tabArchivedCases.BackColor = System.Drawing.SystemColors.Window;
            this.tabArchivedCases.Completed = false;
            this.tabArchivedCases.Controls.Add(this.grpbxArchiveResults);
            this.tabArchivedCases.IsSharedControlPage = false;
            this.tabArchivedCases.Location = new System.Drawing.Point(4, 24);
            this.tabArchivedCases.Name = "tabArchivedCases";
            this.tabArchivedCases.Selected = false;
            this.tabArchivedCases.Size = new System.Drawing.Size(768, 273);
            this.tabArchivedCases.TabIndex = 2;
            this.tabArchivedCases.Text = "Archived Cases";
            // 
            // grpbxArchiveResults
            // 
            this.grpbxArchiveResults.Controls.Add(this.archivedCasesGrid);
            this.grpbxArchiveResults.Location = new System.Drawing.Point(3, 3);
            this.grpbxArchiveResults.Name = "grpbxArchiveResults";
            this.grpbxArchiveResults.Size = new System.Drawing.Size(766, 269);
            this.grpbxArchiveResults.TabIndex = 531;
            this.grpbxArchiveResults.TabStop = false;
            // 
            // archivedCasesGrid
            // 
            this.archivedCasesGrid.AllowNavigation = false;
            this.archivedCasesGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.archivedCasesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.archivedCasesGrid.CaptionVisible = false;
            this.archivedCasesGrid.DataMember = "";
            this.archivedCasesGrid.FlatMode = true;
            this.archivedCasesGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archivedCasesGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.archivedCasesGrid.Location = new System.Drawing.Point(5, 12);
            this.archivedCasesGrid.Name = "archivedCasesGrid";
            this.archivedCasesGrid.ReadOnly = true;
            this.archivedCasesGrid.RowHeaderWidth = 7;
            this.archivedCasesGrid.Size = new System.Drawing.Size(755, 251);
            this.archivedCasesGrid.TabIndex = 1;
            this.archivedCasesGrid.TabStop = false;
            this.archivedCasesGrid.DoubleClick += new System.EventHandler(this.dataGrid_DoubleClick);
            this.archivedCasesGrid.MouseLeave += new System.EventHandler(this.dataGrid_MouseLeave);
            this.archivedCasesGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseMove);
            this.archivedCasesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseUp);

            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(695, 492);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 20);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "&Main Menu";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // 
            // grpbxSearch
            // 
            this.grpbxSearch.Controls.Add(this.btnReset);
            this.grpbxSearch.Controls.Add(this.cmbClubNetwork);
            this.grpbxSearch.Controls.Add(this.cmbRALDAROUserID);
            this.grpbxSearch.Controls.Add(this.grpbxDate);
            this.grpbxSearch.Controls.Add(this.lblClub);
            this.grpbxSearch.Controls.Add(this.postcode);
            this.grpbxSearch.Controls.Add(this.cmbStatus);
            this.grpbxSearch.Controls.Add(this.cmbType);
            this.grpbxSearch.Controls.Add(this.lblApplicantSurname);
            this.grpbxSearch.Controls.Add(this.lblRALDAROUserID);
            this.grpbxSearch.Controls.Add(this.lblApplicationID);
            this.grpbxSearch.Controls.Add(this.lblApplicantPostcode);
            this.grpbxSearch.Controls.Add(this.lblStatus);
            this.grpbxSearch.Controls.Add(this.lblType);
            this.grpbxSearch.Controls.Add(this.btnSearch);
            this.grpbxSearch.Controls.Add(this.tbApplicantSurname);
            this.grpbxSearch.Controls.Add(this.tbApplicationID);
            this.grpbxSearch.Location = new System.Drawing.Point(9, 6);
            this.grpbxSearch.Name = "grpbxSearch";
            this.grpbxSearch.Size = new System.Drawing.Size(776, 139);
            this.grpbxSearch.TabIndex = 528;
            this.grpbxSearch.TabStop = false;
            this.grpbxSearch.Text = "Search for Cases";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(642, 110);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(82, 23);
            this.btnReset.TabIndex = 553;
            this.btnReset.Text = "&Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // cmbClubNetwork
            // 
            this.cmbClubNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClubNetwork.Location = new System.Drawing.Point(130, 64);
            this.cmbClubNetwork.Name = "cmbClubNetwork";
            this.cmbClubNetwork.Size = new System.Drawing.Size(220, 21);
            this.cmbClubNetwork.TabIndex = 552;
            // 
            // cmbRALDAROUserID
            // 
            this.cmbRALDAROUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRALDAROUserID.Location = new System.Drawing.Point(130, 39);
            this.cmbRALDAROUserID.Name = "cmbRALDAROUserID";
            this.cmbRALDAROUserID.Size = new System.Drawing.Size(220, 21);
            this.cmbRALDAROUserID.TabIndex = 551;
            this.cmbRALDAROUserID.SelectedIndexChanged += new System.EventHandler(this.cmbRALDAROUserID_SelectedIndexChanged);

            // 
            // grpbxDate
            // 
            this.grpbxDate.Controls.Add(this.chbxSubmitted);
            this.grpbxDate.Controls.Add(this.chbxCreated);
            this.grpbxDate.Controls.Add(this.lblDateTo);
            this.grpbxDate.Controls.Add(this.lblDateFrom);
            this.grpbxDate.Controls.Add(this.dfDateTo);
            this.grpbxDate.Controls.Add(this.dfDateFrom);
            this.grpbxDate.Location = new System.Drawing.Point(380, 8);
            this.grpbxDate.Name = "grpbxDate";
            this.grpbxDate.Size = new System.Drawing.Size(346, 74);
            this.grpbxDate.TabIndex = 5;
            this.grpbxDate.TabStop = false;
            this.grpbxDate.Text = "Date";
            // 
            // chbxSubmitted
            // 
            this.chbxSubmitted.Location = new System.Drawing.Point(24, 48);
            this.chbxSubmitted.Name = "chbxSubmitted";
            this.chbxSubmitted.Size = new System.Drawing.Size(74, 14);
            this.chbxSubmitted.TabIndex = 7;
            this.chbxSubmitted.Text = "Submitted";
            // 
            // chbxCreated
            // 
            this.chbxCreated.Location = new System.Drawing.Point(24, 22);
            this.chbxCreated.Name = "chbxCreated";
            this.chbxCreated.Size = new System.Drawing.Size(66, 14);
            this.chbxCreated.TabIndex = 6;
            this.chbxCreated.Text = "Created";
            // 
            // lblDateTo
            // 
            this.lblDateTo.Location = new System.Drawing.Point(116, 46);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(32, 16);
            this.lblDateTo.TabIndex = 547;
            this.lblDateTo.Text = "To";
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.Location = new System.Drawing.Point(116, 22);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(32, 16);
            this.lblDateFrom.TabIndex = 546;
            this.lblDateFrom.Text = "From";
            // 
            // dfDateTo
            // 
            this.dfDateTo.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateTo.ControlText = "";
            this.dfDateTo.Location = new System.Drawing.Point(132, 44);
            this.dfDateTo.Name = "dfDateTo";
            this.dfDateTo.Size = new System.Drawing.Size(190, 20);
            this.dfDateTo.TabIndex = 9;
            this.dfDateTo.Leave += new System.EventHandler(this.dfDateTo_Leave);
            // 
            // dfDateFrom
            // 
            this.dfDateFrom.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateFrom.ControlText = "";
            this.dfDateFrom.Location = new System.Drawing.Point(132, 20);
            this.dfDateFrom.Name = "dfDateFrom";
            this.dfDateFrom.Size = new System.Drawing.Size(190, 20);
            this.dfDateFrom.TabIndex = 8;
            this.dfDateFrom.Leave += new System.EventHandler(this.dfDateFrom_Leave);
            // 
            // lblClub
            // 
            this.lblClub.Location = new System.Drawing.Point(22, 66);
            this.lblClub.Name = "lblClub";
            this.lblClub.Size = new System.Drawing.Size(104, 16);
            this.lblClub.TabIndex = 550;
            this.lblClub.Text = "Club or Network";
            // 
            // postcode
            // 
            this.postcode.BackColor = System.Drawing.Color.Transparent;
            this.postcode.ControlText = "";
            this.postcode.Location = new System.Drawing.Point(130, 114);
            this.postcode.Name = "postcode";
            this.postcode.ReadOnly = false;
            this.postcode.Size = new System.Drawing.Size(194, 20);
            this.postcode.TabIndex = 4;
            this.postcode.Leave += new System.EventHandler(this.postcode_Leave);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Location = new System.Drawing.Point(458, 112);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(168, 21);
            this.cmbStatus.TabIndex = 11;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(458, 90);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(168, 21);
            this.cmbType.TabIndex = 10;
            // 
            // lblApplicantSurname
            // 
            this.lblApplicantSurname.Location = new System.Drawing.Point(22, 92);
            this.lblApplicantSurname.Name = "lblApplicantSurname";
            this.lblApplicantSurname.Size = new System.Drawing.Size(102, 16);
            this.lblApplicantSurname.TabIndex = 538;
            this.lblApplicantSurname.Text = "Applicant Surname";
            // 
            // lblRALDAROUserID
            // 
            this.lblRALDAROUserID.Location = new System.Drawing.Point(22, 42);
            this.lblRALDAROUserID.Name = "lblRALDAROUserID";
            this.lblRALDAROUserID.Size = new System.Drawing.Size(104, 16);
            this.lblRALDAROUserID.TabIndex = 533;
            this.lblRALDAROUserID.Text = "Intermediary";
            // 
            // lblApplicationID
            // 
            this.lblApplicationID.Location = new System.Drawing.Point(22, 18);
            this.lblApplicationID.Name = "lblApplicationID";
            this.lblApplicationID.Size = new System.Drawing.Size(104, 16);
            this.lblApplicationID.TabIndex = 530;
            this.lblApplicationID.Text = "Reference No.";
            // 
            // lblApplicantPostcode
            // 
            this.lblApplicantPostcode.Location = new System.Drawing.Point(22, 116);
            this.lblApplicantPostcode.Name = "lblApplicantPostcode";
            this.lblApplicantPostcode.Size = new System.Drawing.Size(102, 16);
            this.lblApplicantPostcode.TabIndex = 539;
            this.lblApplicantPostcode.Text = "Applicant Postcode";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(402, 114);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(38, 16);
            this.lblStatus.TabIndex = 537;
            this.lblStatus.Text = "Status";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(402, 92);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(38, 16);
            this.lblType.TabIndex = 536;
            this.lblType.Text = "Form";
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSearch.Location = new System.Drawing.Point(642, 86);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(82, 23);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbApplicantSurname
            // 
            this.tbApplicantSurname.Location = new System.Drawing.Point(130, 90);
            this.tbApplicantSurname.MaxLength = 32;
            this.tbApplicantSurname.Name = "tbApplicantSurname";
            this.tbApplicantSurname.Size = new System.Drawing.Size(220, 20);
            this.tbApplicantSurname.TabIndex = 3;
            this.tbApplicantSurname.TextChanged += new System.EventHandler(this.tbApplicantSurname_TextChanged);
            this.tbApplicantSurname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbApplicantSurname_KeyPress);
            this.tbApplicantSurname.Leave += new System.EventHandler(this.tbApplicantSurname_Leave);
            // 
            // tbApplicationID
            // 
            this.tbApplicationID.Location = new System.Drawing.Point(130, 16);
            this.tbApplicationID.MaxLength = 9;
            this.tbApplicationID.Name = "tbApplicationID";
            this.tbApplicationID.Size = new System.Drawing.Size(220, 20);
            this.tbApplicationID.TabIndex = 0;
            this.tbApplicationID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbApplicationID_KeyDown);
            this.tbApplicationID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbApplicationID_KeyPress);

            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnSubmit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSubmit.Enabled = false;
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(391, 492);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(118, 20);
            this.btnSubmit.TabIndex = 16;
            this.btnSubmit.Text = "S&ubmit/Generate";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);

            // 
            // btnCaseTrack
            // 
            this.btnCaseTrack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCaseTrack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCaseTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCaseTrack.ForeColor = System.Drawing.Color.White;
            this.btnCaseTrack.Location = new System.Drawing.Point(605, 492);
            this.btnCaseTrack.Name = "btnCaseTrack";
            this.btnCaseTrack.Size = new System.Drawing.Size(84, 20);
            this.btnCaseTrack.TabIndex = 15;
            this.btnCaseTrack.Text = "Case &Track";
            this.btnCaseTrack.UseVisualStyleBackColor = false;
            this.btnCaseTrack.Click += new System.EventHandler(this.btnCaseTrack_Click);

            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(515, 492);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 20);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            // 
            // mnuOneStepDetails
            // 
            this.mnuOneStepDetails.MenuItems.AddRange(
                        new MenuItem[] { this.mnuOneStepDecCert,
                                                this.mnuOneStepCTDetails });
            // 
            // mnuOneStepDecCert
            // 
            this.mnuOneStepDecCert.Index = 0;
            this.mnuOneStepDecCert.Text = "Decision Certificate";
            this.mnuOneStepDecCert.Click += new System.EventHandler(this.mnuOneStepDecCert_Click);
            // 
            // mnuOneStepCTDetails
            // 
            this.mnuOneStepCTDetails.Index = 1;
            this.mnuOneStepCTDetails.Text = "Case Tracking Details";
            this.mnuOneStepCTDetails.Click += new System.EventHandler(this.mnuOneStepCTDetails_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // caseManagementTabControl
            // 
            this.caseManagementTabControl.Controls.Add(this._briterioTabSharedControlsPage1);
            this.caseManagementTabControl.Controls.Add(this.tabCurrentCases);
			this.caseManagementTabControl.Controls.Add(this.tabArchivedCases);
            this.caseManagementTabControl.ItemSize = new System.Drawing.Size(85, 20);
            this.caseManagementTabControl.Location = new System.Drawing.Point(9, 186);
            this.caseManagementTabControl.Name = "caseManagementTabControl";
            this.caseManagementTabControl.SelectedIndex = 1;
            this.caseManagementTabControl.SelectedTab = this.tabCurrentCases;
            this.caseManagementTabControl.SelectedTabEvents = true;
            this.caseManagementTabControl.ShowToolTips = true;
            this.caseManagementTabControl.Size = new System.Drawing.Size(776, 301);
            this.caseManagementTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.caseManagementTabControl.SupportThemes = true;
            this.caseManagementTabControl.TabIndex = 533;
            this.caseManagementTabControl.SelectedTabChanged += new DorraBex.Offline.TabControl.SelectedTabChangedEventHandler(this.caseManagementTabControl_SelectedTabChanged);
            // 
            // _briterioTabSharedControlsPage1
            // 
            this._briterioTabSharedControlsPage1.BackColor = SystemColors.Window;
            this._briterioTabSharedControlsPage1.Completed = false;
            this._briterioTabSharedControlsPage1.IsSharedControlPage = true;
            this._briterioTabSharedControlsPage1.Location = new System.Drawing.Point(4, 24);
            this._briterioTabSharedControlsPage1.Name = "_briterioTabSharedControlsPage1";
            this._briterioTabSharedControlsPage1.Selected = false;
            this._briterioTabSharedControlsPage1.Size = new Size(768, 273);
            this._briterioTabSharedControlsPage1.TabIndex = 0;

            // 
            // pnlIcons
            // 
            this.pnlIcons.Controls.Add(this.btnPrepopulate);
            this.pnlIcons.Controls.Add(this.btnArchiveOrRestore);
            this.pnlIcons.Controls.Add(this.btnViewBtl);
            this.pnlIcons.Controls.Add(this.btnPrint);
            this.pnlIcons.Controls.Add(this.btnKFI);
            this.pnlIcons.Controls.Add(this.btnEdit);
            this.pnlIcons.Controls.Add(this.btnDetails);
            this.pnlIcons.Location = new System.Drawing.Point(99, 152);
            this.pnlIcons.Name = "pnlIcons";
            this.pnlIcons.Size = new System.Drawing.Size(616, 28);
            this.pnlIcons.TabIndex = 535;
            // 
            // btnPrepopulate
            // 
            this.btnPrepopulate.BackColor = SystemColors.Control;
            this.btnPrepopulate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrepopulate.Enabled = false;
            this.btnPrepopulate.ForeColor = SystemColors.ControlText;
            this.btnPrepopulate.Image = ((System.Drawing.Image)(resources.GetObject("btnPrepopulate.Image")));
            this.btnPrepopulate.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnPrepopulate.Location = new System.Drawing.Point(144, 2);
            this.btnPrepopulate.Name = "btnPrepopulate";
            this.btnPrepopulate.Size = new System.Drawing.Size(100, 24);
            this.btnPrepopulate.TabIndex = 8;
            this.btnPrepopulate.Text = "Pre-populate";
            this.btnPrepopulate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrepopulate.UseVisualStyleBackColor = true;
            this.btnPrepopulate.Click += new System.EventHandler(this.btnPrepopulate_Click);
            // 
            // btnArchiveOrRestore
            // 
            this.btnArchiveOrRestore.BackColor = SystemColors.Control;
            this.btnArchiveOrRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnArchiveOrRestore.Enabled = false;
            this.btnArchiveOrRestore.ForeColor = SystemColors.ControlText;
            this.btnArchiveOrRestore.Image = ((System.Drawing.Image)(resources.GetObject("btnArchiveOrRestore.Image")));
            this.btnArchiveOrRestore.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnArchiveOrRestore.Location = new System.Drawing.Point(440, 2);
            this.btnArchiveOrRestore.Name = "btnArchiveOrRestore";
            this.btnArchiveOrRestore.Size = new System.Drawing.Size(86, 24);
            this.btnArchiveOrRestore.TabIndex = 7;
            this.btnArchiveOrRestore.Text = "Archive";
            this.btnArchiveOrRestore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnArchiveOrRestore.UseVisualStyleBackColor = true;
            this.btnArchiveOrRestore.Click += new System.EventHandler(this.btnArchiveOrRestore_Click);
            // 
            // btnViewBtl
            // 
            this.btnViewBtl.BackColor = SystemColors.Control;
            this.btnViewBtl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewBtl.Enabled = false;
            this.btnViewBtl.ForeColor = SystemColors.ControlText;
            this.btnViewBtl.Image = ((System.Drawing.Image)(resources.GetObject("btnViewBtl.Image")));
            this.btnViewBtl.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnViewBtl.Location = new System.Drawing.Point(532, 2);
            this.btnViewBtl.Name = "btnViewBtl";
            this.btnViewBtl.Size = new System.Drawing.Size(82, 24);
            this.btnViewBtl.TabIndex = 5;
            this.btnViewBtl.Text = "View BTL";
            this.btnViewBtl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnViewBtl.UseVisualStyleBackColor = true;
            this.btnViewBtl.Click += new System.EventHandler(this.btnViewBtl_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = SystemColors.Control;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.Enabled = false;
            this.btnPrint.ForeColor = SystemColors.ControlText;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnPrint.Location = new System.Drawing.Point(368, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(66, 24);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnKFI
            // 
            this.btnKFI.BackColor = SystemColors.Control;
            this.btnKFI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKFI.Enabled = false;
            this.btnKFI.ForeColor = SystemColors.ControlText;
            this.btnKFI.Image = ((System.Drawing.Image)(resources.GetObject("btnKFI.Image")));
            this.btnKFI.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKFI.Location = new System.Drawing.Point(250, 2);
            this.btnKFI.Name = "btnKFI";
            this.btnKFI.Size = new System.Drawing.Size(112, 24);
            this.btnKFI.TabIndex = 3;
            this.btnKFI.Text = "Illustration / Offer";
            this.btnKFI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKFI.UseVisualStyleBackColor = true;
            this.btnKFI.Click += new System.EventHandler(this.btnKFI_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = SystemColors.Control;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.Enabled = false;
            this.btnEdit.ForeColor = SystemColors.ControlText;
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnEdit.Location = new System.Drawing.Point(83, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(56, 24);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.BackColor = SystemColors.Control;
            this.btnDetails.Enabled = false;
            this.btnDetails.ForeColor = SystemColors.ControlText;
            this.btnDetails.Image = ((System.Drawing.Image)(resources.GetObject("btnDetails.Image")));
            this.btnDetails.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnDetails.Location = new System.Drawing.Point(2, 2);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(75, 24);
            this.btnDetails.TabIndex = 0;
            this.btnDetails.Text = "Details";
            this.btnDetails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);

            // 
            // supportTelephoneNumber1
            // 
            this.supportTelephoneNumber1.BackColor = System.Drawing.SystemColors.Window;
            this.supportTelephoneNumber1.CausesValidation = false;
            this.supportTelephoneNumber1.Enabled = false;
            this.supportTelephoneNumber1.Location = new System.Drawing.Point(4, 490);
            this.supportTelephoneNumber1.Name = "supportTelephoneNumber1";
            this.supportTelephoneNumber1.Size = new System.Drawing.Size(280, 32);
            this.supportTelephoneNumber1.TabIndex = 532;

            // 
            // CaseManagement
            // 
            this.AcceptButton = this.btnSearch;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(792, 544);
            this.Controls.Add(this.supportTelephoneNumber1);
			this.Controls.Add(this.pnlIcons);
            this.Controls.Add(this.caseManagementTabControl);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCaseTrack);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.grpbxSearch);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CaseManagement";
            this.Text = "Case Management";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.CaseManagement_Activated);
            this.Deactivate += new System.EventHandler(this.CaseManagement_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CaseManagement_Closing);
            this.Load += new System.EventHandler(this.CaseManagement_Load);
            this.tabCurrentCases.ResumeLayout(false);
            this.grpbxResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.tabArchivedCases.ResumeLayout(false);
            this.grpbxArchiveResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.archivedCasesGrid)).EndInit();
            this.grpbxSearch.ResumeLayout(false);
            this.grpbxSearch.PerformLayout();
            this.grpbxDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseManagementTabControl)).EndInit();
            this.caseManagementTabControl.ResumeLayout(false);
            this.pnlIcons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
