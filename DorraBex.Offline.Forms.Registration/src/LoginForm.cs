using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Login;
using DorraBex.Offline.Storage;
using DorraBex.Security;
using DorraBex.Components;
using DorraBex.Framework.MarkupConverter;

namespace DorraBex.Offline.Forms.Registration
{
	/// <summary>
	/// A single MDI child that shows either the login panel with its blurb or the main menu text,
	/// depending on whether the user is authenticated.
	/// </summary>
	public class LoginForm : System.Windows.Forms.Form, IMenuForm
	{
		private DorraBex.Offline.Forms.Shared.RaldaroRichTextBox rtfMainBlurb;
		private System.Windows.Forms.PictureBox pictureBox1;

		#region Static Fields
		
		/// <summary>
		/// The title to display when the login panel is displayed
		/// </summary>
		private static string LOGIN_TITLE = "login";

		/// <summary>
		/// The title to display when the login panel is hidden
		/// </summary>
		private static string MENU_TITLE = "main menu";
		#endregion

		/// <summary>
		/// The error provider to use when signalling input errors
		/// </summary>
		protected System.Windows.Forms.ErrorProvider errorProvider;
		
		/// <summary>
		/// The error provider to use when signalling errors on mandatory input fields
		/// </summary>
		protected System.Windows.Forms.ErrorProvider errorProviderMandatory;
		
		/// <summary>
		/// The label to use to display the screen title
		/// </summary>
		protected System.Windows.Forms.Label lblTitle;
		private DorraBex.Offline.Forms.Shared.RaldaroRichTextBox rtbMainBlurbTxt;
		/// <summary>
		/// Auto created default container
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel pnlButtonPlaceHolder;
		private DorraBex.Offline.Forms.Shared.SupportTelephoneNumber supportTelephoneNumber1;
		private System.Windows.Forms.HelpProvider raldaroHelpProvider;

		#region Events
		/// <summary>
		/// The event raised when the user has completed the login.
		/// </summary>
		public event System.EventHandler LoginComplete;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor that creates the form as a child of the given frame
		/// </summary>
		public LoginForm(Form frame)
		{
			InitializeComponent();

			//Must be here because method named DenyFocus depends on this.rtfMainBlurb so we need to
			//call InitializeComponent first as otherwise this may be set to null before it is used.
			this.rtfMainBlurb.GotFocus += new EventHandler(this.DenyFocus);
			this.rtbMainBlurbTxt.GotFocus += new EventHandler(this.DenyFocus);
			// The login control is built here rather than in InitializeComponent. It sits at the
			// button panel's top (132) and reaches to the blurb's left edge. With the designer
			// values this gives 392 wide (396 - 4) and 417 high (549 - 132).
			loginControl = new LoginControl();
			this.loginControl.Location = new Point(4, pnlButtonPlaceHolder.Top);
			this.loginControl.Size = new Size(rtfMainBlurb.Left-this.loginControl.Left , this.ClientSize.Height - loginControl.Top);
			// ShowLoginForm sets the blurb's Location before its Size, so the resize handler sees
			// Left = 350 and narrows the control to 346.
			this.rtfMainBlurb.SizeChanged += new EventHandler(rtfMainBlurb_SizeChanged);
			this.Controls.Add(this.loginControl);
			this.loginControl.SendToBack();
			// Handlers are attached before Start() so that events raised from Start reach this
			// form.
			loginControl.LoginComplete += new EventHandler(OnLoginComplete);
			loginControl.LoginMessage+= new EventHandler<LoginMessageEventArgs>(LoginControlMessage);
			
			// LoginForm_Activated casts MdiParent to IShowForm, so frame must implement it.
			MdiParent = frame;
			WindowState = FormWindowState.Maximized;
			
			//Set the help file location
			DorraBex.Components.Component component = ComponentCache.GetComponent(Components.Core.ComponentName.RALDAROHelp);
			if (component != null)
			{
				// The first constituent file of the component is taken as the help file.
				raldaroHelpProvider.HelpNamespace = component.ConstituentFiles[0].FullName;
			}
			raldaroHelpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);

