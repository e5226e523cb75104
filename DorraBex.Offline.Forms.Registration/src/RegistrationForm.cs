/*
 * Lets the current user register another user as a Supervisor, Intermediary or Administrator. The
 * constructor asks the registration service for the current user's information, and that object's
 * runtime type decides which role buttons are offered. Checking a role runs its CheckedChanged
 * handler, which shows that role's panels, sets the email wording and reruns that role's
 * validator. The validators share two ErrorProviders: errorProvider holds real errors and
 * errorProviderMandatory holds the "mandatory" marker, and IsValid reads only the first. On
 * Register, btnRegister_Click validates, builds a RegistrationRequest with the role, personal
 * details, permissions and, where they apply, ImpiInfo or ExistingUsername, then calls AddUser. On
 * success it raises Registered and closes; on a RegistrationException it shows a message chosen by
 * the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Components;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Offline.Validation.Generic;
using DorraBex.Registration.Core;
using DorraBex.Registration.Core.Requests;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.StringUtils;
using UserInfo = DorraBex.Registration.Core.Requests.UserInfo;
using KeyHandler = DorraBex.Offline.Validation.KeyHandler;

namespace DorraBex.Offline.Forms.Registration
{
    /// <summary>
    /// An MDI child form whose controls are all built in InitializeComponent. Most role-dependent
    /// panels start hidden, and only the role handlers and the Yes/No handlers change their
    /// visibility afterwards.
    /// </summary>
    public class RegistrationForm : Form
    {
        /// <summary>
        /// Tooltip text of every marker on errorProviderMandatory. Validators put it back on a
        /// control once that control passes, so a control with this text and no errorProvider text
        /// is in a good state.
        /// </summary>
        private const string MessageMandatoryField = "This field is mandatory";
        private string m_strProposedRALDAROUserId = string.Empty;

        private string m_strProposedUserSuffix = string.Empty;

        /// <summary>
        /// Caption used for the cancel confirmation. The error caption below is used for every
        /// failure message shown from btnRegister_Click.
        /// </summary>
        private readonly string m_strRALDAROMsgBoxCaption = "DorraBex Online : Information";
        private readonly string m_strRALDAROMsgBoxCaptionError = "DorraBex Online : Error";
        private readonly string m_strRALDARODoYouWishToCancelMsg = "Are you sure you wish to exit without registering?";
        /// <summary>
        /// Generic failure text, shown for any RegistrationResult that the switch in
        /// btnRegister_Click does not list.
        /// </summary>
        private readonly string m_strRALDARORegistrationNOTOK = "Registration failed. Please try again later.";

        /// <summary>
        /// In WinForms the leading ampersand makes the next letter the button's keyboard mnemonic,
        /// so Register answers to Alt+R and Cancel to Alt+C.
        /// </summary>
        private readonly string m_strRALDARONormalButtonState = "&" + "Register";
        private readonly string m_strRALDARONormalCancelState = "&" + "Cancel";
        /// <summary>
        /// Replaces the Register caption while AddUser runs. SetRegisterButtonNormalState puts the
        /// normal caption back.
        /// </summary>
        private readonly string m_strRALDAROCheckingButtonState = "Checking...";
        /// <summary>
        /// Extra characters allowed in a first name: hyphen, apostrophe and space. The same string
        /// goes to both the key-press and the text-changed filter for that box.
        /// </summary>
        private readonly string ALLOWED_FIRSTNAME_CHARS = "-' ";
        private readonly string ALLOWED_SURNAME_CHARS = "-' ";
        /// <summary>
        /// Extra characters allowed in the email box alongside the alphanumeric filter: hyphen,
        /// dot, at sign and underscore.
        /// </summary>
        private readonly string ALLOWED_EMAIL_CHARS = "-.@_";

        /// <summary>
        /// Shown in lblEmailNote when Administrator is the chosen role. The Supervisor and
        /// Intermediary handlers show NON_ADMIN_EMAIL_NOTE instead.
        /// </summary>
        private readonly string ADMIN_EMAIL_NOTE =
            "This email address will receive daily updates on cases that have been submitted by the Administrator.";

        private readonly string NON_ADMIN_EMAIL_NOTE =
            "This email address will receive daily updates on cases that you have submitted.";

        /// <summary>
        /// Question text for Administrators, answered with ynReceiveParentsEmails.
        /// RECEIVE_ALL_CHILDRENS_EMAIL below is the Supervisor and Intermediary question, answered
        /// with rdoAllEmails or rdoOnlyMyEmails.
        /// </summary>
        private readonly string RECEIVE_PARENTS_EMAIL =
            "Should this Administrator also receive email updates for cases submitted by yourself?";

        private readonly string RECEIVE_ALL_CHILDRENS_EMAIL =
            "Do you wish to receive email updates for your Administrators cases or just those submitted by yourself?";

        /// <summary>
        /// Set by ValidateDOB when the parsed date lies after the current time.
        /// </summary>
        private readonly string m_strFutureDateOfBirth = @"The user's date of birth cannot be future dated";

        /// <summary>
        /// "01/01/1799" reads the same whether the current culture puts the day or the month first.
        /// </summary>
        private DateTime m_dtMinDate = DateTime.Parse("01/01/1799");        

        /// <summary>
        /// Bounds used by ValidateDOB for its checks and messages. Worked through there: a user
        /// whose 16th birthday is today passes, and a user whose 99th birthday is today already
        /// fails.
        /// </summary>
        private int m_minAgeToRegister = 16;
        private int m_maxAgeToRegister = 99;

        /// <summary>
        /// Raised once AddUser has returned without throwing and the success message has been
        /// shown, just before the form closes.
        /// </summary>
        public event EventHandler Registered;

        /// <summary>
        /// Container that owns both ErrorProviders; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Label lblPageTitle;
        /// <summary>
        /// Holds real validation errors. It is the only provider that IsValid passes to
        /// FormUtils.ValidateControls, so only its text can stop a registration.
        /// </summary>
        private ErrorProvider errorProvider;
        /// <summary>
        /// Shows only the mandatory marker. Validators keep each control on at most one of the two
        /// providers.
        /// </summary>
        private ErrorProvider errorProviderMandatory;
        private RadioButton rdoSupervisor;
        private RadioButton rdoIntermediary;
        private RadioButton rdoAdministrator;
        /// <summary>
        /// ValidateDOB reads its tbYear text, GetDate and IsComplete. Its DateChanged event is
        /// wired straight to ValidateDOB.
        /// </summary>
        private DateFields dfDateOfBirth;
        private Label lblDOB;
        private Label lblForename1;
        private TextBox tbSurname;
        private Label lblSurname;
        private Label lblTitle;
        private ComboBox cmbTitle;
        private Panel pnlRegister;
        private Label label15;
        private Label label16;
        private Label label9;
        private BriterioButton btnRegister;
        private BriterioButton btnCancel;
        private TextBox tbFirstName;
        private TextBox tbEmail;
        private CheckBox chkAgree;
        private Label lblGoodPracticeWarning;
        private Panel pnlSupervisorAuthenticate;
        /// <summary>
        /// Its answer decides, for a Supervisor, whether post code and Registration ID are
        /// validated and whether ImpiInfo and the submission permissions are sent. It starts on
        /// Yes.
        /// </summary>
        private YesNo ynAuthenticateSupervisor;
        private Label lblSupervisorAuthenticate;
        private Label lblEmail;
        private PictureBox pictureBox1;
        private Panel pnlAdminAlreadyRegistered;
        /// <summary>
        /// Starts with neither answer set, so the Administrator details panels stay hidden until
        /// Yes or No is clicked.
        /// </summary>
        private YesNo ynAdminAlreadyRegistered;
        private Label lblAdminAlreadyRegistered;
        private Panel pnlIntermediary;
        private Postcode pcPostCode;
        private Label lblOneTimePassword;
        private Label lblPostCode;
        private RadioButton rdoWithoutRights;
        private RadioButton rdoWithRights;
        private Label lbCreationRights;
        private Panel pnlRegistrationQuestions;
        private Panel pnlRegisterExistingAdmin;
        private Label lblExistingAdminUsername;
        private TextBox tbExistingAdminUsername;
        private Panel pnlAdministrator;
        private Label lblAllowedAccess;
        private CheckBox chkCaseTracking;
        private CheckBox ckKFI;
        private CheckBox chkFAF;
        private CheckBox chkAIP;
        private Label lblAuthenticateWarning;
        private SupportTelephoneNumber supportTelephoneNumber1;
        private Panel pnlRegistrationType;
        private Panel pnlRegistrationButtons;
        private Label lblSendParentOrChildEmails;
        private Label lblEmailNote;
        private RadioButton rdoAllEmails;
        private RadioButton rdoOnlyMyEmails;
        /// <summary>
        /// Its text becomes ImpiInfo.Identifier through Convert.ToUInt32. The 9-character MaxLength
        /// keeps that conversion in range.
        /// </summary>
        private CustomTextBox tbRegistrationID;
        private Panel pnlEmailDetails;
        /// <summary>
        /// Asked only of Administrators. btnRegister_Click reads it into ReceiveParentCaseEmails
        /// for every role.
        /// </summary>
        private YesNo ynReceiveParentsEmails;
        private Panel pnlReceiveAllChildrensEmails;
        private Panel pnlPersonalDetails;
        /// <summary>
        /// Shown only when SystemOptions.IsBtlDipEnabled is set. Its visibility decides whether it
        /// counts towards the at-least-one rule in ValidateAllowFunctionality.
        /// </summary>
        private CheckBox chkBuyToLet;

        /// <summary>
        /// frame must be a form that is an MDI container, because setting MdiParent to any other
        /// form throws. The order of steps matters: controls first, then button state, then
        /// mandatory markers, and only then the role choice, which runs validators.
        /// </summary>
        public RegistrationForm(Form frame)
        {
            // Must run first. Every control field used below is null until this creates it.
            InitializeComponent();

            // The items are the exact Title enum names, so the case-sensitive Enum.Parse in
            // btnRegister_Click can turn the selected item back into a Title.
            foreach (string enumValue in Enum.GetNames(typeof (Title)))
            {
                cmbTitle.Items.Add(enumValue);
            }

            MdiParent = frame;

            // Also sets the button caption and enables Cancel. Cancel's own caption is set just
            // below.
            SetRegisterButtonNormalState();

            // SetRegisterButtonNormalState enables the button, so this line must come after it.
            // Only chkAgree re-enables it.
            btnRegister.Enabled = false; // should be false to start with until they pass the declaration      
            btnCancel.Text = m_strRALDARONormalCancelState;

            // Hidden until an Administrator answers Yes to the already-registered question.
            pnlRegisterExistingAdmin.Visible = false;
            // The MaxLength set after the format is what limits input to 9 characters, which keeps
            // the ID within UInt32.
            tbRegistrationID.SetFormat("XXXXXXXXXX", true);

            // These picker bounds mirror m_maxAgeToRegister and m_minAgeToRegister as literals.
            // ValidateDOB enforces the same 99 and 16 again.
            var dtDateOfBirth = DateTime.Now.AddYears(-99).Date;
            dfDateOfBirth.MinDate = dtDateOfBirth;

            dtDateOfBirth = DateTime.Now.AddYears(-16).Date;
            // The latest date the picker offers is midnight of today minus 16 years. A user whose
            // 16th birthday is today can therefore be picked, which agrees with the check in
            // ValidateDOB.
            dfDateOfBirth.MaxDate = dtDateOfBirth;

            // Mandatory markers and validation hooks must exist before the role is checked below,
            // because the role handlers validate straight away.
            InitialiseMandatoryFields();

            // The same service property is read again in btnRegister_Click to call AddUser.
            IRegistrationService registrationService = RegistrationManager.RegistrationService;
            // Only this object's runtime type is used. Each test uses IsAssignableFrom, so a
            // subclass falls into its base type's branch, and with else-if the first matching
            // branch wins.
            DorraBex.Registration.Core.UserInfo currentUserInfo = registrationService.GetUserInformation();

            // The current user's type decides which roles may be registered. Setting Checked here
            // raises CheckedChanged, which reveals that role's panels. A user of none of these
            // types gets no role checked, and pnlRegister stays hidden.
            if (typeof(BDMInfo).IsAssignableFrom(currentUserInfo.GetType()))
            {
                // A BDMInfo user may register only Supervisors, and Supervisor is checked straight
                // away, which opens its panels.
                rdoSupervisor.Enabled = true;
                rdoIntermediary.Enabled = false;
                rdoAdministrator.Enabled = false;
                rdoSupervisor.Checked = true;
            }
            else if (typeof(SupervisorInfo).IsAssignableFrom(currentUserInfo.GetType()))
            {
                // A Supervisor user chooses the role. Nothing is checked here, so the registration
                // panels stay hidden until one of the enabled buttons is clicked.
                rdoSupervisor.Enabled = true;
                rdoIntermediary.Enabled = true;
                SupervisorInfo supervisorInfo = currentUserInfo as SupervisorInfo;
                // A Supervisor may register an Administrator only once it has a non-zero
                // RegistrationID.
                rdoAdministrator.Enabled = supervisorInfo.RegistrationID != 0;
            }
            else if (typeof(IntermediaryInfo).IsAssignableFrom(currentUserInfo.GetType()))
            {
                // An Intermediary user may register only Administrators. rdoAdministrator keeps
                // its designer state of enabled and is checked here.
                rdoSupervisor.Enabled = false;
                rdoIntermediary.Enabled = false;
                rdoAdministrator.Checked = true;
            }
            else if (typeof(Administrator).IsAssignableFrom(currentUserInfo.GetType()))
            {
                // An Administrator user gets every role button disabled and none checked, so the
                // registration panels never appear for them.
                rdoSupervisor.Enabled = false;
                rdoIntermediary.Enabled = false;
                rdoAdministrator.Enabled = false;
            }

            tbRegistrationID.MaxLength = 9;

            // When this hides chkBuyToLet, ValidateAllowFunctionality ignores it in the
            // at-least-one rule.
            chkBuyToLet.Visible = SystemOptions.IsBtlDipEnabled;

            // The declaration text is read from a system parameter. Ticking chkAgree is the user's
            // agreement to it and the only way to enable Register.
            lblGoodPracticeWarning.Text = ReferenceDataManager.ObsoleteGetSystemParameter("LOG_SYSTEM_REGISTRATION_DECLARATIONS");
        }

        /// <summary>
        /// Disposes the container that owns both ErrorProviders, then lets the base Form dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its layout and wires its events while layout is suspended,
        /// then resumes layout at the end. pnlRegister, pnlRegistrationQuestions, pnlIntermediary,
        /// pnlAdministrator and pnlRegisterExistingAdmin start hidden, and so do the rights pair
        /// and its label.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationForm));
            label1 = new Label();
            lblPageTitle = new Label();
            errorProvider = new ErrorProvider(components);
            errorProviderMandatory = new ErrorProvider(components);
            pnlRegistrationType = new Panel();
            rdoAdministrator = new RadioButton();
            rdoIntermediary = new RadioButton();
            rdoSupervisor = new RadioButton();
            pnlRegister = new Panel();
            chkAgree = new CheckBox();
            lblGoodPracticeWarning = new Label();
            pnlAdminAlreadyRegistered = new Panel();
            ynAdminAlreadyRegistered = new YesNo();
            lblAdminAlreadyRegistered = new Label();
            pnlSupervisorAuthenticate = new Panel();
            lblAuthenticateWarning = new Label();
            ynAuthenticateSupervisor = new YesNo();
            lblSupervisorAuthenticate = new Label();
            btnCancel = new BriterioButton();
            btnRegister = new BriterioButton();
            pnlRegistrationQuestions = new Panel();
            pnlPersonalDetails = new Panel();
            tbFirstName = new TextBox();
            cmbTitle = new ComboBox();
            lblSurname = new Label();
            lblForename1 = new Label();
            dfDateOfBirth = new DateFields();
            lblDOB = new Label();
            tbSurname = new TextBox();
            lblTitle = new Label();
            pnlEmailDetails = new Panel();
            ynReceiveParentsEmails = new YesNo();
            tbEmail = new TextBox();
            lblEmailNote = new Label();
            lblSendParentOrChildEmails = new Label();
            lblEmail = new Label();
            pnlReceiveAllChildrensEmails = new Panel();
            rdoOnlyMyEmails = new RadioButton();
            rdoAllEmails = new RadioButton();
            label15 = new Label();
            label16 = new Label();
            label9 = new Label();
            pnlIntermediary = new Panel();
            pcPostCode = new Postcode();
            tbRegistrationID = new CustomTextBox();
            lblOneTimePassword = new Label();
            lblPostCode = new Label();
            rdoWithoutRights = new RadioButton();
            rdoWithRights = new RadioButton();
            lbCreationRights = new Label();
            pictureBox1 = new PictureBox();
            pnlRegisterExistingAdmin = new Panel();
            tbExistingAdminUsername = new TextBox();
            lblExistingAdminUsername = new Label();
            pnlAdministrator = new Panel();
            chkBuyToLet = new CheckBox();
            lblAllowedAccess = new Label();
            chkCaseTracking = new CheckBox();
            ckKFI = new CheckBox();
            chkFAF = new CheckBox();
            chkAIP = new CheckBox();
            supportTelephoneNumber1 = new SupportTelephoneNumber();
            pnlRegistrationButtons = new Panel();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)errorProviderMandatory).BeginInit();
            pnlRegistrationType.SuspendLayout();
            pnlRegister.SuspendLayout();
            pnlAdminAlreadyRegistered.SuspendLayout();
            pnlSupervisorAuthenticate.SuspendLayout();
            pnlRegistrationQuestions.SuspendLayout();
            pnlPersonalDetails.SuspendLayout();
            pnlEmailDetails.SuspendLayout();
            pnlReceiveAllChildrensEmails.SuspendLayout();
            pnlIntermediary.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            pnlRegisterExistingAdmin.SuspendLayout();
            pnlAdministrator.SuspendLayout();
            pnlRegistrationButtons.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(42, 76);
            label1.Name = "label1";
            label1.Size = new Size(140, 16);
            label1.TabIndex = 0;
            label1.Text = "Type of user to Register?";
            // 
            // lblPageTitle
            // 
            lblPageTitle.Font = new System.Drawing.Font("Arial", 24f);
            lblPageTitle.Location = new Point(4, 10);
            lblPageTitle.Name = "lblPageTitle";
            lblPageTitle.Size = new Size(392, 56);
            lblPageTitle.TabIndex = 610;
            lblPageTitle.Text = "registration and login";
            lblPageTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            errorProvider.Icon = (System.Drawing.Icon)resources.GetObject("errorProvider.Icon");
            // 
            // errorProviderMandatory
            // 
            errorProviderMandatory.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProviderMandatory.ContainerControl = this;
            errorProviderMandatory.Icon = (System.Drawing.Icon)resources.GetObject("errorProviderMandatory.Icon");
            // 
            // pnlRegistrationType
            // 
            pnlRegistrationType.Controls.Add(rdoAdministrator);
            pnlRegistrationType.Controls.Add(rdoIntermediary);
            pnlRegistrationType.Controls.Add(rdoSupervisor);
            pnlRegistrationType.Location = new Point(208, 66);
            pnlRegistrationType.Name = "pnlRegistrationType";
            pnlRegistrationType.Size = new Size(288, 32);
            pnlRegistrationType.TabIndex = 0;
            // 
            // rdoAdministrator
            // 
            rdoAdministrator.Location = new Point(192, 6);
            rdoAdministrator.Name = "rdoAdministrator";
            rdoAdministrator.Size = new Size(92, 24);
            rdoAdministrator.TabIndex = 3;
            rdoAdministrator.Text = "Administrator";
            rdoAdministrator.CheckedChanged += rdoAdministrator_CheckedChanged;
            // 
            // rdoIntermediary
            // 
            rdoIntermediary.Location = new Point(92, 6);
            rdoIntermediary.Name = "rdoIntermediary";
            rdoIntermediary.Size = new Size(104, 24);
            rdoIntermediary.TabIndex = 2;
            rdoIntermediary.Text = "Intermediary";
            rdoIntermediary.CheckedChanged += rdoIntermediary_CheckedChanged;
            // 
            // rdoSupervisor
            // 
            rdoSupervisor.Location = new Point(4, 6);
            rdoSupervisor.Name = "rdoSupervisor";
            rdoSupervisor.Size = new Size(104, 24);
            rdoSupervisor.TabIndex = 1;
            rdoSupervisor.Text = "Supervisor";
            rdoSupervisor.CheckedChanged += rdoSupervisor_CheckedChanged;
            // 
            // pnlRegister
            // 
            pnlRegister.Controls.Add(chkAgree);
            pnlRegister.Controls.Add(lblGoodPracticeWarning);
            pnlRegister.Controls.Add(pnlAdminAlreadyRegistered);
            pnlRegister.Controls.Add(pnlSupervisorAuthenticate);
            pnlRegister.Location = new Point(44, 98);
            pnlRegister.Name = "pnlRegister";
            pnlRegister.Size = new Size(692, 450);
            pnlRegister.TabIndex = 1;
            pnlRegister.Visible = false;
            // 
            // chkAgree
            // 
            chkAgree.Location = new Point(622, 20);
            chkAgree.Name = "chkAgree";
            chkAgree.Size = new Size(64, 24);
            chkAgree.TabIndex = 2;
            chkAgree.Text = "I Agree";
            chkAgree.CheckedChanged += chkAgree_CheckedChanged;
            // 
            // lblGoodPracticeWarning
            // 
            lblGoodPracticeWarning.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGoodPracticeWarning.Location = new Point(0, 4);
            lblGoodPracticeWarning.Name = "lblGoodPracticeWarning";
            lblGoodPracticeWarning.Size = new Size(606, 62);
            lblGoodPracticeWarning.TabIndex = 545;
            // 
            // pnlAdminAlreadyRegistered
            // 
            pnlAdminAlreadyRegistered.Controls.Add(ynAdminAlreadyRegistered);
            pnlAdminAlreadyRegistered.Controls.Add(lblAdminAlreadyRegistered);
            pnlAdminAlreadyRegistered.Location = new Point(0, 68);
            pnlAdminAlreadyRegistered.Name = "pnlAdminAlreadyRegistered";
            pnlAdminAlreadyRegistered.Size = new Size(692, 28);
            pnlAdminAlreadyRegistered.TabIndex = 111;
            // 
            // ynAdminAlreadyRegistered
            // 
            ynAdminAlreadyRegistered.BackColor = SystemColors.Window;
            ynAdminAlreadyRegistered.ControlText = "";
            ynAdminAlreadyRegistered.Location = new Point(288, 2);
            ynAdminAlreadyRegistered.Name = "ynAdminAlreadyRegistered";
            ynAdminAlreadyRegistered.NoChecked = false;
            ynAdminAlreadyRegistered.Size = new Size(96, 24);
            ynAdminAlreadyRegistered.TabIndex = 110;
            ynAdminAlreadyRegistered.YesChecked = false;
            ynAdminAlreadyRegistered.YesClicked += ynAdminAlreadyRegistered_YesClicked;
            ynAdminAlreadyRegistered.NoClicked += ynAdminAlreadyRegistered_NoClicked;
            // 
            // lblAdminAlreadyRegistered
            // 
            lblAdminAlreadyRegistered.Location = new Point(0, 6);
            lblAdminAlreadyRegistered.Name = "lblAdminAlreadyRegistered";
            lblAdminAlreadyRegistered.Size = new Size(336, 16);
            lblAdminAlreadyRegistered.TabIndex = 549;
            lblAdminAlreadyRegistered.Text = "Is this user already registered?";
            // 
            // pnlSupervisorAuthenticate
            // 
            pnlSupervisorAuthenticate.Controls.Add(lblAuthenticateWarning);
            pnlSupervisorAuthenticate.Controls.Add(ynAuthenticateSupervisor);
            pnlSupervisorAuthenticate.Controls.Add(lblSupervisorAuthenticate);
            pnlSupervisorAuthenticate.Location = new Point(0, 68);
            pnlSupervisorAuthenticate.Name = "pnlSupervisorAuthenticate";
            pnlSupervisorAuthenticate.Size = new Size(692, 38);
            pnlSupervisorAuthenticate.TabIndex = 6;
            // 
            // lblAuthenticateWarning
            // 
            lblAuthenticateWarning.Location = new Point(0, 20);
            lblAuthenticateWarning.Name = "lblAuthenticateWarning";
            lblAuthenticateWarning.Size = new Size(448, 16);
            lblAuthenticateWarning.TabIndex = 550;
            lblAuthenticateWarning.Text = "If so your details will be authenticated against the DorraBex Intermediary database.";
            // 
            // ynAuthenticateSupervisor
            // 
            ynAuthenticateSupervisor.BackColor = SystemColors.Window;
            ynAuthenticateSupervisor.ControlText = "1";
            ynAuthenticateSupervisor.Location = new Point(512, 8);
            ynAuthenticateSupervisor.Name = "ynAuthenticateSupervisor";
            ynAuthenticateSupervisor.NoChecked = false;
            ynAuthenticateSupervisor.Size = new Size(96, 24);
            ynAuthenticateSupervisor.TabIndex = 7;
            ynAuthenticateSupervisor.YesChecked = true;
            ynAuthenticateSupervisor.YesClicked += ynAuthenticateSupervisor_YesClicked;
            ynAuthenticateSupervisor.NoClicked += ynAuthenticateSupervisor_NoClicked;
            // 
            // lblSupervisorAuthenticate
            // 
            lblSupervisorAuthenticate.Location = new Point(0, 6);
            lblSupervisorAuthenticate.Name = "lblSupervisorAuthenticate";
            lblSupervisorAuthenticate.Size = new Size(484, 16);
            lblSupervisorAuthenticate.TabIndex = 549;
            lblSupervisorAuthenticate.Text = "Do you wish to submit mortgage application business on behalf of DorraBex?";
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(122, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(107, 20);
            btnCancel.TabIndex = 31;
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnRegister
            // 
            btnRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRegister.Location = new Point(8, 6);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new Size(107, 20);
            btnRegister.TabIndex = 30;
            btnRegister.UseVisualStyleBackColor = false;
            btnRegister.Click += btnRegister_Click;
            // 
            // pnlRegistrationQuestions
            // 
            pnlRegistrationQuestions.Controls.Add(pnlPersonalDetails);
            pnlRegistrationQuestions.Controls.Add(pnlEmailDetails);
            pnlRegistrationQuestions.Location = new Point(44, 210);
            pnlRegistrationQuestions.Name = "pnlRegistrationQuestions";
            pnlRegistrationQuestions.Size = new Size(694, 334);
            pnlRegistrationQuestions.TabIndex = 2;
            pnlRegistrationQuestions.Visible = false;
            // 
            // pnlPersonalDetails
            // 
            pnlPersonalDetails.Controls.Add(tbFirstName);
            pnlPersonalDetails.Controls.Add(cmbTitle);
            pnlPersonalDetails.Controls.Add(lblSurname);
            pnlPersonalDetails.Controls.Add(lblForename1);
            pnlPersonalDetails.Controls.Add(dfDateOfBirth);
            pnlPersonalDetails.Controls.Add(lblDOB);
            pnlPersonalDetails.Controls.Add(tbSurname);
            pnlPersonalDetails.Controls.Add(lblTitle);
            pnlPersonalDetails.Location = new Point(0, 0);
            pnlPersonalDetails.Name = "pnlPersonalDetails";
            pnlPersonalDetails.Size = new Size(328, 98);
            pnlPersonalDetails.TabIndex = 3;
            // 
            // tbFirstName
            // 
            tbFirstName.Location = new Point(118, 26);
            tbFirstName.MaxLength = 30;
            tbFirstName.Name = "tbFirstName";
            tbFirstName.Size = new Size(192, 20);
            tbFirstName.TabIndex = 5;
            tbFirstName.TextChanged += tbFirstName_TextChanged;
            tbFirstName.KeyPress += tbFirstName_KeyPress;
            // 
            // cmbTitle
            // 
            cmbTitle.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTitle.Location = new Point(116, 0);
            cmbTitle.Name = "cmbTitle";
            cmbTitle.Size = new Size(192, 21);
            cmbTitle.TabIndex = 4;
            // 
            // lblSurname
            // 
            lblSurname.Location = new Point(0, 50);
            lblSurname.Name = "lblSurname";
            lblSurname.Size = new Size(88, 16);
            lblSurname.TabIndex = 106;
            lblSurname.Text = "Surname";
            // 
            // lblForename1
            // 
            lblForename1.Location = new Point(0, 28);
            lblForename1.Name = "lblForename1";
            lblForename1.Size = new Size(88, 16);
            lblForename1.TabIndex = 107;
            lblForename1.Text = "First Name";
            // 
            // dfDateOfBirth
            // 
            dfDateOfBirth.BackColor = SystemColors.Window;
            dfDateOfBirth.ControlText = "";
            dfDateOfBirth.Location = new Point(114, 74);
            dfDateOfBirth.Name = "dfDateOfBirth";
            dfDateOfBirth.Size = new Size(192, 20);
            dfDateOfBirth.TabIndex = 7;
            // 
            // lblDOB
            // 
            lblDOB.Location = new Point(0, 76);
            lblDOB.Name = "lblDOB";
            lblDOB.Size = new Size(88, 16);
            lblDOB.TabIndex = 108;
            lblDOB.Text = "Date of Birth";
            // 
            // tbSurname
            // 
            tbSurname.Location = new Point(118, 50);
            tbSurname.MaxLength = 60;
            tbSurname.Name = "tbSurname";
            tbSurname.Size = new Size(192, 20);
            tbSurname.TabIndex = 6;
            tbSurname.TextChanged += tbSurname_TextChanged;
            tbSurname.KeyPress += tbSurname_KeyPress;
            // 
            // lblTitle
            // 
            lblTitle.Location = new Point(0, 4);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(88, 16);
            lblTitle.TabIndex = 105;
            lblTitle.Text = "Title";
            // 
            // pnlEmailDetails
            // 
            pnlEmailDetails.Controls.Add(ynReceiveParentsEmails);
            pnlEmailDetails.Controls.Add(tbEmail);
            pnlEmailDetails.Controls.Add(lblEmailNote);
            pnlEmailDetails.Controls.Add(lblSendParentOrChildEmails);
            pnlEmailDetails.Controls.Add(lblEmail);
            pnlEmailDetails.Controls.Add(pnlReceiveAllChildrensEmails);
            pnlEmailDetails.Location = new Point(0, 100);
            pnlEmailDetails.Name = "pnlEmailDetails";
            pnlEmailDetails.Size = new Size(328, 112);
            pnlEmailDetails.TabIndex = 8;
            // 
            // ynReceiveParentsEmails
            // 
            ynReceiveParentsEmails.BackColor = SystemColors.Window;
            ynReceiveParentsEmails.ControlText = "";
            ynReceiveParentsEmails.Location = new Point(214, 76);
            ynReceiveParentsEmails.Name = "ynReceiveParentsEmails";
            ynReceiveParentsEmails.NoChecked = false;
            ynReceiveParentsEmails.Size = new Size(96, 24);
            ynReceiveParentsEmails.TabIndex = 101;
            ynReceiveParentsEmails.YesChecked = false;
            ynReceiveParentsEmails.YesClicked += ynReceiveParentsEmails_YesClicked;
            ynReceiveParentsEmails.NoClicked += ynReceiveParentsEmails_NoClicked;
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(116, 0);
            tbEmail.MaxLength = 80;
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(192, 20);
            tbEmail.TabIndex = 9;
            tbEmail.ModifiedChanged += tbEmail_ModifiedChanged;
            tbEmail.TextChanged += tbEmail_TextChanged;
            tbEmail.KeyPress += tbEmail_KeyPress;
            // 
            // lblEmailNote
            // 
            lblEmailNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblEmailNote.Location = new Point(0, 22);
            lblEmailNote.Name = "lblEmailNote";
            lblEmailNote.Size = new Size(300, 34);
            lblEmailNote.TabIndex = 547;
            // 
            // lblSendParentOrChildEmails
            // 
            lblSendParentOrChildEmails.Location = new Point(0, 54);
            lblSendParentOrChildEmails.Name = "lblSendParentOrChildEmails";
            lblSendParentOrChildEmails.Size = new Size(320, 30);
            lblSendParentOrChildEmails.TabIndex = 549;
            // 
            // lblEmail
            // 
            lblEmail.Location = new Point(0, 0);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(108, 16);
            lblEmail.TabIndex = 517;
            lblEmail.Text = "Email Address";
            // 
            // pnlReceiveAllChildrensEmails
            // 
            pnlReceiveAllChildrensEmails.Controls.Add(rdoOnlyMyEmails);
            pnlReceiveAllChildrensEmails.Controls.Add(rdoAllEmails);
            pnlReceiveAllChildrensEmails.Location = new Point(146, 82);
            pnlReceiveAllChildrensEmails.Name = "pnlReceiveAllChildrensEmails";
            pnlReceiveAllChildrensEmails.Size = new Size(182, 26);
            pnlReceiveAllChildrensEmails.TabIndex = 554;
            // 
            // rdoOnlyMyEmails
            // 
            rdoOnlyMyEmails.CheckAlign = ContentAlignment.MiddleRight;
            rdoOnlyMyEmails.Location = new Point(80, 0);
            rdoOnlyMyEmails.Name = "rdoOnlyMyEmails";
            rdoOnlyMyEmails.Size = new Size(76, 24);
            rdoOnlyMyEmails.TabIndex = 554;
            rdoOnlyMyEmails.Text = "Only Mine";
            rdoOnlyMyEmails.CheckedChanged += rdoOnlyMyEmails_CheckedChanged;
            // 
            // rdoAllEmails
            // 
            rdoAllEmails.CheckAlign = ContentAlignment.MiddleRight;
            rdoAllEmails.Location = new Point(0, 0);
            rdoAllEmails.Name = "rdoAllEmails";
            rdoAllEmails.Size = new Size(70, 24);
            rdoAllEmails.TabIndex = 100;
            rdoAllEmails.Text = "All Cases";
            rdoAllEmails.CheckedChanged += rdoAllEmails_CheckedChanged;
            // 
            // label15
            // 
            label15.Location = new Point(0, 118);
            label15.Name = "label15";
            label15.Size = new Size(104, 12);
            label15.TabIndex = 544;
            label15.Text = "Confirmation";
            // 
            // label16
            // 
            label16.Location = new Point(0, 70);
            label16.Name = "label16";
            label16.Size = new Size(104, 12);
            label16.TabIndex = 543;
            label16.Text = "Confirmation";
            // 
            // label9
            // 
            label9.Location = new Point(0, 142);
            label9.Name = "label9";
            label9.Size = new Size(108, 16);
            label9.TabIndex = 540;
            label9.Text = "Password";
            // 
            // pnlIntermediary
            // 
            pnlIntermediary.Controls.Add(pcPostCode);
            pnlIntermediary.Controls.Add(tbRegistrationID);
            pnlIntermediary.Controls.Add(lblOneTimePassword);
            pnlIntermediary.Controls.Add(lblPostCode);
            pnlIntermediary.Controls.Add(rdoWithoutRights);
            pnlIntermediary.Controls.Add(rdoWithRights);
            pnlIntermediary.Controls.Add(lbCreationRights);
            pnlIntermediary.Location = new Point(44, 418);
            pnlIntermediary.Name = "pnlIntermediary";
            pnlIntermediary.Size = new Size(692, 98);
            pnlIntermediary.TabIndex = 10;
            pnlIntermediary.Visible = false;
            // 
            // pcPostCode
            // 
            pcPostCode.BackColor = Color.Transparent;
            pcPostCode.ControlText = "";
            pcPostCode.Location = new Point(116, 2);
            pcPostCode.Name = "pcPostCode";
            pcPostCode.ReadOnly = false;
            pcPostCode.Size = new Size(194, 20);
            pcPostCode.TabIndex = 11;
            // 
            // tbRegistrationID
            // 
            tbRegistrationID.Location = new Point(116, 24);
            tbRegistrationID.MaxLength = 9;
            tbRegistrationID.Name = "tbRegistrationID";
            tbRegistrationID.Size = new Size(192, 20);
            tbRegistrationID.TabIndex = 12;
            // 
            // lblOneTimePassword
            // 
            lblOneTimePassword.Location = new Point(0, 26);
            lblOneTimePassword.Name = "lblOneTimePassword";
            lblOneTimePassword.Size = new Size(108, 16);
            lblOneTimePassword.TabIndex = 115;
            lblOneTimePassword.Text = "Registration ID";
            // 
            // lblPostCode
            // 
            lblPostCode.Location = new Point(0, 4);
            lblPostCode.Name = "lblPostCode";
            lblPostCode.Size = new Size(88, 16);
            lblPostCode.TabIndex = 114;
            lblPostCode.Text = "Post Code";
            // 
            // rdoWithoutRights
            // 
            rdoWithoutRights.Location = new Point(192, 74);
            rdoWithoutRights.Name = "rdoWithoutRights";
            rdoWithoutRights.Size = new Size(152, 16);
            rdoWithoutRights.TabIndex = 103;
            rdoWithoutRights.Text = "Without Enable Rights";
            rdoWithoutRights.Visible = false;
            rdoWithoutRights.CheckedChanged += rdoWithoutRights_CheckedChanged;
            // 
            // rdoWithRights
            // 
            rdoWithRights.Location = new Point(60, 74);
            rdoWithRights.Name = "rdoWithRights";
            rdoWithRights.Size = new Size(124, 16);
            rdoWithRights.TabIndex = 102;
            rdoWithRights.Text = "With Enable Rights";
            rdoWithRights.Visible = false;
            rdoWithRights.CheckedChanged += rdoWithRights_CheckedChanged;
            // 
            // lbCreationRights
            // 
            lbCreationRights.Location = new Point(0, 54);
            lbCreationRights.Name = "lbCreationRights";
            lbCreationRights.Size = new Size(440, 20);
            lbCreationRights.TabIndex = 111;
            lbCreationRights.Text = "Do you wish this Intermediary to be able to enable/disable their administrators ?";
            lbCreationRights.Visible = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(596, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(180, 75);
            pictureBox1.TabIndex = 612;
            pictureBox1.TabStop = false;
            // 
            // pnlRegisterExistingAdmin
            // 
            pnlRegisterExistingAdmin.Controls.Add(tbExistingAdminUsername);
            pnlRegisterExistingAdmin.Controls.Add(lblExistingAdminUsername);
            pnlRegisterExistingAdmin.Location = new Point(390, 210);
            pnlRegisterExistingAdmin.Name = "pnlRegisterExistingAdmin";
            pnlRegisterExistingAdmin.Size = new Size(330, 25);
            pnlRegisterExistingAdmin.TabIndex = 613;
            pnlRegisterExistingAdmin.Visible = false;
            // 
            // tbExistingAdminUsername
            // 
            tbExistingAdminUsername.Location = new Point(116, 0);
            tbExistingAdminUsername.Name = "tbExistingAdminUsername";
            tbExistingAdminUsername.Size = new Size(192, 20);
            tbExistingAdminUsername.TabIndex = 118;
            // 
            // lblExistingAdminUsername
            // 
            lblExistingAdminUsername.Location = new Point(0, 0);
            lblExistingAdminUsername.Name = "lblExistingAdminUsername";
            lblExistingAdminUsername.Size = new Size(108, 16);
            lblExistingAdminUsername.TabIndex = 117;
            lblExistingAdminUsername.Text = "User name";
            // 
            // pnlAdministrator
            // 
            pnlAdministrator.Controls.Add(chkBuyToLet);
            pnlAdministrator.Controls.Add(lblAllowedAccess);
            pnlAdministrator.Controls.Add(chkCaseTracking);
            pnlAdministrator.Controls.Add(ckKFI);
            pnlAdministrator.Controls.Add(chkFAF);
            pnlAdministrator.Controls.Add(chkAIP);
            pnlAdministrator.Location = new Point(46, 410);
            pnlAdministrator.Name = "pnlAdministrator";
            pnlAdministrator.Size = new Size(692, 78);
            pnlAdministrator.TabIndex = 23;
            pnlAdministrator.Visible = false;
            // 
            // chkBuyToLet
            // 
            chkBuyToLet.Location = new Point(300, 56);
            chkBuyToLet.Name = "chkBuyToLet";
            chkBuyToLet.Size = new Size(144, 20);
            chkBuyToLet.TabIndex = 538;
            chkBuyToLet.Text = "Buy to Let functionality";
            // 
            // lblAllowedAccess
            // 
            lblAllowedAccess.Location = new Point(0, 8);
            lblAllowedAccess.Name = "lblAllowedAccess";
            lblAllowedAccess.Size = new Size(488, 15);
            lblAllowedAccess.TabIndex = 536;
            lblAllowedAccess.Text = "Access to the following functionality by an administrator may be restricted to only these sections";
            // 
            // chkCaseTracking
            // 
            chkCaseTracking.Location = new Point(160, 56);
            chkCaseTracking.Name = "chkCaseTracking";
            chkCaseTracking.Size = new Size(132, 20);
            chkCaseTracking.TabIndex = 39;
            chkCaseTracking.Text = "Case Tracking";
            // 
            // ckKFI
            // 
            ckKFI.Location = new Point(160, 32);
            ckKFI.Name = "ckKFI";
            ckKFI.Size = new Size(132, 20);
            ckKFI.TabIndex = 25;
            ckKFI.Text = "Mortgage Illustration";
            // 
            // chkFAF
            // 
            chkFAF.Location = new Point(16, 56);
            chkFAF.Name = "chkFAF";
            chkFAF.Size = new Size(128, 20);
            chkFAF.TabIndex = 28;
            chkFAF.Text = "Full App functionality ";
            // 
            // chkAIP
            // 
            chkAIP.Location = new Point(16, 32);
            chkAIP.Name = "chkAIP";
            chkAIP.Size = new Size(128, 20);
            chkAIP.TabIndex = 24;
            chkAIP.Text = "DIP functionality ";
            // 
            // supportTelephoneNumber1
            // 
            supportTelephoneNumber1.BackColor = SystemColors.Window;
            supportTelephoneNumber1.CausesValidation = false;
            supportTelephoneNumber1.Enabled = false;
            supportTelephoneNumber1.Location = new Point(300, 20);
            supportTelephoneNumber1.Name = "supportTelephoneNumber1";
            supportTelephoneNumber1.Size = new Size(280, 32);
            supportTelephoneNumber1.TabIndex = 615;
            // 
            // pnlRegistrationButtons
            // 
            pnlRegistrationButtons.Controls.Add(btnCancel);
            pnlRegistrationButtons.Controls.Add(btnRegister);
            pnlRegistrationButtons.Location = new Point(464, 482);
            pnlRegistrationButtons.Name = "pnlRegistrationButtons";
            pnlRegistrationButtons.Size = new Size(236, 34);
            pnlRegistrationButtons.TabIndex = 29;
            // 
            // RegistrationForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            BackColor = SystemColors.Window;
            ClientSize = new Size(792, 549);
            Controls.Add(supportTelephoneNumber1);
            Controls.Add(pnlRegistrationButtons);
            Controls.Add(pnlIntermediary);
            Controls.Add(pnlRegisterExistingAdmin);
            Controls.Add(pictureBox1);
            Controls.Add(lblPageTitle);
            Controls.Add(pnlRegistrationType);
            Controls.Add(label1);
            Controls.Add(pnlRegistrationQuestions);
            Controls.Add(pnlRegister);
            Controls.Add(pnlAdministrator);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "RegistrationForm";
            Text = "Register";
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)errorProviderMandatory).EndInit();
            pnlRegistrationType.ResumeLayout(false);
            pnlRegister.ResumeLayout(false);
            pnlAdminAlreadyRegistered.ResumeLayout(false);
            pnlSupervisorAuthenticate.ResumeLayout(false);
            pnlRegistrationQuestions.ResumeLayout(false);
            pnlPersonalDetails.ResumeLayout(false);
            pnlPersonalDetails.PerformLayout();
            pnlEmailDetails.ResumeLayout(false);
            pnlEmailDetails.PerformLayout();
            pnlReceiveAllChildrensEmails.ResumeLayout(false);
            pnlIntermediary.ResumeLayout(false);
            pnlIntermediary.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            pnlRegisterExistingAdmin.ResumeLayout(false);
            pnlRegisterExistingAdmin.PerformLayout();
            pnlAdministrator.ResumeLayout(false);
            pnlRegistrationButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Methods

        /// <summary>
        /// The mandatory marker moves from the administrator access label to the rights pair when
        /// switching to Intermediary.
        /// </summary>
        private void InitialiseIntermediaryMandatoryFields()
        { 
            errorProviderMandatory.SetError(rdoWithoutRights, MessageMandatoryField);
            errorProviderMandatory.SetError(lblAllowedAccess, string.Empty);
        }

        /// <summary>
        /// Both buttons of the rights pair rerun the same check, so picking either one replaces the
        /// pair's error with the marker.
        /// </summary>
        private void rdoWithoutRights_CheckedChanged(object sender, EventArgs e)
        {
            ValidateIntermediaryEnableDisable();
        }

        private void rdoWithRights_CheckedChanged(object sender, EventArgs e)
        {
            ValidateIntermediaryEnableDisable();
        }

        /// <summary>
        /// Runs each time rdoAdministrator_CheckedChanged runs. It must run before
        /// ValidateAdministratorRegistrationForm, because its SetErrors call clears any real error
        /// on lblAllowedAccess.
        /// </summary>
        private void InitialiseAdministratorMandatoryFields()
        {
            // This marks the access-rights label as mandatory. The handlers below re-check the
            // rule whenever any functionality box changes.
            SetErrors(lblAllowedAccess, string.Empty, MessageMandatoryField);

            // Each call adds these subscriptions again. ValidateAllowFunctionality only sets error
            // text, so running it several times for one click gives the same result as running it
            // once.
            chkCaseTracking.CheckedChanged += AllowedFunctionality_CheckChanged;
            ckKFI.CheckedChanged += AllowedFunctionality_CheckChanged;
            chkFAF.CheckedChanged += AllowedFunctionality_CheckChanged;
            chkAIP.CheckedChanged += AllowedFunctionality_CheckChanged;
            chkBuyToLet.CheckedChanged += AllowedFunctionality_CheckChanged;
        }

        /// <summary>
        /// Every listed field starts with the mandatory marker. Each validator then swaps it for a
        /// real error on failure and puts it back on success.
        /// </summary>
        private void InitialiseMandatoryFields()
        {
            // Set all the mandatory fields
            errorProviderMandatory.SetError(cmbTitle, MessageMandatoryField);
            errorProviderMandatory.SetError(tbFirstName, MessageMandatoryField);
            errorProviderMandatory.SetError(tbSurname, MessageMandatoryField);
            errorProviderMandatory.SetError(dfDateOfBirth, MessageMandatoryField);
            // Registration ID and post code get markers even when their role does not use them.
            // Markers never block IsValid, so this has no effect on hidden fields.
            errorProviderMandatory.SetError(tbRegistrationID, MessageMandatoryField);
            errorProviderMandatory.SetError(pcPostCode, MessageMandatoryField);

            // Add the leave events.
            cmbTitle.LostFocus += cmbTitle_LostFocus;
            // LostFocus is raised even when focus moves to a control with CausesValidation false,
            // which is not true of Validating, so these checks still run in that case.
            tbFirstName.LostFocus += tbFirstName_LostFocus;
            tbSurname.LostFocus += tbSurname_LostFocus;
            // ValidateDOB is subscribed directly, so the DateFields DateChanged delegate takes no
            // parameters.
            dfDateOfBirth.DateChanged += ValidateDOB;
            // Validating runs when focus leaves the email box and checks both the address and the
            // recipients question.
            tbEmail.Validating += tbEmail_Validating;
            tbRegistrationID.LostFocus += tbRegistrationID_LostFocus;
            // The existing Administrator's username is checked on every keystroke, unlike the
            // names, which are checked when focus leaves.
            tbExistingAdminUsername.TextChanged += tbExistingAdminUsername_TextChanged;
            // The post code is checked on Validating, whereas title, names and Registration ID are
            // checked on LostFocus.
            pcPostCode.Validating += pcPostCode_Validating;
        }

        private void cmbTitle_LostFocus(object sender, EventArgs e)
        {
            ValidateTitle();
        }

        private void tbFirstName_LostFocus(object sender, EventArgs e)
        {
            // ValidateName receives both providers and sets either the error or the marker on the
            // box itself.
            Shared.Validation.ValidateName(tbFirstName, NameType.First, errorProvider, errorProviderMandatory);
        }

        private void tbSurname_LostFocus(object sender, EventArgs e)
        {
            Shared.Validation.ValidateName(tbSurname, NameType.Surname, errorProvider, errorProviderMandatory);
        }

        private void tbRegistrationID_LostFocus(object sender, EventArgs e)
        {
            ValidateRegistrationID();
        }

        /// <summary>
        /// Cancel is never set, so focus still moves on from an invalid post code. The error icon
        /// stays until the value is corrected.
        /// </summary>
        private void pcPostCode_Validating(object sender, CancelEventArgs e)
        {
            ValidatePostCode();
        }

        private void tbExistingAdminUsername_TextChanged(object sender, EventArgs e)
        {
            ValidateExistingAdminUsername();
        }

        private void tbEmail_Validating(object sender, CancelEventArgs e)
        {
            // The recipients check runs after the address check, so leaving the box refreshes
            // both.
            ValidateEmail();
            ValidateEmailRecipiants();
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            // The same allowed set is used for typing in tbEmail_KeyPress and here on text change,
            // so both filters accept the same characters.
            KeyHandler.HandleTextChanged(ALLOWED_EMAIL_CHARS, true, true, sender, e);
        }

        /// <summary>
        /// Sets the register button to normal state
        /// </summary>
        private void SetRegisterButtonNormalState()
        {
            if (btnRegister != null)
            {
                btnRegister.Enabled = true;
                // Puts back the caption that SetRegisterButtonCheckingState replaced.
                btnRegister.Text = m_strRALDARONormalButtonState;
                btnCancel.Enabled = true;
                // Refresh repaints at once. AddUser runs synchronously on the UI thread, so
                // without it the "Checking..." text would not appear until the call returned.
                btnRegister.Refresh();
            }
        }

        /// <summary>
        /// Sets the register button to its checking state
        /// </summary>
        private void SetRegisterButtonCheckingState()
        {
            if (btnRegister != null)
            {
                // Disabling both buttons, with the refresh below, shows the user that AddUser is
                // in progress.
                btnRegister.Enabled = false;
                btnRegister.Text = m_strRALDAROCheckingButtonState;
                btnCancel.Enabled = false;
                btnRegister.Refresh();
            }
        }

        #endregion
        #region start off

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only Yes closes the form. Closing here does not raise Registered, and No leaves
            // every entry as it was.
            if (BriterioMessageBox.Show(m_strRALDARODoYouWishToCancelMsg, m_strRALDAROMsgBoxCaption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Close();
            }

        }

        #endregion
        #region register

        /// <summary>
        /// When IsValid fails nothing else happens. The icons the validators set show the user what
        /// to fix.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {

                // Set the register button state to processing

                SetRegisterButtonCheckingState();

                // The three checks run in order and the last one that is checked wins. Radio
                // buttons in one panel exclude each other, so at most one is checked, and with
                // none checked the role stays Administrator.
                Role role = Role.Administrator;

                if (rdoSupervisor.Checked)
                {
                    role = Role.Supervisor;
                }

                if (rdoIntermediary.Checked)
                {
                    role = Role.Intermediary;
                }

                if (rdoAdministrator.Checked)
                {
                    role = Role.Administrator;
                }

                IRegistrationService registrationService = RegistrationManager.RegistrationService;
                // SelectedItem must not be null here. ValidateTitle, run through IsValid, puts an
                // error on an empty title, and that error is what keeps this line from running
                // without one.
                RegistrationRequest registrationRequest = new RegistrationRequest()
                                                              {
                                                                  UserRole = role,
                                                                  UserInfo = new UserInfo
                                                                                 {
                                                                                     Title =
                                                                                         (Title)
                                                                                         Enum.Parse(typeof (Title),
                                                                                             cmbTitle.SelectedItem.
                                                                                                 ToString(), false),
                                                                                     Forename = tbFirstName.Text,
                                                                                     Surname = tbSurname.Text,
                                                                                     DateOfBirth =
                                                                                         dfDateOfBirth.GetDate(),
                                                                                     EmailAddress = tbEmail.Text
                                                                                 }
                                                              };

                // The list starts empty, so the Contains checks in the add-or-remove pairs below
                // only matter for a permission that an earlier step of this method has already
                // added.
                List<UserPermission> permissions = new List<UserPermission>();
                if (registrationRequest.UserRole.Equals(Role.Intermediary))
                {
                    // For an Intermediary, With Rights adds EnableAdministrators.
                    // ValidateIntermediaryEnableDisable has already required one button of the
                    // pair to be chosen.
                    if (rdoWithRights.Checked && !permissions.Contains(UserPermission.EnableAdministrators))
                    {
                        permissions.Add(UserPermission.EnableAdministrators);
                    }
                    if (rdoWithoutRights.Checked && permissions.Contains(UserPermission.EnableAdministrators))
                    {
                        permissions.Remove(UserPermission.EnableAdministrators);
                    }
                }
                else if (registrationRequest.UserRole.Equals(Role.Supervisor))
                {
                    //No GUI for this. but on Save we need to add the Supervisor one automatically                
                    permissions.Add(UserPermission.EnableAdministrators);
                }

                // Visible is false whenever any parent panel is hidden. That happens for
                // Administrators and for a Supervisor who answered No, so no email preference is
                // recorded in those cases.
                if (rdoAllEmails.Visible)
                {
                    if (!registrationRequest.UserRole.Equals(Role.Administrator))
                    {
                        // All Cases maps to ReceiveSubordinateCaseEmails, and Only Mine leaves it
                        // out.
                        if (rdoAllEmails.Checked && !permissions.Contains(UserPermission.ReceiveSubordinateCaseEmails))
                        {
                            permissions.Add(UserPermission.ReceiveSubordinateCaseEmails);
                        }
                        if (rdoOnlyMyEmails.Checked && permissions.Contains(UserPermission.ReceiveSubordinateCaseEmails))
                        {
                            permissions.Remove(UserPermission.ReceiveSubordinateCaseEmails);
                        }
                    }
                }

                // This is read whatever the role and whether or not the question is shown. Only
                // Administrators see it, so for the other roles it reflects whatever state the
                // control last held.
                if (ynReceiveParentsEmails.YesChecked && !permissions.Contains(UserPermission.ReceiveParentCaseEmails))
                {
                    permissions.Add(UserPermission.ReceiveParentCaseEmails);
                }
                if (ynReceiveParentsEmails.NoChecked && permissions.Contains(UserPermission.ReceiveParentCaseEmails))
                {
                    permissions.Remove(UserPermission.ReceiveParentCaseEmails);
                }

                // Each ticked functionality box adds its permission through togglePermission.
                // ValidateAllowFunctionality has required at least one of them.
                if (registrationRequest.UserRole.Equals(Role.Administrator))
                {
                    togglePermission(permissions, chkAIP, UserPermission.SubmitDecisionInPrinciple);
                    togglePermission(permissions, ckKFI, UserPermission.SubmitKeyFeaturesIllustration);
                    togglePermission(permissions, chkFAF, UserPermission.SubmitFullApplicationForm);
                    togglePermission(permissions, chkBuyToLet, UserPermission.SubmitBuyToLet);
                    togglePermission(permissions, chkCaseTracking, UserPermission.PerformCasetrack);

                }
                else if (registrationRequest.UserRole.Equals(Role.Intermediary) ||
                         (registrationRequest.UserRole.Equals(Role.Supervisor) && ynAuthenticateSupervisor.YesChecked))
                {
                    // Intermediaries and authenticating Supervisors get all five submission
                    // permissions, whatever the boxes show. A Supervisor who answered No gets none
                    // of them, only EnableAdministrators and whatever the parent-email step added.
                    permissions.Add(UserPermission.SubmitBuyToLet);
                    permissions.Add(UserPermission.SubmitDecisionInPrinciple);
                    permissions.Add(UserPermission.SubmitFullApplicationForm);
                    permissions.Add(UserPermission.SubmitKeyFeaturesIllustration);
                    permissions.Add(UserPermission.PerformCasetrack);
                    // The registration service knows a business-submitting supervisor, the one
                    // sent with ImpiInfo below, by the company case permissions.
                    if (registrationRequest.UserRole.Equals(Role.Supervisor))
                    {
                        permissions.Add(UserPermission.ViewCompanySubmittedCases);
                        permissions.Add(UserPermission.ViewCompanyDraftCases);
                        permissions.Add(UserPermission.CreateCompanyParentCases);
                        permissions.Add(UserPermission.EditCompanyParentCases);
                    }
                }

                // Assigned after every step so that the request carries the final list.
                registrationRequest.Permissions = permissions;

                // This uses the same condition as the permission block above. Registration ID and
                // post code are sent only when they were shown and validated.
                if (role.Equals(Role.Intermediary) || (role.Equals(Role.Supervisor) && ynAuthenticateSupervisor.YesChecked))
                {
                    var impiInfo = new ImpiInfo();
                    // Convert.ToUInt32 throws on blank or non-numeric text, so this relies on
                    // IsValid having run ValidateRegistrationID for exactly these two cases. The
                    // 9-character limit keeps the value in range: 999999999 is below the UInt32
                    // maximum of 4294967295.
                    impiInfo.Identifier = Convert.ToUInt32(tbRegistrationID.Text);
                    // Value is sent here, whereas ValidatePostCode checked ControlText.
                    impiInfo.PostCode = pcPostCode.Value;
                    registrationRequest.ImpiInfo = impiInfo;
                }

                // ExistingUsername is set only for an Administrator who answered Yes.
                // ValidateEmail required the email box to be empty in that same case.
                if (role.Equals(Role.Administrator) && ynAdminAlreadyRegistered.YesChecked)
                {
                    registrationRequest.ExistingUsername = tbExistingAdminUsername.Text;
                }

                // Only RegistrationException is handled here. On success the form closes after
                // raising Registered. On a handled failure the buttons are restored below so the
                // user can retry.
                try
                {
                    // A normal return counts as success. Failures that this form handles arrive as
                    // RegistrationException.
                    RegistrationResults response = registrationService.AddUser(registrationRequest);

                    // The success message receives the service's response and whether the user was
                    // registered as an existing Administrator.
                    RALDAROMessageBoxRegistered.Show(response, ynAdminAlreadyRegistered.YesChecked);

                    // With no subscriber Registered is null, hence the check before raising it.
                    if (Registered != null)
                    {
                        Registered(this, new EventArgs());
                    }
                    //only call close if they have got here on a sucessfull registration
                    Close();


                }
                catch (RegistrationException ex)
                {
                    // The failed action and result are logged at info level before the user sees
                    // any message.
                    Logging.Log.InfoFormat("Registration processing for {0} failed with return code [{1}]",
                                           ex.FailedAction, ex.Result.ToString());
                    // Each listed result gets its own wording. Any other value falls to default
                    // and shows the generic failure text.
                    switch (ex.Result)
                    {
                        case RegistrationResult.CannotFind:
                            BriterioMessageBox.Show(@"No user can be found that matches the details supplied",
                                               m_strRALDAROMsgBoxCaptionError,
                                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // Registered means the supplied details are already in use. The message
                        // names the existing Administrator when the user said they were already
                        // registered.
                        case RegistrationResult.Registered:
                            string errorMessage =
                                "Sorry, this Registration ID has already been used to register an BRITERIO user. If you have forgotten your login details you can reset your password via the login screen";

                            if (ynAdminAlreadyRegistered.YesChecked)
                            {
                                // registrationRequest is still in scope here, so the message can
                                // name the username that was actually sent.
                                errorMessage =
                                    string.Format("Sorry, you are already associated with administrator {0}",
                                                  registrationRequest.ExistingUsername);
                            }

                            BriterioMessageBox.Show(errorMessage, m_strRALDAROMsgBoxCaptionError, MessageBoxButtons.OK,
                                               MessageBoxIcon.Error);
                            break;
                        case RegistrationResult.InvalidInputs:
                            BriterioMessageBox.Show(@"Sorry, information for the supplied Registration Details cannot be found", m_strRALDAROMsgBoxCaptionError, MessageBoxButtons.OK,
                                               MessageBoxIcon.Error);
                            break;
                        default:
                            BriterioMessageBox.Show(m_strRALDARORegistrationNOTOK,
                                               m_strRALDAROMsgBoxCaptionError,
                                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                // This also runs after Close on the success path, not only after a handled
                // failure.
                SetRegisterButtonNormalState();
            }
        }

        
        /// <summary>
        /// This keeps the list in step with the box: it adds the permission only if absent and
        /// removes it only if present, so the list never holds a duplicate.
        /// </summary>
        private void togglePermission(List<UserPermission> permissions, CheckBox checkbox, UserPermission associatedPermission)
        {
            if (checkbox.Checked && !permissions.Contains(associatedPermission))
            {
                permissions.Add(associatedPermission);
            }
            if (!checkbox.Checked && permissions.Contains(associatedPermission))
            {
                permissions.Remove(associatedPermission);
            }
        }

        #endregion
        #region make opt

        /// <summary>
        /// Only Intermediary registration asks about enable/disable rights. The other role handlers
        /// hide this group.
        /// </summary>
        private void ShowGrantRightsGrp()
        {
            if (rdoWithRights != null)
            {
                rdoWithRights.Visible = true;
            }
            if (rdoWithoutRights != null)
            {
                rdoWithoutRights.Visible = true;
            }
            if (lbCreationRights != null)
            {
                lbCreationRights.Visible = true;
            }
        }

        /// <summary>
        /// Once hidden, the pair keeps its marker, but markers do not block IsValid.
        /// ValidateIntermediaryEnableDisable only acts while Intermediary is checked.
        /// </summary>
        private void HideGrantRightsGrp()
        {
            if (rdoWithRights != null)
            {
                rdoWithRights.Visible = false;
            }
            if (rdoWithoutRights != null)
            {
                rdoWithoutRights.Visible = false;
            }
            if (lbCreationRights != null)
            {
                lbCreationRights.Visible = false;
            }
        }

        /// <summary>
        /// CheckedChanged is also raised when Supervisor is unchecked, and the Checked test skips
        /// that case.
        /// </summary>
        private void rdoSupervisor_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                // Supervisors share pnlIntermediary with Intermediaries for post code and
                // Registration ID, and also get the authenticate question.
                SetControlsVisible(new Control[]
                                       {
                                           pnlRegister,
                                           pnlIntermediary,
                                           pnlSupervisorAuthenticate,
                                           pnlRegistrationQuestions,
                                           pnlRegistrationButtons,
                                           pnlReceiveAllChildrensEmails
                                       }, true);

                // Only the Yes/No control is hidden. Its label stays visible, and its text is
                // switched below to the all-or-mine question that the radio pair answers.
                SetControlsVisible(new Control[]
                                       {
                                           pnlAdministrator,
                                           pnlAdminAlreadyRegistered,
                                           pnlRegisterExistingAdmin,
                                           ynReceiveParentsEmails
                                       }, false);


                lblSendParentOrChildEmails.Text = RECEIVE_ALL_CHILDRENS_EMAIL;
                lblEmailNote.Text = NON_ADMIN_EMAIL_NOTE;
                HideGrantRightsGrp();
                // Validating at once shows the errors for every field still unfilled as soon as
                // the role is chosen.
                ValidateSupervisorRegistrationForm();
            }

        }

        private void rdoIntermediary_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                SetControlsVisible(new Control[]
                                       {
                                           pnlRegister,
                                           pnlIntermediary,
                                           pnlRegistrationQuestions,
                                           pnlRegistrationButtons,
                                           pnlReceiveAllChildrensEmails
                                       }, true);

                SetControlsVisible(new Control[]
                                       {
                                           pnlAdministrator,
                                           pnlSupervisorAuthenticate,
                                           pnlAdminAlreadyRegistered,
                                           pnlRegisterExistingAdmin,
                                           ynReceiveParentsEmails
                                       }, false);

                // This forces the authenticate answer to Yes for the non-Supervisor roles. A No
                // left over from the Supervisor path therefore cannot affect the Supervisor-only
                // conditions in btnRegister_Click.
                ynAuthenticateSupervisor.YesChecked = true;
                lblSendParentOrChildEmails.Text = RECEIVE_ALL_CHILDRENS_EMAIL;
                lblEmailNote.Text = NON_ADMIN_EMAIL_NOTE;
                // Only Intermediary shows the rights pair, and its mandatory marker moves onto
                // rdoWithoutRights.
                ShowGrantRightsGrp();
                InitialiseIntermediaryMandatoryFields();
                // Runs after the marker move, so a missing rights choice replaces the new marker
                // with an error.
                ValidateIntermediaryRegistrationForm();
            }
        }

        /// <summary>
        /// A null array is ignored, but each element must be non-null.
        /// </summary>
        private void SetControlsVisible(Control[] controls, bool value)
        {
            if (controls == null)
            {
                return;
            }
            foreach (Control control in controls)
            {
                control.Visible = value;
            }        
        }

        private void rdoAdministrator_CheckedChanged(object sender, EventArgs e)
        {
            // This handler does not test Checked, so it also runs when Administrator is unchecked,
            // and it subscribes the functionality handlers again each time.
            SetControlsVisible(new Control[]
                                   {
                                       pnlRegister,
                                       pnlAdminAlreadyRegistered,
                                       pnlRegistrationButtons,
                                       ynReceiveParentsEmails
                                   }, true);

            SetControlsVisible(new Control[]
                                   {
                                       pnlIntermediary,
                                       pnlSupervisorAuthenticate,
                                       pnlRegistrationQuestions,
                                       pnlReceiveAllChildrensEmails
                                   }, false);

            // Selecting Administrator again brings back the username panel only when Yes has
            // already been given.
            pnlRegisterExistingAdmin.Visible = ynAdminAlreadyRegistered.YesChecked;

            if (pnlRegisterExistingAdmin.Visible)
            {
                // pnlRegisterExistingAdmin overlaps pnlRegistrationQuestions, and pnlAdministrator
                // overlaps pnlIntermediary, so the visible one is raised to the front.
                pnlRegisterExistingAdmin.BringToFront();
            }

            // The details and access-rights panels appear only once the "already registered"
            // question has been answered either way.
            pnlRegistrationQuestions.Visible = ynAdminAlreadyRegistered.NoChecked || ynAdminAlreadyRegistered.YesChecked;

            pnlAdministrator.Visible = ynAdminAlreadyRegistered.NoChecked || ynAdminAlreadyRegistered.YesChecked;

            if (pnlAdministrator.Visible)
            {
                pnlAdministrator.BringToFront();
            }

            lblSendParentOrChildEmails.Text = RECEIVE_PARENTS_EMAIL;
            lblEmailNote.Text = ADMIN_EMAIL_NOTE;

            // This is the same reset as for Intermediary. The authenticate question is hidden for
            // Administrators.
            ynAuthenticateSupervisor.YesChecked = true;

            HideGrantRightsGrp();

            // Must come before the validator. Run afterwards, its SetErrors call would wipe the
            // missing-functionality error from lblAllowedAccess.
            InitialiseAdministratorMandatoryFields();
            ValidateAdministratorRegistrationForm();
        }

        /// <summary>
        /// Only empty text fails. A username of a single space, for example, passes.
        /// </summary>
        private void ValidateExistingAdminUsername()
        {
            SetErrors(tbExistingAdminUsername, string.Empty, MessageMandatoryField);

            if (tbExistingAdminUsername.Text == string.Empty)
            {
                SetErrors(tbExistingAdminUsername, "Please enter the Administrator's username.", string.Empty);
            }
        }

        /// <summary>
        /// cmbTitle is a DropDownList, so its Text is empty only while no item is selected.
        /// </summary>
        private void ValidateTitle()
        {
            errorProviderMandatory.SetError(cmbTitle, string.Empty);
            errorProvider.SetError(cmbTitle, string.Empty);

            if (cmbTitle.Text == string.Empty)
            {
                errorProvider.SetError(cmbTitle, "Please select a valid title.");
            }
            else
            {
                errorProviderMandatory.SetError(cmbTitle, MessageMandatoryField);
            }
        }

        private void ValidateDOB()
        {
            // Both icons are cleared first, and each outcome below then sets one of them.
            errorProviderMandatory.SetError(dfDateOfBirth, string.Empty);
            errorProvider.SetError(dfDateOfBirth, string.Empty);

            // The year text is captured before GetDate, so a short year is rejected even if the
            // control turns it into a date.
            bool bInvalidYear = dfDateOfBirth.tbYear.Text.Length < 4;
            DateTime dtDateOfBirth = dfDateOfBirth.GetDate();

            // When the fields are not all filled, this branch is skipped and only the final range
            // check runs.
            if (dfDateOfBirth.IsComplete())
            {
                // if the user entered value is valid then continue further validation, else show DateFields' error msg.             
                if (dfDateOfBirth.GetDate() != DateTime.MinValue)
                {
                    // Each failing check returns, which skips the final range check below. That
                    // check would otherwise replace the specific message with the generic one.
                    if (dtDateOfBirth > DateTime.Now)
                    {
                        errorProvider.SetError(dfDateOfBirth, m_strFutureDateOfBirth);
                        return;
                    }
                    // A date of birth plus 16 years that is still after now means the user is
                    // under 16. On the 16th birthday, DOB + 16 years is midnight today, which is
                    // not after now, so the user is accepted.
                    if (dtDateOfBirth.AddYears(m_minAgeToRegister) > DateTime.Now)
                    {
                        errorProvider.SetError(
                            dfDateOfBirth,
                            string.Format("You cannot register a user who is younger than {0} years of age.",
                                          m_minAgeToRegister));
                        return;
                    }
                    // DateTime.Now includes the time of day. On the 99th birthday, DOB + 99 years
                    // is midnight today, which is already before now, so the user is rejected from
                    // that day on.
                    if (dtDateOfBirth.AddYears(m_maxAgeToRegister) < DateTime.Now)
                    {
                        errorProvider.SetError(
                            dfDateOfBirth,
                            string.Format("You cannot register a user who is older than {0} years of age.",
                                          m_maxAgeToRegister));
                        return;                        
                    }                            
                }
                else
                {
                    // There is no return here, so the final check runs next. A date equal to
                    // DateTime.MinValue is not after m_dtMinDate, so that check replaces this
                    // message with the generic format message.
                    errorProvider.SetError(dfDateOfBirth, "The date you have entered for date of birth is not valid");
                }
            }

            // This runs even after the IsComplete branch has set a message, so it can replace that
            // message. A year shorter than 4 digits is always rejected, so "85" is not read as a
            // year. The date must lie after m_dtMinDate and before now.
            if (bInvalidYear || dfDateOfBirth.GetDate() <= m_dtMinDate || dfDateOfBirth.GetDate() >= DateTime.Now)
            {
                errorProvider.SetError(dfDateOfBirth,
                                       "An incorrect date has been entered. Please re-enter a valid date in the format dd/mm/yyyy");
            }
            else
            {
                errorProviderMandatory.SetError(dfDateOfBirth, MessageMandatoryField);
            }
        }

        /// <summary>
        /// Returns true only when an address is required and passes. An empty box for an already
        /// registered Administrator returns false yet sets no error. The callers here ignore the
        /// result.
        /// </summary>
        private bool ValidateEmail()
        {
            bool bSuccess = false;

            errorProvider.SetError(tbEmail, string.Empty);
            errorProviderMandatory.SetError(tbEmail, string.Empty);

            // A hidden or disabled email field gets neither an error nor a marker, so it never
            // blocks IsValid. An example is a Supervisor who answered No to authentication.
            if (tbEmail.Enabled && tbEmail.Visible)
            {
                // An Administrator who is already registered must leave the email empty. The
                // address is only required in the other case.
                if (ynAdminAlreadyRegistered.Visible && ynAdminAlreadyRegistered.YesChecked)
                {
                    if (tbEmail.Text.Length > 0)
                    {
                        errorProvider.SetError(tbEmail,
                                               "You cannot enter an email address for an already registered Administrator.");
                    }              
                }
                else
                {
                    if (tbEmail.Text.Length <= 0)
                    {
                        errorProvider.SetError(tbEmail, "Please ensure that you enter your email address.");
                    }
                    else if (!EmailValidationHelper.IsValidBrokerEmail(tbEmail.Text))
                    {
                        errorProvider.SetError(tbEmail, UIMessageManager.GetString(UIMessage.InvalidEmailMessage));
                    }
                    else
                    {
                        bSuccess = true;
                        errorProviderMandatory.SetError(tbEmail, MessageMandatoryField);                        
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Only one of the two questions is checked, chosen by the role. Both errors are cleared
        /// first, so the question not being checked keeps no stale error.
        /// </summary>
        private void ValidateEmailRecipiants()
        {
            errorProvider.SetError(ynReceiveParentsEmails, string.Empty);
            errorProvider.SetError(rdoOnlyMyEmails, string.Empty);            
            
            if (rdoAdministrator.Checked && rdoAdministrator.Visible)
            {
                // Validate y/n Q group
                if ((!ynReceiveParentsEmails.YesChecked || !ynReceiveParentsEmails.Visible) && (!ynReceiveParentsEmails.NoChecked || !ynReceiveParentsEmails.Visible))
                {
                    errorProvider.SetError(ynReceiveParentsEmails, "You must select either yes or no.");
                }
            }
            else if (IsReceiveOnlyMyEmailsQuestionVisible())
            {
                // validate the "all or just mine" Q group.
                if (!rdoAllEmails.Checked && !rdoOnlyMyEmails.Checked)
                {
                    errorProvider.SetError(rdoOnlyMyEmails, "You must select which emails you wish to receive.");
                }
            }
        }

        /// <summary>
        /// Visible is false while any parent is hidden, so this also reflects
        /// pnlReceiveAllChildrensEmails and pnlEmailDetails.
        /// </summary>
        private bool IsReceiveOnlyMyEmailsQuestionVisible()
        {
            return rdoAllEmails.Visible && rdoOnlyMyEmails.Visible;
        }

        /// <summary>
        /// Length is not checked here, because the 9-character MaxLength bounds it. Blank is
        /// reported before the numeric check.
        /// </summary>
        private void ValidateRegistrationID()
        {
            errorProviderMandatory.SetError(tbRegistrationID, string.Empty);
            errorProvider.SetError(tbRegistrationID, string.Empty);

            if (tbRegistrationID.Text == string.Empty)
            {
                errorProvider.SetError(tbRegistrationID, "Registration ID is blank");
            }
            else if (!StringIs.Numeric(tbRegistrationID.Text))
            {
                errorProvider.SetError(tbRegistrationID, "Registration ID must be numeric");
            }

            // Each control shows at most one of the two icons: either a real error on
            // errorProvider or the mandatory marker. The other validators keep the same rule by
            // clearing both first.
            if (errorProvider.GetError(tbRegistrationID) == string.Empty)
            {
                errorProviderMandatory.SetError(tbRegistrationID, MessageMandatoryField);
            }
        }

        private void ValidatePostCode()
        {
            errorProviderMandatory.SetError(pcPostCode, string.Empty);
            errorProvider.SetError(pcPostCode, string.Empty);

            // A lone "-" is treated as blank, the same as empty text.
            if (pcPostCode.ControlText == "-" || pcPostCode.ControlText == "")
            {
                errorProvider.SetError(pcPostCode, "Post Code is blank");
            }
            else if (!StringIs.PostCode(pcPostCode.ControlText))
            {
                errorProvider.SetError(pcPostCode, "Invalid Post Code entered");
            }

            if (errorProvider.GetError(pcPostCode) == string.Empty)
            {
                errorProviderMandatory.SetError(pcPostCode, MessageMandatoryField);
            }
        }

        /// <summary>
        /// Does nothing unless Administrator is checked, so for the other roles lblAllowedAccess
        /// keeps whatever it last held.
        /// </summary>
        private void ValidateAllowFunctionality()
        {
            if (rdoAdministrator.Checked)
            {
                if (!chkAIP.Checked && !chkFAF.Checked && !ckKFI.Checked && !chkCaseTracking.Checked)
                {
                    // check to see whether the checkbox Buy to Let is visible and checked.
                    // If it is visible and checked, then one of the options is checked.
                    if (!chkBuyToLet.Visible || (chkBuyToLet.Visible && !chkBuyToLet.Checked))
                    {
                        SetErrors(lblAllowedAccess,
                                  "At least one checkbox of the allowed functionality must be selected",
                                  string.Empty);
                        return;
                    }
                }
                SetErrors(lblAllowedAccess, string.Empty, MessageMandatoryField);
            }
        }

        /// <summary>
        /// Sets both providers in one call. Callers pass empty text for one side, which keeps each
        /// control on a single icon.
        /// </summary>
        private void SetErrors(Control control, string standardError, string mandatoryError)
        {
            errorProvider.SetError(control, standardError);
            errorProviderMandatory.SetError(control, mandatoryError);
        }

        /// <summary>
        /// Like ValidateAllowFunctionality, it does nothing while another role is chosen.
        /// </summary>
        private void ValidateIntermediaryEnableDisable()
        {
            if (rdoIntermediary.Checked)
            {
                if (!rdoWithoutRights.Checked && !rdoWithRights.Checked)
                {
                    // The error is anchored on rdoWithoutRights, which stands for the whole
                    // with/without rights pair. InitialiseIntermediaryMandatoryFields marks the
                    // same control.
                    SetErrors(rdoWithoutRights,
                              "You must select whether an Intermediary can enable/disable their Administrators.",
                              string.Empty);
                    return;
                }
                SetErrors(rdoWithoutRights, string.Empty, MessageMandatoryField);
            }
        }

        /// <summary>
        /// With no role checked, no validator runs, and the result depends only on the errors
        /// already on errorProvider.
        /// </summary>
        private bool IsValid()
        {
            if (rdoAdministrator.Checked)
            {
                ValidateAdministratorRegistrationForm();
            }
            else if (rdoIntermediary.Checked)
            {
                ValidateIntermediaryRegistrationForm();
            }
            else if (rdoSupervisor.Checked)
            {
                ValidateSupervisorRegistrationForm();
            }

            // Only errorProvider is passed in, so the "mandatory" markers on
            // errorProviderMandatory never block registration. Only real errors do.
            return FormUtils.ValidateControls(this, errorProvider);
        }

        #endregion

        private void chkAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Register stays disabled until the declaration is agreed, and it is disabled again if
            // the box is cleared.
            btnRegister.Enabled = chkAgree.Checked;
        }

        /// <summary>
        /// A Supervisor who does not authenticate skips email, post code and Registration ID.
        /// ValidateSupervisorRegistrationForm then checks post code and ID only on Yes.
        /// </summary>
        private void ynAuthenticateSupervisor_NoClicked()
        {
            SetControlsVisible(new Control[]
                                   {
                                       pnlEmailDetails,
                                       pnlReceiveAllChildrensEmails,
                                       lblPostCode,
                                       pcPostCode,
                                       lblOneTimePassword,
                                       tbRegistrationID
                                   }, false);
        }

        /// <summary>
        /// Shows again the six controls that the No answer hid. It does not rerun validation.
        /// </summary>
        private void ynAuthenticateSupervisor_YesClicked()
        {
            SetControlsVisible(new Control[]
                                   {
                                       pnlEmailDetails,
                                       pnlReceiveAllChildrensEmails,
                                       lblPostCode,
                                       pcPostCode,
                                       lblOneTimePassword,
                                       tbRegistrationID
                                   }, true);
        }

        /// <summary>
        /// An existing Administrator is identified by username, so that panel is shown and raised
        /// over the details panel it overlaps.
        /// </summary>
        private void ynAdminAlreadyRegistered_YesClicked()
        {
            pnlRegisterExistingAdmin.Visible = true;
            pnlRegisterExistingAdmin.BringToFront();

            pnlRegistrationQuestions.Visible = true;

            pnlAdministrator.Visible = true;
            pnlAdministrator.BringToFront();

            // Revalidating now shows at once that a username is required and that the email box
            // must be empty.
            ValidateAdministratorRegistrationForm();
        }

        /// <summary>
        /// Hides the username panel but keeps its text. That text is validated and sent only after
        /// a Yes.
        /// </summary>
        private void ynAdminAlreadyRegistered_NoClicked()
        {
            pnlRegisterExistingAdmin.Visible = false;

            pnlRegistrationQuestions.Visible = true;

            pnlAdministrator.Visible = true;
            pnlAdministrator.BringToFront();

            ValidateAdministratorRegistrationForm();
        }

        private void tbFirstName_TextChanged(object sender, EventArgs e)
        {
            // The allowed set matches tbFirstName_KeyPress, so pasted and typed text follow one
            // rule.
            KeyHandler.HandleTextChanged(ALLOWED_FIRSTNAME_CHARS, true, false, sender, e);
            // Capitalisation is called after the character filter, in that order.
            KeyHandler.CapitaliseText(sender, e);
        }

        private void tbSurname_TextChanged(object sender, EventArgs e)
        {
            KeyHandler.HandleTextChanged(ALLOWED_SURNAME_CHARS, true, false, sender, e);
            KeyHandler.CapitaliseText(sender, e);
        }

        private void tbFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleAlphaOnlyKeyPress(ALLOWED_FIRSTNAME_CHARS, sender, e);
        }

        private void tbSurname_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleAlphaOnlyKeyPress(ALLOWED_SURNAME_CHARS, sender, e);
        }

        private void tbEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleAlphaNumericKeyPress(ALLOWED_EMAIL_CHARS, sender, e);
        }

        /// <summary>
        /// ModifiedChanged is raised when the box's Modified flag changes, not on every keystroke.
        /// </summary>
        private void tbEmail_ModifiedChanged(object sender, EventArgs e)
        {
            ValidateEmail();
        }

        /// <summary>
        /// Shared by all five functionality boxes, which InitialiseAdministratorMandatoryFields
        /// subscribes.
        /// </summary>
        private void AllowedFunctionality_CheckChanged(object sender, EventArgs e)
        {
            ValidateAllowFunctionality();
        }

        /// <summary>
        /// Checks the fields common to every role. Each role validator calls it right after
        /// clearing errorProvider.
        /// </summary>
        private void ValidateRegistrationForm()
        {
            ValidateTitle();
            Shared.Validation.ValidateName(tbFirstName, NameType.First, errorProvider, errorProviderMandatory);
            Shared.Validation.ValidateName(tbSurname, NameType.Surname, errorProvider, errorProviderMandatory);
            ValidateDOB();
            ValidateEmail();
            ValidateEmailRecipiants();
        }

        /// <summary>
        /// ValidateRegistrationForm already ran ValidateEmail and ValidateEmailRecipiants, and they
        /// run again after the access-rights check.
        /// </summary>
        private void ValidateAdministratorRegistrationForm()
        {
            // Clears errorProvider across the form before the checks below set fresh errors.
            FormUtils.RemoveExistingErrors(this, errorProvider);
            ValidateRegistrationForm();

            // A username is required only after Yes. After No, any old error on it was cleared by
            // RemoveExistingErrors above.
            if (ynAdminAlreadyRegistered.YesChecked)
            {
                ValidateExistingAdminUsername();
            }

            ValidateAllowFunctionality();
            ValidateEmail();
            ValidateEmailRecipiants();
        }

        private void ValidateIntermediaryRegistrationForm()
        {
            // Each role validator starts from RemoveExistingErrors, so errors left on controls of
            // a previously chosen role do not reach IsValid.
            FormUtils.RemoveExistingErrors(this, errorProvider);
            ValidateRegistrationForm();
            ValidatePostCode();
            ValidateRegistrationID();

            // Checked last, so a missing rights choice is reported alongside any field errors.
            ValidateIntermediaryEnableDisable();
        }

        /// <summary>
        /// Post code and Registration ID are checked only when the Supervisor authenticates,
        /// matching when ImpiInfo is sent.
        /// </summary>
        private void ValidateSupervisorRegistrationForm()
        {
            FormUtils.RemoveExistingErrors(this, errorProvider);
            ValidateRegistrationForm();
            if (ynAuthenticateSupervisor.YesChecked)
            {
                ValidatePostCode();
                ValidateRegistrationID();
            }
        }



        private void ynReceiveParentsEmails_YesClicked()
        {
            ValidateEmail(); // call here just in case the user has correctly selected all Q's, changed their mind, then switches the status of this question. This will allow the form to validate again.
            ValidateEmailRecipiants();
        }

        private void ynReceiveParentsEmails_NoClicked()
        {
            ValidateEmail(); // call here just in case the user has correctly selected all Q's, changed their mind, then switches the status of this question. This will allow the form to validate again.
            ValidateEmailRecipiants();
        }

        /// <summary>
        /// Acts only for the newly checked button. Unchecking it raises
        /// rdoAllEmails_CheckedChanged, which covers that change.
        /// </summary>
        private void rdoOnlyMyEmails_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOnlyMyEmails.Checked)
            {
                ValidateEmail(); // call here just in case the user has correctly selected all Q's, changed their mind, then switches the status of this question. This will allow the form to validate again.
                ValidateEmailRecipiants();
            }
        }

        private void rdoAllEmails_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAllEmails.Checked)
            {
                ValidateEmail(); // call here just in case the user has correctly selected all Q's, changed their mind, then switches the status of this question. This will allow the form to validate again.
                ValidateEmailRecipiants();
            }
        }
    }
}
