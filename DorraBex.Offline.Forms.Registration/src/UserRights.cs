/*
 * Lets a supervisor choose one of their subordinate users, load that user's status, role-specific
 * rights and email address from the registration service, change them and send the changes back,
 * or remove an administrator from the account. The constructor fills a sorted drop-down from the
 * signed-in user's subordinates, or falls back to a free-text ID box. btnGetUsrRights_Click resets
 * the panels, checks entitlement, loads values into the controls and shows the panel for the
 * user's role; btnUpdate_Click then rebuilds a permission list from the stored one and calls the
 * service. Two ErrorProviders share the controls: errorProvider holds blocking errors that
 * ValidateControls checks, and errorProviderMandatory only shows hint icons. Update and Remove
 * read the ID from whichever input is visible, so that input is locked while a user is loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections ; 
using System.Collections.Generic;

using DorraBex.Registration.Core;
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Client.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Shared.Utilities;


namespace DorraBex.Offline.Forms.Registration
{
	/// <summary>
	/// Summary description for UserRights.
	/// </summary>
	public class UserRights : System.Windows.Forms.Form
	{
        #region Varibles

		private System.Windows.Forms.Label lblPageTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblRALDAROUserId;
		private System.Windows.Forms.TextBox tbRALDAROUserID;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnGetUsrRights;
		private System.Windows.Forms.Panel pnlUsrEnableDisable;
		private System.Windows.Forms.RadioButton rdoDisableUsr;
		private System.Windows.Forms.RadioButton rdoEnableUsr;
		private System.Windows.Forms.Panel pnlIntermediaryRights;
		private System.Windows.Forms.RadioButton rdoWithoutRights;
		private System.Windows.Forms.RadioButton rdoWithRights;
		private System.Windows.Forms.Label lbCreationRights;
		private System.Windows.Forms.Panel pnlAdminRights;
		private System.Windows.Forms.Label lblAllowedAccess;
		private System.Windows.Forms.CheckBox chkCaseTracking;
		private System.Windows.Forms.RadioButton rdoMortgageAdvisorRole;
		private System.Windows.Forms.CheckBox ckKFI;
		private System.Windows.Forms.CheckBox chkFAF;
		private System.Windows.Forms.RadioButton rdoAdministratorRole;
		private System.Windows.Forms.CheckBox chkAIP;
		private System.Windows.Forms.Label lblAdminRole;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnUpdate;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnCancel;
		/// <summary>
		/// Holds the blocking messages. ValidateControls reads only this provider, so a message
		/// here on a visible control stops an update.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		/// <summary>
		/// Holds the hint icon. Handlers that set a message on errorProvider usually clear this one
		/// for the same control first, so the two icons do not stack.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProviderMandatory;
		/// <summary>
		/// Sits at the same location as tbRALDAROUserID. The constructor makes exactly one of the
		/// two visible when subordinates exist, and every handler reads the ID from the visible
		/// one.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbAdminUsers;
		private System.Windows.Forms.PictureBox pictureBox1;
        private BriterioButton btnRemove;
        private YesNo ynReceiveParentsEmails;
        private Label lblSendParentOrChildEmails;
        private Panel pnlReceiveParentsEmails;
        private TextBox tbEmail;
        private Label lblEmail;
        private Label label1;
        private CheckBox chkBuyToLet;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Raised with no arguments after a successful Update, just before the form closes.
        /// </summary>
        public event RightsUpdatedEvent RightsUpdated;
        /// <summary>
        /// Captions and message texts for the message boxes and error icons used below.
        /// </summary>
        private readonly string m_strRALDAROMsgBoxCaption = "DorraBex Online : Information";
        private readonly string m_strRALDAROMsgBoxCaptionError = "DorraBex Online : Error";
        private readonly string m_strRALDAROMsgBoxCaptionWarning = "DorraBex Online : Warning";
        private readonly string m_strRALDARODoYouWishToCancelMsg = "Are you sure you want to Cancel without changing the user's rights?";
        private readonly string m_strRALDARONoInternetError = "Please make sure you have a valid internet connection present for managing user's rights.";
        private readonly string m_strRALDAROExperiencingTechDiffMsg = "A technical difficulty was experienced updating the user's rights. Please try later.";
        private readonly string m_strRALDARORetrievalOfNROIDProblemsMsg	= "There are technical difficulties retrieving the user's details. Please try later.";
        private readonly string m_strRALDARONotEntitledToEditMsg = "You do not have the rights to edit the specified BRITERIO User ID.";
        private readonly string m_strMandatoryToolTip = "This field is mandatory";
        #endregion

        #region Contructor
        /// <param name="frame">The parent form</param>
        public UserRights(Form frame)
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// frame must be an MDI container; Windows Forms throws ArgumentException otherwise.
			MdiParent = frame;
			// The same GetUserInformation call is repeated in the Get and Update handlers rather
			// than kept in a field.
			IRegistrationService nRegService = RegistrationManager.RegistrationService;
            // User information that is not an IntermediaryInfo yields null, and the ID is then
            // typed into tbRALDAROUserID.
            IntermediaryInfo info = nRegService.GetUserInformation() as IntermediaryInfo;
            if (info != null)
            {
                // Only usernames are collected, so each list item is a plain string.
                ArrayList users = new ArrayList();
                foreach (SubordinateUser user in info.Subordinates)
                {
                    users.Add(user.Username);
                }

                // With an IntermediaryInfo that has no subordinates, neither input's visibility is
                // changed here.
                if (users.Count > 0)
                {
                    users.Sort();
                    // The names are sorted first, then a blank entry is put at index 0 so nothing
                    // is preselected. For example, subordinates "zed" and "amy" give "", "amy",
                    // "zed". cmbAdminUsers_SelectedIndexChanged treats index 0 as no selection.
                    users.Insert(0, "");
                    // No DisplayMember or ValueMember is set, so SelectedValue is the username
                    // string itself, which the Get, Update and Remove handlers read back as the
                    // ID.
                    cmbAdminUsers.DataSource = users;
                    cmbAdminUsers.Visible = true;
                    tbRALDAROUserID.Visible = false;
                }
            }
            else
            {
                tbRALDAROUserID.Visible = true;
                cmbAdminUsers.Visible = false;
            }

            // Both ID inputs get the hint because either one may be the input that is shown.
            InitialiseMandatoryFields();

            // Only the checkbox's own Visible state is set here. Because it sits inside
            // pnlAdminRights, it reads as visible only while that panel is also shown.
            if(SystemOptions.IsBtlDipEnabled)
            {
                this.chkBuyToLet.Visible = true;
            }
            else
            {
                this.chkBuyToLet.Visible = false;
            }

		}

        private void InitialiseMandatoryFields()
        {
            errorProviderMandatory.SetError(tbRALDAROUserID, this.m_strMandatoryToolTip);
            errorProviderMandatory.SetError(cmbAdminUsers, this.m_strMandatoryToolTip);
        }

        /// <summary>
        /// Adds the administrator hints and live validation when the administrator panel is shown,
        /// and removes the hints when it is hidden.
        /// </summary>
        private void InitialiseAdministratorMandatoryFields()
        {
            // Callers set pnlAdminRights.Visible before calling, so the panel's new state selects
            // the branch.
            if (pnlAdminRights.Visible)
            {
                errorProviderMandatory.SetError(lblAllowedAccess, this.m_strMandatoryToolTip);
                errorProviderMandatory.SetError(ynReceiveParentsEmails, this.m_strMandatoryToolTip);

                // From here on, each change to a function checkbox re-runs ValidateAdminChoices,
                // so the blocking icon follows the supervisor's edits.
                chkAIP.CheckedChanged += new EventHandler(PermissionControlChanged);
                chkFAF.CheckedChanged += new EventHandler(PermissionControlChanged);
                ckKFI.CheckedChanged += new EventHandler(PermissionControlChanged);
                chkCaseTracking.CheckedChanged += new EventHandler(PermissionControlChanged);
                chkBuyToLet.CheckedChanged += new EventHandler(PermissionControlChanged);

                // YesNo.Clicked takes no arguments, so a separate parameterless handler routes
                // both clicks to the same validation.
                this.ynReceiveParentsEmails.YesClicked += new YesNo.Clicked(ynReceiveParentsEmails_Changed);
                this.ynReceiveParentsEmails.NoClicked += new YesNo.Clicked(ynReceiveParentsEmails_Changed);
            }
            else
            {  
                // Only the hints are cleared. errorProvider messages on these fields stay, but
                // ValidateControls ignores them while their panels are hidden.
                errorProviderMandatory.SetError(lblAllowedAccess, string.Empty);
                errorProviderMandatory.SetError(ynReceiveParentsEmails, string.Empty);
            }
        }

        private void PermissionControlChanged(object sender, EventArgs e)
        {
            ValidateAdminChoices();
        }

        private void ynReceiveParentsEmails_Changed()
        {
            ValidateAdminChoices();
        }
        #endregion

        #region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the container are disposed only on an explicit Dispose, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRights));
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblRALDAROUserId = new System.Windows.Forms.Label();
            this.tbRALDAROUserID = new System.Windows.Forms.TextBox();
            this.btnGetUsrRights = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.pnlUsrEnableDisable = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoDisableUsr = new System.Windows.Forms.RadioButton();
            this.rdoEnableUsr = new System.Windows.Forms.RadioButton();
            this.pnlIntermediaryRights = new System.Windows.Forms.Panel();
            this.rdoWithoutRights = new System.Windows.Forms.RadioButton();
            this.rdoWithRights = new System.Windows.Forms.RadioButton();
            this.lbCreationRights = new System.Windows.Forms.Label();
            this.pnlAdminRights = new System.Windows.Forms.Panel();
            this.chkBuyToLet = new System.Windows.Forms.CheckBox();
            this.lblAllowedAccess = new System.Windows.Forms.Label();
            this.chkCaseTracking = new System.Windows.Forms.CheckBox();
            this.ckKFI = new System.Windows.Forms.CheckBox();
            this.chkFAF = new System.Windows.Forms.CheckBox();
            this.chkAIP = new System.Windows.Forms.CheckBox();
            this.lblAdminRole = new System.Windows.Forms.Label();
            this.rdoMortgageAdvisorRole = new System.Windows.Forms.RadioButton();
            this.rdoAdministratorRole = new System.Windows.Forms.RadioButton();
            this.btnUpdate = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbAdminUsers = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnRemove = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.ynReceiveParentsEmails = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblSendParentOrChildEmails = new System.Windows.Forms.Label();
            this.pnlReceiveParentsEmails = new System.Windows.Forms.Panel();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.pnlUsrEnableDisable.SuspendLayout();
            this.pnlIntermediaryRights.SuspendLayout();
            this.pnlAdminRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlReceiveParentsEmails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.Font = new System.Drawing.Font("Arial", 24F);
            this.lblPageTitle.Location = new System.Drawing.Point(4, 10);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(392, 56);
            this.lblPageTitle.TabIndex = 610;
            this.lblPageTitle.Text = "registration and login";
            this.lblPageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(44, 76);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(352, 16);
            this.lblTitle.TabIndex = 53;
            this.lblTitle.Text = "USER RIGHTS";
            // 
            // lblRALDAROUserId
            // 
            this.lblRALDAROUserId.Location = new System.Drawing.Point(44, 120);
            this.lblRALDAROUserId.Name = "lblRALDAROUserId";
            this.lblRALDAROUserId.Size = new System.Drawing.Size(108, 16);
            this.lblRALDAROUserId.TabIndex = 50;
            this.lblRALDAROUserId.Text = "BRITERIO User ID";
            // 
            // tbRALDAROUserID
            // 
            this.tbRALDAROUserID.Location = new System.Drawing.Point(160, 120);
            this.tbRALDAROUserID.MaxLength = 20;
            this.tbRALDAROUserID.Name = "tbRALDAROUserID";
            this.tbRALDAROUserID.Size = new System.Drawing.Size(192, 20);
            this.tbRALDAROUserID.TabIndex = 100;
            this.tbRALDAROUserID.TextChanged += new System.EventHandler(this.tbRALDAROUserID_TextChanged);
            // 
            // btnGetUsrRights
            // 
            this.btnGetUsrRights.Enabled = false;
            this.btnGetUsrRights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetUsrRights.Location = new System.Drawing.Point(232, 160);
            this.btnGetUsrRights.Name = "btnGetUsrRights";
            this.btnGetUsrRights.Size = new System.Drawing.Size(117, 20);
            this.btnGetUsrRights.TabIndex = 101;
            this.btnGetUsrRights.Text = "&Get User Rights";
            this.btnGetUsrRights.UseVisualStyleBackColor = false;
            this.btnGetUsrRights.Click += new System.EventHandler(this.btnGetUsrRights_Click);
            // 
            // pnlUsrEnableDisable
            // 
            this.pnlUsrEnableDisable.Controls.Add(this.label1);
            this.pnlUsrEnableDisable.Controls.Add(this.rdoDisableUsr);
            this.pnlUsrEnableDisable.Controls.Add(this.rdoEnableUsr);
            this.pnlUsrEnableDisable.Location = new System.Drawing.Point(44, 192);
            this.pnlUsrEnableDisable.Name = "pnlUsrEnableDisable";
            this.pnlUsrEnableDisable.Size = new System.Drawing.Size(648, 48);
            this.pnlUsrEnableDisable.TabIndex = 537;
            this.pnlUsrEnableDisable.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 104;
            this.label1.Text = "User status";
            // 
            // rdoDisableUsr
            // 
            this.rdoDisableUsr.Location = new System.Drawing.Point(200, 24);
            this.rdoDisableUsr.Name = "rdoDisableUsr";
            this.rdoDisableUsr.Size = new System.Drawing.Size(100, 24);
            this.rdoDisableUsr.TabIndex = 103;
            this.rdoDisableUsr.Text = "Disabled";
            this.rdoDisableUsr.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // rdoEnableUsr
            // 
            this.rdoEnableUsr.Location = new System.Drawing.Point(200, 0);
            this.rdoEnableUsr.Name = "rdoEnableUsr";
            this.rdoEnableUsr.Size = new System.Drawing.Size(104, 24);
            this.rdoEnableUsr.TabIndex = 102;
            this.rdoEnableUsr.Text = "Enabled";
            this.rdoEnableUsr.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // pnlIntermediaryRights
            // 
            this.pnlIntermediaryRights.BackColor = System.Drawing.Color.Transparent;
            this.pnlIntermediaryRights.Controls.Add(this.rdoWithoutRights);
            this.pnlIntermediaryRights.Controls.Add(this.rdoWithRights);
            this.pnlIntermediaryRights.Controls.Add(this.lbCreationRights);
            this.pnlIntermediaryRights.Location = new System.Drawing.Point(44, 324);
            this.pnlIntermediaryRights.Name = "pnlIntermediaryRights";
            this.pnlIntermediaryRights.Size = new System.Drawing.Size(612, 86);
            this.pnlIntermediaryRights.TabIndex = 538;
            this.pnlIntermediaryRights.Visible = false;
            // 
            // rdoWithoutRights
            // 
            this.rdoWithoutRights.Location = new System.Drawing.Point(176, 48);
            this.rdoWithoutRights.Name = "rdoWithoutRights";
            this.rdoWithoutRights.Size = new System.Drawing.Size(152, 16);
            this.rdoWithoutRights.TabIndex = 105;
            this.rdoWithoutRights.Text = "Without Enable Rights";
            this.rdoWithoutRights.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // rdoWithRights
            // 
            this.rdoWithRights.Location = new System.Drawing.Point(0, 48);
            this.rdoWithRights.Name = "rdoWithRights";
            this.rdoWithRights.Size = new System.Drawing.Size(128, 20);
            this.rdoWithRights.TabIndex = 104;
            this.rdoWithRights.Text = "With Enable Rights";
            this.rdoWithRights.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // lbCreationRights
            // 
            this.lbCreationRights.Location = new System.Drawing.Point(0, 8);
            this.lbCreationRights.Name = "lbCreationRights";
            this.lbCreationRights.Size = new System.Drawing.Size(504, 24);
            this.lbCreationRights.TabIndex = 114;
            this.lbCreationRights.Text = "Do you wish this Intermediary to be able to enable/disable their administrators ?" +
                "";
            // 
            // pnlAdminRights
            // 
            this.pnlAdminRights.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdminRights.Controls.Add(this.chkBuyToLet);
            this.pnlAdminRights.Controls.Add(this.lblAllowedAccess);
            this.pnlAdminRights.Controls.Add(this.chkCaseTracking);
            this.pnlAdminRights.Controls.Add(this.ckKFI);
            this.pnlAdminRights.Controls.Add(this.chkFAF);
            this.pnlAdminRights.Controls.Add(this.chkAIP);
            this.pnlAdminRights.Location = new System.Drawing.Point(44, 324);
            this.pnlAdminRights.Name = "pnlAdminRights";
            this.pnlAdminRights.Size = new System.Drawing.Size(648, 94);
            this.pnlAdminRights.TabIndex = 539;
            this.pnlAdminRights.Visible = false;
            // 
            // chkBuyToLet
            // 
            this.chkBuyToLet.Location = new System.Drawing.Point(459, 56);
            this.chkBuyToLet.Name = "chkBuyToLet";
            this.chkBuyToLet.Size = new System.Drawing.Size(144, 20);
            this.chkBuyToLet.TabIndex = 548;
            this.chkBuyToLet.Text = "Buy to Let functionality";
            this.chkBuyToLet.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // lblAllowedAccess
            // 
            this.lblAllowedAccess.Location = new System.Drawing.Point(0, 8);
            this.lblAllowedAccess.Name = "lblAllowedAccess";
            this.lblAllowedAccess.Size = new System.Drawing.Size(232, 15);
            this.lblAllowedAccess.TabIndex = 546;
            this.lblAllowedAccess.Text = "Amend the administrator functionality access";
            // 
            // chkCaseTracking
            // 
            this.chkCaseTracking.Location = new System.Drawing.Point(326, 56);
            this.chkCaseTracking.Name = "chkCaseTracking";
            this.chkCaseTracking.Size = new System.Drawing.Size(132, 20);
            this.chkCaseTracking.TabIndex = 111;
            this.chkCaseTracking.Text = "Case Tracking";
            this.chkCaseTracking.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // ckKFI
            // 
            this.ckKFI.Location = new System.Drawing.Point(186, 32);
            this.ckKFI.Name = "ckKFI";
            this.ckKFI.Size = new System.Drawing.Size(132, 20);
            this.ckKFI.TabIndex = 108;
            this.ckKFI.Text = "Mortgage Illustration";
            this.ckKFI.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // chkFAF
            // 
            this.chkFAF.Location = new System.Drawing.Point(42, 56);
            this.chkFAF.Name = "chkFAF";
            this.chkFAF.Size = new System.Drawing.Size(134, 20);
            this.chkFAF.TabIndex = 107;
            this.chkFAF.Text = "Full App functionality ";
            this.chkFAF.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // chkAIP
            // 
            this.chkAIP.Location = new System.Drawing.Point(42, 32);
            this.chkAIP.Name = "chkAIP";
            this.chkAIP.Size = new System.Drawing.Size(134, 20);
            this.chkAIP.TabIndex = 106;
            this.chkAIP.Text = "DIP functionality ";
            this.chkAIP.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // lblAdminRole
            // 
            this.lblAdminRole.Location = new System.Drawing.Point(0, 8);
            this.lblAdminRole.Name = "lblAdminRole";
            this.lblAdminRole.Size = new System.Drawing.Size(336, 16);
            this.lblAdminRole.TabIndex = 537;
            this.lblAdminRole.Text = "Is the user to act in the role of administrator or mortgage advisor?";
            // 
            // rdoMortgageAdvisorRole
            // 
            this.rdoMortgageAdvisorRole.Location = new System.Drawing.Point(120, 32);
            this.rdoMortgageAdvisorRole.Name = "rdoMortgageAdvisorRole";
            this.rdoMortgageAdvisorRole.Size = new System.Drawing.Size(112, 24);
            this.rdoMortgageAdvisorRole.TabIndex = 105;
            this.rdoMortgageAdvisorRole.Text = "Mortgage Advisor";
            this.rdoMortgageAdvisorRole.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // rdoAdministratorRole
            // 
            this.rdoAdministratorRole.Location = new System.Drawing.Point(0, 32);
            this.rdoAdministratorRole.Name = "rdoAdministratorRole";
            this.rdoAdministratorRole.Size = new System.Drawing.Size(104, 24);
            this.rdoAdministratorRole.TabIndex = 104;
            this.rdoAdministratorRole.Text = "Administrator";
            this.rdoAdministratorRole.CheckedChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Location = new System.Drawing.Point(44, 432);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(107, 20);
            this.btnUpdate.TabIndex = 200;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(292, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 20);
            this.btnCancel.TabIndex = 201;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            // cmbAdminUsers
            // 
            this.cmbAdminUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdminUsers.Location = new System.Drawing.Point(160, 120);
            this.cmbAdminUsers.Name = "cmbAdminUsers";
            this.cmbAdminUsers.Size = new System.Drawing.Size(192, 21);
            this.cmbAdminUsers.TabIndex = 540;
            this.cmbAdminUsers.SelectedIndexChanged += new System.EventHandler(this.cmbAdminUsers_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(596, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 75);
            this.pictureBox1.TabIndex = 603;
            this.pictureBox1.TabStop = false;
            // 
            // btnRemove
            // 
            this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(168, 432);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(107, 20);
            this.btnRemove.TabIndex = 604;
            this.btnRemove.Text = "&Remove User";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Visible = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // ynReceiveParentsEmails
            // 
            this.ynReceiveParentsEmails.BackColor = System.Drawing.SystemColors.Window;
            this.ynReceiveParentsEmails.ControlText = "";
            this.ynReceiveParentsEmails.Location = new System.Drawing.Point(204, 16);
            this.ynReceiveParentsEmails.Name = "ynReceiveParentsEmails";
            this.ynReceiveParentsEmails.NoChecked = false;
            this.ynReceiveParentsEmails.Size = new System.Drawing.Size(96, 24);
            this.ynReceiveParentsEmails.TabIndex = 605;
            this.ynReceiveParentsEmails.YesChecked = false;
            this.ynReceiveParentsEmails.YesClicked += new DorraBex.Offline.Forms.Shared.YesNo.Clicked(this.ynReceiveParentEmails_YesClick);
            this.ynReceiveParentsEmails.NoClicked += new DorraBex.Offline.Forms.Shared.YesNo.Clicked(this.ynReceiveParentEmails_NoClick);
            // 
            // lblSendParentOrChildEmails
            // 
            this.lblSendParentOrChildEmails.Location = new System.Drawing.Point(0, 0);
            this.lblSendParentOrChildEmails.Name = "lblSendParentOrChildEmails";
            this.lblSendParentOrChildEmails.Size = new System.Drawing.Size(320, 30);
            this.lblSendParentOrChildEmails.TabIndex = 606;
            this.lblSendParentOrChildEmails.Text = "Should this Administrator also receive email updates for cases submitted by yours" +
                "elf?";
            // 
            // pnlReceiveParentsEmails
            // 
            this.pnlReceiveParentsEmails.Controls.Add(this.lblEmail);
            this.pnlReceiveParentsEmails.Controls.Add(this.tbEmail);
            this.pnlReceiveParentsEmails.Controls.Add(this.ynReceiveParentsEmails);
            this.pnlReceiveParentsEmails.Controls.Add(this.lblSendParentOrChildEmails);
            this.pnlReceiveParentsEmails.Location = new System.Drawing.Point(44, 248);
            this.pnlReceiveParentsEmails.Name = "pnlReceiveParentsEmails";
            this.pnlReceiveParentsEmails.Size = new System.Drawing.Size(648, 72);
            this.pnlReceiveParentsEmails.TabIndex = 607;
            this.pnlReceiveParentsEmails.Visible = false;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(0, 44);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(76, 23);
            this.lblEmail.TabIndex = 608;
            this.lblEmail.Text = "Email address";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(204, 44);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(220, 20);
            this.tbEmail.TabIndex = 607;
            this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
            // 
            // UserRights
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(792, 549);
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.pnlReceiveParentsEmails);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmbAdminUsers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.pnlAdminRights);
            this.Controls.Add(this.pnlIntermediaryRights);
            this.Controls.Add(this.pnlUsrEnableDisable);
            this.Controls.Add(this.btnGetUsrRights);
            this.Controls.Add(this.tbRALDAROUserID);
            this.Controls.Add(this.lblRALDAROUserId);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserRights";
            this.Text = "DorraBex Online User Rights ";
            this.pnlUsrEnableDisable.ResumeLayout(false);
            this.pnlIntermediaryRights.ResumeLayout(false);
            this.pnlAdminRights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlReceiveParentsEmails.ResumeLayout(false);
            this.pnlReceiveParentsEmails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Enable/Disable Rdo buttons
        /// <summary>
        /// Used after a load when the supervisor holds EnableAdministrators. The radios always show
        /// the stored status, enabled or not.
        /// </summary>
        private void EnableEnableDisableRdoBtns()
		{
			if(rdoDisableUsr != null)
			{
				rdoDisableUsr.Enabled = true;
			}

			if(rdoEnableUsr != null)
			{
				rdoEnableUsr.Enabled = true;
			}
		}

		/// <summary>
		/// Disabled radios still show the loaded status. btnUpdate_Click then finds that the
		/// selection matches the stored state and sends no toggle.
		/// </summary>
		private void DisableEnableDisableRdoBtns()
		{
			if(rdoDisableUsr != null)
			{
				rdoDisableUsr.Enabled = false;
			}

			if(rdoEnableUsr != null)
			{
				rdoEnableUsr.Enabled = false;
			}
		}
        #endregion

        #region Panel Visibility
        /// <summary>
        /// showEnableDisableUserPanel
        /// </summary>
        private void ShowEnableDisableUserPanel()
		{
			if(pnlUsrEnableDisable != null)
			{
				pnlUsrEnableDisable.Visible = true;
			}
		}

		/// <summary>
		/// hideEnableDisableUserPanel
		/// </summary>
		private void HideEnableDisableUserPanel()
        {
			if(pnlUsrEnableDisable != null)
			{
				pnlUsrEnableDisable.Visible = false;
			}
		}

		/// <summary>
		/// showIntermediaryPanel
		/// </summary>
		private void ShowIntermediaryPanel()
		{
			if(pnlIntermediaryRights != null)
			{
				pnlIntermediaryRights.Visible = true;
			}
        }

		/// <summary>
		/// hideIntermediaryPanel
		/// </summary>
		private void HideIntermediaryPanel()
		{
			if(pnlIntermediaryRights != null)
			{
				pnlIntermediaryRights.Visible = false;
			}
		}

		/// <summary>
		/// showAdministratorPanel
		/// </summary>
		private void ShowAdministratorPanel()
		{
			if(pnlAdminRights != null)
			{
				pnlAdminRights.Visible = true;
            }

            // Remove User is offered only for administrators.
            btnRemove.Visible = true;
            InitialiseAdministratorMandatoryFields();
		}
        
		/// <summary>
		/// hideAdministratorPanel
		/// </summary>
		private void HideAdministratorPanel()
		{
			if(pnlAdminRights != null)
			{
				pnlAdminRights.Visible = false;
            }   
            // Remove is hidden together with the panel, so it is not offered for a user who is not
            // an administrator.
            btnRemove.Visible = false;
            InitialiseAdministratorMandatoryFields();
		}

		/// <summary>
		/// hideReceiveParentsEmailsPanel
		/// </summary>
		private void HideReceiveParentsEmailsPanel()
		{
			if(pnlReceiveParentsEmails != null)
			{
				pnlReceiveParentsEmails.Visible = false;
			}
		}

		/// <summary>
		/// showReceiveParentsEmailsPanel
		/// </summary>
		private void ShowReceiveParentsEmailsPanel()
		{
			if(pnlReceiveParentsEmails != null)
			{
				pnlReceiveParentsEmails.Visible = true;
			}
		}
        #endregion

        #region EventHandlers

        /// <summary>
        /// This only acts while the administrator panel is shown. It clears both providers first,
        /// then sets either a blocking error on errorProvider or the hint on
        /// errorProviderMandatory, so each control carries one icon at a time.
        /// </summary>
        private void ValidateAdminChoices()
        {
            if (pnlAdminRights.Visible)
            {
                errorProviderMandatory.SetError(lblAllowedAccess, string.Empty);
                errorProvider.SetError(lblAllowedAccess, string.Empty);
                errorProviderMandatory.SetError(ynReceiveParentsEmails, string.Empty);
                errorProvider.SetError(ynReceiveParentsEmails, string.Empty);

                // For example, with only Buy to Let shown and ticked, this test passes, the inner
                // test fails, and the hint is set instead of the blocking error.
                if (!chkAIP.Checked && !chkFAF.Checked && !ckKFI.Checked && !chkCaseTracking.Checked)
                {
                    // Buy to Let counts toward "at least one" only when its checkbox is shown,
                    // which is when SystemOptions.IsBtlDipEnabled was true at construction.
                    if (!chkBuyToLet.Visible || (chkBuyToLet.Visible && !chkBuyToLet.Checked))
                    {
                        errorProvider.SetError(lblAllowedAccess, "At least one checkbox of the allowed functioanlity must be selected");
                    }
                    else
                    {
                        errorProviderMandatory.SetError(lblAllowedAccess, this.m_strMandatoryToolTip);
                    }

                }
                else
                {
                    errorProviderMandatory.SetError(lblAllowedAccess, this.m_strMandatoryToolTip);
                }

                // btnGetUsrRights_Click sets one flag to the loaded value and the other to its
                // negation, so right after a load exactly one is true.
                if (!ynReceiveParentsEmails.YesChecked && !ynReceiveParentsEmails.NoChecked)
                {
                    errorProvider.SetError(ynReceiveParentsEmails, "Either Yes or No must be selected");
                }
                else
                {
                    // Unlike lblAllowedAccess, a satisfied Yes/No ends with no icon at all.
                    errorProviderMandatory.SetError(ynReceiveParentsEmails, string.Empty);
                }
            }
        }

        /// <summary>
        /// Only errorProvider counts toward validity. errorProviderMandatory shows the "mandatory"
        /// hint icon on fields that are already satisfied, so its icons never block an update.
        /// </summary>
        private bool IsValid()
        {
            ValidateAdminChoices();
            // The walk covers the whole form, so an error on a visible ID input or on tbEmail also
            // blocks the update.
            return ValidateControls(this, errorProvider);
        }
		
		#region Show/Hide Update & Cancel Buttton
		private void ShowUpdateCancelButtons()
		{
			btnUpdate.Visible = true;
			btnCancel.Visible = true;
		}

		private void HideUpdateCancelButtons()
		{
			btnUpdate.Visible = false;
			btnCancel.Visible = false;
        }
		#endregion

		#region Enable/Disable Update Button
		private void EnableUpdateButton()
		{
			btnUpdate.Enabled = true;
        }

        private void DisableUpdateButton()
        {
            btnUpdate.Enabled = false;
        }
        #endregion

        private void CloseForm()
        {
            this.Close();
        }
        #endregion

        #region Event handlers
		/// <summary>
		/// Any edit to a loaded field enables Update. Only a new retrieval disables it again.
		/// </summary>
		private void DetailsChanged(object sender, EventArgs e)
		{
			EnableUpdateButton();
		}

        /// <summary>
        /// Parameterless overload for the YesNo click handlers and tbEmail_TextChanged.
        /// </summary>
        private void DetailsChanged()
        {
            EnableUpdateButton();
        }

        private void ynReceiveParentEmails_YesClick()
        {
            DetailsChanged();
        }

        private void ynReceiveParentEmails_NoClick()
        {
            DetailsChanged();
        }

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
            // When validation fails, nothing is sent and the error icons stay to show what needs
            // fixing.
            if (IsValid())
            {
                string uRequestedUserID = null;

                if (cmbAdminUsers.Visible)
                {
                    uRequestedUserID = cmbAdminUsers.SelectedValue.ToString();
                }
                else
                {
                    uRequestedUserID = this.tbRALDAROUserID.Text;
                }

                try
                {
                    IRegistrationService registrationService = RegistrationManager.RegistrationService;
                    // Update is only visible after a successful Get, which checked that this ID is
                    // a subordinate of the same user.
                    IntermediaryInfo supervisor = registrationService.GetUserInformation() as IntermediaryInfo;
                    SubordinateUser requestedUser = supervisor.GetSubordinate(uRequestedUserID);

                    // ToggleUserActive flips the stored state, so it is called only when the radio
                    // selection differs from it. Calling it every time would invert an unchanged
                    // status.
                    if ((rdoDisableUsr.Checked && requestedUser.IsActive) || (rdoEnableUsr.Checked && !requestedUser.IsActive))
                    {
                        // Example: stored IsActive true with Disabled checked gives one toggle, to
                        // inactive. Stored true with Enabled checked makes no call.
                        registrationService.ToggleUserActive(uRequestedUserID);
                    }

                    // The list starts as a copy of the user's current permissions, so permissions
                    // this form has no control for are sent back unchanged.
                    List<UserPermission> permissions = new List<UserPermission>();

                    foreach (UserPermission permission in requestedUser.Permissions)
                    {
                        permissions.Add(permission);
                    }

                    // For brokers and intermediaries these radios were loaded from the user. When
                    // neither is checked, EnableAdministrators is left as it was.
                    if (rdoWithRights.Checked && !permissions.Contains(UserPermission.EnableAdministrators))
                    {
                        permissions.Add(UserPermission.EnableAdministrators);
                    }

                    if (rdoWithoutRights.Checked && permissions.Contains(UserPermission.EnableAdministrators))
                    {
                        permissions.Remove(UserPermission.EnableAdministrators);
                    }

                    // Yes/No is loaded for every role at retrieval, so for non-administrators
                    // ReceiveParentCaseEmails is sent back as loaded even though its panel is hidden.
                    if (ynReceiveParentsEmails.YesChecked && !permissions.Contains(UserPermission.ReceiveParentCaseEmails))
                    {
                        permissions.Add(UserPermission.ReceiveParentCaseEmails);
                    }

                    if (ynReceiveParentsEmails.NoChecked && permissions.Contains(UserPermission.ReceiveParentCaseEmails))
                    {
                        permissions.Remove(UserPermission.ReceiveParentCaseEmails);
                    }

                    // The role comes from the stored user, not from any control, so the function
                    // checkboxes apply only to administrators.
                    if (requestedUser.Role == Role.Administrator)
                    {
                        // Example: stored permissions DIP and KFI, with KFI unticked and only DIP
                        // and Case Tracking ticked, end up as DIP and PerformCasetrack, plus any
                        // permissions the form has no control for.
                        togglePermission(permissions, chkAIP, UserPermission.SubmitDecisionInPrinciple);
                        togglePermission(permissions, ckKFI, UserPermission.SubmitKeyFeaturesIllustration);
                        togglePermission(permissions, chkFAF, UserPermission.SubmitFullApplicationForm);
                        // A hidden Buy to Let checkbox still holds the value loaded in
                        // SetAdministratorFields, so the user's existing SubmitBuyToLet
                        // permission is kept as it was.
                        togglePermission(permissions, chkBuyToLet, UserPermission.SubmitBuyToLet);
                        togglePermission(permissions, chkCaseTracking, UserPermission.PerformCasetrack);
                    }

                    // The service calls run in this order: status toggle, then abilities, then
                    // email. If a later call throws, the earlier ones are already applied and the
                    // form stays open.
                    registrationService.UpdateAbilities(requestedUser.Username, permissions);

                    // An empty box never clears the stored address. Only a non-empty value that
                    // differs from the stored one is sent.
                    if (!string.IsNullOrEmpty(this.tbEmail.Text) && this.tbEmail.Text != requestedUser.EmailAddress)
                    {
                        registrationService.UpdateSubordinateEmailAddress(requestedUser.Username, this.tbEmail.Text);
                    }

                    // The opener must subscribe to RightsUpdated before Update is used. Invoking
                    // an event with no subscribers throws NullReferenceException, and the
                    // RegistrationException catch below does not handle it.
                    this.RightsUpdated();
                    // Reached only when every service call and the event subscribers have
                    // completed without throwing.
                    this.Close();
                }
                catch (RegistrationException nRegEx)
                {
                    // Only RegistrationException is caught here; any other exception leaves this
                    // handler.
                    Logging.Log.InfoFormat("User Rights processing for {0} failed with return code [{1}]", nRegEx.FailedAction, nRegEx.Result.ToString());
                    // The form stays open with the current selections, so the supervisor can press
                    // Update again.
                    BriterioMessageBox.Show(this.m_strRALDAROExperiencingTechDiffMsg);
                }
            }
		}

        /// <summary>
        /// Togglse a given permission within the permission list based on the status of the relevant checkbox control.
        /// </summary>
        private void togglePermission(List<UserPermission> permissions, CheckBox checkbox, UserPermission associatedPermission)
        {
            // The Contains checks keep the list free of duplicates. A checked box adds the
            // permission once; an unchecked box removes it.
            if(checkbox.Checked && !permissions.Contains(associatedPermission))
            {
                permissions.Add(associatedPermission);
            }
            // List.Remove drops the first matching entry.
            if(!checkbox.Checked && permissions.Contains(associatedPermission))
            {
                permissions.Remove(associatedPermission);
            }
        }

        private void tbRALDAROUserID_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Get. Whether the ID names a subordinate is checked only
            // when Get is clicked.
            if ((tbRALDAROUserID.Text != null) && (tbRALDAROUserID.Text != string.Empty))
            {
                btnGetUsrRights.Enabled = true;
                errorProviderMandatory.SetError(tbRALDAROUserID, this.m_strMandatoryToolTip);
                // Typing clears a blocking message left by a failed retrieval, leaving only the
                // hint.
                errorProvider.SetError(tbRALDAROUserID, string.Empty);
            }
            else
            {
                btnGetUsrRights.Enabled = false;
            }
        }

        private void cmbAdminUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the blank entry added in the constructor, meaning no user is chosen.
            if (cmbAdminUsers.SelectedIndex > 0)
            {
                btnGetUsrRights.Enabled = true;
                errorProviderMandatory.SetError(cmbAdminUsers, this.m_strMandatoryToolTip);
                // Choosing another user clears a blocking message left by a failed retrieval.
                errorProvider.SetError(cmbAdminUsers, string.Empty);
            }
            else
            {
                btnGetUsrRights.Enabled = false;
            }
        }

		/// <summary>
		/// btnCancel_Click
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Choosing No leaves the loaded user and the panels exactly as they are.
			if(BriterioMessageBox.Show(m_strRALDARODoYouWishToCancelMsg,
				m_strRALDAROMsgBoxCaption,
				MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
			{
                // Field values are left as they are; the next retrieval reloads them.
                pnlAdminRights.Visible = false;
                this.pnlReceiveParentsEmails.Visible = false;
                pnlIntermediaryRights.Visible = false;
				pnlUsrEnableDisable.Visible = false;
				btnUpdate.Visible = false;
				btnCancel.Visible = false;
                // Re-enabling the list and Get lets the supervisor load another user, or the same
                // one again.
                cmbAdminUsers.Enabled = true;
                btnGetUsrRights.Enabled = true;
                btnRemove.Visible = false;
			}
		}
		
		/// <summary>
		/// btnGetUsrRights_Click
		/// </summary>
		private void btnGetUsrRights_Click(object sender, System.EventArgs e)
		{
            // Errors from the previous lookup are cleared before the panels are reset.
            FormUtils.RemoveExistingErrors(this, this.errorProvider);

			HideEnableDisableUserPanel();
			HideIntermediaryPanel();
			// This also hides Remove and clears the administrator mandatory hints, since the panel
			// is now hidden.
			HideAdministratorPanel();
            HideUpdateCancelButtons();
            this.HideReceiveParentsEmailsPanel();
		   
			string uRequestedUserID = null;

			if(cmbAdminUsers.Visible)
			{
				uRequestedUserID = cmbAdminUsers.SelectedValue.ToString();
			}
			else
			{
				uRequestedUserID = this.tbRALDAROUserID.Text;
			}

			IRegistrationService registrationService = RegistrationManager.RegistrationService;
            
            // A null result also fails this test, so it leads to the not-entitled alert.
            IntermediaryInfo supervisor = registrationService.GetUserInformation() as IntermediaryInfo;
            // HasSubordinate is the entitlement check. An ID that is not among the supervisor's
            // subordinates gets the not-entitled alert, not the retrieval alert.
            if ((supervisor != null) && (supervisor.HasSubordinate(uRequestedUserID)))
			{
                SubordinateUser requestedUser = supervisor.GetSubordinate(uRequestedUserID);

				// A null result here, even though HasSubordinate succeeded, is shown as a
				// retrieval problem.
				if(requestedUser != null)
				{
                    // Both inputs go back to the hint, dropping any blocking message left by a
                    // previous failed lookup.
                    errorProviderMandatory.SetError(tbRALDAROUserID, this.m_strMandatoryToolTip);
                    errorProvider.SetError(tbRALDAROUserID, string.Empty);
                    errorProviderMandatory.SetError(cmbAdminUsers, this.m_strMandatoryToolTip);
                    errorProvider.SetError(cmbAdminUsers, string.Empty);
               
					// Only a supervisor with EnableAdministrators may change the user's status;
					// otherwise the status radios are shown disabled.
					if(supervisor.HasPermission(UserPermission.EnableAdministrators))
					{
						EnableEnableDisableRdoBtns();
					}
					else
					{
						DisableEnableDisableRdoBtns();
					}
				
					ShowEnableDisableUserPanel();
					// The selection is locked while a user is loaded, so Update and Remove act on
					// the user shown. Cancel re-enables the list and the Get button.
					tbRALDAROUserID.Enabled		= false;
					cmbAdminUsers.Enabled	= false;
					btnGetUsrRights.Enabled = false;

                    rdoEnableUsr.Checked = requestedUser.IsActive;
                    rdoDisableUsr.Checked = !requestedUser.IsActive;

                    // Assigning a different Text raises tbEmail_TextChanged, which validates the
                    // address and enables Update.
                    this.tbEmail.Text = requestedUser.EmailAddress;

                    // A stored address that already passes broker validation is locked. Only a
                    // missing or invalid address can be edited here.
                    if (!string.IsNullOrEmpty(requestedUser.EmailAddress) && DorraBex.Offline.Validation.Generic.EmailValidationHelper.IsValidBrokerEmail(requestedUser.EmailAddress))
                    {
                        this.tbEmail.Enabled = false;
                    }
                    else
                    {
                        this.tbEmail.Enabled = true;
                    }

                    this.ynReceiveParentsEmails.YesChecked = requestedUser.HasPermission(UserPermission.ReceiveParentCaseEmails);
                    this.ynReceiveParentsEmails.NoChecked = !requestedUser.HasPermission(UserPermission.ReceiveParentCaseEmails);
                    
                    // Supervisors and intermediaries get the enable-rights choice. Administrators
                    // get the function checkboxes and the email panel. Any other role shows only
                    // the status panel.
                    if ((requestedUser.Role == Role.Supervisor) || (requestedUser.Role == Role.Intermediary))
				    {
                        ShowIntermediaryPanel();
                        SetIntermediaryFields(requestedUser);
                    }
				    else if(requestedUser.Role == Role.Administrator)
				    {
				    	ShowReceiveParentsEmailsPanel();
					    // ShowAdministratorPanel runs before SetAdministratorFields, so its
					    // CheckedChanged subscriptions are already in place. Each box whose value
					    // changes during loading re-runs ValidateAdminChoices.
					    ShowAdministratorPanel();
					    SetAdministratorFields(requestedUser);
                        // Setting Text to the value it already holds raises no TextChanged, so
                        // validation is run explicitly to flag an invalid stored address.
                        this.ValidateEmailAddress();
				    }

					// Filling the fields above raises DetailsChanged through the radio and email
					// TextChanged handlers, and that enables Update. Disabling it only after every
					// value is loaded keeps Update off until the supervisor actually changes
					// something.
					DisableUpdateButton();
				
					// Update and Cancel become visible only here, after a user has loaded, and
					// btnUpdate_Click depends on that.
					ShowUpdateCancelButtons();

				}
				else
				{
					ShowUserRetrievalAlert();
				}
			}
			else
			{
				ShowNotEntitledToEditUser();
			}
            
            ValidateControls(this, errorProvider);
		}

        /// <summary>
        /// Removal takes effect as soon as it is confirmed, and RightsUpdated is not raised.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The question is asked before any service call. Answering No leaves the form
            // unchanged.
            DialogResult userSelection = BriterioMessageBox.Show("Are you sure you want to remove this Administrator from your account?", "DorraBex Offline", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (userSelection == DialogResult.Yes)
            {
                string uRequestedUserID = null;
                if (cmbAdminUsers.Visible)
                {
                    uRequestedUserID = cmbAdminUsers.SelectedValue.ToString();
                }
                else
                {
                    uRequestedUserID = this.tbRALDAROUserID.Text;
                }
                try
                {
                    IRegistrationService registrationService = RegistrationManager.RegistrationService;
                    // The ID comes from the visible input, which stays locked to the loaded user
                    // until Cancel.
                    registrationService.DissociateUser(uRequestedUserID);
                    BriterioMessageBox.Show("Administrator successfully removed from your account", "DorraBex Offline");
                    this.Close();
                }
                catch (RegistrationException nRegEx)
                {
                    Logging.Log.InfoFormat("User Rights processing for {0} failed with return code [{1}]", nRegEx.FailedAction, nRegEx.Result.ToString());
                    BriterioMessageBox.Show("Sorry, there was a problem removing the Administrator from your account.\nPlease try again.", "DorraBex Offline");
                 }
            }
        }
        #endregion

        #region Common alert messages
        /// <summary>
		/// showNoInternetConnectionAlert
		/// </summary>
		public void ShowNoInternetConnectionAlert()
		{
			// Shows the connection message with an error icon and an OK button.
			BriterioMessageBox.Show(m_strRALDARONoInternetError,
				m_strRALDAROMsgBoxCaptionError,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
        #endregion

        #region Error alerts
		/// <summary>
		/// Moves both ID inputs from the hint to a blocking message. It stays until the selection
		/// or text changes, or the next Get clears errors.
		/// </summary>
		private void ShowUserRetrievalAlert()
		{
            errorProviderMandatory.SetError(tbRALDAROUserID, string.Empty);
            errorProviderMandatory.SetError(cmbAdminUsers, string.Empty);
            errorProvider.SetError(tbRALDAROUserID, m_strRALDARORetrievalOfNROIDProblemsMsg);
			errorProvider.SetError(cmbAdminUsers, m_strRALDARORetrievalOfNROIDProblemsMsg);

			BriterioMessageBox.Show(m_strRALDARORetrievalOfNROIDProblemsMsg,
			m_strRALDAROMsgBoxCaptionWarning,
			MessageBoxButtons.OK,
			MessageBoxIcon.Asterisk);

		}

		/// <summary>
		/// Handles the icons the same way as the retrieval alert, but with the not-entitled message
		/// and an error icon.
		/// </summary>
		private void ShowNotEntitledToEditUser()
		{
            errorProviderMandatory.SetError(tbRALDAROUserID, string.Empty);
            errorProviderMandatory.SetError(cmbAdminUsers, string.Empty);
            errorProvider.SetError(tbRALDAROUserID, m_strRALDARONotEntitledToEditMsg);
			errorProvider.SetError(cmbAdminUsers, m_strRALDARONotEntitledToEditMsg);

			BriterioMessageBox.Show(m_strRALDARONotEntitledToEditMsg,
				m_strRALDAROMsgBoxCaptionError,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
        #endregion

        #region Set Abilities
		/// <summary>
		/// A box's CheckedChanged fires only when its value actually changes, and each time it
		/// fires it enables Update through DetailsChanged.
		/// </summary>
		private void SetAdministratorFields(SubordinateUser administrator)
		{
            chkAIP.Checked          = administrator.HasPermission(UserPermission.SubmitDecisionInPrinciple);
            ckKFI.Checked           = administrator.HasPermission(UserPermission.SubmitKeyFeaturesIllustration);
            chkFAF.Checked 	        = administrator.HasPermission(UserPermission.SubmitFullApplicationForm);
			chkCaseTracking.Checked = administrator.HasPermission(UserPermission.PerformCasetrack);
		    chkBuyToLet.Checked     = administrator.HasPermission(UserPermission.SubmitBuyToLet);
        }

		/// <summary>
		/// Exactly one radio ends up checked, matching the stored EnableAdministrators permission.
		/// </summary>
		private void SetIntermediaryFields(SubordinateUser intermediary)
		{
            rdoWithRights.Checked   =  intermediary.HasPermission(UserPermission.EnableAdministrators);
			rdoWithoutRights.Checked = !intermediary.HasPermission(UserPermission.EnableAdministrators);
        }
        #endregion

        #region emailAddress validation
        public void ValidateEmailAddress()
        {
            // Both providers are cleared first, so exactly one of them ends up with a message for
            // tbEmail.
            errorProvider.SetError(tbEmail, string.Empty);
            errorProviderMandatory.SetError(tbEmail, string.Empty);

            if (!DorraBex.Offline.Validation.Generic.EmailValidationHelper.IsValidBrokerEmail(this.tbEmail.Text))
            {
                errorProvider.SetError(tbEmail, UIMessageManager.GetString(UIMessage.InvalidEMailForm));
            }
            else
            {
                // A valid address shows only the mandatory hint, which does not block Update.
                errorProviderMandatory.SetError(tbEmail, "This field is mandatory");
            }
        }

        /// <summary>
        /// Every edit revalidates the address and enables Update, including the assignment made
        /// while loading a user.
        /// </summary>
        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            this.ValidateEmailAddress();
            this.DetailsChanged();
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Helper recursive method to validate child controls within
        /// a given control.
        /// </summary>
        public static bool ValidateControls(Control control, ErrorProvider errorProvider)
        {
            foreach (Control ctrl in FormUtils.Children(control))
            {
                // Nested panels are searched depth first, and the first visible error stops the
                // search.
                if (ctrl is Panel)
                {
                    if (! ValidateControls(ctrl, errorProvider))
                    {
                        return false;
                    }
                }

                // A control's Visible reads false when any parent is hidden, so errors left on
                // controls inside hidden panels are ignored. Containers that are not Panels are
                // not searched, so errors on their children are never seen here.
                if (errorProvider.GetError(ctrl).Length > 0 && ctrl.Visible)
                {
                    return false;
                }
            }
            // Reached only when no visible control on the Panel-only search path carries a message
            // on the given provider.
            return true;
        }
        #endregion

        /// <summary>
        /// The event carries no data, so subscribers must read again any state they need after an
        /// update.
        /// </summary>
        public delegate void RightsUpdatedEvent();
    }
}