			//fill the marketing blurb RTF with data from the database			
			InitMarketingBlurb();

			loginControl.Start();
			// An already-authenticated identity goes straight to the menu view.
			if (UserContext.CurrentIdentity.IsAuthenticated)
				HideLoginForm();
			else
				ShowLoginForm();
		}
		#endregion
		#region Initializing / Operational Methods

		private void rtfMainBlurb_SizeChanged(object sender,EventArgs e)
		{
			this.loginControl.Size = new Size( this.rtfMainBlurb.Left - this.loginControl.Left , this.ClientSize.Height - this.loginControl.Top);
		}
		LoginControl loginControl;

		public HelpProvider HelpProvider
		{
			get
			{
				return raldaroHelpProvider;
			}
		}
		
		private void DenyFocus(object sender, EventArgs e)
		{
			//Move focus to an invisible control after moving mouse over.
			//If user clicks back on a window the login control would normally
			//get focus so this behaviour prevents that from occuring.
			this.pictureBox1.Focus();
		}

		private void LoginControlMessage(object sender, LoginMessageEventArgs e)
		{
			BriterioMessageBox.Show(e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


		public void InitMarketingBlurb()
		{
			string loginBlurb = null;
			try
			{
				// A missing key, or a blank converted result, falls back to the config default.
				string loginBlurb_rtf = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.RTF_LOGON_MESSAGE);
				loginBlurb = HtmlToRtfConverter.ConvertHtmlToBriterioRtf(loginBlurb_rtf);
			}
			catch (KeyNotFoundException){} //will default to config.xml value
			if (loginBlurb != null)
			{
				loginBlurb = loginBlurb.Trim();
			}
			if (string.IsNullOrEmpty(loginBlurb))
			{
				loginBlurb = LoadDefaultText("RTFLogonMessage");
			}
			try
			{
				// The Rtf setter rejects text that is not valid RTF. The box is then left blank
				// instead of failing.
				this.rtfMainBlurb.Rtf = loginBlurb;
			}
			catch (ArgumentException)
			{
				this.rtfMainBlurb.Rtf = string.Empty;
			}

			string mainMenuBlurb = null;	

			try
			{
				//Main Menu RTF
				string mainMenu_rtf = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.MAIN_MENU_CONTENT);
				mainMenuBlurb = HtmlToRtfConverter.ConvertHtmlToBriterioRtf(mainMenu_rtf);
			}
			catch (KeyNotFoundException) {} //will default to config.xml value
			if (mainMenuBlurb != null)
			{
				mainMenuBlurb = mainMenuBlurb.Trim();
			}
			if (string.IsNullOrEmpty(mainMenuBlurb))
			{
				mainMenuBlurb = LoadDefaultText("MainMenuRtf");
			}
			try
			{
				this.rtbMainBlurbTxt.Rtf = mainMenuBlurb;
			}
			catch (ArgumentException)
			{
				this.rtbMainBlurbTxt.Rtf = string.Empty;
			}
		}

		/// <summary>
		/// Returns the raw text of the given key under the first MarketingBlurb node.
		/// RTFLogonMessage is read as InnerText and MainMenuRtf as InnerXml, so the menu content
		/// keeps any child markup. Any other key, no config data, or no MarketingBlurb node gives
		/// an empty string.
		/// </summary>
		private string LoadDefaultText(string key)
		{
			DorraBex.Offline.Storage.StorageManager mgr = new StorageManager();

			XmlDocument file = new XmlDocument();
			if ((mgr.GetConfigData(StorageManager.MARKETING_INFO_KEY, ref file)) && (file != null ))
			{
				XmlNodeList nodes = file.SelectNodes(".//MarketingBlurb");
				// Indexing an empty XmlNodeList gives null rather than throwing.
				if (nodes[0] != null)
				{	if (key == "RTFLogonMessage")		
						return nodes[0].SelectSingleNode(string.Format(".//{0}",key)).InnerText;
					else if (key == "MainMenuRtf")
						return nodes[0].SelectSingleNode(string.Format(".//{0}",key)).InnerXml;
				}
			}
			return string.Empty;
		}

