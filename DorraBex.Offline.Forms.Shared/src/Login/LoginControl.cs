/*
 * Drives a multi-step login screen from workflow activities. Each activity given to
 * IWorkflowActivityHandler.Handle is stored in currentActivity, and the matching Show method lays
 * out that step's controls through SetMainControls. The button and key handlers answer back
 * through the stored activity's Respond methods. Input is checked as the user types:
 * RefreshControlErrors and CheckConfirmation put messages on errorProvider and a mandatory mark on
 * errorProviderMandatory, and the button-enabling methods read those messages or the box lengths.
 * Failures arrive as OperationFailedNotification and become text raised through LoginMessage or
 * shown in a message box; LoginComplete is raised on success, after which the workflow is disposed
 * and a later Start builds a new one.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using com.ixveLor.ServiceModel.Protocols;
using DorraBex.Security;
using DorraBex.Security.Authentication;
using DorraBex.Security.Credentials;
using DorraBex.Security.Policy;
using DorraBex.Security.Login.Workflow;
using System.Diagnostics;

namespace DorraBex.Offline.Forms.Shared.Login
{
	/// <summary>
	/// Provides a user control for entering login user details.
	/// </summary>
	public class LoginControl : UserControl, IWorkflowActivityHandler
	{
        #region Private fields
        /// <summary>
        /// The activity most recently passed to Handle; the click and text handlers test or cast it
        /// to choose which Respond method to call. It is assigned before the step's controls are
        /// filled, so TextChanged handlers fired while filling them already see the new step.
        /// </summary>
        private IWorkflowActivity currentActivity;
        /// <summary>
        /// Null until Start creates it, and null again after WorkflowLoginComplete or
        /// LoginControlDisposed dispose it; Start reuses a non-null workflow through Reset instead
        /// of building another.
        /// </summary>
        private LoginWorkflow workflow;
        /// <summary>
        /// User ID passed to Start. When non-null it fills the user ID box and keeps it disabled on
        /// the user/password and forgotten-password screens; when null the box stays editable
        /// there.
        /// </summary>
        private string user;
        /// <summary>
        /// Controls placed by the last SetMainControls call, in display order; the next call hides
        /// those it does not list again.
        /// </summary>
        private List<Control> visibleControls = new List<Control>();

        /// <summary>
        /// Keys into the inherited Events list, one static object per event shared by all
        /// instances; a handler is found only through the key it was added under.
        /// </summary>
        private static object eventKeyLoginComplete = new object();
        private static object eventKeyLoginMessage = new object();
        #endregion

        #region Public methods

        /// <summary>
		/// Initializes a new instance of the <see cref="LoginControl"/> class.
		/// </summary>
		public LoginControl()
		{			
			// InitializeComponent creates every control the later lines use, so it runs first. The
			// ControlDecorator instances are not kept in fields; later code gets each one back per
			// box through ControlDecorator.GetExtension and reads EmptyErrorText and IsMandatory
			// from it.
			InitializeComponent();

            // Set up the user ID controls.
            new ControlDecorator(this.userIdText, false, true, UIMessages.EnterUserId);

            // Set up the password controls.
            new ControlDecorator(this.passwordText, true, true, UIMessages.EnterPassword);

            // Set up the personal security answer controls.
            new ControlDecorator(this.personalInfoText, true, true, UIMessages.EnterPersonalInfo);

            // Set up the change password controls.
            new ControlDecorator(this.newPasswordText, true, true, UIMessages.EnterNewPassword);
            new ControlDecorator(this.confirmPasswordText, true, true, UIMessages.EnterPassword);

            // Set up the change security answer controls.
            new ControlDecorator(this.newMothersMaidenText, true, true, UIMessages.EnterMothersMaidenName);
            new ControlDecorator(this.confirmMothersMaidenText, true, true, UIMessages.EnterMothersMaidenName);
            new ControlDecorator(this.newFirstSchoolText, true, true, UIMessages.EnterFirstSchool);
            new ControlDecorator(this.confirmFirstSchoolText, true, true, UIMessages.EnterFirstSchool);
            new ControlDecorator(this.newBirthPlaceText, true, true, UIMessages.EnterBirthPlace);
            new ControlDecorator(this.confirmBirthPlaceText, true, true, UIMessages.EnterBirthPlace);

            // STRING HANDLING CONTROLS 
            // Attach event handler to update the button state whenever the text changes.
            this.userIdText.TextChanged += new EventHandler(LoginTextChanged);
            // Login screen boxes share one set of handlers: TextChanged re-evaluates the login
            // button and error marks, KeyDown sends Enter to LoginButtonClick, and KeyPress drops
            // characters other than letters, digits and control characters.
            this.userIdText.KeyDown += new KeyEventHandler(LoginTextKeyDown);
            this.userIdText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.passwordText.TextChanged += new EventHandler(LoginTextChanged);
            this.passwordText.KeyDown += new KeyEventHandler(LoginTextKeyDown);
            this.passwordText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.personalInfoText.TextChanged += new EventHandler(LoginTextChanged);
            this.personalInfoText.KeyDown += new KeyEventHandler(LoginTextKeyDown);
            this.personalInfoText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);

            // New password and new answers are checked against CredentialsPolicy on each change;
            // their Enter handling comes from ChangeCredentialsTextKeyDown, wired in
            // InitializeComponent.
            this.newPasswordText.TextChanged += new EventHandler(NewPasswordTextChanged);
            this.newPasswordText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.newMothersMaidenText.TextChanged += new EventHandler(NewPersonalInfoTextChanged);
            this.newMothersMaidenText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.newBirthPlaceText.TextChanged += new EventHandler(NewPersonalInfoTextChanged);
            this.newBirthPlaceText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.newFirstSchoolText.TextChanged += new EventHandler(NewPersonalInfoTextChanged);
            this.newFirstSchoolText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);

            // Confirmation boxes are only compared with their matching new box, found by name in
            // CheckConfirmation, so renaming either box breaks the pairing.
            this.confirmPasswordText.TextChanged += new EventHandler(ConfirmationTextChanged);
            this.confirmPasswordText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.confirmBirthPlaceText.TextChanged += new EventHandler(ConfirmationTextChanged);
            this.confirmBirthPlaceText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.confirmFirstSchoolText.TextChanged += new EventHandler(ConfirmationTextChanged);
            this.confirmFirstSchoolText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
            this.confirmMothersMaidenText.TextChanged += new EventHandler(ConfirmationTextChanged);
            this.confirmMothersMaidenText.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);


            // Hides each direct child (the panels, labels and button added in InitializeComponent)
            // so nothing shows until a step calls SetMainControls; controls nested inside panels
            // keep their own visibility.
            foreach (Control control in Controls)
            {
                control.Visible = false;
            }

            // Disposed is raised from the base Dispose; the handler aborts and disposes any
            // workflow still held.
            Disposed += new EventHandler(LoginControlDisposed);
		}

        /// <summary>
        /// Resets the control so that it can be used again.
        /// </summary>
        public void Reset()
        {
            // Start(null) reuses the workflow through Reset when one exists, otherwise builds a
            // new one, and clears any fixed user so the user ID box is editable on the next
            // user/password screen.
            Start(null);
        }
        #endregion

        #region Public properties

		#region Public events
		/// <summary>
		/// Called when the client has successfully logged in.  
		/// </summary>
		public event EventHandler LoginComplete
		{
			add { Events.AddHandler(eventKeyLoginComplete, value); }
			remove { Events.RemoveHandler(eventKeyLoginComplete, value); }
		}
		
		/// <summary>
		/// Called when some form of status or error message needs to show. 
		/// If no handler is attached the message is shown in a warning dialog.
		/// </summary>
		public event EventHandler<LoginMessageEventArgs> LoginMessage
		{
			add { Events.AddHandler(eventKeyLoginMessage, value); }
			remove { Events.RemoveHandler(eventKeyLoginMessage, value); }
		} 
		#endregion
        #endregion

        #region Event handling methods
        /// <summary>
        /// Overrides the <see cref="Dispose"/> method.
        /// </summary>
        /// <param name="disposing">Value which is 
        /// <c>true</c> to release managed as well as unmanaged resources. 
        /// It is <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the workflow is released by
			// LoginControlDisposed when base.Dispose raises Disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Handler for the workflow's LoginComplete event. The finally block disposes and clears
		/// the workflow even when a LoginComplete subscriber throws, so a later Start or Reset
		/// builds a fresh workflow and LoginControlDisposed finds nothing left to abort.
		/// </summary>
		private void WorkflowLoginComplete(object sender, EventArgs e)
		{
			try
			{
				OnLoginComplete();
			}
			finally
			{
				this.workflow.Dispose();
				this.workflow = null;
			}
		}        

		/// <summary>
		/// Raises the <see cref="LoginComplete"/> event.
		/// </summary>
		protected virtual void OnLoginComplete()
		{
			// The delegate is null when nobody subscribed, and then nothing is raised.
			EventHandler handler = (EventHandler)Events[eventKeyLoginComplete];
			if (handler != null)
			{
				handler(this, EventArgs.Empty);			
			}
		}        
        
        private void TraceException(Exception e)
        {
            // Writes to the trace listeners under the "Error" category; a null exception is logged
            // as "Unspecified".
            Trace.WriteLine(@"Expected exception in login, exception: " + (e?.ToString() ?? "Unspecified"), "Error");
        }

        private void ShowWarning(OperationFailedNotification notification)
        {
            // The exception is traced first, then its type picks the message:
            // AuthenticationException goes through the status and stage table below,
            // ServerException shows the server's own text, ClientProtocolException shows the fixed
            // communication error, and anything else gets an "Unexpected Error: " prefix. The
            // tests run in this order and stop at the first match.
            TraceException(notification.Exception);

            AuthenticationException authException = notification.Exception as AuthenticationException;
            if (authException != null)
            {
                ShowWarning(notification.Stage, authException);
            }
            else if (notification.Exception is System.Runtime.Remoting.ServerException)
            {
                ShowWarning(notification.Exception.Message);
            }
            else if (notification.Exception is ClientProtocolException)
            {
                ShowWarning(UIMessages.CommunicationError);
            }
            else
            {
                ShowWarning(@"Unexpected Error: " + notification.Exception.Message);
            }
        }

        /// <summary>
        /// Maps an authentication failure to one message. For InvalidCredentials the stage and the
        /// session's attempt counters pick the text; a stage not listed in the inner switch raises
        /// no message at all.
        /// </summary>
        private void ShowWarning(AuthenticationStage stage, AuthenticationException e)
        {
            switch (e.Status)
            {
                case AuthenticationExceptionStatus.InvalidCredentials:
                    switch (stage)
                    {
                        case AuthenticationStage.UserAndPassword:
                            // The attempt counters are read from this.workflow.Session, so the
                            // workflow must still be set when the failure is shown.
                            if (this.workflow.Session.HasExceededMaximumPasswordAttempts)
                            {
                                ShowWarning(UIMessages.InvalidUserPasswordMaxAttempts);
                            }
                            else
                            {
                                ShowWarning(UIMessages.InvalidUserPassword);
                            }
                            break;
                        case AuthenticationStage.PersonalInfo:
                            
                            if (this.workflow.Session.HasExceededMaximumPersonalInfoAttempts)
                            {
                                ShowWarning(UIMessages.InvalidPersonaInfoMaxAttempts);
                            }
                            else
                            {
                                ShowWarning(UIMessages.InvalidPersonalInfo);
                            }
                            break;
                        case AuthenticationStage.SetPersonalInfo:
                            if (this.workflow.Session.HasExceededMaximumPersonalInfoSetAttempts)
                            {
                                ShowWarning(UIMessages.InvalidPersonalInfoSetMaxAttempts);
                            }
                            else
                            {
                                // Ordinal, case-sensitive comparison with the whole exception
                                // text; any other wording, even one differing only in case or
                                // punctuation, gets the general set-answers message.
                                if( e.Message.Equals("Invalid user.") )
                                {
                                    ShowWarning(UIMessages.InvalidUserPersonalInfoSet);
                                }
                                else
                                {
                                    ShowWarning(UIMessages.InvalidPersonalInfoSet);
                                }
                            }
                            break;
                        case AuthenticationStage.OneTimePassword:
                            ShowWarning(UIMessages.InvalidOtp);
                            break;
                    }
                    break;
                case AuthenticationExceptionStatus.OneTimePasswordDelayed:
                    ShowWarning(UIMessages.CommunicationError);
                    break;
                case AuthenticationExceptionStatus.AccountLockedOtpReset:
                    ShowWarning(UIMessages.AccountLockedOtpReset);
                    break;
                case AuthenticationExceptionStatus.AccountLockedOtpRequest:
                    ShowWarning(UIMessages.AccountLockedOtpRequest);
                    break;
                case AuthenticationExceptionStatus.AccountLockedPiReset:
                    ShowWarning(UIMessages.AccountLockedPiReset);
                    break;
                case AuthenticationExceptionStatus.ServerError:
                    // UIMessages.ServerError is the format string and the exception text fills its
                    // {0} placeholder.
                    ShowWarning(string.Format(UIMessages.ServerError, e.Message));
                    break;
                case AuthenticationExceptionStatus.ConnectionRefused:
                    // Connection refusals show the exception text unchanged, with no prefix.
                    ShowWarning(e.Message);
                    break;
                case AuthenticationExceptionStatus.Disabled:
                    ShowWarning(UIMessages.AcountDisabled);
                    break;
                default:
                    ShowWarning(@"Unexpected error, " + e.Message);
                    break;
            }
        }        

        private void ShowWarning( string message )
        {
            // The event and the message box are exclusive: a subscribed host receives only the
            // text and decides how to show it, while the fallback box is modal and owned by this
            // control.
            EventHandler<LoginMessageEventArgs> handler = (EventHandler<LoginMessageEventArgs>)this.Events[eventKeyLoginMessage];
            if (handler != null)
            {
                handler(this, new LoginMessageEventArgs(message));
            }
            else
            {            
                MessageBox.Show(this, message, @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}
		#endregion

        #region Event handling methods
		// Workflow step handling        
        void IWorkflowActivityHandler.Handle(IWorkflowActivity inputActivity)
        {
            // Layout is suspended while a step changes visibility and positions of many controls,
            // and resumed in finally so an exception from a Show method, such as an unknown
            // question in GetPersonalInfoLabelText, does not leave layout suspended.
            SuspendLayout();
            try
            {
                // Stored before dispatch because the Show methods and the text handlers they
                // trigger read currentActivity. An activity of a type not tested below is stored
                // but leaves the screen as it was.
                this.currentActivity = inputActivity;

                // Must ask for BRITERIO user name and password.
                if (this.currentActivity is RequestUserPassword)
                {
                    ShowUserNamePassword();
                }

                // Must ask for a response to a personal information question.
                else if (this.currentActivity is PersonalInfoRequest)
                {
                    ShowPersonalInfo();
                }

                // User must change BRITERIO password/security information.
                else if (this.currentActivity is PersonalInfoSetRequest)
                {
                    ShowForgottenPassword();
                }

                else if (this.currentActivity is OneTimePasswordRequest)
                {
                    ShowOneTimePassword();
                }

                // User must change BRITERIO password
                else if (this.currentActivity is NewPasswordRequest)
                {
                    ShowNewPasssword();
                }

                // User must change BRITERIO password and personal information
                else if (this.currentActivity is NewPasswordAndPersonalInfoRequest)
                {
                    ShowNewPasswordAndPersonalInfo();
                }

                // Operation failed.
                else if (this.currentActivity is OperationFailedNotification)
                {                
                    // A failure leaves the previous step's controls in place and only presents the
                    // message.
                    ShowWarning((OperationFailedNotification)this.currentActivity);
                }
            }

            finally
            {
                ResumeLayout();
            }
        }
		#endregion

		#region Login methods
        /// <summary>
        /// When a box is already empty, setting Text raises no TextChanged, so the explicit refresh
        /// afterwards is what brings its error marks up to date.
        /// </summary>
        private void ResetTextBoxControls(params TextBox[] controls)
        {
            foreach (TextBox textBox in controls)
            {
                textBox.Text = string.Empty;
            }
            RefreshControlErrors(controls);
        }
        #endregion

		#region Input setup methods
		/// <summary>
		/// Shows the username/password controls.
		/// </summary>
		private void ShowUserNamePassword()
		{			
			// Get the process details.
			RequestUserPassword activity = (RequestUserPassword)this.currentActivity;						
			
			// Set the header and User ID and Password controls.
			this.headerLabel.Text = UIMessages.HeaderLogin;

			// Setup the User Id field.
			this.userIdText.Text = this.user ?? activity.User;
			// A user passed to Start overrides the activity's user and locks the box; without one
			// the activity's value is a starting point the user can change.
			this.userIdText.Enabled = (this.user == null);			

			// Setup the Password field.
            this.passwordText.Text = activity.Password;
            // Restores the label that ShowOneTimePassword changes, since the same passwordText box
            // serves both screens.
            this.passwordLabel.Text = @"&Password";

			// Re-enables what ShowPersonalInfo disabled and hides the question row, then
			// re-evaluates the login button, whose rule depends on whether passwordText is
			// enabled.
			EnableControls(true, this.passwordText, this.forgottenPasswordButton);
			ShowControls(false, this.personalInfoLabel, this.personalInfoText);
			ShowControls(true, this.forgottenPasswordButton);
			UpdateLoginButtonEnabled();

			// Show the controls.
			SetMainControls(this.headerLabel, this.userIdPanel, this.passwordPanel);

			// SetMainControls runs before this because FocusText skips boxes that cannot take
			// focus, which includes hidden ones. Focus goes to the user ID when it is blank,
			// otherwise to the password, with any text selected so typing replaces it.
			if (this.userIdText.Text.Length == 0)
				FocusText(this.userIdText, true);
			else
				FocusText(this.passwordText, true);
		}

		/// <summary>
		/// Shows the personal info form.
		/// </summary>
		private void ShowPersonalInfo()
		{
			// Setup the text.
			this.headerLabel.Text = UIMessages.HeaderLogin;
						
			// Disable relevant controls.
			EnableControls(false, this.userIdText, this.passwordText, this.forgottenPasswordButton);

			// Set the personal info question field.
            PersonalInfoRequest activity = (PersonalInfoRequest)this.currentActivity;
            // GetPersonalInfoLabelText throws for a question other than the three it knows.
            this.personalInfoLabel.Text = GetPersonalInfoLabelText(activity.Question);
			this.personalInfoText.Text = string.Empty;			
			// Re-enabled because LoginButtonClick disables it while an answer is being sent.
			this.personalInfoText.Enabled = true;

			// Show the controls.
			ShowControls(true, this.personalInfoText, this.personalInfoLabel);
			// With passwordText disabled the button depends only on a non-empty answer, so it
			// starts disabled on the cleared box.
			UpdateLoginButtonEnabled();
			SetMainControls(this.headerLabel, this.userIdPanel, this.passwordPanel);

			// Plain Focus without FocusText, since the box was just cleared and there is nothing
			// to select.
			this.personalInfoText.Focus();
		}

	    /// <summary>
	    /// Shows the forgotten password form.
	    /// </summary>
	    private void ShowForgottenPassword()
	    {
	        PersonalInfoSetRequest activity = (PersonalInfoSetRequest) this.currentActivity;	       

	        this.headerLabel.Text = UIMessages.HeaderForgottenPassword;
	        this.userIdText.Text = activity.User;
            // Same locking rule as the user/password screen: a user given to Start keeps the box
            // disabled.
            this.userIdText.Enabled = (this.user == null);
	        // Starts disabled; ForgottenPasswordAnswerChanged enables it once the user ID and
	        // every answer box have text.
	        this.resetPasswordButton.Enabled = false;

	        // Passing false keeps answers already typed when the questions are laid out again, as
	        // described in LayoutPersonalInfoQuestions.
	        LayoutPersonalInfoQuestions(activity.Questions, false);
	        SetMainControls(this.headerLabel, this.userIdPanel, forgottenPasswordHelpLabel, this.forgottenPasswordPanel, forgottenPersonalInfoHelpLabel, this.contactDorraBexButton);

            // personalInfosPanel holds label/box pairs, so index 1 is the first answer box; the
            // Count check covers an empty question list.
            if( this.userIdText.Text.Length == 0 )
                FocusText(this.userIdText, true );
            else if (this.personalInfosPanel.Controls.Count > 1)
                FocusText((TextBox)this.personalInfosPanel.Controls[1], true);
	    }

        /// <summary>
        /// Shows the new password form.
        /// </summary>
        private void ShowNewPasssword()
        {
            NewPasswordRequest activity = (NewPasswordRequest)this.currentActivity;

            this.headerLabel.Text = UIMessages.HeaderResetPassword;

            this.userIdText.Text = activity.User;
            // The user is fixed at this step whatever was passed to Start.
            this.userIdText.Enabled = false;
            this.passwordText.Text = activity.Password;

            this.changeCredentialsButton.Text = @"&Reset Password";

            // Both boxes are emptied before the panel shows; the button state is then computed
            // from the error marks the refresh left.
            ResetTextBoxControls(this.newPasswordText, this.confirmPasswordText);
            SetMainControls(this.headerLabel, this.userIdPanel, this.changePasswordPanel, this.changeCredentialsButtonPanel);

            // Reads errorProvider messages, so an empty new password whose decorator has an
            // empty-text message keeps the button disabled.
            UpdateChangeCredentialsButton();
            FocusText(this.newPasswordText, true);
        }

	    private void ShowNewPasswordAndPersonalInfo()
	    {
            NewPasswordAndPersonalInfoRequest activity = (NewPasswordAndPersonalInfoRequest)this.currentActivity;
            
	        this.headerLabel.Text = UIMessages.HeaderResetPasswordAndPi;
	        this.userIdText.Text = activity.User;
            this.userIdText.Enabled = false;
            this.changeCredentialsButton.Text = @"&Reset User Details";

	        // Pre-fills both new and confirmation boxes from the activity. Each assignment raises
	        // TextChanged, which validates, compares the pair and calls
	        // UpdateChangeCredentialsButton while currentActivity is already this request.
	        this.newPasswordText.Text = activity.Password;
	        this.confirmPasswordText.Text = activity.Password;
	        // Questions and Answers are read as parallel lists by index; a question other than the
	        // three known ones is skipped and its answer ignored.
	        for (int index = 0; index < activity.Questions.Count; index++)
	        {
	            if (activity.Questions[index] == PersonalInfoQuestions.BirthPlace)
	            {
	                this.newBirthPlaceText.Text = activity.Answers[index];
	                this.confirmBirthPlaceText.Text = activity.Answers[index];
	            }
	            else if (activity.Questions[index] == PersonalInfoQuestions.MothersMaidenName)
	            {
	                this.newMothersMaidenText.Text = activity.Answers[index];
	                this.confirmMothersMaidenText.Text = activity.Answers[index];
	            }
	            else if (activity.Questions[index] == PersonalInfoQuestions.FirstSchool)
	            {
	                this.newFirstSchoolText.Text = activity.Answers[index];
	                this.confirmFirstSchoolText.Text = activity.Answers[index];
	            }
	        }       

	        SetMainControls(this.headerLabel, this.userIdPanel, this.changePasswordPanel, this.changePersonalInfoPanel, this.changeCredentialsButtonPanel);
            // Called with no validators, so each non-empty box has the policy or mismatch message
            // left by TextChanged replaced by an empty error plus its mandatory mark, and each
            // empty box gets its empty-text error.
            RefreshControlErrors(this.newPasswordText, this.confirmPasswordText, this.newBirthPlaceText, this.confirmBirthPlaceText, this.newMothersMaidenText, this.confirmMothersMaidenText, this.newFirstSchoolText, this.confirmFirstSchoolText);
	        FocusText(this.newPasswordText, true);
	    }

	    private void ShowOneTimePassword()
		{
			// Reuses the user/password panel: the password box becomes the one-time password box,
			// and the question row and forgotten-password button are hidden.
			this.headerLabel.Text = UIMessages.HeaderContactNR;

			this.passwordLabel.Text = @"&One-time Password";
			this.passwordText.Text = string.Empty;

			ShowControls(false, this.forgottenPasswordButton, this.personalInfoLabel, this.personalInfoText);
			// The user ID box is enabled here even when Start supplied a user.
			EnableControls(true, this.userIdText, this.passwordText);
			UpdateLoginButtonEnabled();

			SetMainControls(this.headerLabel, this.onetimeHelpLabel, this.userIdPanel, this.passwordPanel, this.oneTimeNoteLabel);			

			if (this.userIdText.Text.Length == 0)
				FocusText(this.userIdText, true);
			else
				FocusText(this.passwordText, true);
		}
		#endregion

        #region Common control methods
	    /// <summary>
	    /// Builds the answer rows of the forgotten-password panel. personalInfosPanel.Controls
	    /// holds pairs, a Label at each even index and its TextBox at the next odd index; existing
	    /// pairs are reused in order, new pairs are created when they run out, and surplus pairs
	    /// are removed. Each label's Tag holds its question, which is how answers are matched when
	    /// the questions change.
	    /// </summary>
	    private void LayoutPersonalInfoQuestions(IList<string> questions, bool clearAnswers)
	    {
	        // Rows start at the offsets of the user ID label and box so the answers line up with
	        // the user ID row.
	        int labelTop = this.userIdLabel.Top;
	        int labelLeft = this.userIdLabel.Left;
	        int textBoxTop = this.userIdText.Top;
	        int textBoxLeft = this.userIdText.Left;
	        Dictionary<object, string> oldAnswers = null;

	        // oldAnswers stays null when clearAnswers is true, and that null is what the loop
	        // tests to choose between saving and clearing.
	        if (!clearAnswers)
	            oldAnswers = new Dictionary<object, string>();

	        Control.ControlCollection controls = this.personalInfosPanel.Controls;

	        int i = 0;
	        for (int index = 0; index < questions.Count; index++)
	        {
	            Label label;
	            TextBox text;
	            ControlDecorator decorator;
	            // i counts the controls consumed so far; it equals Count exactly when every
	            // existing pair has been reused.
	            if (controls.Count == i)
	            {
	                label = new Label();
	                label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
	                label.AutoSize = true;
	                controls.Add(label);

	                text = new TextBox();
	                // New boxes repeat the settings of the designer's answer box: masked, at most
	                // 32 characters, lower-cased, and filtered by AlphaNumericTextKeyPress.
	                text.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
	                text.PasswordChar = '*';
	                text.UseSystemPasswordChar = true;
	                text.MaxLength = 32;
	                text.CharacterCasing = CharacterCasing.Lower;
	                text.KeyDown += new KeyEventHandler(PersonalInfoAnswerKeyDown);
	                decorator = new ControlDecorator(text, true, true, string.Empty);
	                text.TextChanged += new EventHandler(ForgottenPasswordAnswerChanged);
	                text.TextChanged += new EventHandler(LoginTextChanged);
	                text.KeyPress += new KeyPressEventHandler(AlphaNumericTextKeyPress);
	                controls.Add(text);

	                i += 2;
	            }
	            else
	            {
	                label = (Label) this.personalInfosPanel.Controls[i++];
	                text = (TextBox) this.personalInfosPanel.Controls[i++];
	                if (oldAnswers != null)
	                {
	                    // An answer is saved, under the question its label still carries, only
	                    // when the box is about to receive a different question; empty boxes are
	                    // not saved.
	                    if ((text.Text.Length != 0) && (!label.Tag.Equals(questions[index])))
	                        oldAnswers.Add(label.Tag, text.Text);
	                }
	                else
	                {
	                    text.Text = string.Empty;
	                }
	                decorator = ControlDecorator.GetExtension(text, true);
	            }

	            label.Location = new Point(labelLeft, labelTop);
	            text.Location = new Point(textBoxLeft, textBoxTop);
	            // Every box is cleared here, reused ones included, so only the answers saved above
	            // come back, through the restore loop below.
	            text.Text = string.Empty;
	            // Rows step down by box height plus 6. With boxes 20 high and a first top of 0,
	            // three questions give tops 0, 26 and 52 and leave textBoxTop at 78.
	            textBoxTop += text.Height + HorizontalSpacing;
	            labelTop += text.Height + HorizontalSpacing;
	            label.Text = GetPersonalInfoLabelText(questions[index]);
	            label.Tag = questions[index];
	            decorator.EmptyErrorText = @"Enter your " + label.Text;
	            RefreshControlErrors(text);
	        }

	        // Each RemoveAt shifts the later controls down, so index i is removed repeatedly until
	        // Count falls to i.
	        while (i < controls.Count)
	            controls.RemoveAt(i);

	        // Continuing the example, the panel becomes 78 high, the outer panel 78 + 23 + 6 = 107
	        // with a 23-high button, and the button's top 84, six below the panel's bottom.
	        this.personalInfosPanel.Height = textBoxTop;
	        this.forgottenPasswordPanel.Height = this.personalInfosPanel.Height + this.resetPasswordButton.Height + HorizontalSpacing;
	        this.resetPasswordButton.Top = this.personalInfosPanel.Bottom + HorizontalSpacing;

	        if ((oldAnswers != null) && (oldAnswers.Count > 0))
	        {
	            //restore saved answers in correct boxes
	            for (i = 0; i < controls.Count; i = i + 2)
	            {
	                string value;
	                // Steps over the labels at even indexes and puts each saved answer into the
	                // box right after the label whose question matches.
	                if (oldAnswers.TryGetValue(controls[i].Tag, out value) && (value != null))
	                    controls[i + 1].Text = value;
	            }
	        }
	    }

	    /// <summary>
		/// Sets the controls to show.
		/// </summary>
		/// <param name="value">Array of controls to show.</param>
		private void SetMainControls(params Control[] value)
		{
		    // Lays out one step: the requested controls are stacked top to bottom in the given
		    // order and shown, and any control from the previous call not requested again is
		    // hidden. The dictionary is a lookup set; listing the same control twice makes Add
		    // throw.
		    Dictionary<Control, Control> controls = new Dictionary<Control, Control>();

		    foreach (Control control in value)
		    {
		        controls.Add(control, control);			
		    }

		    foreach (Control control in visibleControls)
			{
                if (!controls.ContainsKey(control))
					control.Visible = false;
			}

			// visibleControls becomes exactly the new list, so the next call hides only what this
			// one showed.
			visibleControls.Clear();
			visibleControls.AddRange(value);

			// Rows start at the control's own margins and labels are indented by one more
			// Margin.Left. With margins of 3, a 44-high header lands at (6, 3) and the next
			// control at top 3 + 44 + 6 = 53.
			int left = this.Margin.Left;
			int top = this.Margin.Top;
			int index = 0;
			foreach (Control control in visibleControls)
			{
			    if (control is Label)
			    {
			        Point newLocation = new Point(left + this.Margin.Left, top);
                    control.Location = newLocation;
			    }
			    else
			    {
			        Point newLocation = new Point(left, top);
                    control.Location = newLocation;
			    }
				// Each control is laid out before its Height is added to top, so the next row is
				// placed below its size after layout; TabIndex follows display order.
				control.PerformLayout();
				control.TabIndex = index++;
				top += control.Height + HorizontalSpacing;
				control.Visible = true;
			}
		}

		private void ShowControls(bool show, params Control[] controls)
		{
			foreach (Control control in controls)
			{
				control.Visible = show;
			}
		}

		private void EnableControls(bool enabled, params Control[] controls)
		{
			foreach (Control control in controls)
			{
				control.Enabled = enabled;
			}
		}

		/// <summary>
		/// CanFocus is false for hidden or disabled boxes, so callers show the step first;
		/// selecting existing text lets typing replace a pre-filled value.
		/// </summary>
		private void FocusText( TextBox textbox, bool selectAll )
		{
			if (textbox.CanFocus)
			{
				textbox.Focus();
				if (selectAll && (textbox.Text.Length != 0))
					textbox.SelectAll();
			}				
		}

		/// <summary>
		/// Shared Layout handler for the panels. Right-anchored children other than panels are
		/// stretched to the panel's client width less their left edge and the error icon's width,
		/// leaving room for the icon. With a client width of 311, a box at left 133 and an icon 16
		/// wide, the box becomes 162 wide.
		/// </summary>
		private void LayoutPanelControls(object sender, LayoutEventArgs e)
		{
			Control control = (Control)sender;
			foreach (Control childControl in control.Controls)
			{
				if (!(childControl is Panel) && ((childControl.Anchor & AnchorStyles.Right) == AnchorStyles.Right))
				{
                    childControl.Width = control.ClientSize.Width - childControl.Left - this.errorProvider.Icon.Width;
				}
				// Mono's ErrorProvider puts its icon window in the panel, ending at the panel's edge; its margin
				// grew the auto-sized panel, so the boxes, at every layout.
				else if (childControl.GetType().DeclaringType == typeof(ErrorProvider))
					childControl.Margin = Padding.Empty;
			}
		}

        #region String handling control events
        private void PersonalInfoAnswerKeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the answers only while the reset button is enabled, the same condition
            // as clicking it.
            if( this.resetPasswordButton.Enabled && (e.KeyCode == Keys.Enter) )
                this.resetPasswordButton.PerformClick();
            
        }
        #endregion
		#endregion

        #region User control methods

        /// <summary>
        /// Fixes or clears the user ID for the screens that use it, then restarts an existing
        /// workflow with Reset or creates one, passing this control to its constructor. The
        /// LoginComplete subscription is made only at creation, so a reused workflow keeps its
        /// single handler.
        /// </summary>
        public void Start(string user)
        {
            this.user = user;            

            if( this.workflow != null )
                this.workflow.Reset();
            else
            {
                this.workflow = new LoginWorkflow(this);
                this.workflow.LoginComplete += new EventHandler( WorkflowLoginComplete );
                this.workflow.Start();
            }
        }

        /// <summary>
        /// Same effect as Reset: no fixed user.
        /// </summary>
        public void Start()
        {
            Start(null);
        }

	    #endregion

        #region Event handling methods

        #region String handling events
        /// <summary>
        /// Gap in pixels between stacked rows, used for vertical spacing in SetMainControls and
        /// LayoutPersonalInfoQuestions.
        /// </summary>
        private int HorizontalSpacing
	    {
	        get { return 6; }
	    }

		/// <summary>
		/// On the user/password screen the button needs an enabled password box, a user ID and a
		/// non-empty password. On the question screen the password box is disabled, so only a
		/// non-empty visible answer enables it.
		/// </summary>
		private void UpdateLoginButtonEnabled()
		{
		    // Example: on the user/password screen with user "ab" and an empty password both parts
		    // are false, so the button is disabled; typing one password character enables it.
		    this.loginButton.Enabled = 
                //Login Page
                ( this.passwordText.Enabled && (this.userIdText.Text.Length > 0) && (this.passwordText.Text.Length > 0) ) ||
                ( this.personalInfoText.Visible && (this.personalInfoText.Text.Length > 0) )
		     ;
		}

		/// <summary>
		/// Used by the login boxes and the answer boxes. While the forgotten-password button is
		/// enabled the reset button is rechecked too, because the user ID is part of its rule.
		/// </summary>
		private void LoginTextChanged(object sender, EventArgs e)
		{
			UpdateLoginButtonEnabled();
			RefreshControlErrors((Control)sender);	

			if (this.forgottenPasswordButton.Enabled)
				ForgottenPasswordAnswerChanged(null, EventArgs.Empty);
		}

        void RefreshControlErrors(Control control, params ControlValidatorDelegate[] validators)
        {
            // Boxes without a ControlDecorator are left unmarked. An empty box gets the
            // decorator's EmptyErrorText when it has one; a non-empty box runs the validators in
            // order and shows the first non-empty message. Only a box that passes gets the
            // mandatory mark, and only when its decorator is mandatory, so the two icons are not
            // set together by this method.
            ControlDecorator decorator = ControlDecorator.GetExtension(control, false);
            if (decorator != null)
            {
                bool isOk = true;
                // An empty box whose EmptyErrorText is empty counts as passing.
                if (control.Text.Length == 0)
                {
                    if (decorator.EmptyErrorText.Length != 0)
                    {
                        this.errorProvider.SetError(control, decorator.EmptyErrorText);
                        isOk = false;
                    }
                }
                else if (validators != null)
                {
                    string errorMessage = string.Empty;
                    foreach(ControlValidatorDelegate validator in validators)
                    {
                        errorMessage = validator(control);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            isOk = false;
                            break;
                        }
                    }
                    if (!isOk)
                    {
                        this.errorProvider.SetError(control, errorMessage);
                    }
                }


                if (isOk)
                {
                    this.errorProvider.SetError(control, string.Empty);
                    if (decorator.IsMandatory)
                        this.errorProviderMandatory.SetError(control, UIMessages.FieldIsMandatory);
                    else
                        this.errorProviderMandatory.SetError(control, string.Empty);
                }
                else
                {
                    this.errorProviderMandatory.SetError(control, string.Empty);
                }
            }
        }

	    void RefreshControlErrors(params Control[] controls)
	    {
	        // Each call binds to the single-control overload above with no validators, not back to
	        // this one.
	        foreach (Control control in controls)
	        {
	            RefreshControlErrors(control);
	        }
        }

        private void LoginButtonClick(object sender, EventArgs e)
        {
            // Disabled first so a second click or Enter press while the response is sent does
            // nothing; the Show method of the next step recomputes it.
            this.loginButton.Enabled = false;

            // Respond to the workflow with the user ID and password.
            RequestUserPassword requestPassword = this.currentActivity as RequestUserPassword;
            if (requestPassword != null)
            {                
                // The password is read through ControlDecorator.GetText rather than Text; the user
                // ID is sent as typed, already lower-cased by the box's CharacterCasing.
                requestPassword.RespondWithUserPassword(this.userIdText.Text, ControlDecorator.GetText(this.passwordText));
                return;
            }
            
            // Respond to the workflow with the personal information question answer.
            PersonalInfoRequest requestPersonalInfo = this.currentActivity as PersonalInfoRequest;
            if (requestPersonalInfo != null)
            {
                // Disabled while the answer is sent; ShowPersonalInfo enables it again for the
                // next question.
                this.personalInfoText.Enabled = false;
                requestPersonalInfo.RespondWithAnswer( ControlDecorator.GetText(this.personalInfoText) );
                return;
            }

            // Respond to the workflow.
            OneTimePasswordRequest requestOtp = this.currentActivity as OneTimePasswordRequest;
            if (requestOtp != null)
            {
                requestOtp.RespondWithUserPassword(this.userIdText.Text, ControlDecorator.GetText(this.passwordText));
            }
        }        

        private void LoginTextKeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as a click only while the login button is enabled.
            if( this.loginButton.Enabled && (e.KeyCode == Keys.Enter) )
                LoginButtonClick( this.loginButton, EventArgs.Empty);
        }
        #endregion
		#region Input event handling methods
        private void ForgottenPasswordClicked(object sender, EventArgs e)
        {
            // Direct cast: this handler assumes the current step is the user/password request on
            // whose screen the button is shown.
            RequestUserPassword activity = (RequestUserPassword)this.currentActivity;
            activity.RespondWithForgottenPassword(this.userIdText.Text);
            // Refreshes the user ID marks, for example its empty-text error when it was sent
            // blank.
            RefreshControlErrors(this.userIdText);
        }

	    private void ForgottenPasswordAnswerChanged(object sender, EventArgs e)
	    {
	        // Odd indexes are the answer boxes. The button is enabled only when the user ID and
	        // every answer are non-empty; with no answer boxes the loop does not run and the
	        // button is enabled.
	        for (int index = 1; index < this.personalInfosPanel.Controls.Count; index = index + 2)
	        {
	            if ((((TextBox) this.personalInfosPanel.Controls[index]).Text.Length == 0) || (this.userIdText.Text.Length == 0))
	            {
	                this.resetPasswordButton.Enabled = false;
	                return;
	            }
	        }
	        this.resetPasswordButton.Enabled = true;
	    }

        private string GetPersonalInfoLabelText(string question)
        {
            // Compared with ==, that is by string value; the & marks the access-key letter.
            if (question == PersonalInfoQuestions.BirthPlace)
                return "Place of &Birth";
            if (question == PersonalInfoQuestions.FirstSchool)
                return "&First School";
            if (question == PersonalInfoQuestions.MothersMaidenName)
                return "&Mother's Maiden Name";

            // Thrown out of Handle, whose finally still resumes layout.
            throw new ArgumentException("Unknown security question.");
        }

        private void ResetPasswordButtonClick(object sender, EventArgs e)
        {
            // Answers are collected in panel order, which is the order of the questions given to
            // LayoutPersonalInfoQuestions.
            List<string> personalInfos = new List<string>();
            for (int index = 1; index < this.personalInfosPanel.Controls.Count; index = index + 2)
            {
                personalInfos.Add(ControlDecorator.GetText((TextBox)this.personalInfosPanel.Controls[index]));
            }
            ((PersonalInfoSetRequest)this.currentActivity).RespondWithAnswers(this.userIdText.Text, personalInfos.ToArray());
        }

        private void AlphaNumericTextKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if( textbox != null)
            {
                // Handled = true discards the typed character. Control characters such as
                // Backspace pass, and IsLetterOrDigit also accepts non-Latin letters and digits;
                // text assigned in code does not go through KeyPress.
                e.Handled = !char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }            
        }
        #endregion

        #region One time password event handling methods
        private void ContactDorraBexButtonClick(object sender, EventArgs e)
	    {
	        // as-cast, so a click on any other step sends nothing.
	        PersonalInfoSetRequest activity = this.currentActivity as PersonalInfoSetRequest;
            if (activity != null)
            {
                activity.RespondWithOneTimePasswordRequest(this.userIdText.Text);
            }
	    }       
        #endregion

        #region Change credentials event handling methods
        private void ChangeCredentialsButtonClick(object sender, EventArgs e)
        {
            // Each request type is tested separately, and each sends its own response.
            NewPasswordRequest newPasswordRequest = this.currentActivity as NewPasswordRequest;
            if (newPasswordRequest != null)
            {
                try
                {
                    newPasswordRequest.RespondWithPassword(ControlDecorator.GetText(this.newPasswordText));
                }
                catch ( Exception ex )
                {
                    // The response's exception text is shown with a request to re-enter; the
                    // screen stays as it is.
                    ShowWarning(ex.Message + @" Please re-enter.");
                }
            }

            NewPasswordAndPersonalInfoRequest newPasswordPersonalInfo = this.currentActivity as NewPasswordAndPersonalInfoRequest;
            if (newPasswordPersonalInfo != null)
            {
                List<string> newPersonalInfoItems = new List<string>();
                // Answers follow the order of the activity's Questions; an unknown question adds
                // nothing, so the list can be shorter than Questions.
                for (int index = 0; index < newPasswordPersonalInfo.Questions.Count; index++)
                {
                    string question = newPasswordPersonalInfo.Questions[index];

                    if (question == PersonalInfoQuestions.BirthPlace)
                    {
                        newPersonalInfoItems.Add(ControlDecorator.GetText(this.newBirthPlaceText));
                    }
                    else if (question == PersonalInfoQuestions.FirstSchool)
                    {
                        newPersonalInfoItems.Add(ControlDecorator.GetText(this.newFirstSchoolText));
                    }
                    else if (question == PersonalInfoQuestions.MothersMaidenName)
                    {
                        newPersonalInfoItems.Add(ControlDecorator.GetText(this.newMothersMaidenText));
                    }
                }
                try
                {
                    newPasswordPersonalInfo.RespondWithPasswordAndPersonalInfo(ControlDecorator.GetText(this.newPasswordText), newPersonalInfoItems);
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message + @" Please re-enter.");
                }
            }
        }
        #endregion

        #region User credentials event handling
        private void NewPasswordTextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            RefreshControlErrors(textBox,
                control => {
                                // The lambda ignores its argument and reads newPasswordText, the
                                // only box this handler is attached to; a new CredentialsPolicy is
                                // created on each change.
                                CredentialsPolicy policy = new CredentialsPolicy();
                                PolicyCheckResult result = policy.ValidatePassword(ControlDecorator.GetText(this.newPasswordText));
                                if (result.IsSuccess)
                                    return string.Empty;
                                return result.FailureDescription;
                           }
                           );
            // The confirmation is rechecked on every change of the new value, so a pair that
            // matched shows its mismatch at once.
            CheckConfirmation(textBox);
            UpdateChangeCredentialsButton();
        }
        
        /// <summary>
        /// Checks the system personal information rules against the control value.
        /// </summary>
        private void NewPersonalInfoTextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            RefreshControlErrors(textBox,
                Control =>
                {
                    CredentialsPolicy policy = new CredentialsPolicy();
                    // The lambda checks the box it is given, which is the sender.
                    PolicyCheckResult result = policy.ValidatePersonalInfoItem("", ControlDecorator.GetText(Control));
                    if (result.IsSuccess)
                        return string.Empty;
                    return result.FailureDescription;
                }
            );
            CheckConfirmation(textBox);
            UpdateChangeCredentialsButton();
        }

        private void ConfirmationTextChanged(object sender, EventArgs e)
        {
            // Only the pair comparison runs; confirmation boxes get no policy check of their own.
            CheckConfirmation((TextBox)sender);
            UpdateChangeCredentialsButton();
        }

        private void UpdateChangeCredentialsButton()
        {
            // The button is enabled only when none of the relevant boxes carries an errorProvider
            // message; an empty box whose decorator has an empty-text message carries it and so
            // keeps the button disabled.
            bool enabled =
                string.IsNullOrEmpty(this.errorProvider.GetError(this.newPasswordText))
                && string.IsNullOrEmpty(this.errorProvider.GetError(this.confirmPasswordText));

            // The six personal-info boxes count only on the step that shows them.
            if (enabled
                && this.currentActivity is NewPasswordAndPersonalInfoRequest)
            {
                enabled =
                    string.IsNullOrEmpty(this.errorProvider.GetError(this.newFirstSchoolText))
                    && string.IsNullOrEmpty(this.errorProvider.GetError(this.confirmFirstSchoolText))
                    && string.IsNullOrEmpty(this.errorProvider.GetError(this.newMothersMaidenText))
                    && string.IsNullOrEmpty(this.errorProvider.GetError(this.confirmMothersMaidenText))
                    && string.IsNullOrEmpty(this.errorProvider.GetError(this.newBirthPlaceText))
                    && string.IsNullOrEmpty(this.errorProvider.GetError(this.confirmBirthPlaceText));
            }

            this.changeCredentialsButton.Enabled = enabled;
        }

        private void CheckConfirmation(TextBox changedControl)
        {
            // Pairs are found by name among the same parent's direct children: "confirm" is 7
            // characters and "new" 3, so confirmBirthPlaceText maps to newBirthPlaceText and
            // newPasswordText to confirmPasswordText. A missing partner makes [0] throw.
            if (changedControl.Name.StartsWith("confirm"))
            {
                CheckConfirmation(
                    (TextBox)changedControl.Parent.Controls.Find("new" + (changedControl.Name.Substring(7)), false)[0],
                    changedControl);
            }
            else
            {
                CheckConfirmation(changedControl,
                    (TextBox)changedControl.Parent.Controls.Find("confirm" + (changedControl.Name.Substring(3)), false)[0]);
            }
        }

        /// <summary>
        /// Sets only the confirmation box's marks. When it has text that differs from the new box,
        /// the message names the field; an empty confirmation gets its own empty-text message.
        /// </summary>
        private void CheckConfirmation(TextBox newControl, TextBox confirmControl)
        {
            string error = string.Empty;
            if (confirmControl.Text.Length != 0)
            {
                if (ControlDecorator.GetText(confirmControl) != ControlDecorator.GetText(newControl))
                {
                    // GetNextControl with forward false gives the previous control in the parent's
                    // tab order; for newPasswordText (tab 1) that is newPasswordLabel (tab 0),
                    // giving "Your 'Password' and 'Password' confirmation do not match, please
                    // re-enter." once the & is removed.
                    Label label = newControl.Parent.GetNextControl(newControl, false) as Label;
                    error = string.Format(@"Your '{0:s}' and '{0:s}' confirmation do not match, please re-enter.",
                        label.Text.Replace(@"&", string.Empty));
                }
            }
            else
            {
                error = ControlDecorator.GetExtension(confirmControl, true).EmptyErrorText;
            }

            this.errorProvider.SetError(confirmControl, error);
            // Only a confirmation without error gets the mandatory mark.
            if (error.Length == 0)
                this.errorProviderMandatory.SetError(confirmControl, UIMessages.FieldIsMandatory);
            else
                this.errorProviderMandatory.SetError(confirmControl, string.Empty);
        }

        private void ChangeCredentialsTextKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any change box clicks the change button while it is enabled.
            if ((e.KeyCode == Keys.Enter) && this.changeCredentialsButton.Enabled)
                this.changeCredentialsButton.PerformClick();
        }

        /// <summary>
        /// Returns null or empty to pass, otherwise the message to show.
        /// </summary>
        private delegate string ControlValidatorDelegate(Control control);
        #endregion

        #region For cleaning up controls when form is closed.
        /// <summary>
        /// Cleans up the workflow when the control is closed.
        /// All other controls belong to this control and are automatically
        /// disposed when we get disposed.
        /// </summary>
        private void LoginControlDisposed(object sender, EventArgs e)
        {
            // A workflow still running is aborted before it is disposed, then the field is
            // cleared.
            if( workflow != null )
            {
                if (workflow.IsActive)
                    workflow.Abort();

                workflow.Dispose();
                workflow = null;            
            }            
        }
        #endregion

        #endregion

        #region Intialise

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel passwordPanel;
        private System.Windows.Forms.TextBox passwordText;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userIdLabel;
        private System.Windows.Forms.TextBox personalInfoText;
        private System.Windows.Forms.Label personalInfoLabel;
        private DorraBex.Offline.Forms.Shared.BriterioButton forgottenPasswordButton;
        private System.Windows.Forms.Panel personalInfosPanel;
        private DorraBex.Offline.Forms.Shared.BriterioButton resetPasswordButton;
        /// <summary>
        /// errorProvider holds error text and errorProviderMandatory only marks fields that are
        /// mandatory and error-free; UpdateChangeCredentialsButton reads errorProvider, so text
        /// there blocks the change button.
        /// </summary>
        protected System.Windows.Forms.ErrorProvider errorProviderMandatory;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label onetimeHelpLabel;
        private System.Windows.Forms.TextBox userIdText;
        private System.Windows.Forms.Panel userIdPanel;
        private System.Windows.Forms.Label forgottenPasswordHelpLabel;
        private System.Windows.Forms.Label oneTimeNoteLabel;
        private DorraBex.Offline.Forms.Shared.BriterioButton contactDorraBexButton;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Panel forgottenPasswordPanel;
        private System.Windows.Forms.Panel changePasswordPanel;
        private System.Windows.Forms.Label confirmFirstSchoolLabel;
        private System.Windows.Forms.Label newFirstSchoolLabel;
        private System.Windows.Forms.Label confirmMothersMaidenLabel;
        private System.Windows.Forms.Label newMothersMaidenLabel;
        private System.Windows.Forms.Label confirmNewPasswordLabel;
        private System.Windows.Forms.Label newPasswordLabel;
        private System.Windows.Forms.TextBox confirmFirstSchoolText;
        private System.Windows.Forms.TextBox newFirstSchoolText;
        private System.Windows.Forms.TextBox confirmMothersMaidenText;
        private System.Windows.Forms.TextBox newMothersMaidenText;
        private System.Windows.Forms.TextBox confirmPasswordText;
        private System.Windows.Forms.TextBox newPasswordText;
        private System.Windows.Forms.TextBox confirmBirthPlaceText;
        private System.Windows.Forms.TextBox newBirthPlaceText;
        private System.Windows.Forms.Label confirmBirthPlaceLabel;
        private System.Windows.Forms.Label newBirthPlaceLabel;
        private DorraBex.Offline.Forms.Shared.BriterioButton changeCredentialsButton;
        private System.Windows.Forms.Panel changePersonalInfoPanel;
        private System.Windows.Forms.Panel changeCredentialsButtonPanel;
        public DorraBex.Offline.Forms.Shared.BriterioButton loginButton;
        public System.Windows.Forms.Label forgottenPersonalInfoHelpLabel;

        /// <summary>
        /// Designer layout. Positions here are starting points: SetMainControls and
        /// LayoutPersonalInfoQuestions move the controls for each step. Every panel's Layout event
        /// goes to LayoutPanelControls, and the tab indexes in the change panels put each label
        /// just before its box, which CheckConfirmation relies on to name a field.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginControl));
            this.passwordPanel = new System.Windows.Forms.Panel();
            this.loginButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.forgottenPasswordButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.personalInfoText = new System.Windows.Forms.TextBox();
            this.personalInfoLabel = new System.Windows.Forms.Label();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userIdLabel = new System.Windows.Forms.Label();
            this.personalInfosPanel = new System.Windows.Forms.Panel();
            this.resetPasswordButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.onetimeHelpLabel = new System.Windows.Forms.Label();
            this.userIdText = new System.Windows.Forms.TextBox();
            this.userIdPanel = new System.Windows.Forms.Panel();
            this.forgottenPasswordHelpLabel = new System.Windows.Forms.Label();
            this.oneTimeNoteLabel = new System.Windows.Forms.Label();
            this.forgottenPersonalInfoHelpLabel = new System.Windows.Forms.Label();
            this.contactDorraBexButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.headerLabel = new System.Windows.Forms.Label();
            this.forgottenPasswordPanel = new System.Windows.Forms.Panel();
            this.changePasswordPanel = new System.Windows.Forms.Panel();
            this.confirmNewPasswordLabel = new System.Windows.Forms.Label();
            this.newPasswordLabel = new System.Windows.Forms.Label();
            this.confirmPasswordText = new System.Windows.Forms.TextBox();
            this.newPasswordText = new System.Windows.Forms.TextBox();
            this.changeCredentialsButton = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.confirmBirthPlaceText = new System.Windows.Forms.TextBox();
            this.newBirthPlaceText = new System.Windows.Forms.TextBox();
            this.confirmBirthPlaceLabel = new System.Windows.Forms.Label();
            this.newBirthPlaceLabel = new System.Windows.Forms.Label();
            this.confirmFirstSchoolLabel = new System.Windows.Forms.Label();
            this.newFirstSchoolLabel = new System.Windows.Forms.Label();
            this.confirmMothersMaidenLabel = new System.Windows.Forms.Label();
            this.newMothersMaidenLabel = new System.Windows.Forms.Label();
            this.confirmFirstSchoolText = new System.Windows.Forms.TextBox();
            this.newFirstSchoolText = new System.Windows.Forms.TextBox();
            this.confirmMothersMaidenText = new System.Windows.Forms.TextBox();
            this.newMothersMaidenText = new System.Windows.Forms.TextBox();
            this.changePersonalInfoPanel = new System.Windows.Forms.Panel();
            this.changeCredentialsButtonPanel = new System.Windows.Forms.Panel();
            this.passwordPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.errorProviderMandatory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).BeginInit();
            this.userIdPanel.SuspendLayout();
            this.forgottenPasswordPanel.SuspendLayout();
            this.changePasswordPanel.SuspendLayout();
            this.changePersonalInfoPanel.SuspendLayout();
            this.changeCredentialsButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // passwordPanel
            // 
            this.passwordPanel.AutoSize = true;
            this.passwordPanel.Controls.Add(this.loginButton);
            this.passwordPanel.Controls.Add(this.forgottenPasswordButton);
            this.passwordPanel.Controls.Add(this.personalInfoText);
            this.passwordPanel.Controls.Add(this.personalInfoLabel);
            this.passwordPanel.Controls.Add(this.passwordText);
            this.passwordPanel.Controls.Add(this.passwordLabel);
            this.passwordPanel.Location = new System.Drawing.Point(3, 104);
            this.passwordPanel.Name = "passwordPanel";
            this.passwordPanel.Size = new System.Drawing.Size(311, 126);
            this.passwordPanel.TabIndex = 2;
            this.passwordPanel.Visible = false;
            this.passwordPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // loginButton
            // 
            this.loginButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loginButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (96)))), ((int) (((byte) (36)))), ((int) (((byte) (108)))));
            this.loginButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.loginButton.ForeColor = System.Drawing.Color.White;
            this.loginButton.Location = new System.Drawing.Point(181, 100);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(107, 23);
            this.loginButton.TabIndex = 4;
            this.loginButton.Text = "&Login";
            this.loginButton.UseVisualStyleBackColor = false;
            this.loginButton.Click += new System.EventHandler(this.LoginButtonClick);
            // 
            // forgottenPasswordButton
            // 
            this.forgottenPasswordButton.AutoSize = true;
            this.forgottenPasswordButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (96)))), ((int) (((byte) (36)))), ((int) (((byte) (108)))));
            this.forgottenPasswordButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.forgottenPasswordButton.ForeColor = System.Drawing.Color.White;
            this.forgottenPasswordButton.Location = new System.Drawing.Point(6, 100);
            this.forgottenPasswordButton.Name = "forgottenPasswordButton";
            this.forgottenPasswordButton.Size = new System.Drawing.Size(140, 23);
            this.forgottenPasswordButton.TabIndex = 5;
            this.forgottenPasswordButton.Text = "F&orgotten Password";
            this.forgottenPasswordButton.UseVisualStyleBackColor = false;
            this.forgottenPasswordButton.Click += new System.EventHandler(this.ForgottenPasswordClicked);
            // 
            // personalInfoText
            // 
            personalInfoText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.personalInfoText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.personalInfoText.Location = new System.Drawing.Point(133, 26);
            this.personalInfoText.MaxLength = 32;
            this.personalInfoText.Name = "personalInfoText";
            this.personalInfoText.PasswordChar = '*';
            this.personalInfoText.Size = new System.Drawing.Size(153, 20);
            this.personalInfoText.TabIndex = 3;
            this.personalInfoText.UseSystemPasswordChar = true;
            // 
            // personalInfoLabel
            // 
            this.personalInfoLabel.AutoSize = true;
            this.personalInfoLabel.Location = new System.Drawing.Point(3, 29);
            this.personalInfoLabel.Name = "personalInfoLabel";
            this.personalInfoLabel.Size = new System.Drawing.Size(49, 13);
            this.personalInfoLabel.TabIndex = 2;
            this.personalInfoLabel.Text = "Question";
            // 
            // passwordText
            // 
            passwordText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.passwordText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.passwordText.Location = new System.Drawing.Point(133, 0);
            this.passwordText.MaxLength = 32;
            this.passwordText.Name = "passwordText";
            this.passwordText.PasswordChar = '*';
            this.passwordText.Size = new System.Drawing.Size(153, 20);
            this.passwordText.TabIndex = 1;
            this.passwordText.UseSystemPasswordChar = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(3, 3);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 0;
            this.passwordLabel.Text = "&Password";
            // 
            // userIdLabel
            // 
            this.userIdLabel.AutoSize = true;
            this.userIdLabel.Location = new System.Drawing.Point(3, 3);
            this.userIdLabel.Name = "userIdLabel";
            this.userIdLabel.Size = new System.Drawing.Size(70, 13);
            this.userIdLabel.TabIndex = 0;
            this.userIdLabel.Text = "BRITERIO &User ID";
            this.userIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // personalInfosPanel
            // 
            this.personalInfosPanel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.personalInfosPanel.Location = new System.Drawing.Point(0, 0);
            this.personalInfosPanel.Name = "personalInfosPanel";
            this.personalInfosPanel.Size = new System.Drawing.Size(311, 84);
            this.personalInfosPanel.TabIndex = 3;
            this.personalInfosPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // resetPasswordButton
            // 
            this.resetPasswordButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resetPasswordButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (96)))), ((int) (((byte) (36)))), ((int) (((byte) (108)))));
            this.resetPasswordButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.resetPasswordButton.ForeColor = System.Drawing.Color.White;
            this.resetPasswordButton.Location = new System.Drawing.Point(170, 90);
            this.resetPasswordButton.Name = "resetPasswordButton";
            this.resetPasswordButton.Size = new System.Drawing.Size(116, 23);
            this.resetPasswordButton.TabIndex = 4;
            this.resetPasswordButton.Text = "&Reset Password";
            this.resetPasswordButton.UseVisualStyleBackColor = false;
            this.resetPasswordButton.Click += new System.EventHandler(this.ResetPasswordButtonClick);
            // 
            // errorProviderMandatory
            // 
            this.errorProviderMandatory.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderMandatory.ContainerControl = this;
            this.errorProviderMandatory.Icon = ((System.Drawing.Icon) (resources.GetObject("errorProviderMandatory.Icon")));
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon) (resources.GetObject("errorProvider.Icon")));
            // 
            // onetimeHelpLabel
            // 
            this.onetimeHelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.onetimeHelpLabel.Location = new System.Drawing.Point(6, 417);
            this.onetimeHelpLabel.Name = "onetimeHelpLabel";
            this.onetimeHelpLabel.Size = new System.Drawing.Size(661, 50);
            this.onetimeHelpLabel.TabIndex = 0;
            this.onetimeHelpLabel.Text = resources.GetString("onetimeHelpLabel.Text");
            // 
            // userIdText
            // 
            userIdText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.userIdText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.userIdText.Location = new System.Drawing.Point(133, 0);
            this.userIdText.MaxLength = 20;
            this.userIdText.Name = "userIdText";
            this.userIdText.Size = new System.Drawing.Size(153, 20);
            this.userIdText.TabIndex = 6;
            // 
            // userIdPanel
            // 
            this.userIdPanel.AutoSize = true;
            this.userIdPanel.Controls.Add(this.userIdLabel);
            this.userIdPanel.Controls.Add(this.userIdText);
            this.userIdPanel.Location = new System.Drawing.Point(3, 72);
            this.userIdPanel.Name = "userIdPanel";
            this.userIdPanel.Size = new System.Drawing.Size(311, 23);
            this.userIdPanel.TabIndex = 7;
            this.userIdPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // forgottenPasswordHelpLabel
            // 
            this.forgottenPasswordHelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forgottenPasswordHelpLabel.Location = new System.Drawing.Point(6, 242);
            this.forgottenPasswordHelpLabel.Name = "forgottenPasswordHelpLabel";
            this.forgottenPasswordHelpLabel.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.forgottenPasswordHelpLabel.Size = new System.Drawing.Size(661, 45);
            this.forgottenPasswordHelpLabel.TabIndex = 6;
            this.forgottenPasswordHelpLabel.Text = "If you have forgotten your password and you have already set your security questi" +
                "ons, you can reset it by answering your security questions below.";
            // 
            // oneTimeNoteLabel
            // 
            this.oneTimeNoteLabel.Location = new System.Drawing.Point(6, 461);
            this.oneTimeNoteLabel.Name = "oneTimeNoteLabel";
            this.oneTimeNoteLabel.Size = new System.Drawing.Size(668, 23);
            this.oneTimeNoteLabel.TabIndex = 9;
            this.oneTimeNoteLabel.Text = "Note: The One-time password is only valid for a limited time period";
            // 
            // forgottenPersonalInfoHelpLabel
            // 
            this.forgottenPersonalInfoHelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forgottenPersonalInfoHelpLabel.Location = new System.Drawing.Point(6, 491);
            this.forgottenPersonalInfoHelpLabel.Name = "forgottenPersonalInfoHelpLabel";
            this.forgottenPersonalInfoHelpLabel.Size = new System.Drawing.Size(655, 40);
            this.forgottenPersonalInfoHelpLabel.TabIndex = 10;
            this.forgottenPersonalInfoHelpLabel.Text = "If you do not remember your answers to the security questions above or have yet to" +
                " set them up, click below to contact DorraBex to generate a new One-Time pa" +
                "ssword.\r\n";
            // 
            // contactDorraBexButton
            // 
            this.contactDorraBexButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (96)))), ((int) (((byte) (36)))), ((int) (((byte) (108)))));
            this.contactDorraBexButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.contactDorraBexButton.ForeColor = System.Drawing.Color.White;
            this.contactDorraBexButton.Location = new System.Drawing.Point(9, 538);
            this.contactDorraBexButton.Name = "contactDorraBexButton";
            this.contactDorraBexButton.Size = new System.Drawing.Size(135, 23);
            this.contactDorraBexButton.TabIndex = 11;
            this.contactDorraBexButton.Text = "&Contact DorraBex";
            this.contactDorraBexButton.UseVisualStyleBackColor = false;
            this.contactDorraBexButton.Click += new System.EventHandler(this.ContactDorraBexButtonClick);
            // 
            // headerLabel
            // 
            this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.headerLabel.Location = new System.Drawing.Point(0, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(308, 44);
            this.headerLabel.TabIndex = 12;
            this.headerLabel.Text = "header";
            // 
            // forgottenPasswordPanel
            // 
            this.forgottenPasswordPanel.AutoSize = true;
            this.forgottenPasswordPanel.Controls.Add(this.resetPasswordButton);
            this.forgottenPasswordPanel.Controls.Add(this.personalInfosPanel);
            this.forgottenPasswordPanel.Location = new System.Drawing.Point(3, 265);
            this.forgottenPasswordPanel.Name = "forgottenPasswordPanel";
            this.forgottenPasswordPanel.Size = new System.Drawing.Size(311, 116);
            this.forgottenPasswordPanel.TabIndex = 13;
            this.forgottenPasswordPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // changePasswordPanel
            // 
            this.changePasswordPanel.AutoSize = true;
            this.changePasswordPanel.Controls.Add(this.confirmNewPasswordLabel);
            this.changePasswordPanel.Controls.Add(this.newPasswordLabel);
            this.changePasswordPanel.Controls.Add(this.confirmPasswordText);
            this.changePasswordPanel.Controls.Add(this.newPasswordText);
            this.changePasswordPanel.Location = new System.Drawing.Point(3, 567);
            this.changePasswordPanel.Name = "changePasswordPanel";
            this.changePasswordPanel.Size = new System.Drawing.Size(311, 49);
            this.changePasswordPanel.TabIndex = 14;
            this.changePasswordPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // confirmNewPasswordLabel
            // 
            this.confirmNewPasswordLabel.AutoSize = true;
            this.confirmNewPasswordLabel.Location = new System.Drawing.Point(3, 29);
            this.confirmNewPasswordLabel.Name = "confirmNewPasswordLabel";
            this.confirmNewPasswordLabel.Size = new System.Drawing.Size(65, 13);
            this.confirmNewPasswordLabel.TabIndex = 2;
            this.confirmNewPasswordLabel.Text = "Confirmation";
            // 
            // newPasswordLabel
            // 
            this.newPasswordLabel.AutoSize = true;
            this.newPasswordLabel.Location = new System.Drawing.Point(3, 3);
            this.newPasswordLabel.Name = "newPasswordLabel";
            this.newPasswordLabel.Size = new System.Drawing.Size(53, 13);
            this.newPasswordLabel.TabIndex = 0;
            this.newPasswordLabel.Text = "&Password";
            // 
            // confirmPasswordText
            // 
            this.confirmPasswordText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.confirmPasswordText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.confirmPasswordText.Location = new System.Drawing.Point(133, 26);
            this.confirmPasswordText.MaxLength = 32;
            this.confirmPasswordText.Name = "confirmPasswordText";
            this.confirmPasswordText.PasswordChar = '*';
            this.confirmPasswordText.Size = new System.Drawing.Size(153, 20);
            this.confirmPasswordText.TabIndex = 3;
            this.confirmPasswordText.UseSystemPasswordChar = true;
            this.confirmPasswordText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // newPasswordText
            // 
            this.newPasswordText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.newPasswordText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.newPasswordText.Location = new System.Drawing.Point(133, 0);
            this.newPasswordText.MaxLength = 32;
            this.newPasswordText.Name = "newPasswordText";
            this.newPasswordText.PasswordChar = '*';
            this.newPasswordText.Size = new System.Drawing.Size(153, 20);
            this.newPasswordText.TabIndex = 1;
            this.newPasswordText.UseSystemPasswordChar = true;
            this.newPasswordText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // changeCredentialsButton
            // 
            this.changeCredentialsButton.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changeCredentialsButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (96)))), ((int) (((byte) (36)))), ((int) (((byte) (108)))));
            this.changeCredentialsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.changeCredentialsButton.ForeColor = System.Drawing.Color.White;
            this.changeCredentialsButton.Location = new System.Drawing.Point(164, 0);
            this.changeCredentialsButton.Name = "changeCredentialsButton";
            this.changeCredentialsButton.Size = new System.Drawing.Size(122, 23);
            this.changeCredentialsButton.TabIndex = 0;
            this.changeCredentialsButton.Text = "&Reset User Details";
            this.changeCredentialsButton.UseVisualStyleBackColor = false;
            this.changeCredentialsButton.Click += new System.EventHandler(this.ChangeCredentialsButtonClick);
            // 
            // confirmBirthPlaceText
            // 
            this.confirmBirthPlaceText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.confirmBirthPlaceText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.confirmBirthPlaceText.Location = new System.Drawing.Point(133, 132);
            this.confirmBirthPlaceText.MaxLength = 32;
            this.confirmBirthPlaceText.Name = "confirmBirthPlaceText";
            this.confirmBirthPlaceText.PasswordChar = '*';
            this.confirmBirthPlaceText.Size = new System.Drawing.Size(153, 20);
            this.confirmBirthPlaceText.TabIndex = 11;
            this.confirmBirthPlaceText.UseSystemPasswordChar = true;
            this.confirmBirthPlaceText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // newBirthPlaceText
            // 
            this.newBirthPlaceText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.newBirthPlaceText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.newBirthPlaceText.Location = new System.Drawing.Point(133, 106);
            this.newBirthPlaceText.MaxLength = 32;
            this.newBirthPlaceText.Name = "newBirthPlaceText";
            this.newBirthPlaceText.PasswordChar = '*';
            this.newBirthPlaceText.Size = new System.Drawing.Size(153, 20);
            this.newBirthPlaceText.TabIndex = 9;
            this.newBirthPlaceText.UseSystemPasswordChar = true;
            this.newBirthPlaceText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // confirmBirthPlaceLabel
            // 
            this.confirmBirthPlaceLabel.AutoSize = true;
            this.confirmBirthPlaceLabel.Location = new System.Drawing.Point(3, 135);
            this.confirmBirthPlaceLabel.Name = "confirmBirthPlaceLabel";
            this.confirmBirthPlaceLabel.Size = new System.Drawing.Size(65, 13);
            this.confirmBirthPlaceLabel.TabIndex = 10;
            this.confirmBirthPlaceLabel.Text = "Confirmation";
            // 
            // newBirthPlaceLabel
            // 
            this.newBirthPlaceLabel.AutoSize = true;
            this.newBirthPlaceLabel.Location = new System.Drawing.Point(3, 109);
            this.newBirthPlaceLabel.Name = "newBirthPlaceLabel";
            this.newBirthPlaceLabel.Size = new System.Drawing.Size(70, 13);
            this.newBirthPlaceLabel.TabIndex = 8;
            this.newBirthPlaceLabel.Text = "Place of Birth";
            // 
            // confirmFirstSchoolLabel
            // 
            this.confirmFirstSchoolLabel.AutoSize = true;
            this.confirmFirstSchoolLabel.Location = new System.Drawing.Point(3, 81);
            this.confirmFirstSchoolLabel.Name = "confirmFirstSchoolLabel";
            this.confirmFirstSchoolLabel.Size = new System.Drawing.Size(65, 13);
            this.confirmFirstSchoolLabel.TabIndex = 6;
            this.confirmFirstSchoolLabel.Text = "Confirmation";
            // 
            // newFirstSchoolLabel
            // 
            this.newFirstSchoolLabel.AutoSize = true;
            this.newFirstSchoolLabel.Location = new System.Drawing.Point(3, 55);
            this.newFirstSchoolLabel.Name = "newFirstSchoolLabel";
            this.newFirstSchoolLabel.Size = new System.Drawing.Size(62, 13);
            this.newFirstSchoolLabel.TabIndex = 4;
            this.newFirstSchoolLabel.Text = "First School";
            // 
            // confirmMothersMaidenLabel
            // 
            this.confirmMothersMaidenLabel.AutoSize = true;
            this.confirmMothersMaidenLabel.Location = new System.Drawing.Point(3, 29);
            this.confirmMothersMaidenLabel.Name = "confirmMothersMaidenLabel";
            this.confirmMothersMaidenLabel.Size = new System.Drawing.Size(65, 13);
            this.confirmMothersMaidenLabel.TabIndex = 2;
            this.confirmMothersMaidenLabel.Text = "Confirmation";
            // 
            // newMothersMaidenLabel
            // 
            this.newMothersMaidenLabel.AutoSize = true;
            this.newMothersMaidenLabel.Location = new System.Drawing.Point(3, 3);
            this.newMothersMaidenLabel.Name = "newMothersMaidenLabel";
            this.newMothersMaidenLabel.Size = new System.Drawing.Size(116, 13);
            this.newMothersMaidenLabel.TabIndex = 0;
            this.newMothersMaidenLabel.Text = "Mother\'s Maiden Name";
            // 
            // confirmFirstSchoolText
            // 
            this.confirmFirstSchoolText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.confirmFirstSchoolText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.confirmFirstSchoolText.Location = new System.Drawing.Point(133, 78);
            this.confirmFirstSchoolText.MaxLength = 32;
            this.confirmFirstSchoolText.Name = "confirmFirstSchoolText";
            this.confirmFirstSchoolText.PasswordChar = '*';
            this.confirmFirstSchoolText.Size = new System.Drawing.Size(153, 20);
            this.confirmFirstSchoolText.TabIndex = 7;
            this.confirmFirstSchoolText.UseSystemPasswordChar = true;
            this.confirmFirstSchoolText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // newFirstSchoolText
            // 
            this.newFirstSchoolText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.newFirstSchoolText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.newFirstSchoolText.Location = new System.Drawing.Point(133, 52);
            this.newFirstSchoolText.MaxLength = 32;
            this.newFirstSchoolText.Name = "newFirstSchoolText";
            this.newFirstSchoolText.PasswordChar = '*';
            this.newFirstSchoolText.Size = new System.Drawing.Size(153, 20);
            this.newFirstSchoolText.TabIndex = 5;
            this.newFirstSchoolText.UseSystemPasswordChar = true;
            this.newFirstSchoolText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // confirmMothersMaidenText
            // 
            this.confirmMothersMaidenText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.confirmMothersMaidenText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.confirmMothersMaidenText.Location = new System.Drawing.Point(133, 26);
            this.confirmMothersMaidenText.MaxLength = 32;
            this.confirmMothersMaidenText.Name = "confirmMothersMaidenText";
            this.confirmMothersMaidenText.PasswordChar = '*';
            this.confirmMothersMaidenText.Size = new System.Drawing.Size(153, 20);
            this.confirmMothersMaidenText.TabIndex = 3;
            this.confirmMothersMaidenText.UseSystemPasswordChar = true;
            this.confirmMothersMaidenText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // newMothersMaidenText
            // 
            this.newMothersMaidenText.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.newMothersMaidenText.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.newMothersMaidenText.Location = new System.Drawing.Point(133, 0);
            this.newMothersMaidenText.MaxLength = 32;
            this.newMothersMaidenText.Name = "newMothersMaidenText";
            this.newMothersMaidenText.PasswordChar = '*';
            this.newMothersMaidenText.Size = new System.Drawing.Size(153, 20);
            this.newMothersMaidenText.TabIndex = 1;
            this.newMothersMaidenText.UseSystemPasswordChar = true;
            this.newMothersMaidenText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeCredentialsTextKeyDown);
            // 
            // changePersonalInfoPanel
            // 
            this.changePersonalInfoPanel.AutoSize = true;
            this.changePersonalInfoPanel.Controls.Add(this.confirmBirthPlaceText);
            this.changePersonalInfoPanel.Controls.Add(this.newMothersMaidenText);
            this.changePersonalInfoPanel.Controls.Add(this.newBirthPlaceText);
            this.changePersonalInfoPanel.Controls.Add(this.confirmMothersMaidenText);
            this.changePersonalInfoPanel.Controls.Add(this.confirmBirthPlaceLabel);
            this.changePersonalInfoPanel.Controls.Add(this.newFirstSchoolText);
            this.changePersonalInfoPanel.Controls.Add(this.newBirthPlaceLabel);
            this.changePersonalInfoPanel.Controls.Add(this.confirmFirstSchoolText);
            this.changePersonalInfoPanel.Controls.Add(this.confirmFirstSchoolLabel);
            this.changePersonalInfoPanel.Controls.Add(this.newMothersMaidenLabel);
            this.changePersonalInfoPanel.Controls.Add(this.newFirstSchoolLabel);
            this.changePersonalInfoPanel.Controls.Add(this.confirmMothersMaidenLabel);
            this.changePersonalInfoPanel.Location = new System.Drawing.Point(3, 622);
            this.changePersonalInfoPanel.Name = "changePersonalInfoPanel";
            this.changePersonalInfoPanel.Size = new System.Drawing.Size(311, 155);
            this.changePersonalInfoPanel.TabIndex = 15;
            this.changePersonalInfoPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // changeCredentialsButtonPanel
            // 
            this.changeCredentialsButtonPanel.AutoSize = true;
            this.changeCredentialsButtonPanel.Controls.Add(this.changeCredentialsButton);
            this.changeCredentialsButtonPanel.Location = new System.Drawing.Point(3, 783);
            this.changeCredentialsButtonPanel.Name = "changeCredentialsButtonPanel";
            this.changeCredentialsButtonPanel.Size = new System.Drawing.Size(311, 26);
            this.changeCredentialsButtonPanel.TabIndex = 19;
            this.changeCredentialsButtonPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPanelControls);
            // 
            // LoginControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Mono measures this font at 7x14 against the 6x13 above and, at ResumeLayout, would stretch the control:
            // there it inherits its form's scaling, which Main turns off (MONO_MWF_SCALING).
            if (Type.GetType("Mono.Runtime") != null)
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.changeCredentialsButtonPanel);
            this.Controls.Add(this.changePersonalInfoPanel);
            this.Controls.Add(this.changePasswordPanel);
            this.Controls.Add(this.forgottenPasswordPanel);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.contactDorraBexButton);
            this.Controls.Add(this.forgottenPersonalInfoHelpLabel);
            this.Controls.Add(this.oneTimeNoteLabel);
            this.Controls.Add(this.onetimeHelpLabel);
            this.Controls.Add(this.userIdPanel);
            this.Controls.Add(this.passwordPanel);
            this.Controls.Add(this.forgottenPasswordHelpLabel);
            this.Name = "LoginControl";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.Size = new System.Drawing.Size(674, 1200);
            this.passwordPanel.ResumeLayout(false);
            this.passwordPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.errorProviderMandatory)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.errorProvider)).EndInit();
            this.userIdPanel.ResumeLayout(false);
            this.userIdPanel.PerformLayout();
            this.forgottenPasswordPanel.ResumeLayout(false);
            this.changePasswordPanel.ResumeLayout(false);
            this.changePasswordPanel.PerformLayout();
            this.changePersonalInfoPanel.ResumeLayout(false);
            this.changePersonalInfoPanel.PerformLayout();
            this.changeCredentialsButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion			
    }
}
