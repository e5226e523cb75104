namespace DorraBex.Offline.Forms.Registration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using DorraBex.Utilities.Logging;

    using DorraBex.Client.Utilities;
    using DorraBex.Shared.Utilities;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Validation;
    using DorraBex.Offline.UserData;
    using DorraBex.Registration.Core;
    using DorraBex.Registration.Core.Requests;
    using DorraBex.Offline.Forms.AIP;
    using DorraBex.Offline.Forms.FAF;
    using DorraBex.Offline.Forms.KFI;
    using DorraBex.Offline.CaseTracking.Forms;
    using DorraBex.Offline.Registration;
    using DorraBex.Security;
    using DorraBex.Security.Policy;
    using DorraBex.Security.Authentication;
    using DorraBex.Security.Authentication.Offline;
    using DorraBex.Security.Credentials;
    using KeyHandler = DorraBex.Offline.Validation.KeyHandler;
    using UserInfo = DorraBex.Registration.Core.UserInfo;
    
    /// <summary>
    /// Form that allows the user to amend their registration details and change their password.
    /// </summary>
    public class ChangeDetails : System.Windows.Forms.Form
    {
        #region Public delegates

        /// <summary>
        /// Callback signature informing about the event that the user's credentials have been changed.
        /// </summary>
        /// <param name="user">
        /// An instance of the <see cref="User" /> object representing the user.
        /// </param>
        public delegate void DetailsChangedEvent(User user);

        #endregion

        #region Private fields

        #region Validation fields

        private const int MaxStrikeCount = 3;
        
        private int m_nPasswordAttemptsLeft = MaxStrikeCount;
        private readonly int m_nMinPasswordLength = 6;

        private readonly string ALLOWED_FIRSTNAME_CHARS = "-' ";
        private readonly string ALLOWED_SURNAME_CHARS = "-' ";
        private readonly string ALLOWED_EMAIL_CHARS = "-.@_";

        #endregion

        #region Miscellaneous fields

        private bool m_bReValidateUponCancel;
        private byte[] credentialsKey;

        /// <summary>
        /// The details the user submits when changing their own details
        /// </summary>
        private UpdateRequest updateRequest;

        #endregion

        #region Auditing fields

        private bool m_bPswdConfirmationDontMatch;
        private bool m_bPswdConfirmationMatchButAreIncorrect;

        private DateTime m_dtMinDate = DateTime.Parse("01/01/1799");
        private int m_iDaysIn16Years = Convert.ToInt32(16 * 365.25);

        #endregion

        #region Auditing descriptions

        private readonly string AEDESC_REQUEST_PASSWD_RST = "User password change";
        private readonly string AEDESC_PASSWD_CONFIRMDONTMATCH = "User password change cancellation - incorrect conformation of current password entered.";
        private readonly string AEDESC_PASSWD_CONFIRMMATCHINCORRECT = "User password change cancellation - new passwords given match but are of the wrong format.";

        #endregion

        #region Message boxes
        
        private readonly string m_strRALDAROMsgBoxCaptionError = "DorraBex Online : Error";
        private readonly string m_strRALDAROMsgBoxCaptionWarning = "DorraBex Online : Warning";
        private readonly string m_strRALDAROMsgBoxCaption = "DorraBex Online";

        private readonly string m_strRALDAROCurrentPasswordFailureMsg = "You have exceeded the maximum number of attempts to supply your current valid password. This application will log you out.";
        private readonly string m_strRALDARODoYouWishToCancelMsg = "Are you sure you want to Cancel the update?";
        private readonly string m_strRALDAROReValidatePwdMsg = "Please make sure you have entered a valid current password to cancel the update.";

        private readonly string m_strMandatoryToolTip = "This field is mandatory";

        private readonly string m_strTooYoungToRegister = "The date of birth field is incorrect. A user cannot be younger than 16 years of age.";
                
        private readonly string m_strFutureDateOfBirth = "The date of birth field is future dated this is incorrect.";
        
        #endregion

        #region UI controls

        private DorraBex.Offline.Forms.Shared.DateFields dfDateOfBirth;
        private System.Windows.Forms.Label lblDOB;
        private System.Windows.Forms.Label lblForename1;
        private System.Windows.Forms.TextBox tbSurname;
        private System.Windows.Forms.Label lblSurname;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cmbTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlRegisterDetails;
        private System.Windows.Forms.PictureBox picbxSquareLogo;
        private System.Windows.Forms.Label lblPageTitle;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ErrorProvider errorProviderMandatory;
        private System.Windows.Forms.Label lblPasswordConfirmation;
        private DorraBex.Offline.Forms.Shared.PasswordTextbox tbPasswordConfirmation;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblIntroTitle;
        private System.Windows.Forms.Label label1;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnCancel;
        private DorraBex.Offline.Forms.Shared.BriterioButton btnUpdate;
        private DorraBex.Offline.Forms.Shared.PasswordTextbox tbCurrentPassword;
        private DorraBex.Offline.Forms.Shared.PasswordTextbox tbNewPassword;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lblEmailNote;
        private System.Windows.Forms.Label lblSendParentOrChildEmails;
        private System.Windows.Forms.Panel pnlReceiveAllChildrensEmails;
        private System.Windows.Forms.RadioButton rdoOnlyMyEmails;
        private System.Windows.Forms.RadioButton rdoAllEmails;
        private System.Windows.Forms.Panel pnlChangePassword;
        private System.ComponentModel.IContainer components;

        #endregion

        #endregion
        
        #region Public events

        /// <summary>
        /// An event that indicates a change in the user's status.
        /// </summary>
        public event DetailsChangedEvent DetailsChanged;

        /// <summary>
        /// An event to indicate that the user has to be logged out.
        /// </summary>
        public event EventHandler LogOutUsr;
        
        #endregion

        #region Initialization and disposal functions

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="frame">
        /// A reference to the main application frame for this MDI application.
        /// </param>
        public ChangeDetails(Form frame)
            : base()
        {
            this.InitializeComponent();

            this.MdiParent = frame;

            // add the titles
            foreach (string strTitle in Enum.GetNames(typeof(Title)))
            {
                this.cmbTitle.Items.Add(strTitle);
            }

            IRegistrationService service = RegistrationManager.RegistrationService;
            UserInfo info = service.GetUserInformation();
            this.updateRequest = UpdateRequest.CreateFrom(info);
            this.pnlReceiveAllChildrensEmails.Visible = false;
            this.lblSendParentOrChildEmails.Visible = false;
            this.pnlChangePassword.Location = new Point(0, 180);

            if (info is IntermediaryInfo)
            {
                this.pnlReceiveAllChildrensEmails.Visible = true;
                this.lblSendParentOrChildEmails.Visible = true;

                bool receiveAll = info.HasPermission(UserPermission.ReceiveSubordinateCaseEmails);
                this.rdoAllEmails.Checked = receiveAll;
                this.rdoOnlyMyEmails.Checked = !receiveAll;
                this.pnlChangePassword.Location = new Point(0, 232);
            }

            //pre-fill fields
            FormUtils.SelectItem(this.cmbTitle, this.updateRequest.Title.ToString());
            this.dfDateOfBirth.SetDate(this.updateRequest.DateOfBirth);
            this.tbFirstName.Text = this.updateRequest.Forename;
            this.tbSurname.Text = this.updateRequest.Surname;
            this.tbEmail.Text = this.updateRequest.EmailAddress;
            this.InitialiseMandatoryFields();
        }

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        /// <param name="disposing">
        /// A boolean value indicating whether the current disposal request has been
        /// issued by the runtime or from user code.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Sets all the UI controls to appropriate values after initial creation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeDetails));
            this.pnlRegisterDetails = new System.Windows.Forms.Panel();
            this.lblSendParentOrChildEmails = new System.Windows.Forms.Label();
            this.pnlReceiveAllChildrensEmails = new System.Windows.Forms.Panel();
            this.rdoOnlyMyEmails = new System.Windows.Forms.RadioButton();
            this.rdoAllEmails = new System.Windows.Forms.RadioButton();
            this.pnlChangePassword = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCurrentPassword = new DorraBex.Offline.Forms.Shared.PasswordTextbox();
            this.tbPasswordConfirmation = new DorraBex.Offline.Forms.Shared.PasswordTextbox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblPasswordConfirmation = new System.Windows.Forms.Label();
            this.tbNewPassword = new DorraBex.Offline.Forms.Shared.PasswordTextbox();
            this.lblEmailNote = new System.Windows.Forms.Label();
            this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnUpdate = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dfDateOfBirth = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDOB = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblForename1 = new System.Windows.Forms.Label();
            this.tbSurname = new System.Windows.Forms.TextBox();
            this.lblSurname = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmbTitle = new System.Windows.Forms.ComboBox();
            this.picbxSquareLogo = new System.Windows.Forms.PictureBox();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblIntroTitle = new System.Windows.Forms.Label();
            this.pnlRegisterDetails.SuspendLayout();
            this.pnlReceiveAllChildrensEmails.SuspendLayout();
            this.pnlChangePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRegisterDetails
            // 
            this.pnlRegisterDetails.Controls.Add(this.lblSendParentOrChildEmails);
            this.pnlRegisterDetails.Controls.Add(this.pnlReceiveAllChildrensEmails);
            this.pnlRegisterDetails.Controls.Add(this.pnlChangePassword);
            this.pnlRegisterDetails.Controls.Add(this.lblEmailNote);
            this.pnlRegisterDetails.Controls.Add(this.btnCancel);
            this.pnlRegisterDetails.Controls.Add(this.btnUpdate);
            this.pnlRegisterDetails.Controls.Add(this.tbEmail);
            this.pnlRegisterDetails.Controls.Add(this.label4);
            this.pnlRegisterDetails.Controls.Add(this.dfDateOfBirth);
            this.pnlRegisterDetails.Controls.Add(this.lblDOB);
            this.pnlRegisterDetails.Controls.Add(this.tbFirstName);
            this.pnlRegisterDetails.Controls.Add(this.lblForename1);
            this.pnlRegisterDetails.Controls.Add(this.tbSurname);
            this.pnlRegisterDetails.Controls.Add(this.lblSurname);
            this.pnlRegisterDetails.Controls.Add(this.lblTitle);
            this.pnlRegisterDetails.Controls.Add(this.cmbTitle);
            this.pnlRegisterDetails.Location = new System.Drawing.Point(52, 124);
            this.pnlRegisterDetails.Name = "pnlRegisterDetails";
            this.pnlRegisterDetails.Size = new System.Drawing.Size(684, 412);
            this.pnlRegisterDetails.TabIndex = 2;
            // 
            // lblSendParentOrChildEmails
            // 
            this.lblSendParentOrChildEmails.Location = new System.Drawing.Point(0, 174);
            this.lblSendParentOrChildEmails.Name = "lblSendParentOrChildEmails";
            this.lblSendParentOrChildEmails.Size = new System.Drawing.Size(320, 30);
            this.lblSendParentOrChildEmails.TabIndex = 555;
            this.lblSendParentOrChildEmails.Text = "Do you wish to receive email updates for your Administrators cases or just those " +
                "submitted by yourself?";
            // 
            // pnlReceiveAllChildrensEmails
            // 
            this.pnlReceiveAllChildrensEmails.Controls.Add(this.rdoOnlyMyEmails);
            this.pnlReceiveAllChildrensEmails.Controls.Add(this.rdoAllEmails);
            this.pnlReceiveAllChildrensEmails.Location = new System.Drawing.Point(146, 202);
            this.pnlReceiveAllChildrensEmails.Name = "pnlReceiveAllChildrensEmails";
            this.pnlReceiveAllChildrensEmails.Size = new System.Drawing.Size(182, 26);
            this.pnlReceiveAllChildrensEmails.TabIndex = 556;
            // 
            // rdoOnlyMyEmails
            // 
            this.rdoOnlyMyEmails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoOnlyMyEmails.Location = new System.Drawing.Point(80, 0);
            this.rdoOnlyMyEmails.Name = "rdoOnlyMyEmails";
            this.rdoOnlyMyEmails.Size = new System.Drawing.Size(76, 24);
            this.rdoOnlyMyEmails.TabIndex = 554;
            this.rdoOnlyMyEmails.Text = "Only Mine";
            // 
            // rdoAllEmails
            // 
            this.rdoAllEmails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoAllEmails.Location = new System.Drawing.Point(0, 0);
            this.rdoAllEmails.Name = "rdoAllEmails";
            this.rdoAllEmails.Size = new System.Drawing.Size(70, 24);
            this.rdoAllEmails.TabIndex = 100;
            this.rdoAllEmails.Text = "All Cases";
            this.rdoAllEmails.CheckedChanged += new System.EventHandler(this.rdoAllEmails_CheckedChanged);
            // 
            // pnlChangePassword
            // 
            this.pnlChangePassword.Controls.Add(this.label1);
            this.pnlChangePassword.Controls.Add(this.tbCurrentPassword);
            this.pnlChangePassword.Controls.Add(this.tbPasswordConfirmation);
            this.pnlChangePassword.Controls.Add(this.lblPassword);
            this.pnlChangePassword.Controls.Add(this.lblPasswordConfirmation);
            this.pnlChangePassword.Controls.Add(this.tbNewPassword);
            this.pnlChangePassword.Location = new System.Drawing.Point(0, 232);
            this.pnlChangePassword.Name = "pnlChangePassword";
            this.pnlChangePassword.Size = new System.Drawing.Size(354, 80);
            this.pnlChangePassword.TabIndex = 551;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 16);
            this.label1.TabIndex = 535;
            this.label1.Text = "Current Password";
            // 
            // tbCurrentPassword
            // 
            this.tbCurrentPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbCurrentPassword.Location = new System.Drawing.Point(118, 2);
            this.tbCurrentPassword.MaxLength = 32;
            this.tbCurrentPassword.Name = "tbCurrentPassword";
            this.tbCurrentPassword.PasswordChar = '*';
            this.tbCurrentPassword.Size = new System.Drawing.Size(192, 20);
            this.tbCurrentPassword.TabIndex = 8;
            // 
            // tbPasswordConfirmation
            // 
            this.tbPasswordConfirmation.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbPasswordConfirmation.Location = new System.Drawing.Point(118, 58);
            this.tbPasswordConfirmation.MaxLength = 32;
            this.tbPasswordConfirmation.Name = "tbPasswordConfirmation";
            this.tbPasswordConfirmation.PasswordChar = '*';
            this.tbPasswordConfirmation.Size = new System.Drawing.Size(192, 20);
            this.tbPasswordConfirmation.TabIndex = 10;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(0, 28);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(108, 16);
            this.lblPassword.TabIndex = 530;
            this.lblPassword.Text = "New Password";
            // 
            // lblPasswordConfirmation
            // 
            this.lblPasswordConfirmation.Location = new System.Drawing.Point(0, 56);
            this.lblPasswordConfirmation.Name = "lblPasswordConfirmation";
            this.lblPasswordConfirmation.Size = new System.Drawing.Size(96, 12);
            this.lblPasswordConfirmation.TabIndex = 526;
            this.lblPasswordConfirmation.Text = "Confirmation";
            // 
            // tbNewPassword
            // 
            this.tbNewPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbNewPassword.Location = new System.Drawing.Point(118, 30);
            this.tbNewPassword.MaxLength = 32;
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.PasswordChar = '*';
            this.tbNewPassword.Size = new System.Drawing.Size(192, 20);
            this.tbNewPassword.TabIndex = 9;
            // 
            // lblEmailNote
            // 
            this.lblEmailNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailNote.Location = new System.Drawing.Point(8, 140);
            this.lblEmailNote.Name = "lblEmailNote";
            this.lblEmailNote.Size = new System.Drawing.Size(308, 32);
            this.lblEmailNote.TabIndex = 547;
            this.lblEmailNote.Text = "This email address will receive daily updates on cases that you have submitted";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(536, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 20);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(96, 36, 108);
            this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.ForeColor = System.Drawing.Color.White;
            this.btnUpdate.Location = new System.Drawing.Point(420, 368);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(107, 20);
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(116, 114);
            this.tbEmail.MaxLength = 80;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(192, 20);
            this.tbEmail.TabIndex = 7;
            this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 16);
            this.label4.TabIndex = 106;
            this.label4.Text = "Email Address";
            // 
            // dfDateOfBirth
            // 
            this.dfDateOfBirth.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateOfBirth.ControlText = "";
            this.dfDateOfBirth.Location = new System.Drawing.Point(116, 84);
            this.dfDateOfBirth.Name = "dfDateOfBirth";
            this.dfDateOfBirth.Size = new System.Drawing.Size(192, 20);
            this.dfDateOfBirth.TabIndex = 4;
            // 
            // lblDOB
            // 
            this.lblDOB.Location = new System.Drawing.Point(0, 88);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(88, 16);
            this.lblDOB.TabIndex = 100;
            this.lblDOB.Text = "Date of Birth";
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(116, 28);
            this.tbFirstName.MaxLength = 30;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(192, 20);
            this.tbFirstName.TabIndex = 2;
            this.tbFirstName.TextChanged += new System.EventHandler(this.tbFirstName_TextChanged);
            this.tbFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFirstName_KeyPress);
            // 
            // lblForename1
            // 
            this.lblForename1.Location = new System.Drawing.Point(0, 28);
            this.lblForename1.Name = "lblForename1";
            this.lblForename1.Size = new System.Drawing.Size(88, 16);
            this.lblForename1.TabIndex = 98;
            this.lblForename1.Text = "First Name";
            // 
            // tbSurname
            // 
            this.tbSurname.Location = new System.Drawing.Point(116, 56);
            this.tbSurname.MaxLength = 60;
            this.tbSurname.Name = "tbSurname";
            this.tbSurname.Size = new System.Drawing.Size(192, 20);
            this.tbSurname.TabIndex = 3;
            this.tbSurname.TextChanged += new System.EventHandler(this.tbSurname_TextChanged);
            this.tbSurname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSurname_KeyPress);
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(0, 56);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(88, 16);
            this.lblSurname.TabIndex = 97;
            this.lblSurname.Text = "Surname";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(0, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(88, 16);
            this.lblTitle.TabIndex = 96;
            this.lblTitle.Text = "Title";
            // 
            // cmbTitle
            // 
            this.cmbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitle.Location = new System.Drawing.Point(116, 0);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Size = new System.Drawing.Size(192, 21);
            this.cmbTitle.TabIndex = 1;
            this.cmbTitle.SelectedIndexChanged += new System.EventHandler(this.cmbTitle_SelectedIndexChanged);
            // 
            // picbxSquareLogo
            // 
            this.picbxSquareLogo.Image = global::DorraBex.Utilities.Properties.Resources.HorizontalLogo;
            this.picbxSquareLogo.Location = new System.Drawing.Point(596, 10);
            this.picbxSquareLogo.Name = "picbxSquareLogo";
            this.picbxSquareLogo.Size = new System.Drawing.Size(180, 75);
            this.picbxSquareLogo.TabIndex = 5;
            this.picbxSquareLogo.TabStop = false;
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
            // lblIntroTitle
            // 
            this.lblIntroTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntroTitle.Location = new System.Drawing.Point(52, 84);
            this.lblIntroTitle.Name = "lblIntroTitle";
            this.lblIntroTitle.Size = new System.Drawing.Size(352, 16);
            this.lblIntroTitle.TabIndex = 52;
            this.lblIntroTitle.Text = "AMEND REGISTRATION DETAILS";
            // 
            // ChangeDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(792, 549);
            this.Controls.Add(this.lblIntroTitle);
            this.Controls.Add(this.picbxSquareLogo);
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.pnlRegisterDetails);
            this.Icon = global::DorraBex.Utilities.Properties.Resources.ApplicationIcon;
            this.Name = "ChangeDetails";
            this.Text = "Change Details";
            this.pnlRegisterDetails.ResumeLayout(false);
            this.pnlRegisterDetails.PerformLayout();
            this.pnlReceiveAllChildrensEmails.ResumeLayout(false);
            this.pnlChangePassword.ResumeLayout(false);
            this.pnlChangePassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbxSquareLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region UI event handling functions

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.ComboBox.SelectedIndexChanged" /> event.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        private void cmbTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbTitle.SelectedItem != null)
            {
                this.updateRequest.Title = (Title)Enum.Parse(typeof(Title), this.cmbTitle.SelectedItem as string);
            }
        }

        private void tbFirstName_LostFocus(object sender, System.EventArgs e)
        {
            Validation.ValidateName(sender as TextBox, Shared.NameType.First, this.errorProvider, this.errorProviderMandatory);
        }
        
        private void tbSurname_LostFocus(object sender, System.EventArgs e)
        {
            Validation.ValidateName(sender as TextBox, Shared.NameType.Surname, this.errorProvider, this.errorProviderMandatory);
        }

        private void tbCurrentPassword_LostFocus(object sender, EventArgs e)
        {
            this.ValidateCurrentPassword(false);
        }

        private void tbNewPassword_LostFocus(object sender, EventArgs e)
        {
            this.ValidateNewPassword();
        }

        private void tbPasswordConfirmation_LostFocus(object sender, EventArgs e)
        {
            this.ValidateNewPassword();
        }

        private void tbEmail_LostFocus(object sender, EventArgs e)
        {
            this.ValidateEmailInputs();
        }

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.TextChanged" /> event.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        private void tbFirstName_TextChanged(object sender, EventArgs e)
        {
            this.updateRequest.Forename = this.tbFirstName.Text;
            KeyHandler.HandleTextChanged(ALLOWED_FIRSTNAME_CHARS, true, false, sender, e);
        }
        
        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.TextChanged" /> event.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        private void tbSurname_TextChanged(object sender, EventArgs e)
        {
            this.updateRequest.Surname = this.tbSurname.Text;
            KeyHandler.HandleTextChanged(ALLOWED_SURNAME_CHARS, true, false, sender, e);
        }

        private void tbFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleAlphaOnlyKeyPress(this.ALLOWED_FIRSTNAME_CHARS, sender, e);
        }
        
        private void tbSurname_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleAlphaOnlyKeyPress(this.ALLOWED_SURNAME_CHARS, sender, e);
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            this.updateRequest.EmailAddress = this.tbEmail.Text;
            KeyHandler.HandleTextChanged(ALLOWED_EMAIL_CHARS, true, true, sender, e);
            this.ValidateEmailAddress();
        }

        private void rdoAllEmails_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateEmailInputs();
        }

        #endregion 

        #region Validation functions

        private bool ValidateNewPassword()
        {
            errorProviderMandatory.SetError(tbNewPassword, string.Empty);
            errorProviderMandatory.SetError(tbPasswordConfirmation, string.Empty);
            errorProvider.SetError(tbNewPassword, string.Empty);
            errorProvider.SetError(tbPasswordConfirmation, string.Empty);

            bool bDoTheyMatch = false;

            if (string.IsNullOrEmpty(tbNewPassword.Text))
            {
                errorProvider.SetError(tbNewPassword, "Password is blank");
            }

            if (string.IsNullOrEmpty(tbPasswordConfirmation.Text))
            {
                errorProvider.SetError(tbPasswordConfirmation, "Password is blank");
            }

            // Validate the password alphanumeric nature of it.
            var checker = new CredentialsPolicy();

            PolicyCheckResult checkResult = checker.ValidatePassword(tbNewPassword.Text);
            if (!checkResult.IsSuccess)
            {
                errorProvider.SetError(tbNewPassword, checkResult.FailureDescription);
            }

            checkResult = checker.ValidatePassword(tbPasswordConfirmation.Text);
            if (!checkResult.IsSuccess)
            {
                errorProvider.SetError(tbPasswordConfirmation, checkResult.FailureDescription);
            }

            if (tbNewPassword.Text.ToLower() != tbPasswordConfirmation.Text.ToLower())
            {
                errorProvider.SetError(tbNewPassword, UIMessageManager.GetString(UIMessage.PasswordMismatch));
                errorProvider.SetError(tbPasswordConfirmation, UIMessageManager.GetString(UIMessage.PasswordMismatch));
            }
            else
            {
                bDoTheyMatch = true;
            }

            if (tbNewPassword.Text.Equals(tbSurname.Text, StringComparison.OrdinalIgnoreCase) ||
                tbNewPassword.Text.Equals(tbFirstName.Text, StringComparison.OrdinalIgnoreCase))
            {
                // User chose a password that since it matches one of their personal info,
                // is weak and should be re-chosen.
                errorProvider.SetError(tbNewPassword, "The Password you have entered is not allowed. Please enter another.");
            }

            if (Utils.IsRepeatingString(tbNewPassword.Text) ||
                Utils.CheckString("123456789", tbNewPassword.Text) ||
                Utils.CheckString("987654321", tbNewPassword.Text) ||
                Utils.CheckString(@"abcdefghijklmnopqrstuvwxyz", tbNewPassword.Text) ||
                Utils.CheckString(@"zyxwvutsrqponmlkjihgfedcba", tbNewPassword.Text))
            {
                // Validate if the password constitutes a repeating string.
                errorProvider.SetError(tbNewPassword, "The Password you have entered is not allowed. Please enter another.");
            }

            using(OfflineCredentials authenticator = new OfflineCredentials(UserContext.CurrentUsername))
            {
                var questions = PersonalInfoQuestions.DefaultQuestions;
                foreach (string question in questions)
                {
                    // Check that the new password is not the same as one of the security questions.
                    ICredential credential = new PersonalInfoCredentials(new PersonalInfo(question, tbNewPassword.Text), CredentialsFormat.PlainText);
                    credential = (credential as IConvertibleCredential).ConvertTo(CredentialsFormat.Sha);

                    try
                    {
                        authenticator.Authenticate(credential, credentialsKey);
                        errorProvider.SetError(tbNewPassword, "Your Password cannot be the same as any of your Security Answers. Please re-enter.");
                    }
                    catch (AuthenticationException)
                    {
                        // This exception can be thrown any time the passed credentials are not authenticated.
                        // If this exception is thrown we know the new password does not match any current security answer and
                        // so the new password is OK to use.
                    }
                }
            }

            if (errorProvider.GetError(tbNewPassword) != string.Empty ||
                errorProvider.GetError(tbPasswordConfirmation) != string.Empty)
            {
                if (bDoTheyMatch)
                {
                    m_bPswdConfirmationMatchButAreIncorrect = true;
                }
            }

            if (errorProvider.GetError(tbNewPassword) == string.Empty)
            { 
                errorProviderMandatory.SetError(tbNewPassword, m_strMandatoryToolTip);
            }

            if (errorProvider.GetError(tbPasswordConfirmation) == string.Empty)
            {
                errorProviderMandatory.SetError(tbPasswordConfirmation, m_strMandatoryToolTip);
            }

            if (errorProvider.GetError(tbNewPassword) == string.Empty &&
                errorProvider.GetError(tbPasswordConfirmation) == string.Empty)
            {               
                return true;                
            }

            return false;
        }

        private bool ValidateCurrentPassword(bool bDecrementChances)
        {
            bool bAreSame = false;

            errorProviderMandatory.SetError(tbCurrentPassword, string.Empty);
            errorProvider.SetError(tbCurrentPassword, string.Empty);

            if(tbCurrentPassword.Text==null || tbCurrentPassword.Text==string.Empty)
            {
                if (bDecrementChances)  
                {
                    m_nPasswordAttemptsLeft--;
                }
                
                errorProvider.SetError(tbCurrentPassword, "Password is blank");
            }
            else if (tbCurrentPassword.Text.Length < m_nMinPasswordLength)
            {
                if (bDecrementChances)  
                {
                    m_nPasswordAttemptsLeft--;
                }

                errorProvider.SetError(tbCurrentPassword, "The Password you have entered is not allowed. The minimum Password length is 6 characters. Please enter another.");
            }
            else
            {
                ICredential credentials = new PasswordCredentials(this.tbCurrentPassword.Text, CredentialsFormat.PlainText);
                credentials = (credentials as IConvertibleCredential).ConvertTo(CredentialsFormat.Sha);

                using (OfflineCredentials authenticator = new OfflineCredentials(UserContext.CurrentUsername))
                {
                    try
                    {
                        this.credentialsKey = authenticator.Authenticate(credentials, null);
                        bAreSame = true;
                        m_bPswdConfirmationDontMatch = false;
                    }
                    catch(AuthenticationException)
                    {
                        this.credentialsKey = null;
                        bAreSame = false;
                        m_bPswdConfirmationDontMatch = true;
                    }
                }

                if (!bAreSame)
                {
                    if (bDecrementChances)  
                    {
                        m_nPasswordAttemptsLeft--;
                    }

                    this.errorProvider.SetError(tbCurrentPassword, "The Password entered does not match the current password.");
                    m_bPswdConfirmationDontMatch = true;
                }
                else
                {                                            
                    errorProviderMandatory.SetError(tbCurrentPassword, m_strMandatoryToolTip);                    
                }
            }

            return bAreSame;
        }

        private bool ValidFieldWithSpecialChars(TextBox tbCtrl, char[] allowedSpecialChars, string strErrorString)
        {
            bool bValid = true;

            if (tbCtrl != null)
            {
                string strFieldValue = tbCtrl.Text;

                if (strFieldValue != null && strFieldValue != string.Empty)
                {                                 
                    if (allowedSpecialChars != null && allowedSpecialChars.Length > 0)
                    { 
                        for (int c = 0; c < strFieldValue.Length; c++)
                        {
                            if (!Char.IsLetterOrDigit(strFieldValue, c))
                            {
                                bool specialCharIsValid = false;
                                for (int d = 0; d < allowedSpecialChars.Length; d++)
                                {
                                    if (strFieldValue[c] == allowedSpecialChars[d])
                                    {
                                        specialCharIsValid = true;
                                        break;
                                    }
                                }

                                if(!specialCharIsValid)
                                {
                                    bValid = false;
                                    break;                                    
                                }
                            }
                        }
                    }
                    else
                    {                        
                        for (int i = 0; i < strFieldValue.Length; i++)
			            {
                            if (!Char.IsLetterOrDigit(strFieldValue, i))
                            {					            
                                bValid = false;
						        break;
                            }
                        }
                    }
                }
                else
                {
                    bValid = false;
                }

                if (!bValid)
                {
                    errorProvider.SetError(tbCtrl, strErrorString);
                }
            }
            else
            {
                bValid = false;
            }

            return bValid;
        }
        
        private void ValidateDOB()
        {
            this.errorProviderMandatory.SetError(this.dfDateOfBirth, string.Empty);
            this.errorProvider.SetError(this.dfDateOfBirth, string.Empty);

            bool invalidDate = (this.dfDateOfBirth.tbYear.Text.Length < 4);

            DateTime dateOfBirth = dfDateOfBirth.GetDate();
            if (dateOfBirth > DateTime.Now)
            {
                this.errorProvider.SetError(this.dfDateOfBirth, this.m_strFutureDateOfBirth);
                return;
            }

            if (dateOfBirth.Add(new TimeSpan(this.m_iDaysIn16Years, 0, 0, 0)) > DateTime.Now)
            {
                this.errorProvider.SetError(this.dfDateOfBirth, this.m_strTooYoungToRegister);
                return;
            }

            if (invalidDate || dfDateOfBirth.GetDate() <= m_dtMinDate || dfDateOfBirth.GetDate() >= DateTime.Now)
            {
                errorProvider.SetError(dfDateOfBirth, "An incorrect date has been entered. Please re-enter a valid date in the format dd/mm/yyyy");                
            }
            else
            {
                errorProviderMandatory.SetError(dfDateOfBirth, m_strMandatoryToolTip);
            }

            this.updateRequest.DateOfBirth = dfDateOfBirth.GetDate();
        }

        private void ValidateEmailInputs()
        {
            this.ValidateEmailAddress();
            this.ValidateEmailRecipiants();
        }

        private bool ValidateEmailAddress()
        {
            bool bValidatesCorrectly = false;

            errorProvider.SetError(tbEmail, string.Empty);
            errorProviderMandatory.SetError(tbEmail, string.Empty);

            if (!DorraBex.Offline.Validation.Generic.EmailValidationHelper.IsValidBrokerEmail(tbEmail.Text))
            {
                errorProvider.SetError(tbEmail, UIMessageManager.GetString(UIMessage.InvalidEmailAddress));
            }
            else
            {
                errorProviderMandatory.SetError(tbEmail, this.m_strMandatoryToolTip);
                bValidatesCorrectly = true;
            }

            return bValidatesCorrectly;
        }

        private void ValidateEmailRecipiants()
        {
            errorProvider.SetError(rdoOnlyMyEmails, string.Empty);
            if (UserManager.ObsoleteCurrentUser.usrRole == UserRole.BrokerGroupAdministrator ||
                UserManager.ObsoleteCurrentUser.usrRole == UserRole.PartnerAdministrator)
            {
                if (!this.rdoAllEmails.Checked && !this.rdoOnlyMyEmails.Checked)
                {
                    this.errorProvider.SetError(this.rdoOnlyMyEmails, "You must select which emails you wish to receive.");
                }
            }
        }

        private bool ValidateUserDetails()
        {
            return FormUtils.ValidateControls(this, errorProvider);
        }

        #endregion
        
        #region Functions handling button events

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            bool bContinue = true;

            if (this.ParentForm.MdiChildren.Length > 3)
            {
                DialogResult res = BriterioMessageBox.Show("Any open forms will be closed before continuing. Do you wish to continue?", "DorraBex Online Information",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (res == DialogResult.No)
                {
                    bContinue = false;
                }
                else
                {
                    this.CloseOpenForms();
                }
            }

            if (bContinue)
            {
                this.m_bPswdConfirmationDontMatch = false;
                this.m_bPswdConfirmationMatchButAreIncorrect = false;

                if (this.ValidateCurrentPassword(true))
                {
                    if (this.ValidateUserDetails())
                    {
                        if (this.ValidateNewPassword())
                        {
                            try
                            {
                                IRegistrationService service = RegistrationManager.RegistrationService;
                                UserInfo thisUser = service.GetUserInformation();
                                service.UpdatePersonalInfo(this.updateRequest);

                                // Update the 'emails only for my case' here
                                if ((this.rdoAllEmails.Checked && !thisUser.HasPermission(UserPermission.ReceiveSubordinateCaseEmails))
                                    || (this.rdoOnlyMyEmails.Checked && thisUser.HasPermission(UserPermission.ReceiveSubordinateCaseEmails)))
                                {
                                    List<UserPermission> permissions = new List<UserPermission>();
                                    foreach (UserPermission p in service.GetUserInformation().Permissions)
                                        permissions.Add(p);

                                    if (rdoAllEmails.Checked)
                                    {
                                        permissions.Add(UserPermission.ReceiveSubordinateCaseEmails);
                                    }
                                    else
                                    {
                                        permissions.Remove(UserPermission.ReceiveSubordinateCaseEmails);
                                    }

                                    service.UpdateAbilities(UserContext.CurrentUsername, permissions);
                                }
                                
                                UserService userService = new UserService();
                                userService.ChangePassword(tbNewPassword.Text.ToLower());

                                using (OfflineCredentials authenticator = new OfflineCredentials(UserContext.CurrentUsername))
                                {
                                    authenticator.Clear();
                                }

                                this.DetailsChanged(UserManager.ObsoleteCurrentUser);
                                this.Close();
                            }
                            catch (RegistrationException rre)
                            {
                                // Log our status information for further investigation
                                Logging.Log.InfoFormat("Change Details processing for {0} failed with return code [{1}]", rre.FailedAction, rre.Result.ToString());
                                Logging.Log.InfoFormat("Update Request object is {0}", this.updateRequest.ToString());

                                BriterioMessageBox.Show("There has been an unexpected failure processing your request. If the problem persists please contact DorraBex.");
                                return;
                            }                          
                        }                        
                    }                                        
                }
                else
                {
                    if (m_nPasswordAttemptsLeft == 0)
                    {
                        this.HandleCurrentPasswordFailure(true);
                    }
                }
            }
        }
 
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (m_bReValidateUponCancel)
            {
                if (!ReValidateCurrentPassword())
                {
                    HandleCurrentPasswordFailure(false);
                    return;
                }

                this.CloseApplicationWithCheck();                
            }
            else if (m_nPasswordAttemptsLeft < MaxStrikeCount)
            {               
                 ShowValidateOnCancelWarning();
                 m_bReValidateUponCancel = true;
            }
            else
            {
                CloseApplicationWithCheck();
            }
        }

        private bool ReValidateCurrentPassword()
        {
            bool bReValidated = false;

            if (ValidateCurrentPassword(false))
            {
                bReValidated = true;
            }

            return bReValidated;
        }
                                                                                      
        private void ShowValidateOnCancelWarning()
        {
            BriterioMessageBox.Show(this.m_strRALDAROReValidatePwdMsg, this.m_strRALDAROMsgBoxCaptionWarning,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void CloseApplicationWithCheck()
        {
            DialogResult result = BriterioMessageBox.Show(m_strRALDARODoYouWishToCancelMsg, m_strRALDAROMsgBoxCaption, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                if (m_bPswdConfirmationDontMatch)
                {
                    ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID,
                        "Change", "User", "Password", "Failed", AEDESC_PASSWD_CONFIRMDONTMATCH, false);
                }

                if (m_bPswdConfirmationMatchButAreIncorrect)
                {
                    ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID, 
                        "Change", "User", "Password", "Failed", AEDESC_PASSWD_CONFIRMMATCHINCORRECT, false);
                }

                this.Close();
            }
        }
                
        private void CloseOpenForms()
        {
            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                if (childForm is AIPForm || childForm is FAFForm || childForm is KFIForm ||
                    childForm is UserRights ||
                    childForm is RegistrationForm || childForm is HistoryPage)
                {
                    childForm.Close();
                }
            }
        }

        private void HandleCurrentPasswordFailure(bool bLogFailureEvent)
        {
            BriterioMessageBox.Show(m_strRALDAROCurrentPasswordFailureMsg, m_strRALDAROMsgBoxCaptionError,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (bLogFailureEvent)
            {
                ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID,
                    "Change", "User", "Password", "Failed", AEDESC_REQUEST_PASSWD_RST, false);

            }

            if (m_bPswdConfirmationDontMatch)
            {
                ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID,
                        "Change", "User", "Password", "Failed", AEDESC_PASSWD_CONFIRMDONTMATCH, false);
            }

            if (LogOutUsr != null)
            {
                LogOutUsr(this, new EventArgs());
            }
        }
        #endregion

        #region Miscellaneous functions

        private void InitialiseMandatoryFields()
        {
            this.errorProviderMandatory.SetError(tbFirstName, this.m_strMandatoryToolTip);
            this.errorProviderMandatory.SetError(tbSurname, this.m_strMandatoryToolTip);
            this.errorProviderMandatory.SetError(dfDateOfBirth, this.m_strMandatoryToolTip);

            this.errorProviderMandatory.SetError(tbCurrentPassword, this.m_strMandatoryToolTip);
            this.errorProviderMandatory.SetError(tbNewPassword, this.m_strMandatoryToolTip);
            this.errorProviderMandatory.SetError(tbPasswordConfirmation, this.m_strMandatoryToolTip);

            tbFirstName.LostFocus += new EventHandler(tbFirstName_LostFocus);
            tbSurname.LostFocus += new EventHandler(tbSurname_LostFocus);
            dfDateOfBirth.DateChanged += new MethodInvoker(ValidateDOB);

            tbCurrentPassword.LostFocus += new EventHandler(tbCurrentPassword_LostFocus);
            tbNewPassword.LostFocus += new EventHandler(tbNewPassword_LostFocus);
            tbPasswordConfirmation.LostFocus += new EventHandler(tbPasswordConfirmation_LostFocus);

            this.tbEmail.LostFocus += new EventHandler(this.tbEmail_LostFocus);
        }
        #endregion
    }
}