		private void ShowNotComplete()
		{
			BriterioMessageBox.Show("Sorry, but this functionality has not yet been implemented", "DorraBex Online Information",
				MessageBoxButtons.OK, MessageBoxIcon.Information);	
		}
		
		/// <summary>
		/// Called to hide the login form
		/// </summary>
		public void HideLoginForm()
		{
			this.Text = "DorraBex Online Main Menu";
			this.lblTitle.Text = LoginForm.MENU_TITLE;

			// The login blurb and the menu text share the right-hand area, so only one is visible
			// at a time. The menu text is also enlarged.
			this.rtfMainBlurb.Visible = false;
			this.rtbMainBlurbTxt.Visible = true;
			this.rtbMainBlurbTxt.Location = new System.Drawing.Point(35,105);
			this.rtbMainBlurbTxt.Size = new System.Drawing.Size(608,430);
			this.loginControl.Visible = false;
		}

		/// <summary>
		/// Called to show the login form
		/// </summary>
		public void ShowLoginForm()
		{
			this.Text = "DorraBex Online Login";
			this.lblTitle.Text = LoginForm.LOGIN_TITLE;
			this.rtfMainBlurb.Location = new System.Drawing.Point(350, 100);
			this.rtfMainBlurb.Size = new System.Drawing.Size(300, 350);
			this.rtfMainBlurb.Visible = true;
			this.rtbMainBlurbTxt.Visible = false;
			this.loginControl.Visible = true;
		}

		/// <summary>
		/// Called to reset the login screen.
		/// </summary>
		public void Reset()
		{
			// Only the login control is restored here. Titles and blurbs stay as they are until
			// ShowLoginForm is called.
			loginControl.Reset();
			loginControl.Visible = true;
		}
		#endregion

		/// <summary>
		/// While this form is active, the frame's save and export commands stay disabled.
		/// </summary>
		private void LoginForm_Activated(object sender, System.EventArgs e)
		{
			((IShowForm)MdiParent).EnableSave(false);
			((IShowForm)MdiParent).EnableSaveAndClose(false);
			((IShowForm)MdiParent).EnableExport(false);

		}


