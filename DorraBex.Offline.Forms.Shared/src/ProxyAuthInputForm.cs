/*
 * Prompts for the user name and password of a proxy. The constructor builds the message from the
 * proxy address and adds a retry notice when hasTriedBefore is true. Enter presses OK and Escape
 * presses Cancel through AcceptButton and CancelButton. Username and Password return the box texts
 * as typed, untrimmed.
 */
using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Asks for the user name and password of a proxy server that requires them.
	/// </summary>
	public class ProxyAuthInputForm : Form
	{
		private Label lblMessage;
		private Label lblUsername;
		private TextBox tbUsername;
		private Label lblPassword;
		private TextBox tbPassword;
		private BriterioButton btnOK;
		private BriterioButton btnCancel;

		/// <summary>
		/// hasTriedBefore says that the last name and password given were not accepted.
		/// </summary>
		public ProxyAuthInputForm(string proxyAddress, bool hasTriedBefore)
		{
			InitializeComponent();
			lblMessage.Text = string.Format("The proxy server {0} requires a user name and password.", proxyAddress);
			if (hasTriedBefore)
			{
				lblMessage.Text += " The user name or password given was not accepted, please try again.";
			}
			// Set after InitializeComponent so the default holds until btnOK_Click replaces it.
			ReturnValue = DialogResult.Cancel;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.tbUsername = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new BriterioButton();
			this.btnCancel = new BriterioButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(320, 45);
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(12, 63);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(80, 16);
			this.lblUsername.Text = "&User name";
			// 
			// tbUsername
			// 
			this.tbUsername.Location = new System.Drawing.Point(100, 60);
			this.tbUsername.Name = "tbUsername";
			this.tbUsername.Size = new System.Drawing.Size(232, 20);
			this.tbUsername.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 89);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 16);
			this.lblPassword.Text = "&Password";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(100, 86);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(232, 20);
			this.tbPassword.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(176, 120);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ProxyAuthInputForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 155);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.tbUsername);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProxyAuthInputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Proxy Authentication";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public string Username
		{
			get { return tbUsername.Text; }
		}

		public string Password
		{
			get { return tbPassword.Text; }
		}

		/// <summary>
		/// OK once the user has confirmed; Cancel otherwise, however the window was closed.
		/// </summary>
		public DialogResult ReturnValue { get; private set; }

		private void btnOK_Click(object sender, EventArgs e)
		{
			ReturnValue = DialogResult.OK;
			// ReturnValue is assigned first, so it already holds OK when setting the form's
			// DialogResult ends a ShowDialog.
			DialogResult = DialogResult.OK;
		}
	}
}