		private void OnLoginComplete(object sender, EventArgs e)
		{
			// The blurbs are reloaded and the menu view shown before subscribers are notified, so
			// they see the post-login state.
			InitMarketingBlurb();
			HideLoginForm();
			if (LoginComplete!= null)
				LoginComplete(this, EventArgs.Empty);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.errorProviderMandatory = new System.Windows.Forms.ErrorProvider(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.rtfMainBlurb = new DorraBex.Offline.Forms.Shared.RaldaroRichTextBox();
			this.rtbMainBlurbTxt = new DorraBex.Offline.Forms.Shared.RaldaroRichTextBox();
			this.supportTelephoneNumber1 = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
			this.pnlButtonPlaceHolder = new System.Windows.Forms.FlowLayoutPanel();
			this.raldaroHelpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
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
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(596, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(180, 75);
			this.pictureBox1.TabIndex = 602;
			this.pictureBox1.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 24F);
			this.lblTitle.Location = new System.Drawing.Point(4, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(392, 56);
			this.lblTitle.TabIndex = 610;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rtfMainBlurb
			// 
			this.rtfMainBlurb.BackColor = System.Drawing.SystemColors.Window;
			this.rtfMainBlurb.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfMainBlurb.CausesValidation = false;
			this.rtfMainBlurb.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rtfMainBlurb.Location = new System.Drawing.Point(396, 86);
			this.rtfMainBlurb.Name = "rtfMainBlurb";
			this.rtfMainBlurb.ReadOnly = true;
			this.rtfMainBlurb.ReplacementFocusControl = null;
			this.rtfMainBlurb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtfMainBlurb.Size = new System.Drawing.Size(252, 422);
			this.rtfMainBlurb.TabIndex = 614;
			this.rtfMainBlurb.Text = "";
			// 
			// rtbMainBlurbTxt
			// 
			this.rtbMainBlurbTxt.BackColor = System.Drawing.SystemColors.Window;
			this.rtbMainBlurbTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbMainBlurbTxt.CausesValidation = false;
			this.rtbMainBlurbTxt.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbMainBlurbTxt.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rtbMainBlurbTxt.Location = new System.Drawing.Point(399, 116);
			this.rtbMainBlurbTxt.Name = "rtbMainBlurbTxt";
			this.rtbMainBlurbTxt.ReadOnly = true;
			this.rtbMainBlurbTxt.ReplacementFocusControl = null;
			this.rtbMainBlurbTxt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtbMainBlurbTxt.Size = new System.Drawing.Size(252, 409);
			this.rtbMainBlurbTxt.TabIndex = 612;
			this.rtbMainBlurbTxt.TabStop = false;
			this.rtbMainBlurbTxt.Text = "Could not read <MainMenuRtf> from config file";
			this.rtbMainBlurbTxt.Visible = false;
			// 
			// supportTelephoneNumber1
			// 
			this.supportTelephoneNumber1.BackColor = System.Drawing.SystemColors.Window;
			this.supportTelephoneNumber1.CausesValidation = false;
			this.supportTelephoneNumber1.Enabled = false;
			this.supportTelephoneNumber1.Location = new System.Drawing.Point(300, 20);
			this.supportTelephoneNumber1.Name = "supportTelephoneNumber1";
			this.supportTelephoneNumber1.Size = new System.Drawing.Size(280, 32);
			this.supportTelephoneNumber1.TabIndex = 615;
			// 
			// pnlButtonPlaceHolder
			// 
			this.pnlButtonPlaceHolder.Location = new System.Drawing.Point(647, 132);
			this.pnlButtonPlaceHolder.Name = "pnlButtonPlaceHolder";
			this.pnlButtonPlaceHolder.Size = new System.Drawing.Size(136, 376);
			this.pnlButtonPlaceHolder.TabIndex = 616;
			// 
			// LoginForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(792, 549);
			this.Controls.Add(this.supportTelephoneNumber1);
			this.Controls.Add(this.pnlButtonPlaceHolder);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.rtbMainBlurbTxt);
			this.Controls.Add(this.rtfMainBlurb);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LoginForm";
			this.Text = "DorraBex Online Login";
			this.Activated += new System.EventHandler(this.LoginForm_Activated);
			this.Shown += new System.EventHandler(this.LoginForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderMandatory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void LoginForm_Shown(object sender, EventArgs e)
		{
			loginControl.Focus();
		}
		
		public void AddMenuItem(MenuItemDefinition definition)
		{
			// Each definition becomes a button in the right-hand panel, named after it so
			// UpdateMenuItem can find it.
			BriterioButton btn = new BriterioButton();
			btn.Name = definition.Name;
			btn.Text = definition.Text;
			btn.Enabled = definition.Enabled;
			btn.Width = this.pnlButtonPlaceHolder.Width - btn.Margin.Horizontal;
			if (definition.Task != null)
				btn.Click += definition.Task.Execute;
			this.pnlButtonPlaceHolder.Controls.Add(btn);
		}

		public void ClearMenuItems()
		{
			this.pnlButtonPlaceHolder.Controls.Clear();
		}
		
		public void UpdateMenuItem(MenuItemDefinition definition)
		{
			// An unknown name is ignored. A control found under that name must be a Button.
			if (this.pnlButtonPlaceHolder.Controls.ContainsKey(definition.Name))
			{
				Button btn = (Button)this.pnlButtonPlaceHolder.Controls[definition.Name];
				btn.Enabled = definition.Enabled;
			}
		}

	}

	/// <summary>
	/// Class to handle swallowing of windows message indicating user activity
	/// </summary>
	public class RALDAROMessageFilter : System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RALDAROMessageFilter()
		{
			SetupValidUserActivities();
		}

		/// <summary>
		/// Enumeration of the Windows Message IDs
		/// </summary>
		private enum WindowsMessageIDs
		{			
			// Keyboard
			WM_KEYDOWN = 0x100,
			// Mouse
			WM_LBUTTONDOWN = 0x201,
			WM_RBUTTONDOWN = 0x204,
			WM_MBUTTONDOWN = 0x207
		}

		/// <summary>
		/// Kept in ascending order (0x100, 0x201, 0x204, 0x207) so IsUserActivityValid can stop
		/// early.
		/// </summary>
		private List<WindowsMessageIDs> _validSecurityTimeoutActivities;
		/// <summary>
		/// Starts at construction, so activity in the first second does not reset the timer.
		/// </summary>
		private DateTime _lastReset = DateTime.Now;

		private void SetupValidUserActivities()
		{
			//the list is sorted so that the check can exit early on a larger value
			_validSecurityTimeoutActivities = new List<WindowsMessageIDs>();
			_validSecurityTimeoutActivities.Add(WindowsMessageIDs.WM_KEYDOWN);
			_validSecurityTimeoutActivities.Add(WindowsMessageIDs.WM_LBUTTONDOWN);
			_validSecurityTimeoutActivities.Add(WindowsMessageIDs.WM_RBUTTONDOWN);
			_validSecurityTimeoutActivities.Add(WindowsMessageIDs.WM_MBUTTONDOWN);
			_validSecurityTimeoutActivities.Sort();
		}

		/// <summary>
		/// A message counts only if it matches a listed ID exactly. For example, 0x202 passes 0x100
		/// and 0x201, then stops at 0x204 and returns false.
		/// </summary>
		private bool IsUserActivityValid(Message message)
		{
			//this method is called from the filter method (PreFilterMessage)
			//for every message so needs to run as efficiently as possible

			// make use of the fact that _validSecurityTimeoutActivities is sorted.
			foreach (WindowsMessageIDs activity in _validSecurityTimeoutActivities.ToArray())
			{
				int enumSource = (int)activity;
				if (enumSource == message.Msg)
				{
					return true;
				}
				else if (enumSource > message.Msg)
				{// the message passed is greater than the enum so has no chance of being valid, no need to check rest of list,
				 // we can just exit with false.
					return false;
				}
				// if enumSource < message.Msg continue to check the rest of the sorted _validSecurityTimeoutActivities collection in case this message
				// is valid
			}
			return false;
		}

		/// <summary>
		/// This method is required to be implemented to inherit the 
		/// IMessageFilter interface.  This filter checks for desired events, resets the 
		/// security timer, then returns the message.  The fact that false is returned
		/// indicates to .Net that the message should not be swallowed and be passed on down the chain
		/// to other filters or windows message handlers.  Returning true, would swallow the
		/// event.  In the case that events are swallowed then the event would need to be 
		/// handled manually in the application Main loop.  (Application.Run(frame))
		/// </summary>
		/// <param name="message">The message to be filtered</param>
		/// <returns> Returns a flag indicating whether to filter a message</returns>
		public bool PreFilterMessage (ref System.Windows.Forms.Message message)
		{
			//Check for valid messages
			if (IsUserActivityValid(message))
			{
				// It is too much overhead to reset the timer on every valid message
				// so we will do a check to see when the last time we were here and
				// if it was < 1 second then, we will not reset the timer
				if ((DateTime.Now-_lastReset).TotalSeconds > 1 )
				{
					// The timer is reset at most about once a second. Activity within one second
					// of the last reset is not forwarded, because the test is strictly greater
					// than one second.
					RALDAROTimeout.ResetTimer();
					_lastReset = DateTime.Now;
				}
			}

			//We are not wanting to swallow events, we are just using the filter to receive the events
			return false;
		}
	}
}
